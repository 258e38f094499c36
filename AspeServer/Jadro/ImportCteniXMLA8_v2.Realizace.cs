/*
 * Reads the elements nested under the reader's current element into the import DataSet A8_ds, one
 * element per loop pass, until _nactiDalsi leaves the starting depth. Period elements (id_obdobi,
 * od, do, mesic, rok) may create rows in r_vyr_fak, and they patch month and year on z_zjist_prot
 * and z_zjist_prot_sdruzeni rows that point at the period through a negative k_vyr_fak. Each
 * non-empty id_faktura adds a new f_faktury row, and the invoice elements after it fill that row
 * in. The elements pass state to each other through locals: idv_fak holds the current period id,
 * mesicFak and rokFak the last month and year, RowFa the current invoice, and minus_kod that
 * invoice's negative key, which is also handed to the item and breakdown importers. Element order
 * therefore matters, and when threadBezi turns false the method stops at the next element and
 * returns DBNull.Value.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Linq;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        #region inicializace

        /// <summary>
        /// Import realizace
        /// </summary>
        /// <param name="xRead">Vstupni textovy stream</param>
        /// <returns>Empty object nebo DBNull pri preruseni</returns>
        private System.Object _importRealizaci(System.Xml.XmlTextReader xRead)
        {
            // Returned as it is when the loop ends normally; the only other result is DBNull.Value
            // when the worker flag drops.
            System.Object aspxReal = new System.Object();
            String kod, text;
            // hloubka zabalena importni zakazkou
            int start_hloubka = xRead.Depth;
            // Scratch text shared by por_cislo, smlouva, smlouva_obj/smlouva_objednatel and
            // id_ucet_obj2.
            string cislo = String.Empty;
            // Current period id: an int when the id_obdobi text parses as a number, the raw string
            // when it does not, and null after an empty id_obdobi in settlement mode. The mesic
            // and rok cases build their row filters from it.
            object idv_fak = string.Empty;
            // Instance flag set before the loop; this method never clears it.
            this.preRead = true;
            // Settlement-invoice mode, decided from the contract row below; it changes how
            // id_obdobi, od, do and mesic behave.
            bool jsouVyrFak = false;

            // Raw text of the last mesic and rok elements, kept without padding. They are used to
            // patch protocol rows, to build the fallback fa_obd and to fill the invoice's mesic
            // and rok.
            string mesicFak = String.Empty;
            string rokFak = String.Empty;

            // Current invoice row. It stays null until the first non-empty id_faktura. Most
            // invoice cases write to it without checking, so their elements must come after an
            // id_faktura; only the sazba cases test it for null.
            DataRow RowFa = null;
            // Settlement row built by the last numeric id_obdobi; od and do write their dates into
            // it.
            DataRow VyrFak = null;

            // Negative temporary key of the current invoice. It stays 0 until the first
            // id_faktura, and it is passed on to polozky_fa and RozpisFakturySR so their rows can
            // point at that invoice.
            int minus_kod = 0;

            // Period type 2 in the first r_zakazky row switches on settlement mode. The table must
            // already hold a row, otherwise Rows[0] throws.
            if (Convert.ToInt32(A8_ds.Tables["r_zakazky"].Rows[0]["typ_obdobi_cerpani"]) == 2)
                jsouVyrFak = true;

            #region cti xml

            // _nactiDalsi advances the reader and stays true while elements below start_hloubka
            // remain. Elements not listed in the switch are simply passed over.
            while (_nactiDalsi(xRead, start_hloubka))
            {
                // The worker flag is checked once per element, so a stop request takes effect
                // before the next element is handled.
                if (!threadBezi)
                {
                    return System.DBNull.Value;
                }
                // text holds the element name for the switch. The boolean cases later reuse it for
                // the element's value.
                text = xRead.Name;
                switch (text)
                {
                    case "id_obdobi":
                        // Stays true until the next id_faktura. While it is set, sazba1 to sazba3
                        // belong to the period and are not copied to the invoice.
                        this.NacitamOBD = true;
                        //vyrovnavací faktura
                        if (jsouVyrFak)
                        {
                            if (!xRead.IsEmptyElement)
                            {
                                kod = xRead.ReadString();
                                try
                                {
                                    // Worked case: text "5" gives an r_vyr_fak row with kod and
                                    // kod_novy -5, and idv_fak becomes 5. Protocol rows with
                                    // k_vyr_fak -5 and a later invoice's k_vyr_fak then refer to
                                    // this row.
                                    int zaporCislo = Convert.ToInt32(kod);
                                    VyrFak = A8_ds.Tables["r_vyr_fak"].NewRow();
                                    VyrFak["kod"] = 0 - zaporCislo;
                                    VyrFak["kod_novy"] = 0 - zaporCislo;
                                    VyrFak["k_varianta"] = -1;
                                    // Only positive ids add the row to r_vyr_fak. For 0 or a
                                    // negative id the row stays detached, so od and do write into
                                    // a row that is not in the table.
                                    if (zaporCislo > 0)
                                        A8_ds.Tables["r_vyr_fak"].Rows.Add(VyrFak);
                                    idv_fak = zaporCislo;
                                }
                                catch
                                {
                                    // Non-numeric text is kept as a string. od and do then skip
                                    // it, because they require an int, while mesic and rok still
                                    // build their filter from the text.
                                    idv_fak = kod;
                                }
                            }
                            else
                                idv_fak = null;

                        }
                        else
                        {
                            // Outside settlement mode only the id is kept and no r_vyr_fak row is
                            // made. An empty element leaves the previous idv_fak in place.
                            if (!xRead.IsEmptyElement)
                            {
                                kod = xRead.ReadString();
                                try
                                {
                                    idv_fak = Convert.ToInt32(kod);
                                }
                                catch
                                {
                                    idv_fak = kod;
                                }
                            }
                        }
                        break;

                    case "od":
                        // Only settlement mode reads the text here; otherwise the loop just moves
                        // past the element. The date reaches VyrFak only when the last id_obdobi
                        // was numeric, and a date that fails to parse leaves the column as it was.
                        if (jsouVyrFak)
                        {
                            kod = xRead.ReadString();
                            if (idv_fak is int)
                            {
                                try
                                {
                                    VyrFak["od"] = Str2DateTime(kod);
                                }
                                catch
                                {

                                }
                            }
                        }
                        break;

                    case "do":
                        // End date of the settlement period, handled exactly like od.
                        if (jsouVyrFak)
                        {
                            kod = xRead.ReadString();
                            if (idv_fak is int)
                            {
                                try
                                {
                                    VyrFak["do"] = Str2DateTime(kod);
                                }
                                catch
                                {

                                }
                            }
                        }
                        break;

                    case "mesic":

                        if (!xRead.IsEmptyElement)
                        {
                            // The month is stored raw for fa_obd and the invoice's mesic column.
                            // Only the protocol rows get the zero-padded form.
                            kod = xRead.ReadString();
                            mesicFak = kod;
                            if (idv_fak != null && idv_fak != "")
                            {
                                // The filter puts a minus sign before the id, so period 5 selects
                                // rows with k_vyr_fak = -5, the same negative key used in
                                // r_vyr_fak.
                                DataRow[] sdrows = A8_ds.Tables["z_zjist_prot"].Select("k_vyr_fak = -" + idv_fak.ToString());
                                for (int i = 0; i < sdrows.Length; i++)
                                {
                                    DataRow txtRw = sdrows[i];
                                    // One-digit months are padded to two digits, so "4" is stored
                                    // as "04" and "12" stays "12".
                                    if (mesicFak.Length < 2)
                                        txtRw["mesic"] = "0" + mesicFak;
                                    else
                                        txtRw["mesic"] = mesicFak;
                                    if (!jsouVyrFak || (idv_fak is int && (int)idv_fak == 0)) //surová realizace nebo nevyrovnavaci faktura
                                    {
                                        // Clearing k_vyr_fak detaches the row from the period key.
                                        // Later selects on that key, including the one in the rok
                                        // case, no longer find it.
                                        txtRw["k_vyr_fak"] = DBNull.Value;
                                    }
                                }

                                //oprava mesiců ve sdružených fakturách
                                sdrows = A8_ds.Tables["z_zjist_prot_sdruzeni"].Select("k_vyr_fak = -" + idv_fak.ToString());
                                for (int i = 0; i < sdrows.Length; i++)
                                {
                                    DataRow txtRw = sdrows[i];
                                    if (mesicFak.Length < 2)
                                        txtRw["mesic"] = "0" + mesicFak;
                                    else
                                        txtRw["mesic"] = mesicFak;
                                    txtRw["k_vyr_fak"] = DBNull.Value;
                                }
                            }
                        }

                        break;

                    case "rok":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // The year is copied as given, with no padding.
                            rokFak = kod;

                            if (idv_fak != null && idv_fak != "")
                            {
                                // Only rows that still carry k_vyr_fak = -idv_fak are found. Rows
                                // already detached by an earlier mesic element keep their old
                                // year, so mesic and rok must come in the right order.
                                DataRow[] sdrows = A8_ds.Tables["z_zjist_prot"].Select("k_vyr_fak = -" + idv_fak.ToString());
                                for (int i = 0; i < sdrows.Length; i++)
                                {
                                    DataRow txtRw = sdrows[i];
                                    txtRw["rok"] = rokFak;
                                }


                                //oprava roku ve sdruzených fakturach
                                sdrows = A8_ds.Tables["z_zjist_prot_sdruzeni"].Select("k_vyr_fak = -" + idv_fak.ToString());
                                for (int i = 0; i < sdrows.Length; i++)
                                {
                                    DataRow txtRw = sdrows[i];
                                    txtRw["rok"] = rokFak;
                                }
                            }
                        }

                        break;

                    case "SdruzeneFaktury":
                        // Joint-invoice data is read by NactiSdruzeneFaktury from the same reader,
                        // which it moves forward.
                        NactiSdruzeneFaktury(xRead);
                        break;

                    case "id_faktura":
                        // From here on, sazba1 to sazba3 apply to the invoice again.
                        this.NacitamOBD = false;
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // The key is one past the current row count, made negative: with 2
                            // rows already in f_faktury, the new invoice gets -3. Keys stay
                            // distinct only as long as rows are only added to the table.
                            minus_kod = (0 - (A8_ds.Tables["f_faktury"].Rows.Count + 1));

                            RowFa = A8_ds.Tables["f_faktury"].NewRow();
                            // The row is added to the table first, and its columns are filled
                            // afterwards on the attached row.
                            A8_ds.Tables["f_faktury"].Rows.Add(RowFa);
                            RowFa["kod"] = minus_kod;
                            RowFa["kod_novy"] = minus_kod;
                            RowFa["k_varianta"] = -1;

                            // inicializace faktury

                            RowFa["zaloha"] = 0;
                            RowFa["znacka"] = kod;
                            // typ_sdruzeni is taken from the earlier joint-invoice import when one
                            // is active. A later typ_sdruzeni element overrides it.
                            if (sdruzeni && staryImportSdruzeni > -1)
                                RowFa["typ_sdruzeni"] = this.staryImportSdruzeni;
                            RowFa["zapocitatelne"] = true;
                            RowFa["prenes_DPH"] = 0;
                            RowFa["sleva_bez_valor"] = false;

                            // Links the invoice to its settlement row: period 5 gives k_vyr_fak
                            // -5, which matches kod in r_vyr_fak.
                            if (jsouVyrFak && idv_fak is int && (int)idv_fak > 0)
                                RowFa["k_vyr_fak"] = 0 - Convert.ToInt32(idv_fak);

                            // Default phase 2. A later faze_FA element may replace it.
                            if (this.TELDAREL_EU_fondy)
                                RowFa["typ_teldarel_faze_ZP"] = 2;

                            // When the import option vazba_ZP_FA is on, protocol rows listed for
                            // this invoice code are pointed at the new invoice.
                            if (Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["vazba_ZP_FA"]))
                            {
                                // htFA and htFAV are keyed by the trimmed invoice code, and each
                                // value is an ArrayList of protocol kod values. Every z_zjist_prot
                                // row with such a kod gets k_faktura = minus_kod, and both tables
                                // are handled the same way.
                                if (htFA[kod.TrimEnd()] != null)
                                {
                                    foreach (object kodZaznamu in (ArrayList)htFA[kod.TrimEnd()])
                                    {
                                        DataRow[] sdrows = A8_ds.Tables["z_zjist_prot"].Select("kod =" + kodZaznamu.ToString());
                                        for (int i = 0; i < sdrows.Length; i++)
                                        {
                                            sdrows[i]["k_faktura"] = minus_kod;
                                        }
                                    }
                                }
                                if (htFAV[kod.TrimEnd()] != null)
                                {
                                    foreach (object kodZaznamu in (ArrayList)htFAV[kod.TrimEnd()])
                                    {
                                        DataRow[] sdrows = A8_ds.Tables["z_zjist_prot"].Select("kod =" + kodZaznamu.ToString());
                                        for (int i = 0; i < sdrows.Length; i++)
                                        {
                                            sdrows[i]["k_faktura"] = minus_kod;
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case "id_investor":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            kod.Trim();
                            // The partner key is looked up by trimmed code in sls.sl_partneri, and
                            // the result goes through _nullSafe before it is stored.
                            RowFa["k_investor"] = _nullSafe(sls.sl_partneri[kod.Trim()]);
                        }
                        break;

                    case "id_dodavatel":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["k_dodavatel"] = _nullSafe(sls.sl_partneri[kod.Trim()]);
                        }
                        break;

                    case "typ_sdruzeni":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // After ReadString the reader still reports this element's name, so
                            // the value goes into the column of that name.
                            RowFa[xRead.Name] = Convert.ToInt32(kod);
                        }
                        break;

                    case "id_partner_vlastnik_cd":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // The owner partner is resolved in the same way as the investor and
                            // supplier.
                            RowFa["k_vlastnik_cd"] = _nullSafe(sls.sl_partneri[kod.Trim()]);
                        }
                        break;

                    case "fa_obd":
                        if (!xRead.IsEmptyElement)
                        {
                            // Explicit period text is stored as given.
                            kod = xRead.ReadString();
                            RowFa["fa_obd"] = kod;
                        }
                        else
                        {
                            // vytvoření fakturačního období z mesicFak a rokFak
                            RowFa["fa_obd"] = mesicFak + "/" + rokFak;
                        }
                        // The invoice's month and year are taken from the last mesic and rok
                        // elements, unpadded, whether or not fa_obd had text.
                        RowFa["mesic"] = mesicFak;
                        RowFa["rok"] = rokFak;

                        break;

                    case "zdan_obd":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                // A tax date that fails to parse is dropped, and the column keeps
                                // its value.
                                RowFa["zdan_obd"] = Str2DateTime(kod);
                            }
                            catch { }
                        }
                        break;

                    case "por_cislo":
                        if (!xRead.IsEmptyElement)
                        {
                            cislo = xRead.ReadString();
                            RowFa["por_cislo"] = cislo;
                        }

                        break;

                    case "smlouva":
                        if (!xRead.IsEmptyElement)
                        {
                            cislo = xRead.ReadString();
                            // Free text stored as read.
                            RowFa["smlouva"] = cislo;
                        }
                        break;

                    // Both element names fill the same column.
                    case "smlouva_obj":
                    case "smlouva_objednatel":
                        if (!xRead.IsEmptyElement)
                        {
                            cislo = xRead.ReadString();
                            RowFa["smlouva_objednatel"] = cislo;
                        }
                        break;

                    case "id_ucet_obj2":
                        if (!xRead.IsEmptyElement)
                        {
                            cislo = xRead.ReadString();
                            // The text is expected as account/bankcode: the part after the first
                            // slash is the bank code, and anything after a second slash is
                            // ignored. The text must contain a slash for cis[1] to exist.
                            string[] cis = cislo.Split('/');
                            string znBu = cis[0];
                            string kodBanky = cis[1];

                            // Single quotes are doubled so the bank code can sit inside the SQL
                            // string literal.
                            object kodBank = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_banky", "kod_banky = '" + kodBanky.Replace("'", "''") + "'");
                            // Only an int result counts as a found bank. Otherwise k_ucet_obj2 is
                            // left untouched.
                            if (kodBank is int)
                            {
                                // The account is matched by trimmed znacka within the found bank.
                                object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_partneri_bu", "ltrim(rtrim(znacka))='" + znBu.Replace("'", "''") + "' and k_banka = " + kodBank);
                                if (o is int)
                                    RowFa["k_ucet_obj2"] = Convert.ToInt32(o);

                            }
                        }
                        break;

                    case "faze_FA":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // Empty text, an empty element and any value outside 1 to 4 all become
                            // phase 2. For example "3" gives 3, "7" gives 2 and "x" gives 2.
                            if (kod == String.Empty)
                            {
                                RowFa["typ_teldarel_faze_ZP"] = 2;
                            }
                            else
                            {
                                int faze = 0;
                                try
                                {
                                    faze = Convert.ToInt32(kod);
                                }
                                catch
                                {
                                    faze = 0;
                                }
                                finally
                                {
                                    // The finally block runs after the catch has set faze to 0, so
                                    // text that fails to parse also ends up as 2.
                                    if (faze > 0 && faze < 5)
                                        RowFa["typ_teldarel_faze_ZP"] = faze;
                                    else
                                        RowFa["typ_teldarel_faze_ZP"] = 2;
                                }
                            }
                        }
                        else
                        {
                            RowFa["typ_teldarel_faze_ZP"] = 2;
                        }
                        break;

                    case "odeslani":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                // A dispatch date that fails to parse is ignored.
                                RowFa["odeslani"] = Str2DateTime(kod);
                            }
                            catch
                            {
                            }
                        }
                        break;

                    case "splatnost":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // There is no catch here, so a bad due date makes the exception leave
                            // the whole method.
                            RowFa["splatnost"] = Str2DateTime(kod);
                        }
                        break;

                    case "vystaveni":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // vystaveni_tisk starts equal to the issue date; a separate
                            // vystaveni_tisk element coming later replaces it.
                            RowFa["vystaveni"] = Str2DateTime(kod);
                            RowFa["vystaveni_tisk"] = Str2DateTime(kod);

                            if (RowFa["vystaveni"] != "" && RowFa["vystaveni"] != null && RowFa["vystaveni"] != System.DBNull.Value)
                            {
                                DateTime dt = Convert.ToDateTime(RowFa["vystaveni"]);
                                string mesic;
                                // Months below 10 get a leading zero, so 9 becomes "09" and 11
                                // stays "11".
                                if (dt.Month >= 10)
                                    mesic = dt.Month.ToString();
                                else
                                    mesic = "0" + dt.Month;

                                string rok = dt.Year.ToString();

                                // The month and year from the issue date fill mesic and rok only
                                // when those hold empty text.
                                if (RowFa["mesic"] == "" || RowFa["rok"] == "")
                                {
                                    RowFa["mesic"] = mesic;
                                    RowFa["rok"] = rok;
                                }

                                // "/" is what the fa_obd fallback produces when mesicFak and
                                // rokFak were both empty, so it counts as unset and is replaced by
                                // the padded month and year.
                                if (RowFa["fa_obd"] == "/" || RowFa["fa_obd"] == "" || RowFa["fa_obd"] == null || RowFa["fa_obd"] == System.DBNull.Value)
                                    RowFa["fa_obd"] = mesic + "/" + rok;
                            }
                        }
                        break;

                    case "vystaveni_tisk":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["vystaveni_tisk"] = Str2DateTime(kod);
                        }
                        break;

                    case "za_zhotovitele":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["za_zhotovitele"] = kod;
                        }
                        break;

                    case "za_objednatele":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["za_objednatele"] = kod;
                        }
                        break;

                    case "sleva_bez_valor":
                    case "prenes_DPH":
                        // The text is read even for an empty element. "1" gives true, and any
                        // other text, or none, gives false; the column is named after the element.
                        text = xRead.ReadString();
                        if (text != "")
                        {
                            if (text == "1")
                                RowFa[xRead.Name] = true;
                            else
                                RowFa[xRead.Name] = false;
                        }
                        else
                            RowFa[xRead.Name] = false;
                        break;

                    case "kde":

                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["kde"] = kod;
                        }

                        break;

                    case "spravce_fa_torlador":

                        // Free text stored as read.
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["spravce_fa_torlador"] = kod;
                        }

                        break;

                    case "czcpa":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["czcpa"] = kod;
                        }
                        break;

                    case "zalohova_f":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // Only "0" gives false. Any other text, including empty text inside a
                            // non-empty element, gives true.
                            if (kod == "0")
                                RowFa["zalohova_f"] = false;
                            else
                                RowFa["zalohova_f"] = true;
                        }
                        break;

                    case "valorizacni_f":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // Same rule as zalohova_f: "0" gives false, anything else gives true.
                            if (kod == "0")
                                RowFa["valorizacni_f"] = false;
                            else
                                RowFa["valorizacni_f"] = true;
                        }
                        break;

                    case "typ_zadani":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["typ_zadani"] = kod;
                        }
                        break;

                    case "cerpano_zaklad1":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                // The drawn-down amounts fall back to 0 when the number fails to
                                // parse.
                                RowFa["cerpano_zaklad1"] = Str2Decimal(kod);
                            }
                            catch
                            {
                                RowFa["cerpano_zaklad1"] = 0;
                            }
                        }
                        break;

                    case "cerpano_zaklad2":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();

                            try
                            {
                                RowFa["cerpano_zaklad2"] = Str2Decimal(kod);
                            }
                            catch
                            {
                                RowFa["cerpano_zaklad2"] = 0;
                            }
                        }
                        break;

                    case "cerpano_zaklad3":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();

                            try
                            {
                                RowFa["cerpano_zaklad3"] = Str2Decimal(kod);
                            }
                            catch { RowFa["cerpano_zaklad3"] = 0; }
                        }
                        break;

                    case "cerpano_valor1":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();

                            try
                            {
                                RowFa["cerpano_valor1"] = Str2Decimal(kod);
                            }
                            catch
                            {
                                RowFa["cerpano_valor1"] = 0;
                            }
                        }
                        break;

                    case "cerpano_valor2":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                RowFa["cerpano_valor2"] = Str2Decimal(kod);
                            }
                            catch
                            {
                                RowFa["cerpano_valor2"] = 0;
                            }
                        }
                        break;

                    case "cerpano_valor3":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                RowFa["cerpano_valor3"] = Str2Decimal(kod);
                            }
                            catch { RowFa["cerpano_valor3"] = 0; }
                        }
                        break;

                    case "valorizace":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // Unlike the drawn-down amounts, these numeric fields have no catch,
                            // so a bad number makes the exception leave the method.
                            RowFa["valorizace"] = Str2Decimal(kod);
                        }
                        break;

                    case "valorizace_p":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["valorizace_p"] = Str2Decimal(kod);
                        }
                        break;

                    case "sleva":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["sleva"] = Str2Decimal(kod);
                        }
                        break;

                    case "sleva_p":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["sleva_p"] = Str2Decimal(kod);
                        }
                        break;

                    case "zaklad1":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zaklad1"] = Str2Decimal(kod);
                        }
                        break;

                    case "zaklad2":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zaklad2"] = Str2Decimal(kod);
                        }
                        break;

                    case "zaklad3":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zaklad3"] = Str2Decimal(kod);
                        }
                        break;

                    case "dph1":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["dph1"] = Str2Decimal(kod);
                        }
                        break;

                    case "dph2":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["dph2"] = Str2Decimal(kod);
                        }
                        break;

                    case "dph3":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["dph3"] = Str2Decimal(kod);
                        }
                        break;

                    case "nezaokrouhlovat_dph":
                        if (!xRead.IsEmptyElement)
                        {
                            text = xRead.ReadString();
                            // "1" gives true and other text gives false. Empty text leaves the
                            // column as it was.
                            if (text != "")
                            {
                                if (text == "1")
                                    RowFa["nezaokrouhlovat_dph"] = true;
                                else
                                    RowFa["nezaokrouhlovat_dph"] = false;
                            }
                        }
                        break;

                    case "pozastavka_p":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["pozastavka_p"] = Str2Decimal(kod);
                        }
                        break;

                    case "pozastavka":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["pozastavka"] = Str2Decimal(kod);
                        }
                        break;

                    case "zadrzne_p":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zadrzne_p"] = Str2Decimal(kod);
                        }
                        break;

                    case "zadrzne":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zadrzne"] = Str2Decimal(kod);
                        }
                        break;

                    case "celkem":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["celkem"] = Str2Decimal(kod);
                        }
                        break;

                    case "zaloha_p":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zaloha_p"] = Str2Decimal(kod);
                        }
                        break;

                    case "zaloha":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zaloha"] = Str2Decimal(kod);
                        }
                        break;

                    case "typ_sazby_zaloha":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                // The raw text is stored, and a failure to store it is ignored.
                                RowFa["typ_sazby_zaloha"] = kod;
                            }
                            catch
                            {
                            }
                        }
                        break;

                    case "dph_zaloha":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["dph_zaloha"] = Str2Decimal(kod);
                        }
                        break;

                    case "zbyva":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["zbyva"] = Str2Decimal(kod);
                        }
                        break;

                    case "subd_int":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                // For subd_int, subd_ext, eib and sr a failed conversion leaves
                                // the previous value in place.
                                RowFa["subd_int"] = Str2Decimal(kod);
                            }
                            catch
                            { }
                        }
                        break;

                    case "subd_ext":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                RowFa["subd_ext"] = Str2Decimal(kod);
                            }
                            catch
                            { }
                        }
                        break;

                    case "eib":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                RowFa["eib"] = Str2Decimal(kod);
                            }
                            catch
                            { }
                        }
                        break;

                    case "sr":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                RowFa["sr"] = Str2Decimal(kod);
                            }
                            catch
                            {
                            }
                        }
                        break;

                    case "fce_objednatel":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["fce_objednatel"] = kod;
                        }

                        break;

                    case "fce_zhotovitel":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["fce_zhotovitel"] = kod;
                        }

                        break;

                    case "zaplaceno":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                // The payment flag is stored as raw text, and a failure to store
                                // it is ignored.
                                RowFa["zaplaceno"] = kod;
                            }
                            catch
                            {
                            }
                        }
                        break;

                    case "dat_platby":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            try
                            {
                                RowFa["dat_platby"] = Str2DateTime(kod);
                            }
                            catch
                            {
                            }
                        }
                        break;

                    case "zapocitatelne":
                        // Nothing happens unless the table has this column. The text is read even
                        // when ImportovatZapocitatelne is off, and in that case the default true
                        // from id_faktura stays.
                        if (RowFa.Table.Columns.Contains("zapocitatelne"))
                        {
                            if (!xRead.IsEmptyElement)
                            {
                                text = xRead.ReadString();

                                if (ImportovatZapocitatelne)
                                {
                                    if (text != "")
                                    {
                                        if (text == "1")
                                            RowFa["zapocitatelne"] = true;
                                        else
                                            RowFa["zapocitatelne"] = false;
                                    }
                                }
                            }
                        }
                        break;

                    case "datum_smlouvy_obj":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // There is no catch here, so a bad contract date makes the exception
                            // leave the method.
                            RowFa["datum_smlouvy_obj"] = Str2DateTime(kod);
                        }

                        break;

                    case "datum_smlouvy":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["datum_smlouvy"] = Str2DateTime(kod);
                        }

                        break;

                    case "isprofin":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["isprofin"] = kod;
                        }

                        break;

                    case "uc_doklad":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["uc_doklad"] = kod;
                        }
                        break;

                    case "var_symbol":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["var_symbol"] = kod;
                        }
                        break;

                    case "sazba1":
                        //jinak se vynechava spravne vyplnena sazba1
                        if (RowFa != null)
                        {
                            if (!this.NacitamOBD) //abych to nevyplnoval v importu obdobi
                            {
                                if (!xRead.IsEmptyElement)
                                {
                                    kod = xRead.ReadString();
                                    RowFa["sazba1"] = Str2Decimal(kod);
                                }
                            }
                        }
                        break;

                    case "sazba2":
                        //jinak se vynechava spravne vyplnena sazba2
                        if (RowFa != null)
                        {
                            if (!this.NacitamOBD) //abych to nevyplnoval v importu obdobi
                            {
                                if (!xRead.IsEmptyElement)
                                {
                                    kod = xRead.ReadString();
                                    RowFa["sazba2"] = Str2Decimal(kod);
                                }
                            }
                        }
                        break;

                    case "sazba3":
                        //jinak se vynechava spravne vyplnena sazba3
                        if (RowFa != null)
                        {
                            if (!this.NacitamOBD) //abych to nevyplnoval v importu obdobi
                            {
                                if (!xRead.IsEmptyElement)
                                {
                                    kod = xRead.ReadString();
                                    RowFa["sazba3"] = Str2Decimal(kod);
                                }
                            }
                        }
                        break;

                    case "sazba_dph_zaloha":
                        // Unlike sazba1 to sazba3, the advance VAT rate is not skipped while a
                        // period is being read. It only needs an invoice to exist.
                        if (RowFa != null)
                        {
                            if (!xRead.IsEmptyElement)
                            {
                                kod = xRead.ReadString();
                                RowFa["sazba_dph_zaloha"] = Str2Decimal(kod);
                            }
                        }
                        break;

                    case "mesic_dan_obdobi":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            // The tax-period month and year are stored as raw text.
                            RowFa["mesic_dan_obdobi"] = kod;
                        }
                        break;

                    case "rok_dan_obdobi":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["rok_dan_obdobi"] = kod;
                        }
                        break;

                    case "poznamka":
                        if (!xRead.IsEmptyElement)
                        {
                            kod = xRead.ReadString();
                            RowFa["poznamka"] = kod;
                        }
                        break;

                    case "polozky_fa":
                        if (!xRead.IsEmptyElement)
                        {
                            // The items are read with the current invoice's negative key, or with
                            // 0 if no invoice has started yet.
                            _import_polozky_fa(xRead, minus_kod);
                        }
                        break;

                    case "RozpisFakturySR":
                        if (!xRead.IsEmptyElement)
                        {
                            // The invoice breakdown is read with the same negative key as the
                            // items.
                            _importRozpisuFa(xRead, minus_kod);

                        }
                        break;

                }
            }

            #endregion cti xml

            // Normal completion returns the object created at the start.
            return aspxReal;

        }

        #endregion inicializace
    }
}

/*
 * Reads parts of an A8-format XML contract into the A8_ds, kv_ds, sr_ds and srInv_ds DataSets and
 * fixes up the result. Each reader method notes the reader's current depth and loops on
 * _nactiDalsi with that depth, so it handles only the child elements of the element it was started
 * on. Nested structures are read by recursive calls, and the fields dr_c_kv_pkv, dr_c_sr_pol and
 * dr_c_kv_koef carry the current row between calls. New rows get keys from shared negative
 * counters. Some steps depend on earlier ones: version data looks up the versions read by
 * _importVerzeHGM, formula copying needs the KV/SR items already imported, and object coefficients
 * need the formulas that copy creates.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using AspeServer;

using AspeSdilene;
using AspeShared;
using System.Globalization;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída pro načtení zakázky z xml ve formátu A8
    /// </summary>
    public partial class ImportCteniXMLA8_v2
    {
        #region Rutiny načítání odpovídající verzi

        /// <summary>
        /// Nastřádání do tabulky verzí (standard pro sadu VV ve verzi).
        /// </summary>
        private void _importFPVerze(XmlTextReader xRead, string name, int p_k_rstrom)
        {
            // The starting depth lets _nactiDalsi know where this element's children end.
            int Hloubka = xRead.Depth;
            int? id = null;
            DataRow dr = null;

            // Each pass handles one child element of the version-data element.
            while (_nactiDalsi(xRead, Hloubka))

            {
                switch (xRead.Name)
                {
                    case "id_verze":
                        if (xRead.IsEmptyElement != true)
                        {
                            // Int32.Parse throws on non-numeric text, so id_verze must hold a
                            // plain integer.
                            id = Int32.Parse(xRead.ReadString());
                            // Najití verze zakázky sezadaným evid. číslem verze
                            DataRow[] drVer = A8_ds.Tables["hgm_fp_ver"].Select("kod_novy=" + id);
                            // Each data-version row takes the next lower negative key, for example
                            // -1, then -2.
                            kodDatVerze--;

                            // Načtení tabulky datových verzí
                            dr = A8_ds.Tables["hgm_fp_ver_data"].NewRow();
                            // The lookup takes the first hgm_fp_ver row whose kod_novy equals the
                            // parsed id, so _importVerzeHGM must already have created that version
                            // row, or drVer[0] fails. The link stores that row's kod, which is its
                            // temporary negative key.
                            dr["k_fp_ver"] = drVer[0].Field<int>("kod");
                            // Vazba na tabulku výkonů           
                            dr["k_rstrom"] = p_k_rstrom;
                            // The row is added to the table first and its keys are filled in
                            // afterwards, so kod and kod_novy always hold the same negative value.
                            A8_ds.Tables["hgm_fp_ver_data"].Rows.Add(dr);
                            dr["kod"] = kodDatVerze;
                            dr["kod_novy"] = kodDatVerze;

                            break;
                        }
                        break;
                    // Start and end dates are written to the data-version row created by the most
                    // recent id_verze in the same element.
                    case "zahajeni":
                    case "dokonceni":
                        // import data zahájení a dokončení
                        dr[xRead.Name] = Str2DateTime(xRead.ReadString());
                        break;
                    default:
                        // Any other child element is passed over without reading its content.
                        continue;
                }
            }
        }

        /// <summary>
        /// Nastřádání do tabulky verzí (standardu pro zakázku).
        /// </summary>
        private void _importVerzeHGM(XmlTextReader xRead)
        {
            // Builds one hgm_fp_ver row for each Verze element and fills it from the child
            // elements that follow it.
            int Hloubka = xRead.Depth;
            DataRow dr = null;

            while (_nactiDalsi(xRead, Hloubka))
            {
                switch (xRead.Name)
                {
                    // The row is created only on a start tag, so the child elements that follow
                    // write into the latest Verze row.
                    case "Verze":
                        //nacte element Verze a naplni tabulku hgm_fp_ver
                        if (xRead.IsStartElement())
                        {
                            // kodVerze gives each new version a negative key that is lower than
                            // the previous one.
                            kodVerze--;
                            dr = A8_ds.Tables["hgm_fp_ver"].NewRow();
                            A8_ds.Tables["hgm_fp_ver"].Rows.Add(dr);
                            // The -1 variant value is fixed for every imported version row.
                            dr["k_varianta"] = -1;
                            dr["kod"] = kodVerze;
                            dr["typ_hgm_uroven"] = 1; // Z AnalogA8 se mohou převádět jenom verze na úrovni vez zakázky (0 je index pro verze kat. dodavatelů)
                            dr["k_uzivatele"] = 7; // stejný uživatel jako při tvorbě zakázek z šablony
                        }
                        break;
                    case "id_verze":
                        // kod_novy keeps the version number from the XML. _importFPVerze later
                        // finds the row by this value.
                        dr["kod_novy"] = xRead.ReadString();
                        break;
                    case "datum":
                        // The text is read once, so the catch block can still use it after a
                        // failed conversion.
                        string datum = xRead.ReadString();
                        try
                        {
                            // The date is parsed with the invariant culture, so a text such as
                            // "2021-03-15" converts the same way whatever the server's regional
                            // settings are.
                            DateTime dt = Convert.ToDateTime(datum, System.Globalization.CultureInfo.InvariantCulture);
                            dr["datum"] = dt;
                        }

                        catch (FormatException)
                        {
                            // When parsing fails, non-empty text is assigned to the column as it
                            // stands. Empty text leaves the column unset.
                            if (datum != null && datum != "")
                                dr["datum"] = datum;
                        }
                        break;
                    case "znacka":
                        dr["znacka"] = xRead.ReadString();
                        break;
                    case "nazev":
                        dr["nazev"] = xRead.ReadString();
                        break;
                }
            }
        }
        /// <summary>
        /// Upravi zahajeni a dokonceni objektu a zakazek.
        /// </summary>
        private void UpravaZahajeniDokonceni()
        {
            //Ve vstupním datasetu se nelze spolehnout na nastavení správného Min a Max datumu zahajeni a dokonceni
            if (MinDatumZahajeniObj > MaxDatumDokonceniObj)
            {
                // The collected minimum start can be later than the maximum end. If only end dates
                // were seen, the start is pulled back to the end; otherwise the end is moved up to
                // the start. For example, a minimum start of 1 May and a maximum end of 1 March
                // becomes start and end both 1 May, unless no start date was seen.
                if (!BylDatumZahajeniObj && BylDatumDokonceniObj)
                    MinDatumZahajeniObj = MaxDatumDokonceniObj;
                else
                    MaxDatumDokonceniObj = MinDatumZahajeniObj;
            }

            //Existující zakázka - tj. nepřenáší se datum zahájení ze šablony
            if (A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"] == DBNull.Value)
                A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"] = MinDatumZahajeniObj;

            //Existující zakázka - tj. nepřenáší se datum dokončení ze šablony
            if (A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"] == DBNull.Value)
                A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"] = MaxDatumDokonceniObj;

            //SQL nezná datum menší jak 1.1.1900
            if (Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"]).Year < 1900 ||
                    Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"]).Year > 2078)
                A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"] = DateTime.Today;

            // Before this step, empty contract dates were filled from the collected object range.
            // Any start year outside 1900–2078 is replaced by today, the same as the end. For
            // example, a start in 1850 becomes today's date.
            if (Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"]).Year < 1900 ||
                    Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"]).Year > 2078)
                A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"] = DateTime.Today;

            //Datum zahájení < Datum dokončení
            if (Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"]) >
                        Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"]))
                A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"] = A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"];

            //Úprava pro etapy - tj. nastavení dat zahájení a dokoneni v etapach u ne-existujících etap
            foreach (DataRow dr in A8_ds.Tables["r_etapy_var"].Rows)
            {
                // A stage with no start borrows the contract start, unless the stage's own end is
                // earlier than that. In that case the start takes the stage end, so the stage does
                // not begin after it ends.
                if (dr["zahajeni"] == DBNull.Value)
                {
                    // Example: contract start 10 June and stage end 1 June with no stage start
                    // gives a stage start of 1 June.
                    if (dr["dokonceni"] == DBNull.Value)
                        dr["zahajeni"] = A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"];
                    else if (Convert.ToDateTime(dr["dokonceni"]) < Convert.ToDateTime(A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"]))
                        dr["zahajeni"] = dr["dokonceni"];
                    else
                        dr["zahajeni"] = A8_ds.Tables["r_zakazky_var"].Rows[0]["zahajeni"];
                }

                // A missing stage end takes the contract end, which has already been clamped.
                if (dr["dokonceni"] == DBNull.Value)
                    dr["dokonceni"] = A8_ds.Tables["r_zakazky_var"].Rows[0]["dokonceni"];

                //SQL nezná datum menší jak 1.1.1900
                if (Convert.ToDateTime(dr["dokonceni"]).Year < 1900 ||
                        Convert.ToDateTime(dr["dokonceni"]).Year > 2078)
                    dr["dokonceni"] = DateTime.Today;

                // Stage years outside 1900–2078 are replaced by today, following the same rule as
                // the contract dates.
                if (Convert.ToDateTime(dr["zahajeni"]).Year < 1900 ||
                        Convert.ToDateTime(dr["zahajeni"]).Year > 2078)
                    dr["zahajeni"] = DateTime.Today;

                // This runs last because clamping can reverse the order. For example, a start
                // replaced by today can end up later than an end in 2020, and then the end is set
                // equal to the start.
                if (Convert.ToDateTime(dr["dokonceni"]) < Convert.ToDateTime(dr["zahajeni"]))
                    dr["dokonceni"] = dr["zahajeni"];
            }
        }


        /// <summary>
        /// Načte tabulku nákladových objektů.
        /// </summary>
        /// <param name="xRead">XmlTextReader načítající příslušnou položku.</param>
        private void NacistNO(XmlTextReader xRead)
        {
            //Najít  existující NO
            dsExistujiciNO = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Concat("select * from v_nakl_objekty where k_varianta = ", _kod_var));

            // The existing cost objects of variant _kod_var are loaded first, so each znacka can
            // be matched to an existing object instead of creating a duplicate.
            int Hloubka = xRead.Depth;
            DataRow row_NO = null;

            // When _JenKategDod is set, every child element is passed over and no cost object is
            // read.
            while (_nactiDalsi(xRead, Hloubka))
            {
                if (_JenKategDod)
                    continue;
                // The id_no, no and Nakl_objekty elements only bracket the data and are left for
                // the next read.
                switch (xRead.Name)
                {
                    case "id_no":
                    case "no":
                    case "Nakl_objekty":
                        break;
                    case "znacka":
                        // A znacka element starts a new cost object. Name and key come from the
                        // elements that follow.
                        row_NO = A8_ds.Tables["v_nakl_objekty"].NewRow();
                        // The temporary key is the negated row count plus one. With 2 rows already
                        // added, the new object gets -3. Because only new objects are added, these
                        // keys stay unique.
                        row_NO["kod_novy"] = row_NO["kod"] = 0 - (A8_ds.Tables["v_nakl_objekty"].Rows.Count + 1);
                        row_NO["typ_stav_no"] = 0;
                        row_NO["znacka"] = xRead.ReadString();
                        // Single quotes are doubled so the znacka can go inside the DataTable
                        // filter literal. For example, O'Brien becomes O''Brien.
                        DataRow[] existNO = dsExistujiciNO.Tables[0].Select("znacka = '" + row_NO["znacka"].ToString().Replace("'", "''") + "'");
                        // For an existing znacka the row takes the existing key and is not added
                        // to the table. The nazev that follows is written only into this row that
                        // stays outside the table.
                        if (existNO.Length != 0)
                            //existuje
                            row_NO["kod_novy"] = row_NO["kod"] = existNO[0]["kod"];
                        else
                        {
                            //neexistuje
                            A8_ds.Tables["v_nakl_objekty"].Rows.Add(row_NO);
                            // The new object is also recorded in the lookup table, so a second
                            // occurrence of the same znacka in this XML reuses its key.
                            DataRow row = dsExistujiciNO.Tables[0].NewRow();
                            row["kod"] = row_NO["kod_novy"];
                            row["znacka"] = row_NO["znacka"];
                            // The new object belongs to the variant in the first r_zakazky_var
                            // row.
                            row_NO["k_varianta"] = (int)A8_ds.Tables["r_zakazky_var"].Rows[0]["kod"];
                            dsExistujiciNO.Tables[0].Rows.Add(row);
                        }
                        break;
                    case "nazev":
                        // nazev goes to the row created by the preceding znacka, so znacka must
                        // come first.
                        row_NO["nazev"] = xRead.ReadString();
                        break;
                    default:
                        continue;
                }

            }
        }

        /// <summary>
        /// Načte odkaz na provadi.
        /// </summary>
        /// <param name="xRead"></param>
        private void _importOdkazProvadi(XmlTextReader xRead)
        {
            // Joins every id_provadi found, including those in nested provadi elements, into
            // cestaProvadi in document order. provadipocet counts them.
            int Hloubka = xRead.Depth;

            while (_nactiDalsi(xRead, Hloubka))
            {
                string hodnota;

                switch (xRead.Name)
                {
                    case "id_provadi":
                        hodnota = xRead.ReadString();
                        // The first id starts the path. Each later one is appended after the ×
                        // separator, so ids 10 and 12 give "10×12".
                        if (provadipocet == 0)
                        {
                            provadipocet++;
                            cestaProvadi = hodnota;
                        }
                        else
                        {
                            provadipocet++;
                            cestaProvadi = cestaProvadi + "×" + hodnota;
                        }
                        break;
                    case "provadi":

                        // A non-empty nested provadi is read by recursion, so its ids are appended
                        // to the same path.
                        if (!xRead.IsEmptyElement)
                        {
                            _importOdkazProvadi(xRead);

                        }
                        break;
                    default:
                        // Other elements have their text read, which only moves the reader past
                        // them.
                        hodnota = xRead.ReadString();
                        break;
                }
            }
        }

        /// <summary>
        /// Načíst odkaz na dodavatele.
        /// </summary>
        /// <param name="xRead"></param>
        private void _importOdkazDodavatel(XmlTextReader xRead)
        {
            // Builds cestaDodavatele from id_dodavatel values at any nesting depth, joined with ×
            // in document order.
            int Hloubka = xRead.Depth;

            while (_nactiDalsi(xRead, Hloubka))
            {
                string hodnota;

                switch (xRead.Name)
                {
                    case "id_dodavatel":
                        hodnota = xRead.ReadString();
                        // An empty path means no id has been taken yet. Later ids are appended
                        // after ×, so 3 then 5 gives "3×5".
                        if (cestaDodavatele == string.Empty)
                        {
                            cestaDodavatele = hodnota;
                        }
                        else
                        {
                            cestaDodavatele = cestaDodavatele + "×" + hodnota;
                        }
                        break;
                    case "dodavatel":

                        // Nested dodavatel elements recurse and keep appending to the same path.
                        if (!xRead.IsEmptyElement)
                        {
                            _importOdkazDodavatel(xRead);

                        }
                        break;
                    default:
                        // Other elements are read only to move past them.
                        hodnota = xRead.ReadString();
                        break;
                }
            }
        }
        /// <summary>
        /// Nastaví hodnoty v tabulce r_zakazky_var.
        /// </summary>
        private void _defaultyZakazkyVar()
        {
            // Fills the first r_zakazky_var row with defaults taken from the g_param table through
            // VratHodnotu, using the filter kod>0.
            DataRow dr = A8_ds.Tables["r_zakazky_var"].Rows[0];
            dr["kop_vv_dod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kop_vv_dod", "g_param", "kod>0");
            dr["VKLAD_PR_DZ"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("VKLAD_PR_DZ", "g_param", "kod>0");
            dr["PRIRAZ_PR_SD"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("PRIRAZ_PR_SD", "g_param", "kod>0");
            dr["typ_ceny_pr_def"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_ceny_pr_def", "g_param", "kod>0");
            // typ_sazby_def is filled from the g_param column typ_sazby, not from a column with
            // the same name.
            dr["typ_sazby_def"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_sazby", "g_param", "kod>0");
            // The variant type is set to 0 directly, not taken from g_param.
            dr["typ_varianty"] = (byte)0;
            dr["typ_udrpc"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_udrpc", "g_param", "kod>0");
            dr["typ_setrpc"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_setrpc", "g_param", "kod>0");
            dr["prozatimni_ceny"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("prozatimni_ceny", "g_param", "kod>0");
            dr["typ_pcis"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pcis", "g_param", "kod>0");
            // The contract is always marked as Typ_Hgm.VV.
            dr["typ_hgm"] = AspeSdilene.Enums.Typ_Hgm.VV;
        }

        /// <summary>
        /// Kopie hlavicek do tabulek r_kv_vzorce, kv_koef, sr_vzorce a r_sr_koef
        /// </summary>
        private void _r_zakazka_var_kv_sr_kopie()
        {
            //kv
            int k_vzorce = 0;
            // kod_r_kv_koef counts down the keys of the new KV coefficient rows. It restarts at 0
            // for the SR block.
            int kod_r_kv_koef = 0;

            // Only KV items with typ_vypoctu = 1 get a formula row. Each formula row gets the next
            // lower key, and its coefficients point to it through k_vzorec.
            DataRow[] drs_c_kv_pkv = kv_ds.Tables["c_kv_pkv"].Select("typ_vypoctu = 1");
            foreach (DataRow dr_c_kv_pkv in drs_c_kv_pkv)
            {
                DataRow dr_r_kv_vzorce = A8_ds.Tables["r_kv_vzorce"].NewRow();
                // The first formula gets -1, the second -2, and so on. kod and kod_novy carry the
                // same value.
                k_vzorce--;
                dr_r_kv_vzorce["kod"] = k_vzorce;
                dr_r_kv_vzorce["kod_novy"] = k_vzorce;
                dr_r_kv_vzorce["k_varianta"] = (int)A8_ds.Tables["r_zakazky_var"].Rows[0]["kod"];
                dr_r_kv_vzorce["k_pkv"] = dr_c_kv_pkv["kod"];
                dr_r_kv_vzorce["vzorec"] = dr_c_kv_pkv["vzorec"];
                A8_ds.Tables["r_kv_vzorce"].Rows.Add(dr_r_kv_vzorce);

                // The coefficients come from the child rows of the relation
                // Rel_c_kv_pkv__c_kv_koef, so that relation must exist in kv_ds.
                DataRow[] drs_c_kv_koef = dr_c_kv_pkv.GetChildRows("Rel_c_kv_pkv__c_kv_koef");
                foreach (DataRow dr_c_kv_koef in drs_c_kv_koef)
                {
                    DataRow dr_r_kv_koef = A8_ds.Tables["r_kv_koef"].NewRow();
                    kod_r_kv_koef--;
                    dr_r_kv_koef["kod"] = kod_r_kv_koef;
                    dr_r_kv_koef["kod_novy"] = kod_r_kv_koef;

                    dr_r_kv_koef["znacka"] = dr_c_kv_koef["znacka"];
                    dr_r_kv_koef["koef"] = dr_c_kv_koef["koef"];

                    // k_vzorce still holds the key of the formula row just added, which links each
                    // coefficient to its formula.
                    dr_r_kv_koef["k_vzorec"] = k_vzorce;
                    A8_ds.Tables["r_kv_koef"].Rows.Add(dr_r_kv_koef);
                }
            }

            //sr
            k_vzorce = 0;
            // Keys restart for the SR tables, which are separate from the KV tables, so -1 is used
            // again there.
            kod_r_kv_koef = 0;

            // For SR, items with typ_vypoctu = 0 are copied. The KV block above selects
            // typ_vypoctu = 1.
            drs_c_kv_pkv = sr_ds.Tables["c_sr_pol"].Select("typ_vypoctu = 0");
            foreach (DataRow dr_c_sr_pol in drs_c_kv_pkv)
            {
                DataRow dr_r_sr_vzorce = A8_ds.Tables["r_sr_vzorce"].NewRow();
                k_vzorce--;
                dr_r_sr_vzorce["kod"] = k_vzorce;
                dr_r_sr_vzorce["kod_novy"] = k_vzorce;
                dr_r_sr_vzorce["k_varianta"] = (int)A8_ds.Tables["r_zakazky_var"].Rows[0]["kod"];
                dr_r_sr_vzorce["k_psr"] = dr_c_sr_pol["kod"];
                dr_r_sr_vzorce["vzorec"] = dr_c_sr_pol["vzorec"];
                A8_ds.Tables["r_sr_vzorce"].Rows.Add(dr_r_sr_vzorce);

                DataRow[] drs_c_sr_koef = dr_c_sr_pol.GetChildRows("Rel_c_sr_pol__c_sr_koef");
                foreach (DataRow dr_c_sr_koef in drs_c_sr_koef)
                {
                    DataRow dr_r_sr_koef = A8_ds.Tables["r_sr_koef"].NewRow();
                    kod_r_kv_koef--;
                    dr_r_sr_koef["kod"] = kod_r_kv_koef;
                    dr_r_sr_koef["kod_novy"] = kod_r_kv_koef;

                    dr_r_sr_koef["znacka"] = dr_c_sr_koef["znacka"];
                    dr_r_sr_koef["koef"] = dr_c_sr_koef["koef"];
                    // Copied SR coefficients get record type 0 and no k_vety.
                    dr_r_sr_koef["typ_vety"] = (byte)0;
                    dr_r_sr_koef["k_vety"] = DBNull.Value;
                    dr_r_sr_koef["k_vzorec"] = k_vzorce;
                    A8_ds.Tables["r_sr_koef"].Rows.Add(dr_r_sr_koef);
                }
            }

            #region Procedura nastavení vzorců a koeficientů pro investora

            // The investor block copies the items of srInv_ds the same way into the _inv tables.
            k_vzorce = 0;
            // Coefficient keys start below the rows already in r_sr_koef_inv, so they cannot
            // collide with them. With 4 rows present the counter starts at -5, and the first new
            // row gets -6.
            kod_r_kv_koef = 0 - (A8_ds.Tables["r_sr_koef_inv"].Rows.Count + 1);

            drs_c_kv_pkv = srInv_ds.Tables["c_sr_pol"].Select("typ_vypoctu = 0");
            foreach (DataRow dr_c_sr_pol in drs_c_kv_pkv)
            {
                DataRow dr_r_sr_vzorce = A8_ds.Tables["r_sr_vzorce_inv"].NewRow();
                k_vzorce--;
                dr_r_sr_vzorce["kod"] = k_vzorce;
                dr_r_sr_vzorce["kod_novy"] = k_vzorce;

                // Existing investor coefficients whose k_psr equals this item's k_typ_sr are
                // pointed at the new formula key before the formula row is added.
                DataRow[] koef_r_sr = A8_ds.Tables["r_sr_koef_inv"].Select("k_psr = " + dr_c_sr_pol["k_typ_sr"]);
                foreach (DataRow r_sr_koef in koef_r_sr)
                {
                    r_sr_koef["k_vzorec"] = dr_r_sr_vzorce["kod"];
                }

                dr_r_sr_vzorce["k_varianta"] = (int)A8_ds.Tables["r_zakazky_var"].Rows[0]["kod"];
                dr_r_sr_vzorce["k_psr"] = dr_c_sr_pol["kod"];
                dr_r_sr_vzorce["vzorec"] = dr_c_sr_pol["vzorec"];
                A8_ds.Tables["r_sr_vzorce_inv"].Rows.Add(dr_r_sr_vzorce);

                // The item's own coefficients are then copied as new rows. They are linked through
                // k_vorzec to the same formula key.
                DataRow[] drs_r_sr_koef = dr_c_sr_pol.GetChildRows("Rel_c_sr_pol__c_sr_koef");
                foreach (DataRow dr_c_sr_koef in drs_r_sr_koef)
                {
                    DataRow dr_r_sr_koef = A8_ds.Tables["r_sr_koef_inv"].NewRow();
                    kod_r_kv_koef--;
                    dr_r_sr_koef["kod"] = kod_r_kv_koef;
                    dr_r_sr_koef["kod_novy"] = kod_r_kv_koef;

                    dr_r_sr_koef["znacka"] = dr_c_sr_koef["znacka"];
                    dr_r_sr_koef["koef"] = dr_c_sr_koef["koef"];
                    dr_r_sr_koef["typ_vety"] = (byte)0;
                    dr_r_sr_koef["k_vety"] = DBNull.Value;
                    dr_r_sr_koef["k_vzorec"] = k_vzorce;
                    A8_ds.Tables["r_sr_koef_inv"].Rows.Add(dr_r_sr_koef);
                }
            }

            #endregion
        }
        #endregion


        /// <summary>
        /// Načtení jedné položky KV. (rekurzivní)
        /// </summary>
        /// <param name="xRead">XmlTextReader načítající příslušnou položku.</param>
        /// <param name="typ">string - Typ položky, který se má načítat</param>
        /// <param name="k_ref">int - Referenční kód 1id pro stromovou strukturu</param>
        private object _importKV(XmlTextReader xRead, string typ, int k_ref)
        {
            // One recursive method reads every level of the KV tree. typ is the name of the
            // element being read and selects which children matter. k_ref is the key of the parent
            // item, and 0 means top level.
            int Hloubka = xRead.Depth;
            object ret = null;
            string hodnota = string.Empty;
            while (_nactiDalsi(xRead, Hloubka))
            {
                // When threadBezi is cleared, reading stops at once and DBNull.Value is returned
                // instead of a key.
                if (!threadBezi)
                    return DBNull.Value;

                #region načítání identifikace kv aplikace
                // At the KV level, the header goes into the first c_kv_seznam row, and StrukturaKV
                // starts the item tree.
                if (typ == "KV")
                    switch (xRead.Name)
                    {
                        case "id_KV":
                            // The first c_kv_seznam row must already exist. It gets the fixed key
                            // -1, which every imported item then uses as k_kv.
                            dr_c_kv_seznam = kv_ds.Tables["c_kv_seznam"].Rows[0];
                            dr_c_kv_seznam["kod"] = -1;
                            dr_c_kv_seznam["znacka"] = xRead.ReadString();
                            break;
                        case "nazev":
                            dr_c_kv_seznam["nazev"] = xRead.ReadString();
                            break;

                        //zanoření do subelentu
                        case "StrukturaKV":
                            // The element name is passed as typ, so the recursive call reads the
                            // children of StrukturaKV.
                            ret = _importKV(xRead, xRead.Name, k_ref);
                            break;

                        default:
                            xRead.Skip();
                            break;
                    }
                #endregion

                #region načítání identifikace kv PKV položky
                //načtení PKV
                else if (typ == "StrukturaKV")
                {
                    // Empty elements inside a structure have no children and are passed over
                    // before any recursion.
                    if (xRead.IsEmptyElement)
                        continue;

                    switch (xRead.Name)
                    {
                        case "PKV":
                            ret = _importKV(xRead, xRead.Name, k_ref);
                            break;
                        default:
                            xRead.Skip();
                            break;
                    }
                }
                else if (typ == "PKV")
                {
                    switch (xRead.Name)
                    {
                        case "id_pkv":

                            if (!threadBezi)
                                return DBNull.Value;

                            // Each id_pkv starts a new item row. It is added first and its key is
                            // set below.
                            dr_c_kv_pkv = kv_ds.Tables["c_kv_pkv"].NewRow();
                            kv_ds.Tables["c_kv_pkv"].Rows.Add(dr_c_kv_pkv);
                            hodnota = xRead.ReadString();
                            // The item type is looked up by znacka, with single quotes doubled for
                            // the filter literal.
                            string filter = string.Format("znacka = '{0}'", hodnota.Replace("'", "''"));
                            DataRow[] rider = kv_ds.Tables["c_kv_typy"].Select(filter);
                            // An existing type is reused. Otherwise a new type row is created with
                            // the next negative kod, icon 1, and marked for use.
                            if (rider.Length != 0)
                                //pknz existuje
                                dr_c_kv_typy = rider[0];
                            else
                            {
                                dr_c_kv_typy = kv_ds.Tables["c_kv_typy"].NewRow();
                                kv_ds.Tables["c_kv_typy"].Rows.Add(dr_c_kv_typy);
                                kod_c_kv_typy--;
                                dr_c_kv_typy["kod"] = kod_c_kv_typy;
                                dr_c_kv_typy["znacka"] = hodnota;
                                dr_c_kv_typy["k_ikona"] = 1;
                                dr_c_kv_typy["pouzivat"] = true;
                            }

                            // The item key comes from the shared counter, so items from all levels
                            // get distinct keys such as -1, -2, -3. The key also becomes the
                            // return value.
                            kod_c_kv_pkv--;
                            ret = kod_c_kv_pkv;
                            dr_c_kv_pkv["kod"] = kod_c_kv_pkv;

                            // k_predch is set only for nested items. Top-level calls pass k_ref 0,
                            // so their items have no predecessor.
                            if (k_ref != 0)
                            {
                                dr_c_kv_pkv["k_predch"] = k_ref;
                            }

                            dr_c_kv_pkv["k_kv"] = kv_ds.Tables["c_kv_seznam"].Rows[0]["kod"];
                            dr_c_kv_pkv["k_typ_pkv"] = dr_c_kv_typy["kod"];
                            // k_ref is replaced with this item's key, so a StrukturaKV later
                            // inside this PKV links its items to this one.
                            k_ref = kod_c_kv_pkv;
                            break;
                        case "nazev":
                        case "typ_ciselniku":
                        case "typ_pkv":
                            // The type's descriptive fields are written only to types created in
                            // this import (negative kod). For types that already existed the text
                            // is still read, which moves the reader past the element.
                            if ((int)dr_c_kv_typy["kod"] < 0)
                                dr_c_kv_typy[xRead.Name] = xRead.ReadString();
                            else
                                xRead.ReadString();
                            break;
                        // These values are stored on the item row as read.
                        case "typ_vypoctu":
                        case "vzorec":
                        case "setrid":
                            dr_c_kv_pkv[xRead.Name] = xRead.ReadString();
                            break;
                        // Coefficients are read one level down and tied to the current item key.
                        case "Koeficienty_pkv":
                            if (xRead.IsEmptyElement)
                                continue;
                            ret = _importKV(xRead, xRead.Name, kod_c_kv_pkv);
                            break;
                        case "StrukturaKV":
                            if (xRead.IsEmptyElement)
                                continue;
                            ret = _importKV(xRead, xRead.Name, k_ref);
                            break;

                        default:
                            xRead.Skip();
                            break;
                    }
                }
                #endregion

                #region načítání KOEFICIENTŮ PRO db PKV (subelement do PKV)
                else if (typ == "Koeficienty_pkv")
                    switch (xRead.Name)
                    {
                        // znacka and koef go to the coefficient row created by the preceding
                        // Koeficient element.
                        case "znacka":
                            dr_c_kv_koef[xRead.Name] = xRead.ReadString();
                            break;
                        case "koef":
                            dr_c_kv_koef[xRead.Name] = Str2Decimal(xRead.ReadString());
                            break;
                        // Each Koeficient element creates a c_kv_koef row linked to the current
                        // item. The fields that follow fill it.
                        case "Koeficient":
                            dr_c_kv_koef = kv_ds.Tables["c_kv_koef"].NewRow();
                            kv_ds.Tables["c_kv_koef"].Rows.Add(dr_c_kv_koef);
                            dr_c_kv_koef["k_pkv"] = kod_c_kv_pkv;
                            ret = 0;
                            break;


                    }

                #endregion
            }

            // Returns the last value set: the key of the last item read, 0 after a coefficient, or
            // null if nothing was read.
            return ret;
        }

        /// <summary>
        /// Načtení koeficientů KV objektu. (rekurzivní)
        /// </summary>
        /// <param name="xRead">XmlTextReader načítající příslušnou položku.</param>
        /// <param name="typ">string - Typ položky, který se má načítat</param>
        /// <param name="k_ref">int - Referenční kód 1id pro stromovou strukturu</param>
        private object _importKV_koef_objektu(XmlTextReader xRead, string typ, int k_ref)
        {
            // Reads the KV coefficients of an object into r_kv_koef. Each row is attached to the
            // formula of the matching imported item, and k_ref goes into k_etapa.
            int Hloubka = xRead.Depth;
            object ret = null;
            while (_nactiDalsi(xRead, Hloubka))
            {
                if (!threadBezi)
                    return DBNull.Value;

                #region subelement do PKV
                // At the container level, each child element is read recursively with its own name
                // as typ.
                if (typ == "koeficienty_pkv_o")
                {
                    ret = _importKV_koef_objektu(xRead, xRead.Name, k_ref);
                }
                #endregion

                else if (typ == "PKV")
                    switch (xRead.Name)
                    {
                        // id_PKV creates the coefficient row. The following znacka and koef
                        // elements fill this same row.
                        case "id_PKV":
                            string hod = xRead.ReadString();
                            dr_r_kv_koef = A8_ds.Tables["r_kv_koef"].NewRow();
                            // k_r_kv_koef keeps counting down across calls, so keys stay unique
                            // for the whole import.
                            k_r_kv_koef -= 1;
                            dr_r_kv_koef["kod"] = k_r_kv_koef;
                            dr_r_kv_koef["kod_novy"] = k_r_kv_koef;
                            // The id is upper-cased and trimmed before the lookup in
                            // sls.sl_kv_typy, so " abc " and "ABC" find the same type key.
                            int id_pkv = (int)sls.sl_kv_typy[hod.ToUpper().Trim()];
                            // The first imported item of that type is used to find its formula in
                            // r_kv_vzorce, which _r_zakazka_var_kv_sr_kopie creates.
                            DataRow[] rider = kv_ds.Tables["c_kv_pkv"].Select("k_typ_pkv = " + id_pkv.ToString());
                            if (rider.Length != 0)
                            {
                                // The row is added to r_kv_koef only when both the item and its
                                // formula are found. Either way the following elements write into
                                // this row.
                                DataRow[] rowRelease = A8_ds.Tables["r_kv_vzorce"].Select("k_pkv = " + rider[0]["kod"].ToString());
                                if (rowRelease.Length != 0)
                                {
                                    dr_r_kv_koef["k_vzorec"] = (int)rowRelease[0]["kod"];
                                    A8_ds.Tables["r_kv_koef"].Rows.Add(dr_r_kv_koef);
                                }
                            }
                            // k_etapa is set from k_ref after the row has possibly been added.
                            dr_r_kv_koef["k_etapa"] = k_ref;
                            break;
                        // dodavatel and any other element are read only to move past them.
                        case "dodavatel":
                            hod = xRead.ReadString();
                            break;
                        case "znacka":
                            dr_r_kv_koef[xRead.Name] = xRead.ReadString();
                            break;
                        case "koef":
                            dr_r_kv_koef[xRead.Name] = Str2Decimal(xRead.ReadString());
                            break;
                        default:
                            hod = xRead.ReadString();
                            break;
                    }
            }

            // ret is set only by the recursive calls, so the result is null unless reading was
            // stopped, which gives DBNull.Value.
            return ret;
        }
        /// <summary>
        /// Načtení jedné položky SR. (rekurzivní)
        /// </summary>
        /// <param name="xRead">XmlTextReader načítající příslušnou položku.</param>
        /// <param name="typ">string - Typ položky, který se má načítat</param>
        /// <param name="k_ref">int - Referenční kód 1id pro stromovou strukturu</param>
        private object _importSR(XmlTextReader xRead, string typ, int k_ref)
        {
            // Reads the SR tree with the same recursion scheme as _importKV, filling c_sr_seznam,
            // c_sr_typy, c_sr_pol and c_sr_koef in sr_ds.
            int Hloubka = xRead.Depth;
            object ret = null;
            string hodnota = string.Empty;
            while (_nactiDalsi(xRead, Hloubka))
            {
                if (!threadBezi)
                    return DBNull.Value;

                #region načítání identifikace sr aplikace
                // At the SR level the header goes into the first c_sr_seznam row with key -1, and
                // StrukturaSR starts the item tree.
                if (typ == "SR")
                    switch (xRead.Name)
                    {
                        case "id_SR":
                            // The first c_sr_seznam row must already exist. Its key -1 becomes
                            // k_sr of every item.
                            dr_c_sr_seznam = sr_ds.Tables["c_sr_seznam"].Rows[0];
                            dr_c_sr_seznam["znacka"] = xRead.ReadString();
                            dr_c_sr_seznam["kod"] = -1;
                            break;
                        case "nazev":
                            dr_c_sr_seznam[xRead.Name] = xRead.ReadString();
                            break;

                        //zanoření do subelentu
                        case "StrukturaSR":
                            ret = _importSR(xRead, xRead.Name, k_ref);
                            break;

                        default:
                            xRead.Skip();
                            break;
                    }
                #endregion

                #region načítání identifikace sr PSR položky
                //načtení PSR
                else if (typ == "StrukturaSR")
                {
                    // Empty children of a structure element are passed over without recursion.
                    if (xRead.IsEmptyElement)
                        continue;

                    switch (xRead.Name)
                    {
                        case "PSR":
                            ret = _importSR(xRead, xRead.Name, k_ref);
                            break;
                        default:
                            xRead.Skip();
                            break;
                    }
                }
                else if (typ == "PSR")
                {
                    switch (xRead.Name)
                    {
                        case "id_psr":

                            if (!threadBezi)
                                return DBNull.Value;

                            // Each id_psr starts a new item row. Its type, key and parent are set
                            // below.
                            dr_c_sr_pol = sr_ds.Tables["c_sr_pol"].NewRow();
                            sr_ds.Tables["c_sr_pol"].Rows.Add(dr_c_sr_pol);
                            hodnota = xRead.ReadString();
                            // Only types with typ_psr = 0 are matched by znacka, with quotes
                            // doubled for the filter.
                            string filter = string.Format("znacka = '{0}' and typ_psr = 0", hodnota.Replace("'", "''"));
                            DataRow[] rider = sr_ds.Tables["c_sr_typy"].Select(filter);
                            if (rider.Length != 0)
                                //psr existuje
                                dr_c_sr_typy = rider[0];
                            else
                            {
                                // A missing type is created with the next negative kod. Its flags
                                // are all false and it is marked for use.
                                dr_c_sr_typy = sr_ds.Tables["c_sr_typy"].NewRow();
                                sr_ds.Tables["c_sr_typy"].Rows.Add(dr_c_sr_typy);
                                kod_c_sr_typy--;
                                dr_c_sr_typy["kod"] = kod_c_sr_typy;
                                dr_c_sr_typy["znacka"] = hodnota;
                                dr_c_sr_typy["k_ikona"] = 1;
                                dr_c_sr_typy["pouzivat"] = true;
                                dr_c_sr_typy["typ_psr"] = false;
                                dr_c_sr_typy["typ_psr_inv"] = false;
                                dr_c_sr_typy["teldarel_priprava"] = false;
                            }

                            // The shared counter gives each item a distinct negative key, which is
                            // also returned.
                            kod_c_sr_pol--;
                            ret = kod_c_sr_pol;
                            dr_c_sr_pol["kod"] = kod_c_sr_pol;

                            // Top-level items (k_ref 0) get no predecessor. Nested ones point to
                            // the PSR that contains them.
                            if (k_ref != 0)
                            {
                                dr_c_sr_pol["k_predch"] = k_ref;
                            }

                            dr_c_sr_pol["k_sr"] = sr_ds.Tables["c_sr_seznam"].Rows[0]["kod"];
                            dr_c_sr_pol["k_typ_sr"] = dr_c_sr_typy["kod"];
                            // Nested StrukturaSR elements read after this point link to this item.
                            k_ref = kod_c_sr_pol;
                            break;
                        case "nazev":
                        case "typ_ciselniku":
                        case "typ_psr":
                        case "typ_psr_inv":
                        case "cislo":
                            // Descriptive type fields are stored only for types created here
                            // (negative kod). Otherwise the text is read and dropped.
                            if ((int)dr_c_sr_typy["kod"] < 0)
                                dr_c_sr_typy[xRead.Name] = xRead.ReadString();
                            else
                                xRead.ReadString();
                            break;
                        case "inv_so":
                        case "inv_ps":
                        case "odpady":
                            // The text is always read so the reader moves on. It is stored only on
                            // new types, where "1" gives true and any other text, such as "0" or
                            // "ano", gives false.
                            string check = xRead.ReadString();
                            if ((int)dr_c_sr_typy["kod"] < 0)
                                dr_c_sr_typy[xRead.Name] = (check == "1") ? true : false;
                            break;
                        case "typ_vypoctu":
                        case "vzorec":
                        case "typ_setrid":
                            dr_c_sr_pol[xRead.Name] = xRead.ReadString();
                            break;
                        // setrid is stored as an integer only when the element is non-empty and
                        // parses. For example, "12" gives 12, while "x" leaves the column unset.
                        case "setrid":
                            if (xRead.IsEmptyElement)
                            {
                                continue;
                            }
                            int zav;
                            if (!int.TryParse(xRead.ReadString(), out zav))
                                continue;
                            dr_c_sr_pol[xRead.Name] = zav;
                            break;
                        case "Koeficienty_PSR":
                            if (xRead.IsEmptyElement)
                                continue;
                            // Coefficients are read one level down, tied to the current item key.
                            ret = _importSR(xRead, xRead.Name, kod_c_sr_pol);
                            break;
                        case "StrukturaSR":
                            if (xRead.IsEmptyElement)
                                continue;
                            ret = _importSR(xRead, xRead.Name, k_ref);
                            break;

                        default:
                            xRead.Skip();
                            break;
                    }
                }
                #endregion

                #region načítání KOEFICIENTŮ PRO db PSR (subelement do PSR)
                else if (typ == "Koeficienty_PSR")
                    switch (xRead.Name)
                    {
                        // znacka and koef fill the row created by the preceding Koeficient. Each
                        // Koeficient element adds a new c_sr_koef row linked to the current item.
                        case "znacka":
                            dr_c_sr_koef[xRead.Name] = xRead.ReadString();
                            break;
                        case "koef":
                            dr_c_sr_koef[xRead.Name] = Str2Decimal(xRead.ReadString());
                            break;
                        case "Koeficient":
                            dr_c_sr_koef = sr_ds.Tables["c_sr_koef"].NewRow();
                            sr_ds.Tables["c_sr_koef"].Rows.Add(dr_c_sr_koef);
                            dr_c_sr_koef["k_psr"] = kod_c_sr_pol;
                            ret = 0;
                            break;
                    }
                #endregion
            }

            // Returns the last value set: the last item key, 0 after a coefficient, null if
            // nothing was read, or DBNull.Value if reading was stopped.
            return ret;
        }


        /// <summary>
        /// Reads the investor SR header into the first c_sr_seznam row of srInv_ds and passes its
        /// item structure to NactiStrukturuPolozekSRINV. It returns null when done, or DBNull.Value
        /// if reading is stopped.
        /// </summary>
        private object importSuperSR(XmlTextReader xRead)
        {
            int Hloubka = xRead.Depth;
            object ret = null;
            string hodnota = string.Empty;
            while (_nactiDalsi(xRead, Hloubka))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (xRead.Name)
                {
                    case "id_SuperSR":
                        // Both dr_c_sr_seznam and dr_c_sr_seznam_Inv are pointed at the investor
                        // header row, so later code that uses either field works on this row.
                        dr_c_sr_seznam_Inv = dr_c_sr_seznam = srInv_ds.Tables["c_sr_seznam"].Rows[0];
                        // An empty id element gives the znacka "[neurčeno]" instead of leaving it
                        // empty.
                        if (!xRead.IsEmptyElement)
                            dr_c_sr_seznam_Inv["znacka"] = xRead.ReadString();
                        else
                            dr_c_sr_seznam_Inv["znacka"] = "[neurčeno]";
                        // The investor header always gets the key -1.
                        dr_c_sr_seznam_Inv["kod"] = -1;
                        break;
                    case "nazev":
                        // An empty nazev is passed over, so the column keeps its previous value.
                        if (xRead.IsEmptyElement)
                            continue;
                        dr_c_sr_seznam_Inv["nazev"] = xRead.ReadString();
                        break;
                    case "StrukturaSR":
                    case "Struktura_SR":
                        // Both element spellings of the structure are accepted. If the header has
                        // neither znacka nor nazev, both header fields are set to null and the
                        // structure is not read.
                        if
                            (dr_c_sr_seznam_Inv["znacka"] == DBNull.Value && dr_c_sr_seznam_Inv["nazev"] == DBNull.Value)
                        {
                            //superSR není vyplněna, odstraním 
                            dr_c_sr_seznam = dr_c_sr_seznam_Inv = null;
                        }
                        else
                        {
                            // A non-empty structure is read with DBNull.Value as the parent, which
                            // marks its items as top level.
                            if (!xRead.IsEmptyElement)
                                NactiStrukturuPolozekSRINV(xRead, DBNull.Value);
                        }
                        break;
                }
            }

            // ret is never assigned in the loop, so a completed read returns null.
            return ret;
        }
    }
}

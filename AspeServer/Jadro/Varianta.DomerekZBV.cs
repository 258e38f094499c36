/*
 * Creates ZBV dodatky for a set of objects of a variant, all inside one database transaction, by
 * comparing each budget item's stored quantities with the sums recorded in z_polozky and writing
 * down the differences. For each object key it reads the item codes under that node. For items
 * whose quantities differ, it creates one r_dodatky header per object and group on first need,
 * links it into r_strom as a child of the object with node type 17, adds an r_polozky_dod row
 * holding the difference, and then overwrites the quantities in r_polozky with the z_polozky
 * totals. The variant's cerp_zapocitatelne property chooses between two modes: a single dodatek
 * marked zaverecne_zbv and guarded by JsouZaverecneZBV, or two dodatky split by the zapocitatelne
 * flag with the suffixes -N and -Z. JsouZaverecneZBV finds earlier final dodatky through the same
 * r_strom link shape this code writes, while DepthToTab and ZipniStream are standalone helpers for
 * indentation strings and in-memory zip packing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;


using AspeServer.Interface;
using AspeSdilene;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

using Aldemex.Dms.DataLayer;

using Aldemex.Dms.Shared;
using ADHelper;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Returns as many tab characters as uroven for values 1 to 12. Any value outside that
        /// range, including zero or a negative number, falls to the default of thirteen tabs. For
        /// example, uroven 3 gives three tabs, while 0 and 20 both give thirteen.
        /// </summary>
        private string DepthToTab(int uroven)
        {
            switch (uroven)
            {
                case 1: return "\t";
                case 2: return "\t\t";
                case 3: return "\t\t\t";
                case 4: return "\t\t\t\t";
                case 5: return "\t\t\t\t\t";
                case 6: return "\t\t\t\t\t\t";
                case 7: return "\t\t\t\t\t\t\t";
                case 8: return "\t\t\t\t\t\t\t\t";
                case 9: return "\t\t\t\t\t\t\t\t\t";
                case 10: return "\t\t\t\t\t\t\t\t\t\t";
                case 11: return "\t\t\t\t\t\t\t\t\t\t\t";
                case 12: return "\t\t\t\t\t\t\t\t\t\t\t\t";
                default: return "\t\t\t\t\t\t\t\t\t\t\t\t\t";
            }            
        }

        /// <summary>
        /// Packs the whole content of ms1 into a new in-memory zip archive that holds a single
        /// entry named log_importu.xml, compressed at level 9. The archive is written into the
        /// returned MemoryStream. Its position is left at the end, so a caller must seek back to
        /// the start before reading it.
        /// </summary>
        private MemoryStream ZipniStream(Stream ms1)
        { 
            String entryName = "log_importu.xml";
            // The variable is first the buffer size, then it is reused inside the loop as the
            // count of bytes the last Read returned.
            int nZadelku = 2048;//velikost bufferu
            byte[] zadelek = new byte[nZadelku];
            // Rewinding makes the whole input get packed no matter where the caller left the
            // position; it requires ms1 to be seekable.
            ms1.Seek(0, SeekOrigin.Begin);
            MemoryStream ms = new MemoryStream();
            ZipOutputStream zipStream = new ZipOutputStream(ms);

            ZipEntry entry = new ZipEntry(entryName);
            zipStream.PutNextEntry(entry);
            zipStream.SetLevel(9);

            while (true)
            {
                // Read returns the number of bytes actually filled. Only that many are written, so
                // a final partial buffer is not padded; for example, 5000 bytes go out as 2048,
                // 2048 and 904.
                nZadelku = ms1.Read(zadelek, 0, zadelek.Length);
                // A read of zero marks the end of the input and ends the copy.
                if (nZadelku <= 0) break;
                zipStream.Write(zadelek, 0, nZadelku);
            }
            // Finish writes the archive's closing directory without closing the underlying
            // MemoryStream, so ms stays usable for the caller; Close here would also close ms by
            // SharpZipLib's default ownership.
            zipStream.Finish();
            return ms;
        }

        /// <summary>
        /// Kontroluje, zda pro dane RK existuje jiny dodatek než aktualní záznam, označený jako závěrečný ZBV.
        /// </summary>
        /// <param name="kodObjektRStrom">RK objektu pro kterej se zpracovávají ZBV.</param>
        /// <returns>Indikace, zda pro daný objekt už bylo provedeno závěrečné ZBV</returns>
        public bool JsouZaverecneZBV(int kodObjektRStrom)
        {
            // Delegates with kodZBV set to -1, the default named in the parameter docs, so the
            // exclusion filter in the query uses -1.
            return JsouZaverecneZBV(kodObjektRStrom, -1);
        }

        /// <summary>
        /// Kontroluje, zda pro dane RK existuje jiny dodatek než aktualní záznam, označený jako závěrečný ZBV.
        /// </summary>
        /// <param name="kodObjektRStrom">RK objektu pro kterej se zpracovávají ZBV.</param>
        /// <param name="kodZBV">RK zbv veci, kterou nekotroluju - default je -1</param>
        /// <returns>Indikace, zda pro daný objekt už bylo provedeno závěrečné ZBV</returns>
        public bool JsouZaverecneZBV(int kodObjektRStrom, int kodZBV)
        {
            // Counts the r_dodatky rows whose zaverecne_zbv is 1, with a null counted as 0, that
            // are not kodZBV and that hang under the object in r_strom as nodes of type 17 whose
            // k_vety is the dodatek kod. Any count above zero means true. For example, if object
            // 500 has final dodatky 10 and 11, a call with kodZBV 10 still counts 11 and returns
            // true; with only 10 present it returns false.
            return
            (System.Convert.ToInt32(
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                            string.Format("select count(*) from(" +
                                            "select * from r_dodatky where isnull(zaverecne_zbv, 0) = 1 and kod<>" + kodZBV.ToString() +
                                            " ) D inner join" +
                                                "(select * from r_strom where k_predch = {0}) S " +
                                          "on D.kod = S.k_vety and S.k_typ_uzlu = 17", kodObjektRStrom.ToString()))

          )) > 0;
        }
        /// <summary>
        /// Zalozeni dodatku Po etapach stavby
        /// </summary>
        /// <param name="kodyObjektu">RK Objektu</param>
        /// <param name="znacka">Znacka</param>
        /// <param name="nazev">Nazev</param>
        /// <param name="vystaveni">Datum vystaveni</param>
        /// <param name="schvaleni">Datum schvaleni</param>
        /// <param name="typ">Typ dodatku</param>
        /// <param name="uzavren">Uzavreno</param>
        /// <param name="vypracoval">Vypracoval</param>
        /// <returns>Seznam hlášení o objektech, na kterých už závěrečné ZBV existuje</returns>
        public ArrayList ZalozDomerkaZBV(Hashtable kodyObjektu, string znacka, string nazev, DateTime vystaveni, object schvaleni, int typ, bool uzavren, string vypracoval)
        {
            // The list starts with an empty string, so callers always get at least one element and
            // the messages about objects that already have a final ZBV begin at index 1.
            ArrayList result = new ArrayList();
            result.Add("");
            // Holds the object values that have already been reported, so one object yields at
            // most one message even when several of its items differ.
            ArrayList jizExistuje = new ArrayList();
            // Read once before the transaction, this flag chooses the same branch for every object
            // in the call; isnull turns a missing setting into false.
            bool cerpaniZapocitatelne = Convert.ToBoolean(VratVlastnost("isnull(cerp_zapocitatelne, 0) as cerp_zapocitatelne"));

            try
            {
                // Every insert and update below runs in this transaction and is committed only
                // after all objects have been processed.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // Only a value that actually is a bool enables status tracking; anything else,
                // including null, leaves it off. The flag decides whether approved dodatky get
                // stav 1.
                object madat = VratVlastnost("sledovat_stav_dodatku");
                bool sledovatStavDodatku = (madat is bool) ? Convert.ToBoolean(madat) : false;

                // Each key is converted to an int and used as the object's r_strom kod. Each value
                // is used only in the message text and in the duplicate-report check.
                foreach (System.Collections.DictionaryEntry objekt in kodyObjektu)//kontroluju vsechny objekty pro tuto variantu
                {
                    //zjistim, na ktere etapě je to PPD
                    string SELECTetapa = string.Format("SELECT rev.za_dodavatele, rev.za_projektanta, rev.za_dozor, rev.za_spravce, rev.za_zamestnance_torlador, rev.za_inzenyra, rev.za_supervizi, rev.za_zamestnance_12, rev.za_inzenyra_funkce FROM r_etapy_var rev INNER JOIN r_strom rs ON rev.kod = rs.k_vety WHERE rs.k_typ_uzlu = 12 AND rs.kod = {0}", Convert.ToInt32(objekt.Key));

                    // Reads the za_* columns of the etapa record linked to the object's own
                    // r_strom node, which must have node type 12. The first row is copied into
                    // every dodatek created for this object, so it has to exist whenever a dodatek
                    // is created.
                    DataSet dsEtapa = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(SELECTetapa);

                    #region Pokud cerpaní není započitatelné
                    // In this mode each object gets at most one dodatek, marked as final. The else
                    // branch can create two per object, split by the zapocitatelne flag.
                    if (!cerpaniZapocitatelne)
                    {
                        // Holds -1 until the first differing item of this object creates the
                        // dodatek, and then carries that dodatek's kod for the object's remaining
                        // items. It is declared inside the loop, so each object starts again from
                        // -1.
                        int zbv = -1;

                        //najdu vsechny rozpocty, ktere na te etapě jsou
                        string SELECT = string.Format(@"SELECT nasl.k_vety AS kod FROM uf_Nasledniky({0}, 15) nasl INNER JOIN r_strom rs ON rs.kod = nasl.k_predch WHERE rs.k_typ_uzlu = 14", Convert.ToInt32(objekt.Key));

                        DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(SELECT);
                        if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                        {
                            //kontroluju pozice v rozpoctu
                            foreach (DataRow etapa in ds.Tables[0].Rows) //u rozpoctu
                            {//variantni Dodatky se zakladaj podle rozpoctovej varianty a ne jako variantni Objekt
                                // The original values come from the item itself and the cumulative
                                // values are totals over all of its z_polozky rows. Any value that
                                // cannot be read stays 0.
                                decimal origMnozstvi = 0, origMnozstviProv = 0, kumulMnozstvi = 0, kumulMnozstviProv = 0;

                                DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT mnozstvi, mnozstvi_prov FROM r_polozky WHERE kod = " + etapa["kod"]);
                                DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi) as mnozstvi FROM z_polozky WHERE k_polozka = " + etapa["kod"]);
                                DataSet ds3 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(provedeno) as provedeno FROM z_polozky WHERE k_polozka = " + etapa["kod"]);

                                // SUM over no rows gives a DBNull, whose text is empty, so
                                // TryParse fails and the value stays 0. The parse uses the current
                                // culture, which matches the culture ToString used to produce the
                                // text.
                                if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0) { decimal.TryParse(ds1.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out origMnozstvi); decimal.TryParse(ds1.Tables[0].Rows[0]["mnozstvi_prov"].ToString().Trim(), out origMnozstviProv); }
                                if (ds2 != null && ds2.Tables.Count != 0 && ds2.Tables[0].Rows.Count != 0) { decimal.TryParse(ds2.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out kumulMnozstvi); }
                                if (ds3 != null && ds3.Tables.Count != 0 && ds3.Tables[0].Rows.Count != 0) { decimal.TryParse(ds3.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out kumulMnozstviProv); }
                                // Items whose stored and recorded totals already match are left
                                // untouched. For example, stored 100 and 100 against recorded sums
                                // of 120 and 90 counts as a difference.
                                if (origMnozstvi != kumulMnozstvi || origMnozstviProv != kumulMnozstviProv)
                                {
                                    if (zbv == -1)
                                    {
                                        // This check runs only while no dodatek has been created
                                        // for the object in this call, so a dodatek created
                                        // earlier in the same call never blocks the object's later
                                        // items.
                                        if (JsouZaverecneZBV(System.Convert.ToInt32(objekt.Key)))
                                        {
                                            // Duplicates are detected by the object value, not the
                                            // key, so two keys with equal values produce a single
                                            // message.
                                            if (!jizExistuje.Contains(objekt.Value))
                                            {
                                                jizExistuje.Add(objekt.Value);//ten samej objekt vypisuju jen jednou
                                                result.Add("Na objektu " + objekt.Value + " nelze vytvořit závěrečné ZBV - závěrečné ZBV už existuje.");
                                            }
                                            // Skips the current item; the next differing item of
                                            // the same object reaches this check again, because
                                            // zbv is still -1, and is skipped too.
                                            continue;
                                        }

                                        ///zapsani noveho dodatku
                                        DataSet dsZBV = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
                                        // The header fields come straight from the caller. The
                                        // same znacka is used for every object in the call.
                                        dsZBV.Tables[0].Rows[0]["znacka"] = znacka;
                                        dsZBV.Tables[0].Rows[0]["nazev"] = nazev;
                                        dsZBV.Tables[0].Rows[0]["typ_dodatku"] = typ;
                                        dsZBV.Tables[0].Rows[0]["uzavren"] = uzavren;
                                        dsZBV.Tables[0].Rows[0]["vypracoval"] = vypracoval;
                                        // Inside this branch the flag is false, so every dodatek
                                        // created here gets zaverecne_zbv 1, and a later
                                        // JsouZaverecneZBV for the same object will find it.
                                        if (!cerpaniZapocitatelne) dsZBV.Tables[0].Rows[0]["zaverecne_zbv"] = 1;
                                        // Only the date part is kept, written as yyyy-MM-dd text,
                                        // so the time of vystaveni is dropped.
                                        dsZBV.Tables[0].Rows[0]["dat_vyprac"] = vystaveni.Date.ToString("yyyy-MM-dd");

                                        // The za_* fields are copied unchanged from the object's
                                        // etapa record read earlier.
                                        dsZBV.Tables[0].Rows[0]["za_dodavatele"] = dsEtapa.Tables[0].Rows[0]["za_dodavatele"];
                                        dsZBV.Tables[0].Rows[0]["za_projektanta"] = dsEtapa.Tables[0].Rows[0]["za_projektanta"];
                                        dsZBV.Tables[0].Rows[0]["za_dozor"] = dsEtapa.Tables[0].Rows[0]["za_dozor"];
                                        dsZBV.Tables[0].Rows[0]["za_spravce"] = dsEtapa.Tables[0].Rows[0]["za_spravce"];
                                        dsZBV.Tables[0].Rows[0]["za_zamestnance_torlador"] = dsEtapa.Tables[0].Rows[0]["za_zamestnance_torlador"];
                                        dsZBV.Tables[0].Rows[0]["za_inzenyra"] = dsEtapa.Tables[0].Rows[0]["za_inzenyra"];
                                        dsZBV.Tables[0].Rows[0]["za_supervizi"] = dsEtapa.Tables[0].Rows[0]["za_supervizi"];
                                        dsZBV.Tables[0].Rows[0]["za_zamestnance_12"] = dsEtapa.Tables[0].Rows[0]["za_zamestnance_12"];
                                        dsZBV.Tables[0].Rows[0]["za_inzenyra_funkce"] = dsEtapa.Tables[0].Rows[0]["za_inzenyra_funkce"];

                                        // When schvaleni is not null it must hold a DateTime, or
                                        // the cast throws. Status 1 is set only when the variant
                                        // tracks dodatek status.
                                        if (schvaleni != null)
                                        {
                                            dsZBV.Tables[0].Rows[0]["schvaleno"] = ((DateTime)schvaleni).Date.ToString("yyyy-MM-dd");
                                            if (sledovatStavDodatku) dsZBV.Tables[0].Rows[0]["stav"] = 1;
                                        }

                                        // The first value of ZalozNovouVetu's result is taken as
                                        // the new dodatek's kod. It is kept in zbv so the object's
                                        // following items attach to the same dodatek.
                                        zbv = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZBV, false)[0][0];

                                        //--zapisu do r_strom objektu dodatek
                                        DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                        // Only when a default r_strom row is available is the
                                        // dodatek linked under the object. Without that link,
                                        // JsouZaverecneZBV's join does not find it.
                                        if (dsRStrom != null && dsRStrom.Tables.Count > 0 && dsRStrom.Tables[0].Rows.Count > 0)
                                        {
                                            // The link row gets a fresh kod, points its k_predch
                                            // at the object and its k_vety at the dodatek, and has
                                            // type 17: the same shape JsouZaverecneZBV joins on.
                                            dsRStrom.Tables[0].Rows[0]["kod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                            dsRStrom.Tables[0].Rows[0]["k_predch"] = Convert.ToUInt32(objekt.Key);
                                            dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = 17;//varDodatek
                                            dsRStrom.Tables[0].Rows[0]["k_vety"] = zbv;
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom.Tables[0], false);
                                        }
                                    }

                                    // The dodatek row stores the change as recorded minus
                                    // original. For example, original 100 and 100 against recorded
                                    // 120 and 90 gives mnozstvi +20 and mnozstvi_prov -10.
                                    DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                                    dsDod.Tables[0].Rows[0]["k_dodatek"] = zbv;
                                    dsDod.Tables[0].Rows[0]["k_polozka"] = (int)etapa["kod"];
                                    dsDod.Tables[0].Rows[0]["mnozstvi"] = kumulMnozstvi - origMnozstvi;
                                    dsDod.Tables[0].Rows[0]["mnozstvi_prov"] = kumulMnozstviProv - origMnozstviProv;
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsDod.Tables[0], false);

                                    // Setting the item to the recorded totals makes a later run
                                    // find no difference for it. The Replace turns a culture comma
                                    // into the dot that SQL needs, so 12,5 is sent as 12.5.
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi = " + kumulMnozstvi.ToString().Replace(',', '.') + ", mnozstvi_prov = " + kumulMnozstviProv.ToString().Replace(',', '.') + " WHERE kod = " + (int)etapa["kod"], "r_polozky");
                                }
                            }
                        }
                    }
                    #endregion
                    #region Pokud cerpaní je započitatelné
                    else
                    {
                        // Holds the kod of this object's -N dodatek, for items outside the
                        // zapocitatelne group. It is reset before the second pass so the -Z group
                        // gets its own dodatek.
                        int zbv = -1;
                        // This is the same item list query as in the other mode, run once per
                        // pass.
                        DataSet dsEtapy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"SELECT nasl.k_vety AS kod FROM uf_Nasledniky({0}, 15) nasl INNER JOIN r_strom rs ON rs.kod = nasl.k_predch WHERE rs.k_typ_uzlu = 14", Convert.ToInt32(objekt.Key)));

                        if (dsEtapy != null && dsEtapy.Tables.Count != 0 && dsEtapy.Tables[0].Rows.Count != 0)
                        {
                            foreach (DataRow rozpocet in dsEtapy.Tables[0].Rows) //u rozpoctu
                            {//variantni Dodatky se zakladaj podle rozpoctovej varianty a ne jako variantni Objekt
                                //celkove
                                decimal origMnozstvi = 0, origMnozstviProv = 0;
                                // The baseline is the item's stored original quantity plus
                                // everything earlier dodatky of this group have added. The
                                // recorded side sums only z_polozky rows from protocols of the
                                // same group.
                                decimal origCerpaniMnozstvi = 0, origCerpaniMnozstviProv = 0;

                                // The <> 1 filter in SQL does not match rows whose zapocitatelne
                                // is NULL. Such rows fall into neither group, and a missing row
                                // leaves the baseline at 0.
                                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT mnozstvi_puv FROM r_polozky WHERE zapocitatelne <> 1 AND kod = " + rozpocet["kod"]);
                                DataSet ds11 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi) as mnozstvi FROM r_polozky_dod WHERE zapocitatelne <> 1 AND k_polozka = " + rozpocet["kod"]);
                                DataSet ds12 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi_prov) as provedeno FROM r_polozky_dod WHERE zapocitatelne <> 1 AND k_polozka = " + rozpocet["kod"]);

                                DataSet ds21 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(zp.mnozstvi) as mnozstvi FROM z_polozky zp INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol WHERE zzp.zapocitatelne <> 1 AND zp.k_polozka = " + rozpocet["kod"]);
                                DataSet ds22 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(zp.provedeno) as provedeno FROM z_polozky zp INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol WHERE zzp.zapocitatelne <> 1 AND zp.k_polozka = " + rozpocet["kod"]);
                                if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0) { decimal.TryParse(ds.Tables[0].Rows[0]["mnozstvi_puv"].ToString().Trim(), out origMnozstvi); decimal.TryParse(ds.Tables[0].Rows[0]["mnozstvi_puv"].ToString().Trim(), out origMnozstviProv); }
                                if (ds11 != null && ds11.Tables.Count != 0 && ds11.Tables[0].Rows.Count != 0) { decimal.TryParse(ds11.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out origCerpaniMnozstvi); }
                                if (ds12 != null && ds12.Tables.Count != 0 && ds12.Tables[0].Rows.Count != 0) { decimal.TryParse(ds12.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out origCerpaniMnozstviProv); }
                                // For example, a stored 100 plus an earlier dodatek sum of 15
                                // gives a baseline of 115; recorded protocols summing to 130 then
                                // produce a new row of +15.
                                origMnozstvi = origMnozstvi + origCerpaniMnozstvi; origMnozstviProv = origMnozstviProv + origCerpaniMnozstviProv;

                                decimal kumulMnozstvi = 0, kumulMnozstviProv = 0;
                                if (ds21 != null && ds21.Tables.Count != 0 && ds21.Tables[0].Rows.Count != 0) { decimal.TryParse(ds21.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out kumulMnozstvi); }
                                if (ds22 != null && ds22.Tables.Count != 0 && ds22.Tables[0].Rows.Count != 0) { decimal.TryParse(ds22.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out kumulMnozstviProv); }

                                if (origMnozstvi != kumulMnozstvi || origMnozstviProv != kumulMnozstviProv)
                                {
                                    if (zbv == -1)
                                    {
                                        ///zapsani noveho dodatku
                                        DataSet dsZBV = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
                                        // This branch adds the -N suffix, does not set
                                        // zaverecne_zbv and never consults JsouZaverecneZBV, so
                                        // repeated calls are not blocked by earlier final dodatky.
                                        dsZBV.Tables[0].Rows[0]["znacka"] = znacka + "-N";
                                        dsZBV.Tables[0].Rows[0]["nazev"] = nazev;
                                        dsZBV.Tables[0].Rows[0]["typ_dodatku"] = typ;
                                        dsZBV.Tables[0].Rows[0]["uzavren"] = uzavren;
                                        dsZBV.Tables[0].Rows[0]["vypracoval"] = vypracoval;
                                        dsZBV.Tables[0].Rows[0]["dat_vyprac"] = vystaveni.Date.ToString("yyyy-MM-dd");

                                        dsZBV.Tables[0].Rows[0]["za_dodavatele"] = dsEtapa.Tables[0].Rows[0]["za_dodavatele"];
                                        dsZBV.Tables[0].Rows[0]["za_projektanta"] = dsEtapa.Tables[0].Rows[0]["za_projektanta"];
                                        dsZBV.Tables[0].Rows[0]["za_dozor"] = dsEtapa.Tables[0].Rows[0]["za_dozor"];
                                        dsZBV.Tables[0].Rows[0]["za_spravce"] = dsEtapa.Tables[0].Rows[0]["za_spravce"];
                                        dsZBV.Tables[0].Rows[0]["za_zamestnance_torlador"] = dsEtapa.Tables[0].Rows[0]["za_zamestnance_torlador"];
                                        dsZBV.Tables[0].Rows[0]["za_inzenyra"] = dsEtapa.Tables[0].Rows[0]["za_inzenyra"];
                                        dsZBV.Tables[0].Rows[0]["za_supervizi"] = dsEtapa.Tables[0].Rows[0]["za_supervizi"];
                                        dsZBV.Tables[0].Rows[0]["za_zamestnance_12"] = dsEtapa.Tables[0].Rows[0]["za_zamestnance_12"];
                                        dsZBV.Tables[0].Rows[0]["za_inzenyra_funkce"] = dsEtapa.Tables[0].Rows[0]["za_inzenyra_funkce"];

                                        if (schvaleni != null)
                                        {
                                            dsZBV.Tables[0].Rows[0]["schvaleno"] = ((DateTime)schvaleni).Date.ToString("yyyy-MM-dd");
                                            if (sledovatStavDodatku) dsZBV.Tables[0].Rows[0]["stav"] = 1;
                                        }

                                        zbv = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZBV, false)[0][0];

                                        //--zapisu do r_strom objektu dodatek
                                        DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                        if (dsRStrom != null && dsRStrom.Tables.Count > 0 && dsRStrom.Tables[0].Rows.Count > 0)
                                        {
                                            dsRStrom.Tables[0].Rows[0]["kod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                            dsRStrom.Tables[0].Rows[0]["k_predch"] = Convert.ToUInt32(objekt.Key);
                                            dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = 17;//varDodatek
                                            dsRStrom.Tables[0].Rows[0]["k_vety"] = zbv;
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom.Tables[0], false);
                                        }
                                    }

                                    DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                                    dsDod.Tables[0].Rows[0]["k_dodatek"] = zbv;
                                    dsDod.Tables[0].Rows[0]["k_polozka"] = (int)rozpocet["kod"];
                                    // Flagging the row 0 puts it into the <> 1 sums read above. On
                                    // the next run the baseline in the earlier example becomes 100
                                    // + 15 + 15 = 130, equal to the recorded 130, so no further
                                    // row is written.
                                    dsDod.Tables[0].Rows[0]["mnozstvi"] = kumulMnozstvi - origMnozstvi;
                                    dsDod.Tables[0].Rows[0]["mnozstvi_prov"] = kumulMnozstviProv - origMnozstviProv;
                                    dsDod.Tables[0].Rows[0]["zapocitatelne"] = 0;
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsDod.Tables[0], false);

                                    // The totals are read again over all protocols of both groups,
                                    // so r_polozky ends up holding the full recorded quantity. The
                                    // group-only totals were needed only for the dodatek row just
                                    // written.
                                    DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi) as mnozstvi FROM z_polozky WHERE k_polozka = " + rozpocet["kod"]);
                                    DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(provedeno) as provedeno FROM z_polozky WHERE k_polozka = " + rozpocet["kod"]);
                                    if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0) { decimal.TryParse(ds1.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out kumulMnozstvi); }
                                    if (ds2 != null && ds2.Tables.Count != 0 && ds2.Tables[0].Rows.Count != 0) { decimal.TryParse(ds2.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out kumulMnozstviProv); }

                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi = " + kumulMnozstvi.ToString().Replace(',', '.') + ", mnozstvi_prov = " + kumulMnozstviProv.ToString().Replace(',', '.') + " WHERE kod = " + (int)rozpocet["kod"], "r_polozky");
                                }
                            }
                        }

                        // The second pass repeats the same steps for the zapocitatelne = 1 group
                        // and starts with no dodatek of its own.
                        zbv = -1;
                        dsEtapy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"SELECT nasl.k_vety AS kod FROM uf_Nasledniky({0}, 15) nasl INNER JOIN r_strom rs ON rs.kod = nasl.k_predch WHERE rs.k_typ_uzlu = 14", Convert.ToInt32(objekt.Key)));

                        if (dsEtapy != null && dsEtapy.Tables.Count != 0 && dsEtapy.Tables[0].Rows.Count != 0)
                        {
                            foreach (DataRow rozpocet in dsEtapy.Tables[0].Rows) //u rozpoctu
                            {//variantni Dodatky se zakladaj podle rozpoctovej varianty a ne jako variantni Objekt
                                decimal origMnozstvi = 0, origMnozstviProv = 0,
                                origCerpaniMnozstvi = 0, origCerpaniMnozstviProv = 0;

                                // Only an item flagged 1 contributes its stored original quantity
                                // to this group's baseline.
                                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT mnozstvi_puv FROM r_polozky WHERE zapocitatelne = 1 AND kod = " + rozpocet["kod"]);
                                DataSet ds11 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi) as mnozstvi FROM r_polozky_dod WHERE zapocitatelne = 1 AND k_polozka = " + rozpocet["kod"]);
                                DataSet ds12 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi_prov) as provedeno FROM r_polozky_dod WHERE zapocitatelne = 1 AND k_polozka = " + rozpocet["kod"]);

                                DataSet ds21 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(zp.mnozstvi) as mnozstvi FROM z_polozky zp INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol WHERE zzp.zapocitatelne = 1 AND zp.k_polozka = " + rozpocet["kod"]);
                                DataSet ds22 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(zp.provedeno) as provedeno FROM z_polozky zp INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol WHERE zzp.zapocitatelne = 1 AND zp.k_polozka = " + rozpocet["kod"]);
                                if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0) { decimal.TryParse(ds.Tables[0].Rows[0]["mnozstvi_puv"].ToString().Trim(), out origMnozstvi); decimal.TryParse(ds.Tables[0].Rows[0]["mnozstvi_puv"].ToString().Trim(), out origMnozstviProv); }
                                if (ds11 != null && ds11.Tables.Count != 0 && ds11.Tables[0].Rows.Count != 0) { decimal.TryParse(ds11.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out origCerpaniMnozstvi); }
                                if (ds12 != null && ds12.Tables.Count != 0 && ds12.Tables[0].Rows.Count != 0) { decimal.TryParse(ds12.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out origCerpaniMnozstviProv); }
                                origMnozstvi = origMnozstvi + origCerpaniMnozstvi; origMnozstviProv = origMnozstviProv + origCerpaniMnozstviProv;

                                decimal kumulMnozstvi = 0, kumulMnozstviProv = 0;
                                if (ds21 != null && ds21.Tables.Count != 0 && ds21.Tables[0].Rows.Count != 0) { decimal.TryParse(ds21.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out kumulMnozstvi); }
                                if (ds22 != null && ds22.Tables.Count != 0 && ds22.Tables[0].Rows.Count != 0) { decimal.TryParse(ds22.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out kumulMnozstviProv); }

                                if (origMnozstvi != kumulMnozstvi || origMnozstviProv != kumulMnozstviProv)
                                {
                                    if (zbv == -1)
                                    {
                                        ///zapsani noveho dodatku

                                        DataSet dsZBV = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
                                        // The -Z suffix tells this group's dodatek apart from the
                                        // -N one, since both share the caller's znacka and nazev.
                                        dsZBV.Tables[0].Rows[0]["znacka"] = znacka + "-Z";
                                        dsZBV.Tables[0].Rows[0]["nazev"] = nazev;
                                        dsZBV.Tables[0].Rows[0]["typ_dodatku"] = typ;
                                        dsZBV.Tables[0].Rows[0]["uzavren"] = uzavren;
                                        dsZBV.Tables[0].Rows[0]["vypracoval"] = vypracoval;
                                        dsZBV.Tables[0].Rows[0]["dat_vyprac"] = vystaveni.Date.ToString("yyyy-MM-dd");

                                        dsZBV.Tables[0].Rows[0]["za_dodavatele"] = dsEtapa.Tables[0].Rows[0]["za_dodavatele"];
                                        dsZBV.Tables[0].Rows[0]["za_projektanta"] = dsEtapa.Tables[0].Rows[0]["za_projektanta"];
                                        dsZBV.Tables[0].Rows[0]["za_dozor"] = dsEtapa.Tables[0].Rows[0]["za_dozor"];
                                        dsZBV.Tables[0].Rows[0]["za_spravce"] = dsEtapa.Tables[0].Rows[0]["za_spravce"];
                                        dsZBV.Tables[0].Rows[0]["za_zamestnance_torlador"] = dsEtapa.Tables[0].Rows[0]["za_zamestnance_torlador"];
                                        dsZBV.Tables[0].Rows[0]["za_inzenyra"] = dsEtapa.Tables[0].Rows[0]["za_inzenyra"];
                                        dsZBV.Tables[0].Rows[0]["za_supervizi"] = dsEtapa.Tables[0].Rows[0]["za_supervizi"];
                                        dsZBV.Tables[0].Rows[0]["za_zamestnance_12"] = dsEtapa.Tables[0].Rows[0]["za_zamestnance_12"];
                                        dsZBV.Tables[0].Rows[0]["za_inzenyra_funkce"] = dsEtapa.Tables[0].Rows[0]["za_inzenyra_funkce"];

                                        if (schvaleni != null)
                                        {
                                            dsZBV.Tables[0].Rows[0]["schvaleno"] = ((DateTime)schvaleni).Date.ToString("yyyy-MM-dd");
                                            if (sledovatStavDodatku) dsZBV.Tables[0].Rows[0]["stav"] = 1;
                                        }

                                        zbv = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZBV, false)[0][0];

                                        //--zapisu do r_strom objektu dodatek
                                        DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                                        if (dsRStrom != null && dsRStrom.Tables.Count > 0 && dsRStrom.Tables[0].Rows.Count > 0)
                                        {
                                            dsRStrom.Tables[0].Rows[0]["kod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                                            dsRStrom.Tables[0].Rows[0]["k_predch"] = Convert.ToUInt32(objekt.Key);
                                            dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = 17;//varDodatek
                                            dsRStrom.Tables[0].Rows[0]["k_vety"] = zbv;
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom.Tables[0], false);
                                        }
                                    }
                                    DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                                    dsDod.Tables[0].Rows[0]["k_dodatek"] = zbv;
                                    dsDod.Tables[0].Rows[0]["k_polozka"] = (int)rozpocet["kod"];
                                    dsDod.Tables[0].Rows[0]["mnozstvi"] = kumulMnozstvi - origMnozstvi;
                                    dsDod.Tables[0].Rows[0]["mnozstvi_prov"] = kumulMnozstviProv - origMnozstviProv;
                                    // Flagging the row 1 puts it into the = 1 sums of this pass on
                                    // the next run.
                                    dsDod.Tables[0].Rows[0]["zapocitatelne"] = 1;
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsDod.Tables[0], false);

                                    DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(mnozstvi) as mnozstvi FROM z_polozky WHERE k_polozka = " + rozpocet["kod"]);
                                    DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT SUM(provedeno) as provedeno FROM z_polozky WHERE k_polozka = " + rozpocet["kod"]);
                                    if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0) { decimal.TryParse(ds1.Tables[0].Rows[0]["mnozstvi"].ToString().Trim(), out kumulMnozstvi); }
                                    if (ds2 != null && ds2.Tables.Count != 0 && ds2.Tables[0].Rows.Count != 0) { decimal.TryParse(ds2.Tables[0].Rows[0]["provedeno"].ToString().Trim(), out kumulMnozstviProv); }
                                    // An item that differs in both groups is updated twice, both
                                    // times with the same overall totals.
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi = " + kumulMnozstvi.ToString().Replace(',', '.') + ", mnozstvi_prov = " + kumulMnozstviProv.ToString().Replace(',', '.') + " WHERE kod = " + (int)rozpocet["kod"], "r_polozky");
                                }
                            }
                        }
                    }
                    #endregion
                }
                // The commit happens only after every object has been processed, so an
                // AspeException for any object rolls back the dodatky of all objects.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                // Returns the leading empty entry plus one message for each object that already
                // had a final ZBV in the single-dodatek mode.
                return result;                
            }
            catch (AspeException)
            {
                // Only AspeException rolls back here; the result gathered up to that point is
                // still returned, with no indication that the work was undone.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                return result;
            }            
        }
    }
}

/*
 * Imports selected invoices, their items and the items' subcontract amounts from source DataSets
 * into the f_faktury, f_faktury_polozky and f_faktury_subd tables of a variant, and returns a text
 * log of the run. The import walks each selected invoice, then that invoice's items filtered by
 * the source invoice code, then each item's subcontract rows looked up through a hashtable. Each
 * child row is saved with the key just returned for its parent. Retention percentages are
 * recalculated whenever the contract's retention type differs from the one recorded on the source
 * invoice. Other members read advance-invoice VAT rates and advance limits through stored
 * procedures, and KontrolaPrecerpani raises a protocol's retention percentage when cumulative
 * drawing exceeds the stage's limit.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AspeShared;
using AspeServer.Interface;
using AspeServer;
using System.Net.Mail;
using System.Xml.Serialization;
using NLog;

namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, ImodulRealizace
    {
        /// <summary>
        /// Only the first table of dsFak, dsPolozky and dsSubd is read. htPolSub maps a source
        /// item's kod to an ArrayList of keys that are looked up by primary key in dsSubd. The
        /// returned string is the accumulated log, one block per imported invoice followed by a
        /// completion line.
        /// </summary>
        public string ImportFaktur(System.Data.DataSet dsFak, System.Data.DataSet dsPolozky, System.Data.DataSet dsSubd, IVarianta varianta,
            System.Collections.Hashtable htPolSub)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // -1 is only an initial value: the variant's type is overwritten in the try below, and
            // the invoice's type is overwritten for each selected invoice.
            int typPozastavkaVariantyFaktury = -1;
            int typPozastavkyNaFakture = -1;
            try
            {
                // Reads typ_pozastavka from the contract that is the variant's parent and uses it
                // as is, while the source invoice's value is lowered by one before the two are
                // compared. Any failure of the casts or the conversion falls back to 0.
                typPozastavkaVariantyFaktury = Convert.ToInt32(
                                ((IZakazka)((IPrvek)varianta).Parent).VratVlastnost("typ_pozastavka"));
            }
            catch
            {
                typPozastavkaVariantyFaktury = 0;
            }

            foreach (System.Data.DataRow dr in dsFak.Tables[0].Rows)
            {
                // Only rows whose vyber column holds a boolean true are imported; false or DBNull
                // rows are skipped without a log line.
                if (dr["vyber"] is bool && (bool)dr["vyber"])
                {
                    sb.AppendFormat(StringResource.LoadStringCLI("strImportujeFaktura")+ " '{0}'\n", dr["fa_cislo"].ToString().Trim());
                    // A fresh default f_faktury row is created for each invoice, filled column by
                    // column from the source row, and then inserted.
                    System.Data.DataSet fak = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury");
                    // Every imported invoice is attached to the target variant through the
                    // variant's tree record key.
                    object kodS = ((IRstrom)varianta).KodVety;
                    fak.Tables[0].Rows[0]["k_varianta"] = kodS;
                    fak.Tables[0].Rows[0]["k_investor"] = dr["k_objednatel"];
                    fak.Tables[0].Rows[0]["znacka"] = dr["fa_cislo"];
                    fak.Tables[0].Rows[0]["mesic"] = dr["mesic"];
                    fak.Tables[0].Rows[0]["rok"] = dr["rok"];
                    fak.Tables[0].Rows[0]["fa_obd"] = dr["fa_obd"];
                    fak.Tables[0].Rows[0]["zdan_obd"] = dr["zdan_obd"];
                    fak.Tables[0].Rows[0]["por_cislo"] = dr["por_cislo"];
                    fak.Tables[0].Rows[0]["smlouva"] = dr["smlouva"];
                    // Dates pass through opravDatum, so DateTime values before year 1900 are
                    // raised to that floor; non-date values such as DBNull are stored unchanged.
                    fak.Tables[0].Rows[0]["odeslani"] = opravDatum(dr["odeslani"]);
                    fak.Tables[0].Rows[0]["splatnost"] = opravDatum(dr["splatnost"]);
                    // The chained assignment stores the same corrected issue date in both
                    // vystaveni and vystaveni_tisk.
                    fak.Tables[0].Rows[0]["vystaveni_tisk"] = fak.Tables[0].Rows[0]["vystaveni"] = opravDatum(dr["vystaveni"]);
                    fak.Tables[0].Rows[0]["za_zhotovitele"] = dr["za_zhotovitele"];
                    fak.Tables[0].Rows[0]["za_objednatele"] = dr["za_objednatele"];
                    fak.Tables[0].Rows[0]["kde"] = dr["kde"];
                    // Boolean flags from the source are stored as byte 1 or 0.
                    fak.Tables[0].Rows[0]["zalohova_f"] = ((bool)dr["zalohova_f"]) ? (byte)1 : (byte)0;

                    try
                    {
                        // The source numbering is one higher than the stored one, so a source
                        // typ_zadani of 1 is stored as 0. A null or non-numeric value falls back
                        // to 0.
                        fak.Tables[0].Rows[0]["typ_zadani"] = Convert.ToInt32(dr["typ_zadani"]) - 1;
                    }
                    catch
                    {
                        fak.Tables[0].Rows[0]["typ_zadani"] = (byte)0;
                    }


             
                    // The source's unvalorised bases go into the cerpano_zaklad columns, while the
                    // valorised _val columns become zaklad1 to zaklad3, which the retention
                    // percentage below divides by.
                    fak.Tables[0].Rows[0]["cerpano_zaklad1"] = dr["zaklad1"];
                    fak.Tables[0].Rows[0]["cerpano_zaklad2"] = dr["zaklad2"];
                    fak.Tables[0].Rows[0]["cerpano_zaklad3"] = dr["zaklad3"];
                    fak.Tables[0].Rows[0]["valorizace_p"] = dr["valorizace_p"];
                    fak.Tables[0].Rows[0]["valorizace"] = dr["valorizace"];
                    fak.Tables[0].Rows[0]["sleva_p"] = dr["sleva_p"];
                    fak.Tables[0].Rows[0]["sleva"] = dr["sleva"];
                    fak.Tables[0].Rows[0]["zaklad1"] = dr["zaklad1_val"];
                    fak.Tables[0].Rows[0]["zaklad2"] = dr["zaklad2_val"];
                    fak.Tables[0].Rows[0]["zaklad3"] = dr["zaklad3_val"];
                    fak.Tables[0].Rows[0]["dph1"] = dr["dph1"];
                    fak.Tables[0].Rows[0]["dph2"] = dr["dph2"];
                    fak.Tables[0].Rows[0]["dph3"] = dr["dph3"];
                    fak.Tables[0].Rows[0]["nezaokrouhlovat_dph"] = ((bool)dr["nezaokrouhlovat_dph"]) ? (byte)1 : (byte)0;



                    try
                    {
                        // Uses the same minus-one shift as typ_zadani, so source 2 becomes 1. The
                        // result is compared with the variant's type and is reused for this
                        // invoice's items as well.
                        typPozastavkyNaFakture = Convert.ToInt32(dr["typ_pozastavka"]) - 1;
                    }
                    catch
                    {
                        typPozastavkyNaFakture = 0;
                    }
                    // The stored retention type is always the variant's type, not the type on the
                    // source invoice.
                    fak.Tables[0].Rows[0]["typ_pozastavka"] = typPozastavkaVariantyFaktury;

                    // The absolute retention amount is copied first; the percentage is then either
                    // copied or recomputed from that amount.
                    fak.Tables[0].Rows[0]["pozastavka"] = dr["pozastavka"];
                    // When the types differ, the percentage is recomputed against the base that
                    // the variant's type uses: type 0 includes VAT, and any other type uses only
                    // the three bases.
                    if (typPozastavkaVariantyFaktury != typPozastavkyNaFakture)
                    {
                        if (typPozastavkaVariantyFaktury == 0)
                        {
                            try
                            {
                                // Example: pozastavka 50 with bases totalling 1000 and VAT
                                // totalling 210 gives 50 / 1210 * 100, about 4.13. PrevodDecimal
                                // turns non-decimal cells into 0, so an all-empty base divides by
                                // zero. That exception, like a non-numeric pozastavka, lands in
                                // the catch.
                                fak.Tables[0].Rows[0]["pozastavka_p"] = Convert.ToDecimal(dr["pozastavka"]) /
                                    (
                                    PrevodDecimal(fak.Tables[0].Rows[0]["zaklad1"]) +
                                    PrevodDecimal(fak.Tables[0].Rows[0]["zaklad2"]) +
                                    PrevodDecimal(fak.Tables[0].Rows[0]["zaklad3"]) +
                                    PrevodDecimal(fak.Tables[0].Rows[0]["dph1"]) +
                                    PrevodDecimal(fak.Tables[0].Rows[0]["dph2"]) +
                                    PrevodDecimal(fak.Tables[0].Rows[0]["dph3"])
                                    ) *
                                    100;
                            }
                            catch
                            {
                                // On failure both the percentage and the amount are zeroed, so the
                                // two stay consistent.
                                fak.Tables[0].Rows[0]["pozastavka_p"] = 0;
                                fak.Tables[0].Rows[0]["pozastavka"] = 0;
                            }
                        }
                        else
                        {
                            try
                            {
                                // Without VAT the base is smaller: pozastavka 50 over bases
                                // totalling 1000 gives exactly 5.
                                fak.Tables[0].Rows[0]["pozastavka_p"] = Convert.ToDecimal(dr["pozastavka"]) /
                                       (
                                       PrevodDecimal(fak.Tables[0].Rows[0]["zaklad1"]) +
                                       PrevodDecimal(fak.Tables[0].Rows[0]["zaklad2"]) +
                                       PrevodDecimal(fak.Tables[0].Rows[0]["zaklad3"])
                                       ) *
                                       100;
                            }
                            catch
                            {
                                fak.Tables[0].Rows[0]["pozastavka_p"] = 0;
                                fak.Tables[0].Rows[0]["pozastavka"] = 0;
                            }
                        }
                    }
                    else
                    {
                        // When the types match, the source percentage is kept as it is.
                        fak.Tables[0].Rows[0]["pozastavka_p"] = dr["pozastavka_p"];
                    }
                    fak.Tables[0].Rows[0]["celkem"] = dr["celkem"];
                    fak.Tables[0].Rows[0]["zaloha_p"] = dr["zaloha_p"];
                    fak.Tables[0].Rows[0]["zaloha"] = dr["zaloha"];

                    try
                    {
                        // s_dph_zal is shifted down by one like the other type codes; a failed
                        // conversion gives 0.
                        fak.Tables[0].Rows[0]["typ_sazby_zaloha"] = Convert.ToInt32(dr["s_dph_zal"]) - 1;
                    }
                    catch
                    {
                        fak.Tables[0].Rows[0]["typ_sazby_zaloha"] = 0;
                    }

                    fak.Tables[0].Rows[0]["dph_zaloha"] = dr["dph_zal"];
                    fak.Tables[0].Rows[0]["zbyva"] = dr["zbyva"];
                    fak.Tables[0].Rows[0]["subd_int"] = dr["subd_int"];
                    fak.Tables[0].Rows[0]["subd_ext"] = dr["subd_ext"];
                    fak.Tables[0].Rows[0]["eib"] = dr["eib"];
                    fak.Tables[0].Rows[0]["sr"] = dr["sr"];
                    fak.Tables[0].Rows[0]["fce_objednatel"] = dr["fce_objednatel"];
                    fak.Tables[0].Rows[0]["fce_zhotovitel"] = dr["fce_zhotovitel"];
                    // Imported invoices are always stored with typ_faktury 0.
                    fak.Tables[0].Rows[0]["typ_faktury"] = 0;
                    fak.Tables[0].Rows[0]["zaplaceno"] = opravDatum(dr["zaplaceno"]);
                    fak.Tables[0].Rows[0]["dat_platby"] = opravDatum(dr["dat_platby"]);

                    // The first value of the insert's result is taken as the new invoice's key,
                    // and the items saved below point to it through k_faktura.
                    int kod_faktury = AspeSpravce.AspeTabulky.ZalozNovouVetu(fak)[0][0];

                    sb.Append(StringResource.LoadStringCLI("strImportujiPolozkyFaktury")+"\n");
                    // One default item row is created per invoice and reused for every item. Each
                    // pass overwrites the same columns before inserting.
                    System.Data.DataSet polozkaFaktury = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury_polozky");
                    string kod = dr["kod"].ToString();
                    // Source items are matched on the source invoice's kod, not on the new key.
                    // The value is quoted into a DataTable filter expression.
                    string filtr = "k_faktura = '" + kod + "'";
                    foreach (System.Data.DataRow drPolozky in dsPolozky.Tables[0].Select(filtr))
                    {
                        polozkaFaktury.Tables[0].Rows[0]["k_faktura"] = kod_faktury;
                        polozkaFaktury.Tables[0].Rows[0]["k_etapa"] = drPolozky["k_etapa"];
                        // Items are stored with typ_polozky_fa 0 and no k_typ_psr.
                        polozkaFaktury.Tables[0].Rows[0]["typ_polozky_fa"] = 0;
                        polozkaFaktury.Tables[0].Rows[0]["k_typ_psr"] = System.DBNull.Value;
                        polozkaFaktury.Tables[0].Rows[0]["cerpano_zaklad1"] = drPolozky["zaklad1"];
                        polozkaFaktury.Tables[0].Rows[0]["cerpano_zaklad2"] = drPolozky["zaklad2"];
                        polozkaFaktury.Tables[0].Rows[0]["cerpano_zaklad3"] = drPolozky["zaklad3"];
                        polozkaFaktury.Tables[0].Rows[0]["valorizace_p"] = drPolozky["valorizace_p"];
                        polozkaFaktury.Tables[0].Rows[0]["valorizace"] = drPolozky["valorizace"];
                        polozkaFaktury.Tables[0].Rows[0]["sleva_p"] = drPolozky["sleva_p"];
                        polozkaFaktury.Tables[0].Rows[0]["sleva"] = drPolozky["sleva"];
                        polozkaFaktury.Tables[0].Rows[0]["zaklad1"] = drPolozky["zaklad1_val"];
                        polozkaFaktury.Tables[0].Rows[0]["zaklad2"] = drPolozky["zaklad2_val"];
                        polozkaFaktury.Tables[0].Rows[0]["zaklad3"] = drPolozky["zaklad3_val"];
                        polozkaFaktury.Tables[0].Rows[0]["dph1"] = drPolozky["dph1"];
                        polozkaFaktury.Tables[0].Rows[0]["dph2"] = drPolozky["dph2"];
                        polozkaFaktury.Tables[0].Rows[0]["dph3"] = drPolozky["dph3"];
                        polozkaFaktury.Tables[0].Rows[0]["pozastavka"] = drPolozky["pozastavka"];
                        // Uses the same type comparison and formulas as the invoice header,
                        // applied to the item's own valorised bases and VAT.
                        if (typPozastavkaVariantyFaktury != typPozastavkyNaFakture)
                        {
                            if (typPozastavkaVariantyFaktury == 0)
                            {
                                try
                                {
                                    polozkaFaktury.Tables[0].Rows[0]["pozastavka_p"] = Convert.ToDecimal(drPolozky["pozastavka"]) /
                                        (
                                        PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["zaklad1"]) +
                                        PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["zaklad2"]) +
                                        PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["zaklad3"]) +
                                        PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["dph1"]) +
                                        PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["dph2"]) +
                                        PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["dph3"])
                                        ) *
                                        100;
                                }
                                catch
                                {
                                    polozkaFaktury.Tables[0].Rows[0]["pozastavka_p"] = 0;
                                    polozkaFaktury.Tables[0].Rows[0]["pozastavka"] = 0;
                                }
                            }
                            else
                            {
                                try
                                {
                                    polozkaFaktury.Tables[0].Rows[0]["pozastavka_p"] = Convert.ToDecimal(drPolozky["pozastavka"]) /
                                           (
                                           PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["zaklad1"]) +
                                           PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["zaklad2"]) +
                                           PrevodDecimal(polozkaFaktury.Tables[0].Rows[0]["zaklad3"])
                                           ) *
                                           100;
                                }
                                catch
                                {
                                    polozkaFaktury.Tables[0].Rows[0]["pozastavka_p"] = 0;
                                    polozkaFaktury.Tables[0].Rows[0]["pozastavka"] = 0;
                                }
                            }
                        }
                        else
                        {
                            // With matching types, the item's pozastavka_p is taken from the
                            // invoice row dr, not from drPolozky.
                            polozkaFaktury.Tables[0].Rows[0]["pozastavka_p"] = dr["pozastavka_p"];
                        }
                        // The item total comes from the source cena column.
                        polozkaFaktury.Tables[0].Rows[0]["celkem"] = drPolozky["cena"];
                        polozkaFaktury.Tables[0].Rows[0]["subd_ext"] = drPolozky["subd_ext"];
                        polozkaFaktury.Tables[0].Rows[0]["subd_int"] = drPolozky["subd_int"];
                        // The key of the inserted item, which each subcontract row below links to.
                        int kod_polozky = AspeSpravce.AspeTabulky.ZalozNovouVetu(polozkaFaktury)[0][0];

                        sb.AppendFormat(StringResource.LoadStringCLI("strImportujiSubdPolozekFakt")+"\n");
                        // The lookup key is the source item's kod, and the ArrayList holds
                        // primary-key values of rows in dsSubd.
                        System.Collections.ArrayList alSubd = (ArrayList)htPolSub[drPolozky["kod"]];
                        for (int i = 0; i < alSubd.Count; i++)
                        {
                            // Rows.Find needs a primary key defined on dsSubd's first table. Keys
                            // that have no matching row return null and are skipped.
                            System.Data.DataRow drS = (DataRow)dsSubd.Tables[0].Rows.Find(alSubd[i]);
                            if (drS != null)
                            {
                                // A new default row is created for each subcontract amount, unlike
                                // the item row, which is reused.
                                System.Data.DataSet setS = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury_subd");
                                setS.Tables[0].Rows[0]["k_faktura_polozka"] = kod_polozky;
                                setS.Tables[0].Rows[0]["k_typ_pkv"] = drS["k_typ_pkv"];
                                // Only an int supplier key is copied: a negative key is stored as
                                // its absolute value, so -17 becomes 17, and a DBNull leaves the
                                // default in place.
                                if (drS["k_dodavatel"] is int)
                                {
                                    if (Convert.ToInt32(drS["k_dodavatel"]) < 0)
                                    {
                                        setS.Tables[0].Rows[0]["k_dodavatel"] = 0 - Convert.ToInt32(drS["k_dodavatel"]);
                                    }
                                    else
                                    {
                                        setS.Tables[0].Rows[0]["k_dodavatel"] = Convert.ToInt32(drS["k_dodavatel"]);
                                    }
                                }
                                // The subcontract amount comes from the subd column.
                                setS.Tables[0].Rows[0]["cena"] = drS["subd"];
                                AspeSpravce.AspeTabulky.ZalozNovouVetu(setS);
                            }
                        }
                    }
                    sb.AppendFormat(StringResource.LoadStringCLI("strFaktura")+" '{0}' "+StringResource.LoadStringCLI("strImportovana")+"\n", dr["fa_cislo"].ToString().Trim());
                }
            }
            // The footer is written even when no row was selected.
            sb.Append(StringResource.LoadStringCLI("strImportFakturyDokoncen")+" ---------------------------------------------\n\n");

            return sb.ToString();
        }

        /// <summary>
        /// Only a boxed decimal passes through. DBNull, null and any other type, including int or
        /// double, yield 0, so missing bases drop out of the sums above.
        /// </summary>
        private decimal PrevodDecimal(object objekt)
        {
            if (objekt is decimal)
            {
                return Convert.ToDecimal(objekt);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Non-DateTime values, DBNull included, are returned untouched. A DateTime with a year
        /// before 1900 is replaced by the start of year 1900, and later dates pass through
        /// unchanged.
        /// </summary>
        private object opravDatum(object datum)
        {
            if (datum is DateTime)
            {
                if (((DateTime)datum).Year < 1900)
                {
                    return new DateTime(1900, 1, 1);
                }
                else
                {
                    return datum;
                }
            }
            else
            {
                return datum;
            }
        }

        #region fakturace hromadna

        /// <summary>
        /// Vrátí seznam všech sazeb DPH zálohových faktur zadané varianty nebo
        /// jednotlivý objednatel - zahrnuje i ty faktury, které jsou již plně zúčtovány
        /// </summary>
        /// <returns></returns>
        public ArrayList VratSeznamDPHZalohovychFaktur(int kod_varianty, object kodObjednatele)
        {
            ArrayList al = new ArrayList();
            // Parameters are obtained from the stored procedure's definition, so par[0] is the
            // variant and par[1] is the customer.
            SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(
                "usp_VratSeznamDPHZaloh");

            par[0].Value = kod_varianty;
            // DBNull as the customer is sent as -1; any other value is passed unchanged.
            if (kodObjednatele == DBNull.Value)
            {
                par[1].Value = -1;
            }
            else
            {
                par[1].Value = kodObjednatele;
            }

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSeznamDPHZaloh", par);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Each row's sazba must be a boxed decimal for this unboxing cast. Rates are added
                // in the order the procedure returns them, and no deduplication is done here.
                al.Add((decimal)dr["sazba"]);
            }
            return al;
        }

        /// <summary>
        /// Vrátí horní mez zálohy, která ještě nepřekročí zadanou položku faktury
        /// </summary>
        /// <param name="kod_varianty">Kód varianty faktury!!!!</param>
        /// <param name="kodObjednatele">Kód objednatele</param>
        /// <param name="kod_F">Kód faktury</param>
        /// <returns></returns>
        public decimal VratMaxZalohuPodleObjednatele(int kod_varianty, object kodObjednatele, object kod_F)
        {
            // Opens the variant and lets it compute the limit, passing the same three arguments
            // through.
            IVarianta var = this.OtevriVariantu(kod_varianty);
             return var.VratHodnotuZalohy(
                kod_varianty, kodObjednatele, kod_F);
        }

        /// <summary>
        /// Returns the DataSet from usp_VratSplatkuZalohyFaktury unchanged, leaving its
        /// interpretation to the caller.
        /// </summary>
        public DataSet VratMaxZalohuPodleObjednateleNova(int kod_varianty, object kodObjednatele, object kod_F, object kodDodavatele, bool zapocitatelna)
        {
            SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratSplatkuZalohyFaktury");
            par[0].Value = kod_F;
            par[1].Value = kod_varianty;
            // Customer and supplier keys that are not boxed ints, such as DBNull, are sent as 0,
            // unlike the -1 that VratSeznamDPHZalohovychFaktur sends.
            par[2].Value = (kodObjednatele is int) ? Convert.ToInt32(kodObjednatele) : 0;
            par[3].Value = (kodDodavatele is int) ? Convert.ToInt32(kodDodavatele) : 0;
            par[4].Value = zapocitatelna;

            DataSet dsVysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
            "dbo.usp_VratSplatkuZalohyFaktury", par);

            return dsVysledek;
        }

        /// <summary>
        /// Vrátí zálohu na zadané faktuře
        /// </summary>
        /// <param name="kod_varianty">Kód varianty</param>
        /// <param name="kod_faktury">Kód faktury</param>
        /// <returns></returns>
        public decimal VratZalohuFaktury(int kod_varianty, int kod_faktury)
        {
            decimal zaloha;
            zaloha = 0;
            // The variant is opened only to reach its tree record, which reads a value from
            // f_faktury for the given invoice.
            IVarianta var = this.OtevriVariantu(kod_varianty);
            try
            {
                // The column argument is the expression zaloha+dph_zaloha, so the result is the
                // advance including its VAT. A DBNull result or any failure gives 0.
                zaloha = Convert.ToDecimal(((IRstrom)var).VratHodnotuZJineTabulky(kod_faktury, "f_faktury", "zaloha+dph_zaloha"));
            }
            catch
            {
                zaloha = 0;
            }
            return zaloha;
        }



        #endregion

        /// <summary>
        /// Checks whether drawing on the stage behind a measurement protocol exceeds the stage's
        /// limit and, if it does, raises that protocol's pozastavka_p so the excess is held back.
        /// Every lookup that returns no row or an unexpected type ends the method silently without
        /// a change.
        /// </summary>
        public static void KontrolaPrecerpani(int kodZP)
        {
            string sql = string.Format("select * from z_zjist_prot where kod = {0}", kodZP);
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The protocol's stage key drives every later query.
                int kodEtapy = (int)ds.Tables[0].Rows[0]["k_etapa"];

                // Finds the ancestor of the stage's tree node chosen by uf_VratPredchudceStrom
                // with the arguments shown, and reads typ_pozastavka from the contract of that
                // variant.
                sql = "select z.typ_pozastavka from r_zakazky z "
                    + "inner join r_zakazky_var v on v.k_zakazka = z.kod "
                    + "where v.kod = dbo.uf_VratPredchudceStrom(dbo.uf_VratKodRStrom(" + kodEtapy.ToString() + ", 'r_etapy_var'), 11, null, 0)";

                object typPozastavky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);

                // The retention type must come back as a byte; a DBNull or a missing row stops the
                // check.
                if (typPozastavky is byte)
                {
                    int typPozastavkyVarianty = Convert.ToInt32(typPozastavky);
                    // The stage's tree node with k_typ_uzlu 12 is the node passed to both summing
                    // procedures.
                    sql = string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = 12", kodEtapy);
                    object kodCinnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                    if (kodCinnosti is int)
                    {
                        int kodRCinnosti = (int)kodCinnosti;
                        sql = string.Format("select zahajeni, dokonceni, typ_cerpani, max_cerpani, max_proc_cerp from r_etapy_var where kod = {0}", kodEtapy);
                        DataSet dsEtapa = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                        if (dsEtapa != null && dsEtapa.Tables.Count > 0 && dsEtapa.Tables[0].Rows.Count > 0)
                        {
                            // A null typ_cerpani counts as 0. Only type 1 is checked, and any
                            // other value leaves the protocol untouched.
                            int typCerpani = (dsEtapa.Tables[0].Rows[0]["typ_cerpani"] != DBNull.Value) ? (byte)dsEtapa.Tables[0].Rows[0]["typ_cerpani"] : 0;

                            if (typCerpani == 1)
                            {
                                // Loads the node's protocols from the stage's start up to a fixed
                                // end bound, so every protocol since the start is counted.
                                SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Zp_za_obd_strom");
                                par[0].Value = kodRCinnosti;
                                par[1].Value = dsEtapa.Tables[0].Rows[0]["zahajeni"];
                                par[2].Value =Convert.ToDateTime("6/6/2079");

                                DataSet dsZP = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_Zp_za_obd_strom", par);
                                if (dsZP != null && dsZP.Tables.Count > 0 && dsZP.Tables[0].Rows.Count > 0)
                                {
                                    // usp_SoucetCenRstrom returns the node's price totals in the
                                    // suma and dph columns; its second parameter is passed as 1.
                                    par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
                                    par[0].Value = kodRCinnosti;
                                    par[1].Value = 1;
                                    DataSet dsS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", par);
                                    if (dsS != null && dsS.Tables.Count > 0 && dsS.Tables[0].Rows.Count > 0)       
                                    {
                                        // suma accumulates drawn amounts net of retention and
                                        // withholding, while the three objektZP variables capture
                                        // the checked protocol's own figures.
                                        decimal suma = 0;
                                        decimal objektZPSuma = 0;
                                        decimal objektZPPozastavka = 0;
                                        decimal objektZPZadrzne = 0;
                                        foreach (DataRow dr in dsZP.Tables[0].Rows)
                                        {
                                            // For type 0 the VAT columns are added, so drawing is
                                            // measured with VAT, matching the limit below.
                                            // Example: bases 1000, VAT 210, pozastavka_p 5 and
                                            // zadrzne_p 0 add 1210 - 60.5 = 1149.5 to suma.
                                            decimal objektZP = (decimal)dr["zaklad1_valor"] + (decimal)dr["zaklad2_valor"] + (decimal)dr["zaklad3_valor"];
                                            if (typPozastavkyVarianty == 0)
                                            {
                                                objektZP += (decimal)dr["dph1_valor"] + (decimal)dr["dph2_valor"] + (decimal)dr["dph3_valor"];
                                                suma += objektZP;
                                                if ((decimal)dr["pozastavka_p"] > 0)
                                                {
                                                    suma -= objektZP * (decimal)dr["pozastavka_p"] / 100;
                                                }
                                                if ((decimal)dr["zadrzne_p"] > 0)
                                                {
                                                    suma -= objektZP * (decimal)dr["zadrzne_p"] / 100;
                                                }
                                            }
                                            else
                                            {
                                                suma += objektZP; 
                                                if ((decimal)dr["pozastavka_p"] > 0)
                                                {
                                                    suma -= objektZP * (decimal)dr["pozastavka_p"] / 100;
                                                }
                                                if ((decimal)dr["zadrzne_p"] > 0)
                                                {
                                                    suma -= objektZP * (decimal)dr["zadrzne_p"] / 100;
                                                }
                                            }

                                            // The checked protocol's percentages are always taken,
                                            // but its amount only when it is positive, so a zero
                                            // or negative protocol leaves objektZPSuma at 0.
                                            if ((int)dr["kod"] == kodZP)
                                            {
                                                objektZPPozastavka = (decimal)dr["pozastavka_p"];
                                                objektZPZadrzne = (decimal)dr["zadrzne_p"];
                                                if (objektZP > 0)
                                                {
                                                    objektZPSuma = objektZP;
                                                }
                                            }
                                        }
                                        // The limit is chosen in this order: max_proc_cerp as a
                                        // percentage of the node total, then an absolute
                                        // max_cerpani, then the whole node total. Type 0 includes
                                        // dph in the totals. Example: max_proc_cerp 90 with suma
                                        // 1000 and dph 210 gives 1089 for type 0 and 900
                                        // otherwise.
                                        decimal max = 0;
                                        if (dsEtapa.Tables[0].Rows[0]["max_proc_cerp"] is decimal)
                                        {
                                            if (typPozastavkyVarianty == 0)
                                            {
                                                max = (decimal)dsEtapa.Tables[0].Rows[0]["max_proc_cerp"] * ((decimal)dsS.Tables[0].Rows[0]["suma"] + (decimal)dsS.Tables[0].Rows[0]["dph"]) / 100;
                                            }
                                            else
                                            {
                                                max = (decimal)dsEtapa.Tables[0].Rows[0]["max_proc_cerp"] * ((decimal)dsS.Tables[0].Rows[0]["suma"]) / 100;
                                            }
                                        }
                                        else if (dsEtapa.Tables[0].Rows[0]["max_cerpani"] is decimal)
                                        {
                                            max = (decimal)dsEtapa.Tables[0].Rows[0]["max_cerpani"];
                                        }
                                        else if (typPozastavkyVarianty == 0){
                                            max = (decimal)dsS.Tables[0].Rows[0]["suma"] + (decimal)dsS.Tables[0].Rows[0]["dph"];
                                        }
                                        else
                                        {
                                            max = (decimal)dsS.Tables[0].Rows[0]["suma"];
                                        }

                                        // Only an overrun changes anything; drawing at or below
                                        // the limit leaves the protocol as it is.
                                        if (suma > max)
                                        {
                                            decimal nastavitPozastavkaP = 0;
                                            if (objektZPSuma > 0)
                                            {
                                                // The new percentage keeps the protocol's existing
                                                // retention and adds the whole overrun to it.
                                                // Example: a protocol amount of 1000 at 5 %, suma
                                                // 10500 and max 10000 give (50 + 500) / 1000 * 100 =
                                                // 55. If the protocol amount is not positive, 0 is
                                                // written.
                                                nastavitPozastavkaP = ((100 *
                                                    (((objektZPSuma) * (objektZPPozastavka / 100)) + suma - max) / objektZPSuma));
                                            }

                                            ds.Tables[0].Rows[0]["pozastavka_p"] = nastavitPozastavkaP;
                                            // The table is renamed so that AktualizujVety writes
                                            // the row loaded at the start back to z_zjist_prot.
                                            ds.Tables[0].TableName = "z_zjist_prot";
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

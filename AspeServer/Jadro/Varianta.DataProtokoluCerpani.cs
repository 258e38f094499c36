/*
 * Loads the data for one protocol of this variant and packs it into a CerpaniDTO. The protocol is
 * either one already stored, chosen by its code, or a new one for a date range passed in or worked
 * out. Each path calls one stored procedure keyed by KodVety. Its result tables, read by position,
 * hold activities (0), items (1), addendum rows (2), the protocol range (3) and the variant's
 * start and end dates (4). The Vycerpano totals are reduced by this protocol's own amounts, and
 * items can be filtered to those not yet fully drawn. Two scalar queries on the same variant
 * return its building type and its cerp_zapocitatelne flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

using System.IO;
using System.Xml.Serialization;

using System.Data;
using System.Data.SqlClient;

using ICSharpCode.SharpZipLib;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region Protokoly


     
        /// <summary>
        /// A positive kodProtokol reads an existing protocol through usp_tm_dataCerpaniProtokol.
        /// Zero or a negative code calls usp_tm_dataCerpaniNovyProtokol for a new range. cin_where
        /// and potr_where go to either procedure unchanged. The result must contain at least tables
        /// 0–2, or the mapping below throws.
        /// </summary>
        public CerpaniDTO vratDataProtokoluCerpani(int kodProtokol, DateTime? Od, DateTime? Do, bool vycerpane, string cin_where, string potr_where)
        {
  
            // Every branch below replaces this empty DataSet with a procedure result, so it is
            // never read empty.
            DataSet ds = new DataSet();
            // Set to true only when the new range comes from max(do)+1. It later makes cerp.Od/Do
            // come from the local Od/Do instead of table 3.
            bool nastaveno = false;
            if (kodProtokol > 0)
            {
                // The parameters are filled by position: 0 variant, 1 protocol, 2–3 range, 4–5
                // filter strings. This order must match the order VratStoredParams returns for the
                // procedure.
                SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_dataCerpaniProtokol");
                parametry[0].Value = KodVety;
                parametry[1].Value = kodProtokol;
                // If either bound is missing, both are replaced by the stored protocol's od/do,
                // even a bound that was given. Rows[0] assumes the protocol row exists.
                if (!Od.HasValue || !Do.HasValue)
                {
                    DataSet dsDat = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT od, do FROM tm_cerp_protokol WHERE kod = " + kodProtokol);

                    parametry[2].Value = dsDat.Tables[0].Rows[0]["od"];
                    parametry[3].Value = dsDat.Tables[0].Rows[0]["do"];
                }
                else
                {
                    parametry[2].Value = Od;
                    parametry[3].Value = Do;
                }

                parametry[4].Value = cin_where;
                parametry[5].Value = potr_where;

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCerpaniProtokol", parametry);
            
            }
            else
            {
                // Only the case with both bounds missing derives a range. If just one bound is
                // given, the else branch passes the pair as it is.
                if (!Od.HasValue && !Do.HasValue)
                {

                    //Dotaz zjišťující poslední datum vyúčtování ve variantě
                    string query = "select max(do) +1 as od, GETDATE() as do, '' as nazev from tm_cerp_protokol where k_varianta = " + KodVety;

                    //načtení do datové sady
                    DataSet dsZkouska = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);


                    //pokud dotaz vrátil obě data, přepíšou se jimi Od a Do
                    if (dsZkouska.Tables.Count > 0 && dsZkouska.Tables[0].Rows[0]["od"] is DateTime && dsZkouska.Tables[0].Rows[0]["do"] is DateTime)
                    {

                        // The branch is entered because max(do) found at least one earlier
                        // protocol. With none, max returns NULL, the "is DateTime" test fails and
                        // the variant start is used instead.
                        nastaveno = true;

                        Nullable<DateTime> pomDatZ = (DateTime)dsZkouska.Tables[0].Rows[0]["od"];
                        Nullable<DateTime> pomDatDo = (DateTime)dsZkouska.Tables[0].Rows[0]["do"];

                        Od = pomDatZ;
                        Do = pomDatDo;

                        // Example: the last protocol ended today, so od is tomorrow and GETDATE()
                        // is earlier. Do then becomes od plus one day, which keeps the range
                        // non-empty.
                        if (Do <= Od) // Když datum konce není větší než datum počátku, musí se do přičíst den
                            Do = Od.Value.AddDays((double)1);

                        
                        // ---- Vytvoreni noveho protokolu -----
                        
                        SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_dataCerpaniNovyProtokol");
                        parametry[0].Value = KodVety;
                        parametry[1].Value = Od;
                        parametry[2].Value = Do;
                        parametry[3].Value = cin_where;
                        parametry[4].Value = potr_where;

                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCerpaniNovyProtokol", parametry);

                    }
                    else //jinak se datum začátku nastaví pevně na zahájení varianty
                    {                
                        // No earlier protocol exists, so the range runs from the first value of
                        // zahajeniDokonceniVarianta to now. nastaveno stays false, so the DTO
                        // range is read from table 3.
                        SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_dataCerpaniNovyProtokol");
                        parametry[0].Value = KodVety;
                        parametry[1].Value = zahajeniDokonceniVarianta(KodVety)[0];
                        parametry[2].Value = DateTime.Now;
                        parametry[3].Value = cin_where;
                        parametry[4].Value = potr_where;

                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCerpaniNovyProtokol", parametry);
                    }
                }
                else
                {
                    SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_dataCerpaniNovyProtokol");
                    parametry[0].Value = KodVety;
                    parametry[1].Value = Od;
                    parametry[2].Value = Do;
                    parametry[3].Value = cin_where;
                    parametry[4].Value = potr_where;

                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCerpaniNovyProtokol", parametry);
                }
            }

            #region Plnění DTO


            // The nullable decimal columns default to 0. kod, zahajeni, dokonceni and cerp_dodatku
            // are read as non-nullable, so a DBNull in any of them throws InvalidCastException.
            List<CinnostiTM_Det_Dto> cinnosti = ds.Tables[0].AsEnumerable().Select(item => new CinnostiTM_Det_Dto()
            {
                Kod = item.Field<int>("kod"),
                Nazev = item.Field<string>("nazev"),
                Znacka = item.Field<string>("znacka"),
                NC_Plan = item.Field<decimal?>("NC_plan") ?? 0,
                OC = item.Field<decimal?>("oc") ?? 0,
                Mnozstvi = (item.Field<decimal?>("mnozstvi") == null || item.Field<object>("mnozstvi") == DBNull.Value) ? 0 : item.Field<decimal?>("mnozstvi").Value,
                MnozstviProvedeno = item.Field<decimal?>("mnozstvi_cerp") ?? 0,
                CenaProvedeno = item.Field<decimal?>("cena_cerp") ?? 0,
                Path = item.Field<string>("path"),
                Zahajeni = item.Field<DateTime>("zahajeni"),
                Dokonceni = item.Field<DateTime>("dokonceni"),
                Razitko = item.Field<byte[]>("razitko"),
                Dodatkova = item.Field<bool>("cerp_dodatku"),
                KodCerpani = (item.Field<int?>("kod_cerpani") != null && item.Field<object>("kod_cerpani") != DBNull.Value) ? item.Field<int?>("kod_cerpani") : null,

                VycerpanoCena = item.Field<object>("vycerpanoCena") != DBNull.Value && item.Field<decimal?>("vycerpanoCena") != null ? item.Field<decimal>("vycerpanoCena") : 0,
                VycerpanoMnozstvi = item.Field<object>("vycerpanoMnozstvi") != DBNull.Value && item.Field<decimal?>("vycerpanoMnozstvi") != null ? item.Field<decimal>("vycerpanoMnozstvi") : 0

            }).ToList();

            // Each Vycerpano value is lowered by this row's own drawn amount. Example:
            // vycerpanoCena 1000 with cena_cerp 300 gives 700. The filter further down adds the
            // amount back.
            foreach (CinnostiTM_Det_Dto cin in cinnosti)
            {
                cin.VycerpanoCena -= cin.CenaProvedeno;
                cin.VycerpanoMnozstvi -= cin.MnozstviProvedeno;
            }

            // Item rows from table 1. kod, kod_cinnosti, cerpani_dodatku and joc must not be
            // DBNull. The optional decimals fall back to 0 and the optional codes to null.
            List<CinnostiTM_SeznamPolozky_Dto> polozky = ds.Tables[1].AsEnumerable().Select(g => new CinnostiTM_SeznamPolozky_Dto()
            {
                Kod = g.Field<int>("kod"),
                k_vazba = g.Field<int?>("k_vazba") ?? 0,
                Znacka = g.Field<string>("znacka"),
                Varianta = g.Field<string>("varianta"),
                Nazev = g.Field<string>("nazev"),
                NC_Plan = g.Field<decimal?>("nc_plan") ?? 0,
                OC = g.Field<decimal?>("oc") ?? 0,
                MJ = g.Field<string>("mj"),
                Mnozstvi_Cinnost = (g.Field<decimal?>("mnozstvi_cinnost") != null && g.Field<object>("mnozstvi_cinnost") != DBNull.Value) ? g.Field<decimal?>("mnozstvi_cinnost").Value : 0,
                Mnozstvi_Rozpocet = (g.Field<decimal?>("mnozstvi") != null && g.Field<object>("mnozstvi") != DBNull.Value) ? g.Field<decimal?>("mnozstvi").Value : 0,
                Mnozstvi_Cerpano = g.Field<decimal?>("mnozstvi_cerpano") ?? 0,
                Razitko_vazba = g.Field<byte[]>("razitko"),
                SD = g.Field<string>("sd"),
                Objekt1 = g.Field<string>("objekt1"),
                Objekt2 = g.Field<string>("objekt2"),
                Objekt3 = g.Field<string>("objekt3"),
                KodCinnosti = g.Field<int>("kod_cinnosti"),
                Cerpani_Dodatek = g.Field<bool>("cerpani_dodatku"),
                JOC = g.Field<decimal>("joc"),
                Cena_Cerpano = g.Field<decimal?>("cerp_cena") != null && g.Field<object>("cerp_cena") != DBNull.Value ? g.Field<decimal>("cerp_cena") : 0,
                Mnozstvi_Puv = g.Field<decimal?>("mnozstvi_puv") != null && g.Field<object>("mnozstvi_puv") != DBNull.Value ? g.Field<decimal>("mnozstvi_puv") : 0,
                KodCerpani = (g.Field<int?>("kod_cerpani") != null && g.Field<object>("kod_cerpani") != DBNull.Value) ? g.Field<int?>("kod_cerpani") : null,
                KodCerpaniCinnost = (g.Field<int?>("kod_cerpani_cin") != null && g.Field<object>("kod_cerpani_cin") != DBNull.Value) ? g.Field<int?>("kod_cerpani_cin") : null,
                VycerpanoCena = g.Field<object>("vycerpanoCena") != DBNull.Value && g.Field<decimal?>("vycerpanoCena") != null ? g.Field<decimal>("vycerpanoCena") : 0,
                VycerpanoMnozstvi = g.Field<object>("vycerpanoMnozstvi") != DBNull.Value && g.Field<decimal?>("vycerpanoMnozstvi") != null ? g.Field<decimal>("vycerpanoMnozstvi") : 0

            }).ToList();

            // Addendum rows from table 2. k_polozka links a row to an item's Kod. mnozstvi and joc
            // are read as non-nullable decimals.
            List<CinnostiTM_SeznamPolozkyDod_Dto> dodatky = ds.Tables[2].AsEnumerable().Select(g => new CinnostiTM_SeznamPolozkyDod_Dto()
            {
                Kod = g.Field<int>("kod"),
                KodCerpani = (g.Field<int?>("kod_cerpani") != null && g.Field<object>("kod_cerpani") != DBNull.Value) ? g.Field<int?>("kod_cerpani") : null,
                KodDodatek = (g.Field<int?>("k_dodatek") != null && g.Field<object>("k_dodatek") != DBNull.Value) ? g.Field<int?>("k_dodatek") : null,
                KodPolozka = g.Field<int>("k_polozka"),
                Mnozstvi_Rozpocet = g.Field<decimal>("mnozstvi"),
                KodCinnost = g.Field<int>("kod_cinnosti"),
                Znacka = g.Field<string>("znacka"),
                Nazev = g.Field<string>("nazev"),
                Znacka_pol = g.Field<string>("znacka_pol"),
                Nazev_pol = g.Field<string>("nazev_pol"),
                JOC = g.Field<decimal>("joc"),
                Vystaveni = g.Field<DateTime?>("vystaveni"),
                Mnozstvi_Cerpano = g.Field<decimal?>("mnozstvi_cerpano") ?? 0,
                Cena_Cerpano = g.Field<decimal?>("cerp_cena") != null && g.Field<object>("cerp_cena") != DBNull.Value ? g.Field<decimal>("cerp_cena") : 0,
                Cena_cinnost = g.Field<decimal?>("cena_cinnost") != null && g.Field<object>("cena_cinnost") != DBNull.Value ? g.Field<decimal>("cena_cinnost") : 0,

                MJ = g.Field<string>("mj"),
                KodCerpaniCinnost = (g.Field<int?>("kod_cerpani_cin") != null && g.Field<object>("kod_cerpani_cin") != DBNull.Value) ? g.Field<int?>("kod_cerpani_cin") : null,

                VycerpanoCena = g.Field<object>("vycerpanoCena") != DBNull.Value && g.Field<decimal?>("vycerpanoCena") != null ? g.Field<decimal>("vycerpanoCena") : 0,
                VycerpanoMnozstvi = g.Field<object>("vycerpanoMnozstvi") != DBNull.Value && g.Field<decimal?>("vycerpanoMnozstvi") != null ? g.Field<decimal>("vycerpanoMnozstvi") : 0

            }).ToList();


            // An item gets Dodatek = true when any addendum row has KodPolozka equal to its Kod.
            // Otherwise Dodatek is left as it is. Each item scans the whole addendum list, so the
            // work grows with items times addendum rows.
            foreach (CinnostiTM_SeznamPolozky_Dto pol in polozky)
            {
                if ((from p in dodatky where p.KodPolozka == pol.Kod select p).Any())
                {
                    pol.Dodatek = true;
                }
                // Same reduction as for activities, using the item's own Cena_Cerpano and
                // Mnozstvi_Cerpano.
                pol.VycerpanoCena -= pol.Cena_Cerpano;
                pol.VycerpanoMnozstvi -= pol.Mnozstvi_Cerpano;
            }

            // Addendum rows are reduced the same way, but they are not filtered later.
            foreach (CinnostiTM_SeznamPolozkyDod_Dto pol in dodatky)
            {
                pol.VycerpanoCena -= pol.Cena_Cerpano;
                pol.VycerpanoMnozstvi -= pol.Mnozstvi_Cerpano;
            }

            #region plneni cerpaniDTO
            
            // Unless fully drawn items are wanted, only items with OC > 0 are kept where the
            // restored price total is below OC or the restored quantity total is below
            // Mnozstvi_Rozpocet. Example: OC 500, price 200+300 = 500 (not below), quantity 10 vs
            // 12 (below), so the item stays. Activities and addendum rows are never filtered.
            if (vycerpane == false)
            {
                polozky = polozky.Where(p => ((p.VycerpanoCena + p.Cena_Cerpano) < p.OC || (p.VycerpanoMnozstvi + p.Mnozstvi_Cerpano) < p.Mnozstvi_Rozpocet) && p.OC > 0).ToList();        
            }

            CerpaniDTO cerp = new CerpaniDTO();
            // Table 3 sets the range only when the range was not worked out here. If neither case
            // applies, Od and Do keep the DTO's initial values.
            if (ds.Tables.Count > 3 && nastaveno == false)
            {
                // Only row 0 of table 3 is read. Nazev is copied only when both dates are present.
                if (ds.Tables[3].Rows[0]["od"] != DBNull.Value && ds.Tables[3].Rows[0]["do"] != DBNull.Value)
                {
                    cerp.Nazev = ds.Tables[3].Rows[0]["nazev"].ToString();
                    cerp.Od = (DateTime) ds.Tables[3].Rows[0]["od"];
                    cerp.Do = (DateTime)ds.Tables[3].Rows[0]["do"];
                }
                else
                {
                    // Both dates fall back to DateTime.MinValue. The check below then leaves them
                    // unchanged.
                    cerp.Od = new DateTime();
                    cerp.Do = new DateTime();
                }

                // Example: Od 5 May and Do 4 May give Do 6 May. Equal dates are left as they are.
                if (cerp.Od > cerp.Do) // Když je datum počátku větší než datum konce musí se do přičíst den
                    cerp.Do = cerp.Od.AddDays((double)1);
            }
            else if (nastaveno)
            {
                // Od and Do both hold values here, because they were assigned just before
                // nastaveno was set.
                cerp.Od = Od.Value;
                cerp.Do = Do.Value;
            }


            // MinDate and MaxDate are set only when table 4 exists and the value is not DBNull.
            // Otherwise they keep whatever the DTO starts with.
            if (ds.Tables.Count > 4)
            {
                if (ds.Tables[4].Rows[0]["zahajeni"] != DBNull.Value)
                {
                    cerp.MinDate = (DateTime)ds.Tables[4].Rows[0]["zahajeni"];
                }

                if (ds.Tables[4].Rows[0]["dokonceni"] != DBNull.Value)
                {
                    cerp.MaxDate = (DateTime)ds.Tables[4].Rows[0]["dokonceni"];
                }
            }
         
            // The filtered item list is stored, while activities and addendum rows go in complete.
            cerp.Cinnosti = cinnosti;
            cerp.Polozky = polozky;
            cerp.Dodatky = dodatky;
    
            return cerp;
            #endregion

            #endregion
        }

        #endregion
        #region IDatasety_KVSR Members

        /// <summary>
        /// Finds the variant's order through r_zakazky_var.k_zakazka and returns its typ_stav.
        /// Unboxing to byte needs the value to come back as a byte (SQL tinyint). A NULL or another
        /// numeric type throws.
        /// </summary>
        public byte VratTypStavby()
        {
            return (byte)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("SELECT zak.typ_stav FROM r_zakazky zak JOIN r_zakazky_var var on zak.kod = var.k_zakazka WHERE var.kod = " + KodVety);
        }

        /// <summary>
        /// Returns cerp_zapocitatelne of this variant's row. The cast needs a non-NULL bit value,
        /// and a missing row or a NULL throws.
        /// </summary>
        public bool ZapocitatelnaVarianta()
        {
            return (bool)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select cerp_zapocitatelne from r_zakazky_var WHERE kod = " + KodVety);
        }

        #endregion
    }
}

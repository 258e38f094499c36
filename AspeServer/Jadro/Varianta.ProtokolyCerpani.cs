/*
 * Creates, edits, deletes and lists rows of tm_cerp_protokol for the current variant (KodVety),
 * along with their child rows in tm_cerp_cinnost and tm_cerp_polozky, and asks stored procedures
 * for a ZP preview. Every database access goes through
 * modulAspeServer.modulAspeSpravce.AspeTabulky, either as SQL text or as DataSets passed to
 * ZalozNovouVetu. UlozProtokolCerpani writes parent rows before child rows: the tm_cerp_protokol
 * row first, then tm_cerp_cinnost, then tm_cerp_polozky. Each child row needs the code the
 * database returned for its parent. Protocols created here have a null k_tm_cerp_ZP, which is the
 * condition nactiProtokolycerpaniProZP uses to list them.
 */
using AspeServer.Interface.SharedDTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace AspeServer.Jadro
{
    public partial class Varianta
    {
        #region cerpání

        /// <summary>
        /// Returns the protocol code it worked on, or 0 when cinnosti is empty, in which case the
        /// database is not touched. The first activity's KodProtokol picks the path: with
        /// zmenaNazvu set, only the name is updated. A negative code creates a new protocol with
        /// all its rows. Any other code updates the existing protocol, changing stored rows in
        /// place and inserting new ones.
        /// </summary>
        public int UlozProtokolCerpani(string nazev, DateTime dtm_od, DateTime dtm_do, List<CinnostiTM_Seznam_Dto> cinnosti, bool zmenaNazvu)
        {
            // Only the first activity is read to choose the branch and, in the create path, the
            // protocol code.
            CinnostiTM_Seznam_Dto prvni = cinnosti.FirstOrDefault();
            if (prvni != null)
            {
                int KodProtokol = prvni.KodProtokol;
                // Doubles apostrophes so the name can be placed inside a quoted SQL literal, e.g.
                // a'b becomes a''b; a null name is stored as an empty string.
                string nazevSql = (nazev ?? "").Replace("'", "''");
                if (zmenaNazvu)
                {
                    // The rename path ignores dtm_od, dtm_do and all activity data, and returns
                    // the existing code unchanged.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_protokol SET nazev = '" + nazevSql + "' WHERE kod = " + KodProtokol, "tm_cerp_protokol");
                    return KodProtokol;
                }

                // A negative KodProtokol means the protocol has no row yet.
                if (KodProtokol < 0)
                {
                    // The DataSet's table and column names match the target table, and
                    // ZalozNovouVetu inserts its rows. The -1 in kod is a placeholder; the code
                    // the database assigns is read from cell [0][0] of the result.
                    DataSet ds = new DataSet();
                    ds.Tables.Add("tm_cerp_protokol");
                    ds.Tables["tm_cerp_protokol"].Columns.Add("kod");
                    ds.Tables["tm_cerp_protokol"].Columns["kod"].DataType = typeof(int);
                    ds.Tables["tm_cerp_protokol"].Columns.Add("nazev");
                    ds.Tables["tm_cerp_protokol"].Columns["nazev"].DataType = typeof(string);
                    ds.Tables["tm_cerp_protokol"].Columns.Add("od");
                    ds.Tables["tm_cerp_protokol"].Columns["od"].DataType = typeof(DateTime);
                    ds.Tables["tm_cerp_protokol"].Columns.Add("do");
                    ds.Tables["tm_cerp_protokol"].Columns["do"].DataType = typeof(DateTime);
                    ds.Tables["tm_cerp_protokol"].Columns.Add("k_varianta");
                    ds.Tables["tm_cerp_protokol"].Columns["k_varianta"].DataType = typeof(int);
                    ds.Tables["tm_cerp_protokol"].Columns.Add("k_tm_cerp_ZP");
                    ds.Tables["tm_cerp_protokol"].Columns["k_tm_cerp_ZP"].DataType = typeof(int);
                    DataRow r = ds.Tables[0].Rows.Add();
                    r["kod"] = -1;
                    r["nazev"] = nazev;
                    r["od"] = dtm_od;
                    r["do"] = dtm_do;
                    // Ties the new protocol to this variant. The null k_tm_cerp_ZP is what later
                    // lets nactiProtokolycerpaniProZP list it.
                    r["k_varianta"] = this.KodVety;
                    r["k_tm_cerp_ZP"] = DBNull.Value;
                    // Only in this path are od and do written at creation time; the update path
                    // leaves them alone, and DeletePolozkyZProtokol is the method that rewrites
                    // them.
                    var DS_Novy = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
                    //zaloz protokol
                    int nkod = (int)DS_Novy[0][0];
                    //zaloz cinnost
                    DataSet ds2 = new DataSet();
                    ds2.Tables.Add("tm_cerp_cinnost");
                    ds2.Tables["tm_cerp_cinnost"].Columns.Add("kod");
                    ds2.Tables["tm_cerp_cinnost"].Columns["kod"].DataType = typeof(int);
                    ds2.Tables["tm_cerp_cinnost"].Columns.Add("k_tm_cinnost");
                    ds2.Tables["tm_cerp_cinnost"].Columns["k_tm_cinnost"].DataType = typeof(int);
                    ds2.Tables["tm_cerp_cinnost"].Columns.Add("mnozstvi");
                    ds2.Tables["tm_cerp_cinnost"].Columns["mnozstvi"].DataType = typeof(decimal);
                    ds2.Tables["tm_cerp_cinnost"].Columns.Add("k_tm_cerp_protokol");
                    ds2.Tables["tm_cerp_cinnost"].Columns["k_tm_cerp_protokol"].DataType = typeof(int);
                    ds2.Tables["tm_cerp_cinnost"].Columns.Add("cena");
                    ds2.Tables["tm_cerp_cinnost"].Columns["cena"].DataType = typeof(decimal);

                    // Maps each activity code (item.Kod) to the tm_cerp_cinnost code just inserted
                    // for it, so that item rows can point at it. If two activities share a Kod,
                    // only the first is inserted and the later one's quantity and price are
                    // dropped.
                    Dictionary<int, int> ChDICT = new Dictionary<int, int>();
                    foreach (CinnostiTM_Seznam_Dto item in cinnosti)
                    {
                        //zaloz cinnost
                        ds2.Tables["tm_cerp_cinnost"].Rows.Clear();
                        // The table is cleared before and after each insert, so every
                        // ZalozNovouVetu call sends exactly one row and its returned [0][0]
                        // belongs to that activity.
                        DataRow rx = ds2.Tables[0].Rows.Add();
                        rx["kod"] = -1;
                        rx["k_tm_cinnost"] = item.Kod;
                        rx["mnozstvi"] = item.MnozstviProvedeno;
                        rx["k_tm_cerp_protokol"] = nkod;
                        rx["cena"] = item.CenaProvedeno;
                        if (!ChDICT.ContainsKey(item.Kod))
                        {
                            ChDICT.Add(item.Kod, (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2)[0][0]);
                        }
                        ds2.Tables["tm_cerp_cinnost"].Rows.Clear();
                    }
                    //zaloz polozky
                    DataSet ds3 = new DataSet();
                    ds3.Tables.Add("tm_cerp_polozky");
                    ds3.Tables["tm_cerp_polozky"].Columns.Add("kod");
                    ds3.Tables["tm_cerp_polozky"].Columns["kod"].DataType = typeof(int);
                    ds3.Tables["tm_cerp_polozky"].Columns.Add("k_cerp_cinnost");
                    ds3.Tables["tm_cerp_polozky"].Columns["k_cerp_cinnost"].DataType = typeof(int);
                    ds3.Tables["tm_cerp_polozky"].Columns.Add("k_polozka");
                    ds3.Tables["tm_cerp_polozky"].Columns["k_polozka"].DataType = typeof(int);
                    ds3.Tables["tm_cerp_polozky"].Columns.Add("mnozstvi");
                    ds3.Tables["tm_cerp_polozky"].Columns["mnozstvi"].DataType = typeof(decimal);
                    ds3.Tables["tm_cerp_polozky"].Columns.Add("k_dodatek");
                    ds3.Tables["tm_cerp_polozky"].Columns["k_dodatek"].DataType = typeof(int);
                    // Flattens the plain items and amendment items of all activities. Every
                    // KodCinnosti and KodCinnost found here must be among the activity codes
                    // inserted above, or the ChDICT lookup below throws KeyNotFoundException.
                    IEnumerable<CinnostiTM_SeznamPolozky_Dto> polozky = cinnosti.SelectMany(p => p.Polozky);
                    IEnumerable<CinnostiTM_SeznamPolozkyDod_Dto> dodatky = cinnosti.SelectMany(p => p.Dodatky);
                    foreach (var item in polozky)
                    {
                        DataRow row = ds3.Tables[0].Rows.Add();
                        row["kod"] = -1;
                        // Each item is attached to the new tm_cerp_cinnost row of its activity,
                        // not to the tm_cinnost code itself.
                        row["k_cerp_cinnost"] = ChDICT[item.KodCinnosti];
                        row["k_polozka"] = item.Kod;
                        row["mnozstvi"] = item.Mnozstvi_Cerpano;
                        // Plain items leave k_dodatek null; amendment rows in the next loop carry
                        // KodDodatek, and both kinds go into the same table.
                        row["k_dodatek"] = DBNull.Value;
                    }
                    foreach (var item in dodatky)
                    {
                        DataRow row = ds3.Tables[0].Rows.Add();
                        row["kod"] = -1;
                        row["k_cerp_cinnost"] = ChDICT[item.KodCinnost];
                        row["k_polozka"] = item.KodPolozka;
                        row["mnozstvi"] = item.Mnozstvi_Cerpano;
                        row["k_dodatek"] = item.KodDodatek;
                    }
                    // All item and amendment rows are inserted in one call, after every activity
                    // row exists.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds3);
                    // Removes every row in tm_cerp_polozky whose mnozstvi is 0, across the whole
                    // table and not only rows written by this call, so items drawn at zero
                    // quantity are not kept.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM tm_cerp_polozky WHERE mnozstvi = 0", "tm_cerp_polozky");
                    return nkod;
                }
                else
                {
                    // The update path renames the protocol but does not change its od or do.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_protokol SET nazev = '" + nazevSql + "' WHERE kod = " + KodProtokol, "tm_cerp_protokol");
                    //zaloz cinnost
                    Dictionary<int, int> ChDICT = new Dictionary<int, int>();
                    {
                        DataSet ds2 = new DataSet();
                        ds2.Tables.Add("tm_cerp_cinnost");
                        ds2.Tables["tm_cerp_cinnost"].Columns.Add("kod");
                        ds2.Tables["tm_cerp_cinnost"].Columns["kod"].DataType = typeof(int);
                        ds2.Tables["tm_cerp_cinnost"].Columns.Add("k_tm_cinnost");
                        ds2.Tables["tm_cerp_cinnost"].Columns["k_tm_cinnost"].DataType = typeof(int);
                        ds2.Tables["tm_cerp_cinnost"].Columns.Add("mnozstvi");
                        ds2.Tables["tm_cerp_cinnost"].Columns["mnozstvi"].DataType = typeof(decimal);
                        ds2.Tables["tm_cerp_cinnost"].Columns.Add("k_tm_cerp_protokol");
                        ds2.Tables["tm_cerp_cinnost"].Columns["k_tm_cerp_protokol"].DataType = typeof(int);
                        ds2.Tables["tm_cerp_cinnost"].Columns.Add("cena");
                        ds2.Tables["tm_cerp_cinnost"].Columns["cena"].DataType = typeof(decimal);
                        ds2.Tables["tm_cerp_cinnost"].Columns.Add("razitko");
                        ds2.Tables["tm_cerp_cinnost"].Columns["razitko"].DataType = typeof(byte[]);

                        // Activities that already have a KodCerpani have a tm_cerp_cinnost row, so
                        // only their mnozstvi and cena are changed, by a direct UPDATE on that
                        // code.
                        foreach (CinnostiTM_Seznam_Dto item in cinnosti.Where(p => p.KodCerpani != null))
                        {
                            //zaloz cinnost
                            ds2.Tables["tm_cerp_cinnost"].Rows.Clear();
                            DataRow rx = ds2.Tables[0].Rows.Add();
                            rx["kod"] = item.KodCerpani;
                            rx["mnozstvi"] = item.MnozstviProvedeno;
                            rx["cena"] = item.CenaProvedeno;
                            rx["k_tm_cinnost"] = item.Kod;
                            rx["k_tm_cerp_protokol"] = item.KodProtokol;
                            // Numbers are formatted with en-US so the decimal separator is a dot
                            // whatever the server culture; 12,5 under a Czech culture is written
                            // as 12.5.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_cinnost SET mnozstvi = " + item.MnozstviProvedeno.ToString(new CultureInfo("en-US")) + ", cena = " + item.CenaProvedeno.ToString(new CultureInfo("en-US")) + " WHERE kod = " + item.KodCerpani, "tm_cerp_cinnost");
                            ds2.Tables["tm_cerp_cinnost"].Rows.Clear();
                        }

                        // Activities without a KodCerpani are inserted under KodProtokol, the code
                        // taken from the first activity, and their new codes are collected in
                        // ChDICT for the item rows below.
                        foreach (CinnostiTM_Seznam_Dto item in cinnosti.Where(p => p.KodCerpani == null))
                        {
                            //zaloz cinnost
                            ds2.Tables["tm_cerp_cinnost"].Rows.Clear();
                            DataRow rx = ds2.Tables[0].Rows.Add();
                            rx["kod"] = -1;
                            rx["k_tm_cinnost"] = item.Kod;
                            rx["mnozstvi"] = item.MnozstviProvedeno;
                            rx["k_tm_cerp_protokol"] = KodProtokol;
                            rx["cena"] = item.CenaProvedeno;
                            // Only the first occurrence of an activity code among the new
                            // activities is inserted. Later duplicates are skipped, so their
                            // quantity and price are not saved.
                            if (!ChDICT.ContainsKey(item.Kod))
                            {
                                ChDICT.Add(item.Kod, (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2)[0][0]);
                            }
                            ds2.Tables["tm_cerp_cinnost"].Rows.Clear();
                        }
                    }
                    {
                        //zaloz polozky
                        DataSet ds3 = new DataSet();
                        ds3.Tables.Add("tm_cerp_polozky");
                        ds3.Tables["tm_cerp_polozky"].Columns.Add("kod");
                        ds3.Tables["tm_cerp_polozky"].Columns["kod"].DataType = typeof(int);
                        ds3.Tables["tm_cerp_polozky"].Columns.Add("k_cerp_cinnost");
                        ds3.Tables["tm_cerp_polozky"].Columns["k_cerp_cinnost"].DataType = typeof(int);
                        ds3.Tables["tm_cerp_polozky"].Columns.Add("k_polozka");
                        ds3.Tables["tm_cerp_polozky"].Columns["k_polozka"].DataType = typeof(int);
                        ds3.Tables["tm_cerp_polozky"].Columns.Add("k_dodatek");
                        ds3.Tables["tm_cerp_polozky"].Columns["k_dodatek"].DataType = typeof(int);
                        ds3.Tables["tm_cerp_polozky"].Columns.Add("mnozstvi");
                        ds3.Tables["tm_cerp_polozky"].Columns["mnozstvi"].DataType = typeof(decimal);

                        IEnumerable<CinnostiTM_SeznamPolozky_Dto> polozky = cinnosti.SelectMany(p => p.Polozky);
                        IEnumerable<CinnostiTM_SeznamPolozkyDod_Dto> dodatky = cinnosti.SelectMany(p => p.Dodatky);
                        // Stored items are split by TypRozepsaniCenyCerpani: Mnozstvi saves
                        // Mnozstvi_Cerpano and Smlouva saves MnozstviCerpanoSOD. An item with any
                        // other type value is neither updated here nor inserted below.
                        foreach (var item in polozky.Where(p => p.TypRozepsaniCenyCerpani == TypRozepsaniCenyCerpaniCinnsoti.Mnozstvi && p.KodCerpani != null))
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_polozky SET mnozstvi = " + item.Mnozstvi_Cerpano.ToString(new CultureInfo("en-US")) + " WHERE kod = " + item.KodCerpani, "tm_cerp_polozky");
                        }
                        foreach (var item in polozky.Where(p => p.TypRozepsaniCenyCerpani == TypRozepsaniCenyCerpaniCinnsoti.Smlouva && p.KodCerpani != null))
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_polozky SET mnozstvi = " + item.MnozstviCerpanoSOD.ToString(new CultureInfo("en-US")) + " WHERE kod = " + item.KodCerpani, "tm_cerp_polozky");
                        }
                        // Amendment items have no type split and always save Mnozstvi_Cerpano.
                        foreach (var item in dodatky.Where(p => p.KodCerpani != null))
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_polozky SET mnozstvi = " + item.Mnozstvi_Cerpano.ToString(new CultureInfo("en-US")) + " WHERE kod = " + item.KodCerpani, "tm_cerp_polozky");
                        }
                        {
                            ds3.Tables["tm_cerp_polozky"].Rows.Clear();
                            foreach (var item in polozky.Where(p => p.TypRozepsaniCenyCerpani == TypRozepsaniCenyCerpaniCinnsoti.Mnozstvi && p.KodCerpani == null))
                            {
                                DataRow row = ds3.Tables[0].Rows.Add();
                                row["kod"] = -1;
                                // An item whose activity is already stored uses that activity's
                                // KodCerpaniCinnost. Otherwise it looks up the row just inserted
                                // in ChDICT, which throws if the activity was neither stored nor
                                // new in this call.
                                row["k_cerp_cinnost"] = item.KodCerpaniCinnost != null ? item.KodCerpaniCinnost : ChDICT[item.KodCinnosti];
                                row["k_polozka"] = item.Kod;
                                row["mnozstvi"] = item.Mnozstvi_Cerpano;
                                row["k_dodatek"] = DBNull.Value;
                            }
                            foreach (var item in polozky.Where(p => p.TypRozepsaniCenyCerpani == TypRozepsaniCenyCerpaniCinnsoti.Smlouva && p.KodCerpani == null))
                            {
                                DataRow row = ds3.Tables[0].Rows.Add();
                                row["kod"] = -1;
                                row["k_cerp_cinnost"] = item.KodCerpaniCinnost != null ? item.KodCerpaniCinnost : ChDICT[item.KodCinnosti];
                                row["k_polozka"] = item.Kod;
                                // Smlouva items get MnozstviCerpanoSOD, the same field the update
                                // loop above writes for them.
                                row["mnozstvi"] = item.MnozstviCerpanoSOD;
                                row["k_dodatek"] = DBNull.Value;
                            }
                            foreach (var item in dodatky.Where(p => p.KodCerpani == null))
                            {
                                DataRow row = ds3.Tables[0].Rows.Add();
                                row["kod"] = -1;
                                row["k_cerp_cinnost"] = item.KodCerpaniCinnost != null ? item.KodCerpaniCinnost : ChDICT[item.KodCinnost];
                                row["k_polozka"] = item.KodPolozka;
                                row["mnozstvi"] = item.Mnozstvi_Cerpano;
                                row["k_dodatek"] = item.KodDodatek;
                            }
                            // New item rows are inserted only after the updates, so the
                            // zero-quantity delete that follows also covers rows updated to 0. For
                            // example, an item updated to mnozstvi = 0 is removed before the
                            // method returns.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds3);
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM tm_cerp_polozky WHERE mnozstvi = 0", "tm_cerp_polozky");
                            return KodProtokol;
                        }
                    }
                }
            }
            // Reached only when cinnosti has no entries; callers get 0 instead of a protocol code.
            return 0;
        }

        /// <summary>
        /// Deletes the tm_cerp_cinnost rows of the given tm_cinnost codes within one protocol, then
        /// rewrites the protocol's od and do. The dates are written even when kodyPol is empty, and
        /// the result is true whenever no exception is thrown.
        /// </summary>
        public bool DeletePolozkyZProtokol(List<int> kodyPol, DateTime dtm_od, DateTime dtm_do, int kodProtokol)
        {
            if (kodyPol.Count > 0)
            {
                // Builds a comma-separated list for the SQL IN clause, e.g. [3, 7, 9] becomes
                // "3,7,9". An empty list skips the DELETE entirely.
                string kody = kodyPol.First().ToString();
                for (int i = 1; i < kodyPol.Count; i++)
                {
                    kody += "," + kodyPol[i];
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM tm_cerp_cinnost WHERE k_tm_cinnost in (" + kody + ") AND k_tm_cerp_protokol = " + kodProtokol, "tm_cerp_cinnost");
            }
            // Dates are sent as quoted text in yyyy-MM-dd HH:mm:ss form, year first, with hours on
            // the 24-hour clock.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_cerp_protokol SET od = '" + dtm_od.ToString("yyyy-MM-dd HH:mm:ss") + "', do = '" + dtm_do.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE kod = " + kodProtokol, "tm_cerp_protokol");
            return true;
        }

        /// <summary>
        /// Runs the stored procedure usp_tm_del_ZP_zCerpani for one code. Returns the procedure's
        /// value only when it is a bool, and false otherwise.
        /// </summary>
        public bool DeleteZPzCerpani(int kod)
        {

            bool retValue = false;

            try
            {
                //Smazání
                System.Data.SqlClient.SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_del_ZP_zCerpani");
                // The first parameter from VratStoredParams is the one bound to the code.
                pars[0].Value = kod;
                object sqlRetValue = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_tm_del_ZP_zCerpani", pars);

                if (sqlRetValue is bool)
                {
                    retValue = (bool)sqlRetValue;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
            }

            return retValue;
        }

        /// <summary>
        /// Deletes only the tm_cerp_protokol row with this code; no statement here touches its
        /// tm_cerp_cinnost or tm_cerp_polozky rows.
        /// </summary>
        public void DeleteProtokolCerpani(int kod)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM tm_cerp_protokol WHERE kod = " + kod, "tm_cerp_protokol");
        }

        /// <summary>
        /// Lists this variant's protocols whose k_tm_cerp_ZP is null, with every entry starting
        /// unselected (Vybrano false). A null od or do becomes an empty string; otherwise it is
        /// formatted as dd.MM. yyyy, including the space before the year.
        /// </summary>
        public List<CinnostiTM_ProtokolyNaZP> nactiProtokolycerpaniProZP()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, nazev, od, do FROM tm_cerp_protokol WHERE k_varianta = " + KodVety + " AND k_tm_cerp_ZP is null").Tables[0].AsEnumerable().Select(g => new CinnostiTM_ProtokolyNaZP()
            {
                Kod = g.Field<int>("kod"),
                Nazev = g.Field<string>("nazev"),
                Od = g.Field<object>("od") != DBNull.Value && g.Field<DateTime?>("od") != null ? g.Field<DateTime>("od").ToString("dd.MM. yyyy") : "",
                Do = g.Field<object>("do") != DBNull.Value && g.Field<DateTime?>("do") != null ? g.Field<DateTime>("do").ToString("dd.MM. yyyy") : "",
                Vybrano = false
            }).ToList();
        }

        /// <summary>
        /// Packs the protocol codes into an XML list and passes it, with KodVety, to one of two
        /// stored procedures, returning that procedure's DataSet. kodZP of 0 selects the preview
        /// procedure; any other value selects the recapitulation procedure, which also receives
        /// kodZP.
        /// </summary>
        public DataSet NahledZPzCerpani(List<int> kodyProtokolu, int kodZP, string nazev, DateTime vystaveni)
        {
            // Each code is wrapped in an IntClass so that XmlSerializer can write the list as XML
            // elements.
            List<IntClass> protokoly = new List<IntClass>();
            foreach (var pk in kodyProtokolu)
            {
                IntClass ic = new IntClass();
                ic.Kod = pk;
                protokoly.Add(ic);
            }

            XmlDocument doc = new XmlDocument();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<IntClass>));
            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializer.Serialize(xmlStream, protokoly);
                xmlStream.Flush();
                // Serialize leaves the stream position at its end, so the stream is rewound before
                // XmlDocument.Load reads it back.
                xmlStream.Seek(0, SeekOrigin.Begin);
                doc.Load(xmlStream);
            }

            if (kodZP == 0)
            {//Nový nezaložený ZP
                System.Data.SqlClient.SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_dataCerpaniNahledZP");
                pars[0].Value = KodVety;
                // The procedure receives the serialized code list as XML text through
                // doc.InnerXml.
                pars[1].Value = doc.InnerXml;
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCerpaniNahledZP", pars);
            }
            else
            { //Už založený ZP
                System.Data.SqlClient.SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_dataCerpaniRekapitulace");
                pars[0].Value = KodVety;
                pars[1].Value = kodZP;
                // Here the XML list is the third parameter, after the variant code and kodZP.
                pars[2].Value = doc.InnerXml;
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCerpaniRekapitulace", pars);
            }
        }

        #endregion

    }
}

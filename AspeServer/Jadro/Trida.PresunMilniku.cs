/*
 * Moves schedule milestones, deletes them, and keeps a budget item's interruption rows in step
 * with its working-day count; it also has two helpers for lookup columns. Both move methods first
 * load dsHarm and find the parent activity row. They adjust the requested date and call a move
 * routine twice, once with POUZE_KONTROLA set and once with it cleared. They then gather the
 * r_strom codes of changed rows and their predecessors into retKodR_strom, and write the date to
 * r_milniky. The interruption methods save or delete rows, recount working days without the
 * interruptions, and hand the count to IPolozkaRozpoctu.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeSdilene;

using NLog;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Halvni trida objektu
    /// </summary>
    public abstract partial class Trida : RemotingObject, AspeServer.Interface.IPrvekHarmonogram
    {
        #region metody
        /// <summary>
        /// Returns retKodR_strom, the r_strom codes touched by the move. If the parent row, the
        /// milestone row or the parent dates are missing, nothing is moved and the list is not
        /// rebuilt. The requested date is then written unadjusted.
        /// </summary>
        public virtual ArrayList PresunMilnik(int kod, DateTime datum)
        {
            // Loads dsHarm, which the Rows.Find and Select calls below read from.
            this.VratDataSetProUpravy(true, true);

            DateTime zahajeni;
            DateTime dokonceni;
            DateTime zahajeni_milniku;
            DateTime dokonceni_milniku;
            // Rows.Find looks up by primary key, so r_strom in dsHarm must have one; a null result
            // skips the whole move.
            DataRow dcinnostOtce = dsHarm.Tables["r_strom"].Rows.Find(this.KodPredchudceRStrom);
            if (dcinnostOtce != null)
            {
                DataRow dradeknezv = this.VratRadekMilniku(kod);
                if (dradeknezv != null)
                {
                    if (this.VratDatumy(dcinnostOtce, out zahajeni, out dokonceni))
                    {
                        // Sets dat_uzaverky, which the next adjustment compares against.
                        VratDatumUzaverky();

                        this.VratDatumMilniku(dradeknezv, out dokonceni_milniku, out zahajeni_milniku);

                        // A date on or before the closing date goes to the day after it, e.g.
                        // closing date 31 March and requested 15 March gives 1 April.
                        if (datum <= dat_uzaverky)
                            datum = dat_uzaverky.AddDays(1);

                        if (datum < zahajeni)
                            datum = zahajeni; // sem se to nikdy nedostane nebot tady jde  jen o pohyb terminu

                        // The date is then kept inside the parent span, e.g. parent 1 April to 30
                        // June and requested 15 July gives 30 June.
                        if (datum > dokonceni)
                            datum = dokonceni; // posouvam terminy

                        // Collects every link where this node is either the source or the target.
                        DataRow[] dr_vrstaom = dsHarm.Tables["r_vazby"].Select(String.Format("k_strom_od = {0} or  k_strom_do = {0}", this.KodRStrom));
                        // Clone copies only the schema, and rows are added from ItemArray, so
                        // drakt holds detached copies and changes to them do not reach dsHarm's
                        // r_strom.
                        DataTable dtakt = dsHarm.Tables["r_strom"].Clone();

                        foreach (DataRow dr in dr_vrstaom)
                        {
                            DataRow dakt = null;
                            // Takes the opposite end of the link; the cast needs k_strom_od to
                            // hold an int.
                            if ((int)dr["k_strom_od"] == this.KodRStrom)
                                dakt = dsHarm.Tables["r_strom"].Rows.Find(dr["k_strom_do"]);
                            else
                                dakt = dsHarm.Tables["r_strom"].Rows.Find(dr["k_strom_od"]);

                            if (dakt != null)
                                dtakt.Rows.Add(dakt.ItemArray);
                        }

                        // Copies the rows into an array because the move routine takes DataRow[].
                        DataRow[] drakt = new DataRow[dtakt.Rows.Count];
                        for (int i = 0; i < dtakt.Rows.Count; i++)
                        {
                            drakt[i] = dtakt.Rows[i];
                        }

                        // The same call runs twice, first with POUZE_KONTROLA set and then
                        // cleared; datum is passed by ref, so the first pass can change the date
                        // the second pass uses.
                        POUZE_KONTROLA = true;
                        this.PresouvamMilnik(dcinnostOtce, dradeknezv, dokonceni_milniku, drakt, ref datum);
                        POUZE_KONTROLA = false;
                        this.PresouvamMilnik(dcinnostOtce, dradeknezv, dokonceni_milniku, drakt, ref datum);

                        this.UkoncovaniHarmAkci(); //zrusime flag ukoncovani akci

                        // Rebuilds the return list from the rows in dsAkt after both passes.
                        this.retKodR_strom.Clear();
                        if (dsAkt != null)
                        {
                            foreach (DataTable dtab in dsAkt.Tables)
                            {
                                foreach (DataRow drzmeneni in dtab.Rows)
                                {
                                    // uf_VratKodRStrom maps a changed row's kod and table name to
                                    // an r_strom code; isnull turns a missing result into -1,
                                    // which the check below skips.
                                    int pom = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu($"select isnull(dbo.uf_VratKodRStrom({drzmeneni["kod"]},'{dtab.TableName}'),-1)");
                                    if (pom > 0)
                                    {
                                        // Predecessors are fetched only the first time a code is
                                        // seen, which saves a query for repeated codes.
                                        if (!this.retKodR_strom.Contains(pom))
                                        {
                                            this.retKodR_strom.Add(pom);

                                            DataSet dsPredchudci = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from dbo.uf_Predchudci({0})", pom));
                                            if ((dsPredchudci != null) && (dsPredchudci.Tables.Count > 0))
                                                foreach (DataRow drPred in dsPredchudci.Tables[0].Rows)
                                                {
                                                    // ArrayList.Contains compares by Equals, so a boxed
                                                    // int from the row matches the int codes added
                                                    // above. Predecessors of type ZASOBNIK are left out.
                                                    if (!this.retKodR_strom.Contains(drPred["kod"]) && ((int)drPred["k_typ_uzlu"]) != (int)TYP_UZLU.ZASOBNIK)
                                                        this.retKodR_strom.Add(drPred["kod"]);
                                                }
                                        }
                                    }

                                }
                            } // foreach (DataTable dtab in dsAkt.Tables)
                        }
                    }
                }
            }

            // Runs on every path, re-reading the stored milestone so the final date is saved even
            // when the move branch did nothing.
            string sql = " select * from r_milniky where kod =" + kod;

            DataSet dsmilnik = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            dsmilnik.Tables[0].TableName = "r_milniky";
            // Writes only when the stored date differs from the final one, so an unchanged date
            // costs no update.
            if ((dsmilnik.Tables[0].Rows.Count > 0) && (datum != (DateTime)dsmilnik.Tables[0].Rows[0]["datum"]))
            {
                dsmilnik.Tables[0].Rows[0]["datum"] = datum;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsmilnik, true);
            }
           

            return this.retKodR_strom;
        }
        /// <summary>
        /// Differs from PresunMilnik by first widening the parent activity to reach a date outside
        /// its span, then clamping. It also adds this node's own predecessors and refreshes the
        /// enclosing variant.
        /// </summary>
        public virtual ArrayList PresunMilnik2(int kod, DateTime datum)
        {

            this.VratDataSetProUpravy(true, true);

            DateTime zahajeni;
            DateTime dokonceni;
            DateTime zahajeni_milniku;
            DateTime dokonceni_milniku;
            DataRow dcinnostOtce = dsHarm.Tables["r_strom"].Rows.Find(this.KodPredchudceRStrom);
            string sql;
            DataSet dsmilnik;
            IPrvek ivarianta;
            if (dcinnostOtce != null)
            {
                DataRow dradeknezv = this.VratRadekMilniku(kod);
                if (dradeknezv != null)
                {

                    if (this.VratDatumy(dcinnostOtce, out zahajeni, out dokonceni))
                    {
                        VratDatumUzaverky();

                        this.VratDatumMilniku(dradeknezv, out dokonceni_milniku, out zahajeni_milniku);

                        if (datum <= dat_uzaverky) datum = dat_uzaverky.AddDays(1);

                        // addToDokonceni stays 0, so the start difference is measured from
                        // zahajeni itself.
                        int addToDokonceni = 0;
                        if (datum < zahajeni)
                        {
                            int days = VratRozdilVeDnech(datum, zahajeni.AddDays(addToDokonceni));
                            int pomZmenaZahajeni = 0, pomZmenaDokonceni = 0;
                            ZMENY_DATUMU pomOperace = ZMENY_DATUMU.nastav;
                            // Only a negative difference widens the start; the new start is
                            // zahajeni shifted by days, e.g. days = -5 moves it five days earlier
                            // while the end stays.
                            if (days < 0)
                            {
                                // The computed operation and shifts are passed to KontrolaAZmena2
                                // together with the old parent dates.
                                PrepoctiDatumyNastavAkceAposuny(zahajeni, dokonceni, zahajeni.AddDays(days), dokonceni, ref pomOperace, out pomZmenaZahajeni, out pomZmenaDokonceni);
                                KontrolaAZmena2(dcinnostOtce, ref pomZmenaZahajeni, ref pomZmenaDokonceni, zahajeni, dokonceni, pomOperace);
                            }
                        }
                        if (datum > dokonceni)
                        {
                            int days = VratRozdilVeDnech(datum, dokonceni);
                            int pomZmenaZahajeni = 0, pomZmenaDokonceni = 0;
                            ZMENY_DATUMU pomOperace = ZMENY_DATUMU.nastav;
                            // Mirror case for the end: a positive difference moves dokonceni later
                            // by days while the start stays.
                            if (days > 0)
                            {
                                PrepoctiDatumyNastavAkceAposuny(zahajeni, dokonceni, zahajeni, dokonceni.AddDays(days), ref pomOperace, out pomZmenaZahajeni, out pomZmenaDokonceni);
                                KontrolaAZmena2(dcinnostOtce, ref pomZmenaZahajeni, ref pomZmenaDokonceni, zahajeni, dokonceni, pomOperace);
                            }
                        }

                        // Re-reads the parent dates after any widening, so the clamps below use
                        // the new span.
                        this.VratDatumy(dcinnostOtce, out zahajeni, out dokonceni);

                        if (datum < zahajeni) datum = zahajeni; // sem se to nikdy nedostane nebot tady jde  jen o pohyb terminu
                        if (datum > dokonceni) datum = dokonceni; // posouvam terminy

                        DataRow[] dr_vrstaom = dsHarm.Tables["r_vazby"].Select(String.Format("k_strom_od = {0} or  k_strom_do = {0}", this.KodRStrom));
                        DataTable dtakt = dsHarm.Tables["r_strom"].Clone();

                        foreach (DataRow dr in dr_vrstaom)
                        {
                            DataRow dakt = null;
                            if ((int)dr["k_strom_od"] == this.KodRStrom)
                                dakt = dsHarm.Tables["r_strom"].Rows.Find(dr["k_strom_do"]);
                            else
                                dakt = dsHarm.Tables["r_strom"].Rows.Find(dr["k_strom_od"]);

                            if (dakt != null)
                                dtakt.Rows.Add(dakt.ItemArray);
                        }

                        DataRow[] drakt = new DataRow[dtakt.Rows.Count];
                        for (int i = 0; i < dtakt.Rows.Count; i++)
                        {
                            drakt[i] = dtakt.Rows[i];
                        }

                        POUZE_KONTROLA = true;
                        // Same two-pass call as in PresunMilnik, with the ref date carried from
                        // the check pass into the applying pass.
                        this.PresouvamMilnik2(dcinnostOtce, dradeknezv, dokonceni_milniku, drakt, ref datum);
                        POUZE_KONTROLA = false;
                        this.PresouvamMilnik2(dcinnostOtce, dradeknezv, dokonceni_milniku, drakt, ref datum);

                        this.UkoncovaniHarmAkci(); //zrusime flag ukoncovani akci

                        this.retKodR_strom.Clear();
                        if (dsAkt != null)
                        {
                            foreach (DataTable dtab in dsAkt.Tables)
                            {
                                foreach (DataRow drzmeneni in dtab.Rows)
                                {
                                    int pom = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu($"select isnull(dbo.uf_VratKodRStrom({drzmeneni["kod"]},'{dtab.TableName}'),-1)");
                                    if (pom > 0)
                                    {
                                        if (!this.retKodR_strom.Contains(pom))
                                        {
                                            this.retKodR_strom.Add(pom);

                                            DataSet dsPredchudci = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from dbo.uf_Predchudci({0})", pom));
                                            if ((dsPredchudci != null) && (dsPredchudci.Tables.Count > 0))
                                                foreach (DataRow drPred in dsPredchudci.Tables[0].Rows)
                                                {
                                                    if (!this.retKodR_strom.Contains(drPred["kod"]) && ((int)drPred["k_typ_uzlu"]) != (int)TYP_UZLU.ZASOBNIK)
                                                        this.retKodR_strom.Add(drPred["kod"]);
                                                }


                                        }
                                    }
                                }
                            } // foreach (DataTable dtab in dsAkt.Tables)
                        }

                        // Also adds the predecessors of this node itself; unlike the loop above,
                        // ZASOBNIK nodes are not filtered out here.
                        DataSet dsPredchudcu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from dbo.uf_Predchudci({0})", this.KodRStrom));
                        

                        if ((dsPredchudcu != null) && (dsPredchudcu.Tables.Count > 0))
                            foreach (DataRow drPred in dsPredchudcu.Tables[0].Rows)
                                if (!this.retKodR_strom.Contains(drPred["kod"]))
                                    this.retKodR_strom.Add(drPred["kod"]);
                    }
                }
            }

            sql = " select * from r_milniky where kod =" + kod;

            dsmilnik = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            dsmilnik.Tables[0].TableName = "r_milniky";
            // Same conditional write as in PresunMilnik.
            if ((dsmilnik.Tables[0].Rows.Count > 0) && (datum != (DateTime)dsmilnik.Tables[0].Rows[0]["datum"]))
            {
                dsmilnik.Tables[0].Rows[0]["datum"] = datum;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsmilnik, true);
            }

            // Finds the VARIANTA ancestor and calls NastavObalovouKrivku on it; the as cast gives
            // null if it is not an IPrvekHarmonogram.
            ivarianta = this.ParentSpecif(TYP_UZLU.VARIANTA, _kod_r_strom, _k_predch_r_strom);
            if (ivarianta != null)
            {
                (ivarianta as AspeServer.Interface.IPrvekHarmonogram).NastavObalovouKrivku();
            }

            return this.retKodR_strom;
        }
        /// <summary>
        /// Provede smazání milníku
        /// </summary>
        /// <param name="kod"></param>
        public virtual void SmazMilnik(int kod)
        {
            // Builds one batch of three selects: links touching kod, r_strom rows of type MILNIK
            // whose k_vety is kod, and the r_milniky row. Only kod and razitko are read, which the
            // delete call gets.
            string sql = " select distinct kod,razitko from r_vazby where k_strom_od = " + kod + " OR k_strom_do = " + kod;
            sql += " select kod,razitko from r_strom where k_vety = " + kod + " AND k_typ_uzlu =" + (int)TYP_UZLU.MILNIK;
            sql += " select kod,razitko from r_milniky where kod = " + kod;

            DataSet dsmilnik = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            // Result tables are named by position, so this order must match the order of the
            // selects above.
            dsmilnik.Tables[0].TableName = "r_vazby";
            dsmilnik.Tables[1].TableName = "r_strom";
            dsmilnik.Tables[2].TableName = "r_milniky";
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsmilnik, false);
        }
        /// <summary>
        /// Returns a DataSet with a default new r_polozky_preruseni row for the caller to fill.
        /// </summary>
        public virtual DataSet VratDefaultniPreruseni()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_preruseni");
        }
        /// <summary>
        /// Does nothing for an empty DataSet or table. Every row is tied to this item through
        /// KodVety.
        /// </summary>
        public virtual void UlozPreruseni(DataSet ds)
        {
            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                ds.Tables[0].TableName = "r_polozky_preruseni";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr["k_polozka"] = this.KodVety;
                }
                // Insert or update is decided from the first row's kod only: null, 0 or -1 means a
                // new row.
                if ((ds.Tables[0].Rows[0]["kod"] == DBNull.Value) || ((int)ds.Tables[0].Rows[0]["kod"] == 0) || ((int)ds.Tables[0].Rows[0]["kod"] == -1))
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
                else
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
                // Working days of the item minus each saved interruption's working days. For
                // example, 20 minus 5 and 3 gives 12; if the interruptions total 25, the result is
                // raised to 1.
                int pracoDni = AspeSpravce.Kalendar.PocetPracovnichDni(Zahajeni, Dokonceni);
                DataSet dsdb = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from r_polozky_preruseni where k_polozka={0}", KodVety));
                if ((dsdb != null) && (dsdb.Tables.Count > 0) && (dsdb.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow dr in dsdb.Tables[0].Rows)
                    {
                        DateTime pomdatum1, pomdatum2;
                        VratDatumyPreruseni(dr, out pomdatum1, out pomdatum2);
                        pracoDni = pracoDni - AspeSpravce.Kalendar.PocetPracovnichDni(pomdatum1, pomdatum2);
                    }
                    if (pracoDni <= 0)
                        pracoDni = 1;
                }
                // A direct cast, so an object that does not implement IPolozkaRozpoctu throws
                // InvalidCastException here.
                AspeServer.Interface.IPolozkaRozpoctu polozka = (AspeServer.Interface.IPolozkaRozpoctu)this;
                // Recalculates quantities first, then applies the new working-day count.
                polozka.PrepocetMnozstviPoZmeneVykonuVKalkulacich();
                polozka.AktualizujDleZmenyDennihoVykonu(pracoDni);
            }
        }
        /// <summary>
        /// Deletes one interruption by kod and then recounts as UlozPreruseni does. With no
        /// interruptions left, the full span is used and the floor of 1 is not applied.
        /// </summary>
        public virtual void SmazPreruseni(int kod)
        {
            string sql = "select kod,razitko from r_polozky_preruseni where kod =" + kod;
            DataSet dsdb = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            dsdb.Tables[0].TableName = "r_polozky_preruseni";
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsdb, false);
            int pracoDni = AspeSpravce.Kalendar.PocetPracovnichDni(Zahajeni, Dokonceni);
            DataSet dsdb2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from r_polozky_preruseni where k_polozka={0}", KodVety));
            if ((dsdb2 != null) && (dsdb2.Tables.Count > 0) && (dsdb2.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow dr in dsdb2.Tables[0].Rows)
                {
                    DateTime pomdatum1, pomdatum2;
                    VratDatumyPreruseni(dr, out pomdatum1, out pomdatum2);
                    pracoDni = pracoDni - AspeSpravce.Kalendar.PocetPracovnichDni(pomdatum1, pomdatum2);
                }
                if (pracoDni <= 0)
                    pracoDni = 1;
            }
            AspeServer.Interface.IPolozkaRozpoctu polozka = (AspeServer.Interface.IPolozkaRozpoctu)this;
            polozka.PrepocetMnozstviPoZmeneVykonuVKalkulacich();
            polozka.AktualizujDleZmenyDennihoVykonu(pracoDni);
        }
        /// <summary>
        /// Walks the columns from the end, removing each one whose name has a '-' after its first
        /// character or starts with nonDB_. It stops at the first column that has neither; e.g.
        /// columns a, b-t-c, d, x-t-y, nonDB_z lose only x-t-y and nonDB_z.
        /// </summary>
        protected void JenSouvisejiciSloupce(DataTable dt)
        {
            for (int i = dt.Columns.Count - 1; i >= 0; i--)
            {
                string nazevSloupce = dt.Columns[i].ColumnName;
                if ((nazevSloupce.IndexOf('-') <= 0) && !nazevSloupce.StartsWith("nonDB_"))
                    break;
                dt.Columns.RemoveAt(i);
            }
        }
        /// <summary>
        /// The new column name uses the Col-Table-LookCol pattern, so JenSouvisejiciSloupce removes
        /// it again if it is among the trailing columns. An existing column with that name is
        /// reused.
        /// </summary>
        protected void PridejOdpovidajiSloupecTabulky(DataTable dt, string ColName, string LookTableName, string LookColName, Type NewColType)
        {
            string nazevNovehoSloupce = ColName + "-" + LookTableName + "-" + LookColName;
            if (!dt.Columns.Contains(nazevNovehoSloupce))
                dt.Columns.Add(nazevNovehoSloupce, NewColType);
            foreach (DataRow dr in dt.Rows)
            {
                // Deleted rows are skipped because reading their current values throws, and null
                // keys have nothing to look up.
                if ((dr.RowState != DataRowState.Deleted) && (dr[ColName] != DBNull.Value))
                {
                    string filtr = String.Format("kod={0}", dr[ColName]);
                    // Makes one lookup per row, matching the row's value against kod in
                    // LookTableName.
                    object hodnota = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(LookColName, LookTableName, filtr);
                    // A null or DBNull result leaves the cell as it was.
                    if ((hodnota != DBNull.Value) && (hodnota != null))
                        dr[nazevNovehoSloupce] = hodnota;
                }
            }
        }
        #endregion metody
    }
}

/*
 * Adjusts the start and end dates of one schedule node inside the instance's harmonogram DataSet
 * dsHarm and keeps dependent rows consistent. UpravujDatumy, or UpravujDatumy2 when
 * VratHgmJakoObalKrovka() is true, trims the requested dates, turns them into day shifts and runs
 * KontrolaAZmena once as a check. When POUZE_KONTROLA was false on entry, it then runs it again
 * for real and collects the affected tree codes into retKodR_strom. NastavPrimarniKliceANazvy
 * names the loaded tables by position, adds empty helper columns and keys, and lifts XT_VYKON rows
 * out of r_strom1; UpravDataSetPredUlozenim strips those helpers again. State is shared through
 * dsHarm, dsHarmAdd, dsHarmDelete, dsAkt, retKodR_strom and POUZE_KONTROLA.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public abstract partial class Trida : IPrvekHarmonogram
    {
        /// <summary>
        /// Builds the parameter array for the stored procedure usp_NasledniciHGM, filling only the
        /// first parameter with a tree code. The boolean arguments are not read here. For a node
        /// that is not itself a variant, the code of its nearest Varianta ancestor replaces the
        /// node's own code when one is found; otherwise the node's own KodRStrom stays.
        /// </summary>
        private SqlParameter[] VratSQLParam(bool IPredchudce, bool CelaStavba)
        {
            string nazev_sps = "usp_NasledniciHGM";

            // The returned array must hold at least one parameter, since index 0 is the only one
            // assigned.
            SqlParameter[] paramsp = modulAspeSpravce.AspeTabulky.VratStoredParams(nazev_sps);

            paramsp[0].Value = this.KodRStrom;
            if (this.TypPrvku != TYP_UZLU.Varianta)
            {
                IPrvek var = ParentSpecif(TYP_UZLU.Varianta, _kod_r_strom, _k_predch_r_strom);
                // ParentSpecif may return null or a node of another type, and the type check keeps
                // the node's own code in both cases.
                if (var != null && var.TypPrvku == TYP_UZLU.Varianta)
                    paramsp[0].Value = ((IVarianta)var).KodRStrom;
            }
            return paramsp;
        }

        /// <summary>
        /// Moves the given rows into the matching table of dsHarmDelete and marks the originals
        /// deleted in dsHarm; a null array does nothing. The target table name comes from the first
        /// row only, so all rows are expected to come from one table, and dsHarmDelete must already
        /// exist with that table, as NastavPrimarniKliceANazvy clones it.
        /// </summary>
        private void PresunDoTabulkySmaz(DataRow[] drDel)
        {
            if (drDel != null)
            {
                string nazevT = "";
                foreach (DataRow d in drDel)
                {
                    if (nazevT == "")
                        nazevT = d.Table.TableName;
                    // Import comes before Delete so the copy keeps the row's values and its state
                    // before deletion; Delete removes a row that was still Added outright, while
                    // other rows stay in dsHarm as Deleted.
                    dsHarmDelete.Tables[nazevT].ImportRow(d);
                    d.Delete();
                }
            }
        }

        /// <summary>
        /// Strips the helper date columns that NastavPrimarniKliceANazvy adds, plus typ_stav,
        /// typ_krok_uzaverky, pocet_dni_uzaverky on r_zakazky_var and rs_kod, rs_k_predch on
        /// r_milniky, and drops the r_strom and r_polozky_subd tables before saving. Every removal
        /// is guarded by Contains, so a repeated call is harmless, but the four tables named here
        /// must exist or the column lookup runs on a null table.
        /// </summary>
        private void UpravDataSetPredUlozenim()
        {
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("zahajeni_new");
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("dokonceni_new");
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("typ_stav"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("typ_stav");
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("typ_krok_uzaverky"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("typ_krok_uzaverky");
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("pocet_dni_uzaverky"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("pocet_dni_uzaverky");


            if (dsHarm.Tables["r_etapy_var"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_etapy_var"].Columns.Remove("zahajeni_new");
            if (dsHarm.Tables["r_etapy_var"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_etapy_var"].Columns.Remove("dokonceni_new");

            if (dsHarm.Tables["r_polozky"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_polozky"].Columns.Remove("zahajeni_new");
            if (dsHarm.Tables["r_polozky"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_polozky"].Columns.Remove("dokonceni_new");



            if (dsHarm.Tables["r_milniky"].Columns.Contains("rs_kod"))
                dsHarm.Tables["r_milniky"].Columns.Remove("rs_kod");
            if (dsHarm.Tables["r_milniky"].Columns.Contains("rs_k_predch"))
                dsHarm.Tables["r_milniky"].Columns.Remove("rs_k_predch");
            if (dsHarm.Tables["r_milniky"].Columns.Contains("datum_new"))
                dsHarm.Tables["r_milniky"].Columns.Remove("datum_new");

            // Removing r_strom also discards its AB0 column and the primary key set on it.
            if (dsHarm.Tables.Contains("r_strom"))
                dsHarm.Tables.Remove("r_strom");
            if (dsHarm.Tables.Contains("r_polozky_subd"))
                dsHarm.Tables.Remove("r_polozky_subd");
        }

        /// <summary>
        /// Names the tables of dsHarm purely by position, so the loaded result sets must come in
        /// exactly this order and number at least eleven, with a twelfth and thirteenth optional.
        /// Primary keys on kod are what make the Rows.Find calls in the date routines work.
        /// </summary>
        private void NastavPrimarniKliceANazvy()
        {
            dsHarm.Tables[0].TableName = "r_strom";
            dsHarm.Tables[1].TableName = "r_zakazky_var";
            dsHarm.Tables[2].TableName = "r_etapy_var";
            dsHarm.Tables[3].TableName = "r_polozky";
            dsHarm.Tables[4].TableName = "r_polozky_kalk";
            dsHarm.Tables[5].TableName = "r_polozky_kalk_rozpis";
            dsHarm.Tables[6].TableName = "r_vazby";
            dsHarm.Tables[7].TableName = "r_popisy";
            dsHarm.Tables[8].TableName = "r_polozky_subd";
            dsHarm.Tables[9].TableName = "r_milniky";
            dsHarm.Tables[10].TableName = "r_polozky_preruseni";

            // Each helper column is removed and added again, which leaves an empty DateTime column
            // holding DBNull for every row, so values left from an earlier pass are discarded.
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("zahajeni_new");
            dsHarm.Tables["r_zakazky_var"].Columns.Add("zahajeni_new", typeof(DateTime));

            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("dokonceni_new");
            dsHarm.Tables["r_zakazky_var"].Columns.Add("dokonceni_new", typeof(DateTime));


            if (dsHarm.Tables["r_etapy_var"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_etapy_var"].Columns.Remove("zahajeni_new");
            dsHarm.Tables["r_etapy_var"].Columns.Add("zahajeni_new", typeof(DateTime));

            if (dsHarm.Tables["r_etapy_var"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_etapy_var"].Columns.Remove("dokonceni_new");
            dsHarm.Tables["r_etapy_var"].Columns.Add("dokonceni_new", typeof(DateTime));

            if (dsHarm.Tables["r_polozky"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_polozky"].Columns.Remove("zahajeni_new");
            dsHarm.Tables["r_polozky"].Columns.Add("zahajeni_new", typeof(DateTime));

            if (dsHarm.Tables["r_polozky"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_polozky"].Columns.Remove("dokonceni_new");
            dsHarm.Tables["r_polozky"].Columns.Add("dokonceni_new", typeof(DateTime));



            if (dsHarm.Tables["r_milniky"].Columns.Contains("datum_new"))
                dsHarm.Tables["r_milniky"].Columns.Remove("datum_new");
            dsHarm.Tables["r_milniky"].Columns.Add("datum_new", typeof(DateTime));


            // AB0 is recreated the same way as an empty bool column on r_strom.
            if (dsHarm.Tables["r_strom"].Columns.Contains("AB0"))
                dsHarm.Tables["r_strom"].Columns.Remove("AB0");
            dsHarm.Tables["r_strom"].Columns.Add("AB0", typeof(bool));


            // Setting a primary key throws while constraints are enforced if the kod column holds
            // duplicates or nulls.
            dsHarm.Tables["r_milniky"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_milniky"].Columns["kod"] };
            dsHarm.Tables["r_strom"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_strom"].Columns["kod"] };
            dsHarm.Tables["r_zakazky_var"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_zakazky_var"].Columns["kod"] };
            dsHarm.Tables["r_etapy_var"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_etapy_var"].Columns["kod"] };
            dsHarm.Tables["r_polozky"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_polozky"].Columns["kod"] };
            dsHarm.Tables["r_vazby"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_vazby"].Columns["kod"] };
            dsHarm.Tables["r_polozky_kalk"].PrimaryKey = new DataColumn[] { dsHarm.Tables["r_polozky_kalk"].Columns["kod"] };

            if (dsHarm.Tables.Count > 12)
                dsHarm.Tables[12].TableName = "r_polozky_rozpis";

            // posunuti stromu se provadi z tabulky nula => na konec radku
            if (dsHarm.Tables.Count > 11)
            {
                dsHarm.Tables[11].TableName = "r_strom1";
                // The add and delete DataSets are cloned only when one of them is missing, schema
                // only and without rows, taking over the names, helper columns and keys set above;
                // r_strom1 is cloned before its AB0 column and composite key below are set.
                // Existing clones are kept, so rows gathered in earlier calls survive.
                if (dsHarmAdd == null || dsHarmDelete == null)
                {
                    dsHarmAdd = dsHarm.Clone();
                    dsHarmDelete = dsHarm.Clone();
                }
                // spocitame pridane pro tabulku r_strom1
                if (dsHarm.Tables["r_strom1"].Columns.Contains("AB0"))
                    dsHarm.Tables["r_strom1"].Columns.Remove("AB0");
                dsHarm.Tables["r_strom1"].Columns.Add("AB0", typeof(bool));

                // In r_strom1 a k_vety value may repeat across node types, but each pair of k_vety
                // and k_typ_uzlu must be unique or setting the key throws.
                dsHarm.Tables["r_strom1"].PrimaryKey = new DataColumn[] {dsHarm.Tables["r_strom1"].Columns["k_vety"],
                dsHarm.Tables["r_strom1"].Columns["k_typ_uzlu"]};
                // tim ze jsou pridane RADKY a ne SLOUPCE tak nemuzu predat predchudce
                // udelam to rucne
                Hashtable htKody = new Hashtable();
                // naplnim tabulku prekladovou
                foreach (DataRow drRadek in dsHarm.Tables["r_strom1"].Select("k_typ_uzlu = " + TYP_UZLU.XT_VYKON.VratHodnotu()))
                {
                    htKody.Add(drRadek["kod"], drRadek[dsHarm.Tables["r_strom1"].Columns["k_predch"].Ordinal]);
                    // kod predchudce
                    drRadek[dsHarm.Tables["r_strom1"].Columns["k_predch"].Ordinal] = -1;
                }
                // konec naplneni tabulky prekladove
                foreach (DataRow dr in dsHarm.Tables["r_strom1"].Rows)
                {
                    // Keys are boxed column values compared with Equals, so kod and k_predch must
                    // share a column type for lookups to match. Predecessors that are not an
                    // XT_VYKON kod, including DBNull, find no entry and are left as they are.
                    object o = htKody[dr["k_predch"]];
                    if (o != null)
                    {
                        int ii = dsHarm.Tables["r_strom1"].Columns["k_predch"].Ordinal;
                        // The cast needs the stored k_predch value to be a boxed int.
                        dr[ii] = (int)o;
                    }
                }
            }
        }

        /// <summary>
        /// Applies new start and end dates (zah, dok) to this node. It returns the last
        /// KontrolaAZmena result, or false when no check ran. The dates are trimmed by the calendar
        /// and turned into shifts against the stored dates. They are checked once with
        /// POUZE_KONTROLA forced true and applied for real only when the flag was false on entry
        /// and a shift is non-zero. The ref arguments receive the dates reached, even in check-only
        /// mode.
        /// </summary>
        private bool UpravujDatumy(ref DateTime zah, ref DateTime dok, ZMENY_DATUMU akce, bool bezPolozek)
        {
            if (VratHgmJakoObalKrovka())
                return UpravujDatumy2(ref zah, ref dok, akce, bezPolozek);

            bool OmezenoVariantou = false;
            zah = AspeSpravce.Kalendar.OrezDatum(zah);
            dok = AspeSpravce.Kalendar.OrezDatum(dok);
            try
            {
                VratDataSetProUpravy(true, true);
                // With bezPolozek the item rows are deleted from r_strom and r_polozky is emptied,
                // then AcceptChanges commits this, so the removed items are gone from dsHarm
                // instead of pending as Deleted rows.
                if (bezPolozek)
                {                    
                    foreach (DataRow dr in dsHarm.Tables["r_strom"].Select(String.Format("k_typ_uzlu = {0}", TYP_UZLU.Polozka.VratHodnotu())))
                        dr.Delete();
                    dsHarm.Tables["r_polozky"].Clear();                    
                    dsHarm.AcceptChanges();
                }
                // The node's row is found through the r_strom primary key; if it is missing or
                // VratDatumy returns false, nothing is changed, false is returned and zah and dok
                // keep their trimmed values.
                DataRow drTiskou = dsHarm.Tables["r_strom"].Rows.Find(KodRStrom);
                DateTime puv_zahajeni, puv_dokonceni;
                if (drTiskou != null && VratDatumy(drTiskou, out puv_zahajeni, out puv_dokonceni))
                {
                    // Any result of VratDatumUzaverky is not used here.
                    VratDatumUzaverky();
                    
                    // ppd is the working-day count of the stored span, kept for comparison with
                    // the new span at the end.
                    int ppd = AspeSpravce.Kalendar.PocetPracovnichDni(puv_zahajeni, puv_dokonceni);
                    int pocetPracDnuPreruseni = 0;

                    // pro premluvy je potreba doplnit pocet dni preruseni, ppd totiz nedavej 'nulu pracovnich dni',
                    if (TypUzlu == TYP_UZLU.Polozka && dsHarm.Tables.Contains("r_polozky_preruseni"))
                    {
                        // For an item, the working days of each interruption row whose k_polozka
                        // equals the node's k_vety are summed. The total is passed to
                        // NulaPracovnichDni and subtracted from the new count later.
                        foreach (DataRow dr1 in dsHarm.Tables["r_polozky_preruseni"].Select(String.Format("k_polozka={0}", drTiskou["k_vety"])))
                        {
                            DateTime puvodniP, dokonceniP;
                            VratDatumyPreruseni(dr1, out puvodniP, out dokonceniP);
                            pocetPracDnuPreruseni += AspeSpravce.Kalendar.PocetPracovnichDni(puvodniP, dokonceniP);
                        }
                    }

                    // ulozeni celedny defektu g-6964
                    // pokud je pocet pracovnich dnu 0, tak se nam datumy, ktere zadal uzivatel,
                    // napocitaji na 'vypoctene' datumy, kde zahajeni je o den pozdeji
                    // pokud je vsak i jeden datum shodny s puvodnim, netyka se tato uprava
                    NulaPracovnichDni(puv_zahajeni, puv_dokonceni, ref zah, ref dok, pocetPracDnuPreruseni);

                    // The shifts are added to the stored dates with AddDays, and akce is passed by
                    // ref, so the branch below tests the value the call leaves.
                    int posun_zahajeni, posun_dokonceni;
                    // spocteni poctu pracovnich dni pri vypoctu noveho dopocteneho termnu+okolnich prvku, resp. jejich 
                    // omezeneni
                    PrepoctiDatumyNastavAkceAposuny(puv_zahajeni, puv_dokonceni, zah, dok, ref akce, out posun_zahajeni, out posun_dokonceni);                    
                    if (akce != ZMENY_DATUMU.ZADNA_ZMENA)
                    {   // provede kontrolu zadanych dat v servru
                        // The caller's check-only flag is saved and the first KontrolaAZmena runs
                        // as a check. The assignment inside the if below both restores the flag
                        // and tests it, so the real pass runs only when the caller was not in
                        // check-only mode.
                        bool PouzeKontrola = POUZE_KONTROLA;
                        POUZE_KONTROLA = true;
                        // The check is skipped when the start moves earlier under TERMIN_ZAH and
                        // VariantaProvadenaNeharmonogramova holds for the node's row. It is also
                        // skipped when that test holds for the predecessor row under either term
                        // action. The shifts then stay as PrepoctiDatumyNastavAkceAposuny computed
                        // them.
                        if (!(posun_zahajeni < 0 && akce == ZMENY_DATUMU.TERMIN_ZAH && VariantaProvadenaNeharmonogramova(drTiskou)))
                        {
                            DataRow pred = dsHarm.Tables["r_strom"].Rows.Find(KodPredchudceRStrom);
                            if (pred != null && (akce == ZMENY_DATUMU.TERMIN_KON || akce == ZMENY_DATUMU.TERMIN_ZAH) &&
                                VariantaProvadenaNeharmonogramova(pred))
                            { }
                            else
                                OmezenoVariantou = KontrolaAZmena(drTiskou, ref posun_zahajeni, ref posun_dokonceni,
                                    puv_zahajeni, puv_dokonceni, akce);                                
                        }
                        // The ref dates now reflect the shifts as the check left them, so the
                        // caller sees the reachable dates even when nothing is saved.
                        dok = puv_dokonceni.AddDays(posun_dokonceni);
                        zah = puv_zahajeni.AddDays(posun_zahajeni);

                        if (!(POUZE_KONTROLA = PouzeKontrola))
                        {
                            if ((posun_zahajeni != 0) || (posun_dokonceni != 0))
                            {
                                // NastavPrimarniKliceANazvy resets the helper columns and keys,
                                // and AcceptChanges makes the current rows the baseline before the
                                // real pass changes them.
                                NastavPrimarniKliceANazvy();
                                dsHarm.AcceptChanges();
                                // In the same case that skipped the check, the first r_zakazky_var
                                // row gets zah as its start, so the real pass sees the variant
                                // already starting there.
                                if (posun_zahajeni < 0 && akce == ZMENY_DATUMU.TERMIN_ZAH && VariantaProvadenaNeharmonogramova(drTiskou))
                                    dsHarm.Tables["r_zakazky_var"].Rows[0]["zahajeni"] = zah;

                                DataRow pred = dsHarm.Tables["r_strom"].Rows.Find(KodPredchudceRStrom);
                                OmezenoVariantou = KontrolaAZmena(drTiskou, ref posun_zahajeni, ref posun_dokonceni, puv_zahajeni, 
                                    puv_dokonceni, akce);
                                // When the predecessor row passes
                                // VariantaProvadenaNeharmonogramova, this node's r_etapy_var row,
                                // found by KodVety, has its end or start clamped directly. The
                                // clamp uses the variant's dates and the vystaveni dates of
                                // z_zjist_prot rows for each k_vety returned by
                                // uf__kVAR_obj_naslednici, so dsHarm must then hold a z_zjist_prot
                                // table.
                                if (pred != null && VariantaProvadenaNeharmonogramova(pred))
                                {
                                    if (akce == ZMENY_DATUMU.TERMIN_KON)
                                    {
                                        DataRow drZakVar = dsHarm.Tables["r_zakazky_var"].Rows[0];
                                        DataRow drUpravEtapa = dsHarm.Tables["r_etapy_var"].Rows.Find(KodVety);
                                        DataSet dsObjNaslednici = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_vety from uf__kVAR_obj_naslednici(" + KodVety + ", " + TYP_UZLU.Objekt.VratHodnotu() + ")");
                                        // maxDatumExistZapGSVD starts at DateTime.MinValue, rises
                                        // to the latest vystaveni found and then to the variant
                                        // start if that is later.
                                        DateTime maxDatumExistZapGSVD = DateTime.MinValue;
                                        foreach (DataRow drObjNaslednici in dsObjNaslednici.Tables[0].Rows)
                                        {
                                            foreach (DataRow drExistGSVD in dsHarm.Tables["z_zjist_prot"].Select("k_etapa = " + (int)drObjNaslednici[0]))
                                            {
                                                if ((DateTime)drExistGSVD["vystaveni"] > maxDatumExistZapGSVD)
                                                    maxDatumExistZapGSVD = (DateTime)drExistGSVD["vystaveni"];
                                            }
                                        }
                                        if ((DateTime)drZakVar["zahajeni"] > maxDatumExistZapGSVD)
                                            maxDatumExistZapGSVD = (DateTime)drZakVar["zahajeni"];
                                        // The variant end wins if it lies before dok; otherwise
                                        // the latest date found wins if it lies after dok;
                                        // otherwise dok is kept. Example in day numbers: variant
                                        // days 1 to 30 and dok 40 gives 30; dok 10 with a latest
                                        // protocol on day 20 gives 20; dok 25 with nothing later
                                        // gives 25.
                                        if ((DateTime)drZakVar["dokonceni"] < dok)
                                            drUpravEtapa["dokonceni"] = (DateTime)drZakVar["dokonceni"];
                                        else if (maxDatumExistZapGSVD > dok)
                                            drUpravEtapa["dokonceni"] = maxDatumExistZapGSVD;
                                        else
                                            drUpravEtapa["dokonceni"] = dok;
                                    }
                                    if (akce == ZMENY_DATUMU.TERMIN_ZAH)
                                    {
                                        DataRow drZakVar = dsHarm.Tables["r_zakazky_var"].Rows[0];
                                        DataRow drUpravEtapa = dsHarm.Tables["r_etapy_var"].Rows.Find(KodVety);
                                        DataSet dsObjNaslednici = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_vety from uf__kVAR_obj_naslednici(" + KodVety + ", " + TYP_UZLU.Objekt.VratHodnotu() + ")");                                        
                                        // Mirror of the end case: the minimum starts at
                                        // DateTime.MaxValue, falls to the earliest vystaveni found
                                        // and then to the variant end if that is earlier.
                                        DateTime minDatumExistZapGSVD = DateTime.MaxValue;
                                        foreach (DataRow drObjNaslednici in dsObjNaslednici.Tables[0].Rows)
                                        {
                                            foreach (DataRow drExistGSVD in dsHarm.Tables["z_zjist_prot"].Select("k_etapa = " + (int)drObjNaslednici[0]))
                                            {
                                                if ((DateTime)drExistGSVD["vystaveni"] < minDatumExistZapGSVD)
                                                    minDatumExistZapGSVD = (DateTime)drExistGSVD["vystaveni"];
                                            }
                                        }                                        
                                        if ((DateTime)drZakVar["dokonceni"] < minDatumExistZapGSVD)
                                            minDatumExistZapGSVD = (DateTime)drZakVar["dokonceni"];
                                        // The variant start wins if it lies after zah; otherwise
                                        // the earliest date found wins if it lies before zah;
                                        // otherwise zah is kept. Example: variant days 5 to 30 and
                                        // zah 3 gives 5; zah 15 with an earliest protocol on day 8
                                        // gives 8.
                                        if ((DateTime)drZakVar["zahajeni"] > zah)
                                            drUpravEtapa["zahajeni"] = (DateTime)drZakVar["zahajeni"];
                                        else if (minDatumExistZapGSVD < zah)
                                            drUpravEtapa["zahajeni"] = minDatumExistZapGSVD;
                                        else
                                            drUpravEtapa["zahajeni"] = zah;
                                    }
                                }
                                // After UkoncovaniHarmAkci, retKodR_strom is rebuilt from scratch.
                                // Every row of every dsAkt table is mapped to a tree code with
                                // uf_VratKodRStrom, given the row's kod and its table name. Each
                                // new positive code is added together with its predecessors from
                                // uf_Predchudci, except XT_VYKON nodes. The Contains tests keep
                                // each code once, and a code already present is not expanded
                                // again.
                                UkoncovaniHarmAkci();
                                retKodR_strom.Clear();
                                if (dsAkt != null)
                                {
                                    foreach (DataTable dt in dsAkt.Tables)
                                    {
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            // isnull turns a missing mapping into -1, which the
                                            // positive test skips; the cast needs the scalar to
                                            // come back as an int.
                                            int kodRStrom = (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select isnull(dbo.uf_VratKodRStrom({0},'{1}'),-1)", dr["kod"], dt.TableName));
                                            if (kodRStrom > 0 && !retKodR_strom.Contains(kodRStrom))
                                            {
                                                retKodR_strom.Add(kodRStrom);
                                                DataSet dsPredchudci = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from dbo.uf_Predchudci({0})", kodRStrom));
                                                if (dsPredchudci != null && dsPredchudci.Tables.Count > 0)
                                                {
                                                    foreach (DataRow dr1 in dsPredchudci.Tables[0].Rows)
                                                    {
                                                        if (!retKodR_strom.Contains(dr1["kod"]) && (int)dr1["k_typ_uzlu"] != TYP_UZLU.XT_VYKON.VratHodnotu())
                                                            retKodR_strom.Add(dr1["kod"]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // For an item, the new working-day count uses the shifts as the
                                // real KontrolaAZmena pass left them, which may differ from the
                                // zah and dok set after the check. It subtracts the interruption
                                // days and is floored at 1. Example: a new span of 8 working days
                                // with 3 interruption days gives 5; a span fully covered by
                                // interruptions gives 0 and becomes 1.
                                if (TypUzlu == TYP_UZLU.Polozka)
                                {
                                    pocetPracDnuPreruseni = 0;
                                    int ppd_n = AspeSpravce.Kalendar.PocetPracovnichDni(puv_zahajeni.AddDays(posun_zahajeni),
                                        puv_dokonceni.AddDays(posun_dokonceni));
                                    if (dsHarm.Tables.Contains("r_polozky_preruseni"))
                                    {
                                        foreach (DataRow dr1 in dsHarm.Tables["r_polozky_preruseni"].Select(String.Format("k_polozka={0}", drTiskou["k_vety"])))
                                        {
                                            DateTime puvodniP, dokonceniP;
                                            VratDatumyPreruseni(dr1, out puvodniP, out dokonceniP);
                                            pocetPracDnuPreruseni += AspeSpravce.Kalendar.PocetPracovnichDni(puvodniP, dokonceniP);
                                        }
                                    }
                                    ppd_n -= pocetPracDnuPreruseni;
                                    if (ppd_n <= 0)
                                        ppd_n = 1;
                                    if (ppd != ppd_n)
                                    {
                                        // The cast requires a Polozka node to implement
                                        // IPolozkaRozpoctu; quantities are recalculated before the
                                        // daily output is updated with ppd_n.
                                        IPolozkaRozpoctu polozka = (IPolozkaRozpoctu)this;
                                        polozka.PrepocetMnozstviPoZmeneVykonuVKalkulacich();
                                        polozka.AktualizujDleZmenyDennihoVykonu(ppd_n);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (AspeSdilene.AspeException a)
            {
                // Only AspeException is rewrapped, as CusEx with the same message; any other
                // exception passes through unchanged.
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CusEx, a.Message);
            }
            return OmezenoVariantou;
        }





        /// <summary>
        /// Counterpart of UpravujDatumy, used when VratHgmJakoObalKrovka() is true. It follows the
        /// same steps but calls KontrolaAZmena2 for both the check and the real pass, without the
        /// VariantaProvadenaNeharmonogramova cases. After the real pass it calls
        /// NastavObalovouKrivku on the nearest Varianta ancestor. It returns the last
        /// KontrolaAZmena2 result, or false when no check ran.
        /// </summary>
        private bool UpravujDatumy2(ref DateTime zah, ref DateTime dok, ZMENY_DATUMU akce, bool bezPolozek)
        {
            bool OmezenoVariantou = false;
            zah = AspeSpravce.Kalendar.OrezDatum(zah);
            dok = AspeSpravce.Kalendar.OrezDatum(dok);
            try
            {
                VratDataSetProUpravy(true, true);
                if (bezPolozek)
                {
                    // Rows whose k_typ_uzlu is 15 are deleted here, r_polozky is emptied and
                    // AcceptChanges commits both.
                    foreach (DataRow dr in dsHarm.Tables["r_strom"].Select("k_typ_uzlu = 15"))
                        dr.Delete();
                    dsHarm.Tables["r_polozky"].Clear();
                    dsHarm.AcceptChanges();
                }
                DataRow drTiskou = dsHarm.Tables["r_strom"].Rows.Find(KodRStrom);
                DateTime puv_zahajeni, puv_dokonceni;
                if (drTiskou != null && VratDatumy(drTiskou, out puv_zahajeni, out puv_dokonceni))
                {
                    VratDatumUzaverky();

                    int ppd = AspeSpravce.Kalendar.PocetPracovnichDni(puv_zahajeni, puv_dokonceni);
                    int pocetPracDnuPreruseni = 0;

                    // pro premluvy je potreba doplnit pocet dni preruseni, ppd totiz nedavej 'nulu pracovnich dni',
                    if (TypUzlu == TYP_UZLU.Polozka && dsHarm.Tables.Contains("r_polozky_preruseni"))
                    {
                        foreach (DataRow dr1 in dsHarm.Tables["r_polozky_preruseni"].Select(String.Format("k_polozka={0}", drTiskou["k_vety"])))
                        {
                            DateTime puvodniP, dokonceniP;
                            VratDatumyPreruseni(dr1, out puvodniP, out dokonceniP);
                            pocetPracDnuPreruseni += AspeSpravce.Kalendar.PocetPracovnichDni(puvodniP, dokonceniP);
                        }
                    }

                    // ulozeni celedny defektu g-6964
                    // pokud je pocet pracovnich dnu 0, tak se nam datumy, ktere zadal uzivatel,
                    // napocitaji na 'vypoctene' datumy, kde zahajeni je o den pozdeji
                    // pokud je vsak i jeden datum shodny s puvodnim, netyka se tato uprava
                    NulaPracovnichDni(puv_zahajeni, puv_dokonceni, ref zah, ref dok, pocetPracDnuPreruseni);

                    int posun_zahajeni, posun_dokonceni;
                    // spocteni poctu pracovnich dni pri vypoctu noveho dopocteneho termnu+okolnich prvku, resp. jejich 
                    // omezeneni
                    PrepoctiDatumyNastavAkceAposuny(puv_zahajeni, puv_dokonceni, zah, dok, ref akce, out posun_zahajeni, out posun_dokonceni);
                    if (akce != ZMENY_DATUMU.ZADNA_ZMENA)
                    {   // provede kontrolu zadanych dat v servru
                        bool PouzeKontrola = POUZE_KONTROLA;
                        POUZE_KONTROLA = true;
                        // The check always runs here, with POUZE_KONTROLA forced true, and the ref
                        // dates are then derived from the shifts it leaves.
                        OmezenoVariantou = KontrolaAZmena2(drTiskou, ref posun_zahajeni, ref posun_dokonceni,
                            puv_zahajeni, puv_dokonceni, akce);
                        zah = puv_zahajeni.AddDays(posun_zahajeni);
                        dok = puv_dokonceni.AddDays(posun_dokonceni);

                        // The real pass runs only when the restored flag is false and a shift is
                        // non-zero.
                        if (!(POUZE_KONTROLA = PouzeKontrola))
                        {
                            if ((posun_zahajeni != 0) || (posun_dokonceni != 0))
                            {
                                NastavPrimarniKliceANazvy();
                                dsHarm.AcceptChanges();
                                OmezenoVariantou = KontrolaAZmena2(drTiskou, ref posun_zahajeni, ref posun_dokonceni,
                                                puv_zahajeni, puv_dokonceni, akce);

                                UkoncovaniHarmAkci();
                                // Rebuilt as in UpravujDatumy: tree codes of the dsAkt rows plus
                                // their predecessors that are not XT_VYKON nodes, each once.
                                retKodR_strom.Clear();
                                if (dsAkt != null)
                                {
                                    foreach (DataTable dt in dsAkt.Tables)
                                    {
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            int kodRStrom = (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select isnull(dbo.uf_VratKodRStrom({0},'{1}'),-1)", dr["kod"], dt.TableName));
                                            if (kodRStrom > 0 && !retKodR_strom.Contains(kodRStrom))
                                            {
                                                retKodR_strom.Add(kodRStrom);
                                                DataSet dsPredchudci = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from dbo.uf_Predchudci({0})", kodRStrom));
                                                if (dsPredchudci != null && dsPredchudci.Tables.Count > 0)
                                                {
                                                    foreach (DataRow dr1 in dsPredchudci.Tables[0].Rows)
                                                    {
                                                        if (!retKodR_strom.Contains(dr1["kod"]) && (int)dr1["k_typ_uzlu"] != TYP_UZLU.XT_VYKON.VratHodnotu())
                                                            retKodR_strom.Add(dr1["kod"]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The nearest Varianta ancestor runs NastavObalovouKrivku only
                                // after the node's own changes and the code collection are done.
                                IPrvek pred = ParentSpecif(TYP_UZLU.Varianta, _kod_r_strom, _k_predch_r_strom);
                                if (pred != null)
                                    ((pred as AspeServer.Interface.IVarianta)).NastavObalovouKrivku();

                                // Same ppd_n rule as in UpravujDatumy: shifted span minus
                                // interruption days, at least 1.
                                if (TypUzlu == TYP_UZLU.Polozka)
                                {
                                    pocetPracDnuPreruseni = 0;
                                    int ppd_n = AspeSpravce.Kalendar.PocetPracovnichDni(puv_zahajeni.AddDays(posun_zahajeni),
                                        puv_dokonceni.AddDays(posun_dokonceni));
                                    if (dsHarm.Tables.Contains("r_polozky_preruseni"))
                                    {
                                        foreach (DataRow dr1 in dsHarm.Tables["r_polozky_preruseni"].Select(String.Format("k_polozka={0}", drTiskou["k_vety"])))
                                        {
                                            DateTime puvodniP, dokonceniP;
                                            VratDatumyPreruseni(dr1, out puvodniP, out dokonceniP);
                                            pocetPracDnuPreruseni += AspeSpravce.Kalendar.PocetPracovnichDni(puvodniP, dokonceniP);
                                        }
                                    }
                                    ppd_n -= pocetPracDnuPreruseni;
                                    if (ppd_n <= 0)
                                        ppd_n = 1;
                                    if (ppd != ppd_n)
                                    {
                                        IPolozkaRozpoctu polozka = (IPolozkaRozpoctu)this;
                                        polozka.PrepocetMnozstviPoZmeneVykonuVKalkulacich();
                                        // retKodR_strom is copied before
                                        // AktualizujDleZmenyDennihoVykonu and restored in the same
                                        // order afterwards, so the caller sees the codes gathered
                                        // above whatever that call does to the shared collection.
                                        // Each element is cast to int, so only ints may be held
                                        // here.
                                        List<int> l = new List<int>();
                                        foreach (int i in retKodR_strom)
                                            l.Add(i);
                                        polozka.AktualizujDleZmenyDennihoVykonu(ppd_n);
                                        retKodR_strom.Clear();
                                        foreach (int i in l)
                                            retKodR_strom.Add(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (AspeSdilene.AspeException a)
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CusEx, a.Message);
            }
            return OmezenoVariantou;
        }

        /// <summary>
        /// Corrects a new span whose working days equal the interruption days ppdP when only one
        /// end moved. If the start is unchanged and VratRozdilVeDnech(dok, dok_puv) is negative,
        /// the end becomes VratDokonceni(zah, ppdP + 1). If the end is unchanged and
        /// VratRozdilVeDnech(zah, zah_puv) is positive, the start becomes VratZahajeni(dok, ppdP +
        /// 1). Example: ppdP 0 and no working day in the span widens it to one working day from the
        /// kept end. The second test sees the dok the first may set.
        /// </summary>
        private void NulaPracovnichDni(DateTime zah_puv, DateTime dok_puv, ref DateTime zah, ref DateTime dok, int ppdP)
        {
            if ((VratRozdilVeDnech(zah, zah_puv) == 0) &&
                (VratRozdilVeDnech(dok, dok_puv) < 0) &&
                ((AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok) - ppdP) == 0))
                dok = AspeSpravce.Kalendar.VratDokonceni(zah, ppdP + 1);
            if ((VratRozdilVeDnech(dok, dok_puv) == 0) &&
                (VratRozdilVeDnech(zah, zah_puv) > 0) &&
                ((AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok) - ppdP) == 0))
                zah = AspeSpravce.Kalendar.VratZahajeni(dok, ppdP + 1);
        }
    }
}

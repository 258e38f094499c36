/*
 * Adjusts how far a schedule element's start and end are moved (the day counts dA and dB) and
 * applies those moves to the rows that depend on it, all inside the in-memory dataset dsHarm. The
 * check methods compare the shifted start zah+dA and end dok+dB with three things: the predecessor
 * found through k_predch, its r_vazby link, and the z_zjist_prot issue dates. They either rewrite
 * dA and dB through ref parameters or move the predecessor through KontrolaAZmena2.
 * DalsiUpravyPriPosouvaniPrvku then moves interruptions, day counts, calculation breakdowns,
 * descriptions and breakdown dates, staging added and removed breakdown rows in dsHarmAdd and
 * dsHarmDelete. ProcistiDatumyVsechNasledniku recreates the empty *_new columns that UpdateDatumy
 * fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Net.Sockets;

using AspeServer.Interface;


namespace AspeServer.Jadro
{
    public abstract partial class Trida : AspeServer.RemotingObject, AspeServer.Interface.IPrvekHarmonogram
    {
        # region "metody pro kontrolu vuci predchudci"

        /// <summary>
        /// Does nothing when both shifts are zero or the element is a Varianta node. Otherwise it
        /// finds the predecessor and reads the link type and odstup from r_vazby. When the shifted
        /// start or end fails its test against the predecessor's dates, it replaces dA and/or dB in
        /// place with the day distance to the limit. When both shifts are nonzero, akce picks which
        /// date leads, and PrepoctiDatumyNastavAkceAposuny recomputes the pair. The caller sees the
        /// corrected values through the ref parameters.
        /// </summary>
        private void ZkontrolujVuciPredchudci(System.Data.DataRow drrs, ref int dA, ref int dB, System.DateTime zah, System.DateTime dok, AspeServer.Interface.ZMENY_DATUMU akce)
        {
            if (dA != 0 || dB != 0)
            {
                DateTime datumPredOd, datumPredDo;
                int odstup = 0;
                DataRow[] drRadky;
                string filter;
                AspeServer.Interface.TYP_VAZBY typVazby = AspeServer.Interface.TYP_VAZBY.VazbaKZ;
                if ((int)drrs["k_typ_uzlu"] != (int)AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    // Predecessor dates come from VratDatumyPredchudce for drrs; the row lookup
                    // below only serves the r_vazby filter.
                    VratDatumyPredchudce(drrs, out datumPredOd, out datumPredDo);
                    // Working days of the current interval. It is used below with the clamped end
                    // or start to rebuild the other end through Kalendar.VratZahajeni or
                    // VratDokonceni.
                    int pocetPracovnichDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                    int kodR_strom = 0;
                    // Rows.Find searches by the primary key of r_strom. A missing predecessor ends
                    // the check with dA and dB unchanged.
                    DataRow drrsPredch = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"]);
                    if (drrsPredch == null) { return; }
                    // Only one Souhrn level is skipped: if the Souhrn's own predecessor is again a
                    // Souhrn, that row is used as it is.
                    if ((int)drrsPredch["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.Souhrn)
                    {
                        //předchůdcem je souhrn, musí se vzít jeho předchůdce
                        drrsPredch = dsHarm.Tables["r_strom"].Rows.Find((int)drrsPredch["k_predch"]);
                        if (drrsPredch == null) { return; }
                    }
                    kodR_strom = (int)drrsPredch["kod"];

                    // The link is consulted only when the start moves earlier or the end moves
                    // later. A later start together with an earlier or unchanged end skips every
                    // test below.
                    if (dA < 0 || dB > 0)
                    {
                        typVazby = AspeServer.Interface.TYP_VAZBY.VazbaKZ;
                        odstup = 0;
                        // Example: predecessor kod 12 and element kod 40 give "k_strom_od = 12 AND
                        // k_strom_do = 40". Only the first matching row counts; with no match the
                        // defaults VazbaKZ and odstup 0 stay.
                        filter = string.Format("k_strom_od = {0} AND k_strom_do = {1}", kodR_strom, (int)drrs["kod"]);
                        drRadky = dsHarm.Tables["r_vazby"].Select(filter);
                        if (drRadky.Length > 0)//hledáme odstup mezi prvky
                        {
                            odstup = (int)drRadky[0]["odstup"];
                            typVazby = (AspeServer.Interface.TYP_VAZBY)drRadky[0]["typ_vazby"];
                        }
                        bool zz = typVazby == AspeServer.Interface.TYP_VAZBY.VazbaZZ;
                        // dnyMaxB is the dB that puts the end exactly on the predecessor's end; if
                        // that end is two days before dok, it is -2. dnyMaxA is set in both
                        // branches below.
                        int dnyMaxA, dnyMaxB = VratRozdilVeDnech(datumPredDo, dok);

                        if (zz)
                        {
                            // For a ZZ link the start limit is the later of two dates: the
                            // predecessor's start, and the day after its end plus odstup. So
                            // dnyMaxA is the larger of the two distances.
                            int dnyDatumPredOd = VratRozdilVeDnech(datumPredOd, zah);
                            int dnyDatumPredDoPerOdstupPlusJedna = VratRozdilVeDnech(datumPredDo.AddDays(odstup + 1), zah);

                            // Example: a predecessor start 5 days before zah gives -5, and a
                            // predecessor end plus odstup plus one that falls 1 day before zah
                            // gives -1, so dnyMaxA is -1.
                            dnyMaxA = dnyDatumPredOd > dnyDatumPredDoPerOdstupPlusJedna
                                ? dnyDatumPredOd
                                : dnyDatumPredDoPerOdstupPlusJedna;
                        }
                        else
                        {
                            // For other link types the limit is the predecessor's start plus
                            // odstup. datumPredOd keeps this moved value for every test that
                            // follows.
                            datumPredOd = datumPredOd.AddDays(odstup);
                            dnyMaxA = VratRozdilVeDnech(datumPredOd, zah);
                        }
                        //test, jestli jsou v poradku daty vuci predchudci
                        //pokud se menilo pouze zahajeni
                        if (dB == 0)
                        {
                            // && binds tighter than ||, so this reads as (not ZZ and the start
                            // limit fails) or (ZZ and the end-based limit fails). On failure dA
                            // becomes dnyMaxA and the end is not tested.
                            if (!zz && (datumPredOd > zah.AddDays(dA))
                                || zz && (datumPredDo.AddDays(odstup + 1) > zah.AddDays(dA)))
                            {
                                dA = dnyMaxA;
                                return;//nebudou testovany dokonceni a okoli
                            }
                        }
                        //pokud se menilo pouze dokonceni
                        if (dA == 0 && (dok.AddDays(dB) > datumPredDo))
                        {
                            // End-only change: an end later than the predecessor's end is pulled
                            // back onto it through dnyMaxB, and the start is not tested.
                            dB = dnyMaxB;
                            return;//nebudou testovany zahajeni a okoli
                        }

                        //ošetřeni obou datumu
                        if (dA != 0 && dB != 0)
                        {
                            // With both shifts nonzero, akce decides which date leads. The _zahj
                            // actions test the end first, and the _dok actions test the start
                            // first. Any other akce leaves dA and dB as the caller passed them.
                            if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_zahj ||
                                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_zahj)
                            {
                                //pokud se menilo zahajeni a test vuci dokonceni predchudce nevysel
                                if (dok.AddDays(dB) > datumPredDo)
                                {
                                    //upravime dB
                                    dB = dnyMaxB;
                                    //upravime dA podle noveho konce
                                    System.DateTime pom1 = AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(dB), pocetPracovnichDnu);
                                    //nastavime akci a posuny
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                                    pom1, dok,
                                                                    ref akce,
                                                                    out dA,
                                                                    out dB);
                                    //posunuti podle předchůdce, pokud je posun o 1 kratší, než vypocitaný posun (je to způsobené zaokrouhlením), 
                                    //jinak lze zvětšit procenta bez toho aniž by se muselo praco do délky - dokud není zaokrouhlení na celé dny
                                    if (dok.AddDays(dB) > datumPredDo)
                                    {
                                        // After the recomputation, dB is clamped once more onto
                                        // the predecessor's end if it still lies past it. The dA
                                        // returned by PrepoctiDatumyNastavAkceAposuny is kept.
                                        dB = VratRozdilVeDnech(datumPredDo, dok);
                                    }
                                    // With DATUMY_NUTNE set, a result of 0 from
                                    // PocetPracovnichDniMeziDokoncenimi between the shifted end
                                    // and the predecessor's end snaps the end onto the
                                    // predecessor's end and ends the check.
                                    if (DATUMY_NUTNE && AspeSpravce.Kalendar.PocetPracovnichDniMeziDokoncenimi(dok.AddDays(dB), datumPredDo) == 0)
                                    {
                                        dB = VratRozdilVeDnech(datumPredDo, dok);
                                        return;
                                    }
                                }
                                    //nebo pokud se menilo zahajeni a test vuci zahajeni predchudce nevysel - viz #27546
                                else
                                {
                                    // Reached when the end test passed. The start fails for its
                                    // link type, and for ZZ it also fails when it lies before the
                                    // predecessor's start itself.
                                    if (((!zz && datumPredOd > zah.AddDays(dA)) ||
                                         (zz && datumPredDo.AddDays(odstup + 1) > zah.AddDays(dA))) ||
                                        (zz && datumPredOd > zah.AddDays(dA)))//Vrchni sloupce jsou startpoint a ten se nemuze 
                                                                              //prescit vuci predchudci i kdyz vazba je ZZ
                                    {
                                        // dA moves the start onto the limit, and the recomputation
                                        // gets that start with the original end, so dB is derived
                                        // by PrepoctiDatumyNastavAkceAposuny rather than kept.
                                        dA = dnyMaxA;
                                        //upravime dB podle noveho zahájeni
                                        PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                                        zah.AddDays(dA), dok,
                                                                        ref akce,
                                                                        out dA,
                                                                        out dB);
                                        return;
                                    }
                                }
                            }
                            else if (
                                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_dok ||
                                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_dok)
                            {
                                //pokud se menilo dokonceni a test vuci zahajeni predchudce nevysel
                                if ((!zz && datumPredOd > zah.AddDays(dA)) ||
                                    (zz && datumPredDo.AddDays(odstup + 1) > zah.AddDays(dA)))
                                {
                                    // Start failure in a _dok action: the end is rebuilt with
                                    // VratDokonceni from the clamped start and the working-day
                                    // count. PrepoctiDatumyNastavAkceAposuny then receives the
                                    // original start with that end and produces the final dA and
                                    // dB.
                                    dA = dnyMaxA;
                                    //upravime dB podle noveho zahájeni
                                    DateTime pom1 = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA),
                                                                                       pocetPracovnichDnu);
                                    //nastavime akci a posuny
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                                    zah, pom1,
                                                                    ref akce,
                                                                    out dA,
                                                                    out dB);
                                    return;
                                }
                                //pokud se menilo dokonceni a test vuci dokonceni predchudce nevysel
                                if (dok.AddDays(dB) > datumPredDo)
                                {
                                    //upravime dB
                                    dB = dnyMaxB;
                                    // End failure in a _dok action: the end is clamped onto the
                                    // predecessor's end, and both shifts are recomputed from the
                                    // original start and that end.
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                                    zah, dok.AddDays(dB),
                                                                    ref akce,
                                                                    out dA,
                                                                    out dB);
                                }
                            } //end else --> IF zmena dokonceni	
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs KontrolaAZmena2 for each ETAPA or POLOZKA successor returned by
        /// VratNaslednikyRozpoctu. Each call gets that successor's original dates from
        /// VratDatumyPuvodni and the action NaslednikZJKvuciPredchudci_zahj. Other node types are
        /// skipped.
        /// </summary>
        private void PosunNasledniky(DataRow drrs, ref int dA, ref int dB, DateTime zah, DateTime dok,
            AspeServer.Interface.ZMENY_DATUMU akce)
        {
            DataRow[] drNasl = VratNaslednikyRozpoctu(drrs);
            foreach (DataRow drr in drNasl)
            {
                if ((int)drr["k_typ_uzlu"] == (int)moduly.STROM.ETAPA
                    || (int)drr["k_typ_uzlu"] == (int)moduly.STROM.POLOZKA)
                {
                    DateTime datumOd, datumDo;
                    VratDatumyPuvodni(drr, out datumOd, out datumDo);
                    // dA and dB are passed by reference through every call, so a value changed for
                    // one successor is what the next successor, and finally the caller, receives.
                    KontrolaAZmena2(drr, ref dA, ref dB, datumOd, datumDo, AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_zahj);
                }
            }
        }

        /// <summary>
        /// Leaves the element's dA and dB alone and moves the predecessor instead. KontrolaAZmena2
        /// runs on the predecessor row with an end-only or start-only shift equal to how far the
        /// element's shifted date overlaps it. The two tests are independent and can both fire.
        /// </summary>
        private void ZkontrolujVuciPredchudci2(DataRow drrs, ref int dA, ref int dB, DateTime zah, DateTime dok,
            AspeServer.Interface.ZMENY_DATUMU akce)
        {
            //samostatný test vůči předchůdci po posunu 
            if (dA != 0 || dB != 0)
            {
                DateTime datumPredOd, datumPredDo;
                AspeServer.Interface.TYP_VAZBY typVazby = AspeServer.Interface.TYP_VAZBY.VazbaKZ;
                int odstup = 0;

                if ((int)drrs["k_typ_uzlu"] != (int)AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    VratDatumyPredchudce(drrs, out datumPredOd, out datumPredDo);
                    int pocetPracovnichDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);


                    typVazby = AspeServer.Interface.TYP_VAZBY.VazbaKZ;
                    odstup = 0;
                    int kodR_strom = 0;
                    DataRow drrsPredch = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"]);
                    if (drrsPredch == null) { return; }
                    if ((int)drrsPredch["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.Souhrn)
                    {
                        //předchůdcem je souhrn, musí se vzít jeho předchůdce
                        drrsPredch = dsHarm.Tables["r_strom"].Rows.Find((int)drrsPredch["k_predch"]);
                        if (drrsPredch == null) { return; }
                    }
                    kodR_strom = (int)drrsPredch["kod"];
                    // dr is the predecessor after the Souhrn skip, so that row, not drrs, is the
                    // one handed to KontrolaAZmena2.
                    DataRow dr = drrsPredch;

                    if ((dok.AddDays(dB) > datumPredDo))
                    {
                        int dnyMinA = 0;
                        // Example: a shifted end 3 days after the predecessor's end gives dnyMaxB
                        // 3, asking for the predecessor's end to move 3 days later while its start
                        // stays.
                        int dnyMaxB = VratRozdilVeDnech(dok.AddDays(dB), datumPredDo);
                        KontrolaAZmena2(dr, ref dnyMinA, ref dnyMaxB, datumPredOd, datumPredDo,
                                        AspeServer.Interface.ZMENY_DATUMU.Pouze_Dokonceni);
                    }

                    // test na zahájení vůči předchůdci
                    if (zah.AddDays(dA) < datumPredOd)
                    {
                        // Example: a shifted start 4 days before the predecessor's start gives
                        // dnyMaxA -4, moving only the predecessor's start 4 days earlier.
                        int dnyMaxA = VratRozdilVeDnech(zah.AddDays(dA), datumPredOd);
                        int dnyMinB = 0;
                        KontrolaAZmena2(dr, ref dnyMaxA, ref dnyMinB, datumPredOd, datumPredDo,
                                        AspeServer.Interface.ZMENY_DATUMU.Pouze_Zahajeni);
                    }
                }
            }
        }

        # endregion

        # region metody pro kontrolu vuci ZP
        /// <summary>
        /// Keeps the shifted dates on the right side of the vystaveni dates of the matching
        /// z_zjist_prot rows. A start later than such a date is pulled back to it, and an end
        /// earlier than it is pushed out to it. Nothing happens in these cases: no shift, an empty
        /// table, a node type outside the three cases, or a POLOZKA with no executed rows.
        /// </summary>
        private void ZkontrolujVuciZP(DataRow drrs, ref int dA, ref int dB, DateTime zah, DateTime dok,
            AspeServer.Interface.ZMENY_DATUMU akce)
        {
            if (dA != 0 || dB != 0)
            {
                if (dsHarm.Tables["z_zjist_prot"].Rows.Count > 0)
                {
                    DataRow[] drs = null;
                    switch ((int)drrs["k_typ_uzlu"])
                    {
                        // For a budget line every protocol row applies; for ETAPA only rows whose
                        // k_etapa equals the element's k_vety apply.
                        case (int)moduly.STROM.RADEK_ROZPOCTU:
                            drs = dsHarm.Tables["z_zjist_prot"].Select();
                            break;
                        case (int)moduly.STROM.ETAPA:
                            drs = dsHarm.Tables["z_zjist_prot"].Select(String.Format("k_etapa ={0}", drrs["k_vety"]));
                            break;
                        case (int)moduly.STROM.POLOZKA:
                            // POLOZKA goes to the database: z_polozky rows for this item with
                            // provedeno > 0 supply the protocol codes, which then select the
                            // matching local z_zjist_prot rows.
                            string v1 =
                                string.Format(
                                    "select kod,k_zjist_protokol from z_polozky where k_polozka = {0} and provedeno > 0",
                                    (int)drrs["k_vety"]);
                            DataSet prvky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(v1);

                            if (prvky != null && prvky.Tables.Count > 0 && prvky.Tables[0].Rows.Count > 0)
                            {
                                v1 = "";
                                foreach (DataRow drItem in prvky.Tables[0].Rows)
                                {
                                    // Builds an OR list of codes; codes 7 and 9 give "kod = 7 or
                                    // kod = 9". A code repeated in z_polozky only repeats the
                                    // term.
                                    if (v1 != "") v1 += " or ";
                                    v1 += String.Format("kod = {0}", drItem["k_zjist_protokol"]);
                                }
                                drs = dsHarm.Tables["z_zjist_prot"].Select(v1);
                            }
                            break;
                    }
                    if (drs != null)
                    {
                        // The initial DateTime.Now is replaced by each row's vystaveni before any
                        // comparison.
                        DateTime D = DateTime.Now;
                        foreach (DataRow dr in drs)
                        {
                            D = (DateTime)dr["vystaveni"];
                            // Rows are handled in order, and each sees dA and dB as the previous
                            // row left them. Example: a shifted start 2 days after D sets dA so
                            // the start lands on D.
                            if ((zah.AddDays(dA)) > D)
                            {
                                int pocetPracovnichDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                dA = VratRozdilVeDnech(D, zah);
                                // The end is recomputed only when it was already being moved. It
                                // is rebuilt with VratDokonceni from the new start and the
                                // working-day count of the original interval.
                                if (dB != 0)
                                {
                                    dB = VratRozdilVeDnech(
                                        AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA), pocetPracovnichDnu),
                                        dok);
                                }
                            }
                            // This test uses dB, which may have just been rewritten above. An end
                            // before D is set onto D, and dA is rebuilt from it with VratZahajeni,
                            // even when dA was zero.
                            if (dok.AddDays(dB) < D)
                            {
                                int pocetPracovnichDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                dB = VratRozdilVeDnech(D, dok);
                                dA =
                                    VratRozdilVeDnech(
                                        AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(dB), pocetPracovnichDnu),
                                        zah);
                            }
                        }
                    }
                }
            }
        }

        # endregion

        # region případné opravy datumů

        /// <summary>
        /// Applies a corrected end shift oB according to akce and returns the result through dA, dB
        /// and akce. Pouze_Dokonceni takes oB as it is and leaves dA. The _zahj actions pass a
        /// start rebuilt from dok+oB with VratZahajeni and doba, together with the original end.
        /// The _dok actions pass the original start with dok+oB. Other akce values change nothing.
        /// </summary>
        private void OpravyDatumuB(ref int dA, ref int dB, int oB, DateTime zah, DateTime dok,
            ref AspeServer.Interface.ZMENY_DATUMU akce, int doba)
        {
            //je měněn konec
            //pokud není cíl ZaM nebo DaM ani není posouváno vše najednou
            if (akce == AspeServer.Interface.ZMENY_DATUMU.Pouze_Dokonceni)
            {
                dB = oB;
                return;
            }
            //akce je Z nebo D
            if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_zahj ||
                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_zahj)
            {
                //zpřesnění dA a dB na základě ostatních datumů a akce
                DateTime pomDatumZahj = AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(oB), doba);
                //nastavime akci a posuny
                PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                pomDatumZahj, dok,
                                                ref akce,
                                                out dA,
                                                out dB);
                return;
            }
            //pokud je ZaF
            if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_dok ||
                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_dok)
            {
                //zpřesnění dA a dB na základě ostatních datumů a akce
                //nastavime akci a posuny
                PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                zah, dok.AddDays(oB),
                                                ref akce,
                                                out dA,
                                                out dB);
            }
        }


        /// <summary>
        /// Mirror of OpravyDatumuB for a corrected start shift oA. Pouze_Zahajeni takes oA alone.
        /// The _zahj actions pass zah+oA with the original end. The _dok actions pass the original
        /// start with an end rebuilt from zah+oA through VratDokonceni and doba.
        /// </summary>
        private void OpravyDatumuA(ref int dA, int oA, ref int dB, DateTime zah, DateTime dok,
            ref AspeServer.Interface.ZMENY_DATUMU akce, int doba)
        {
            if (akce == AspeServer.Interface.ZMENY_DATUMU.Pouze_Zahajeni)
            {
                //je měněn začátek
                //pokud není cíl ZaM nebo DaM ani není posouváno vše najednou
                dA = oA;
                return;
            }
            if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_zahj ||
                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_zahj)
            {
                //akce je Z nebo D
                //zpřesnění dA a dB na základě ostatních datumů a akce
                PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                zah.AddDays(oA), dok,
                                                ref akce,
                                                out dA,
                                                out dB);
                return;
            }
            if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_dok ||
                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_dok)
            {
                //pokud je ZaF
                //zpřesnění dA a dB na základě ostatních datumů a akce
                DateTime pomDatumDok = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(oA), doba);
                //nastavime akci a posuny
                PrepoctiDatumyNastavAkceAposuny(zah, dok,
                                                zah, pomDatumDok,
                                                ref akce,
                                                out dA,
                                                out dB);
            }
        }

        # endregion

        # region další úpravy při posunu prvku

        /// <summary>
        /// Applies a nonzero shift to the rows tied to the element, unless drrs is null or
        /// POUZE_KONTROLA is set. For a POLOZKA it moves type-1 interruptions, recomputes pocet_dnu
        /// and, in a BASELINE variant, produktivita, then moves the top-level calculation rows. For
        /// every node type it moves the r_popisy dates. For a POLOZKA with r_polozky_rozpis it
        /// re-dates the breakdown. Rows change in place, with breakdown rows staged through
        /// dsHarmAdd and dsHarmDelete.
        /// </summary>
        private void DalsiUpravyPriPosouvaniPrvku(DataRow drrs, DateTime zah, DateTime dok, ref int dA, ref int dB,
            AspeServer.Interface.ZMENY_DATUMU akce)
        {
            if (dA != 0 || dB != 0)
            {
                if (drrs != null && !POUZE_KONTROLA)
                {
                    int pocetVolnychDnuPreruseni = 0;

                    //pokud je prvek polozka, tak se musi posunout i prerusenia
                    if ((int)drrs["k_typ_uzlu"] == (int)moduly.STROM.POLOZKA && dsHarm.Tables.Contains("r_polozky_preruseni"))
                    {
                        // Only interruptions with typ_preruseni=1 move, and both their ends move
                        // by dA, so their calendar length stays the same.
                        foreach (DataRow dr in dsHarm.Tables["r_polozky_preruseni"].Select(string.Format("k_polozka={0} and typ_preruseni=1", drrs["k_vety"])))
                        {
                            //zmena datumu preruseni
                            DateTime Od, Do;
                            VratDatumyPreruseni(dr, out Od, out Do);
                            // They move under Pouze_Zahajeni or NaslednikZJKvuciPredchudci_zahj,
                            // or under any akce when both shifts are nonzero. An end-only move
                            // leaves them where they are.
                            if (akce == AspeServer.Interface.ZMENY_DATUMU.Pouze_Zahajeni ||
                                akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_zahj)
                            {
                                dr["Od"] = Od.AddDays(dA);
                                dr["Do"] = Do.AddDays(dA);
                            }
                            else if (dA != 0 && dB != 0)
                            {
                                dr["Od"] = Od.AddDays(dA);
                                dr["Do"] = Do.AddDays(dA);
                            }
                        }
                        // Counts the working days of every interruption of the item, of any type,
                        // after the move above. The sum is taken off the item's working days
                        // below.
                        foreach (var dr in dsHarm.Tables["r_polozky_preruseni"].Select(string.Format("k_polozka={0}", drrs["k_vety"])))
                        {
                            DateTime Od, Do;
                            VratDatumyPreruseni(dr, out Od, out Do);
                            pocetVolnychDnuPreruseni += AspeSpravce.Kalendar.PocetPracovnichDni(Od, Do);
                        }
                    }

                    //pokud je prvek polozka, tak se musi upravit i pocet_dnu
                    if ((int)drrs["k_typ_uzlu"] == (int)moduly.STROM.POLOZKA)
                    {

                        #region update polozky
                        DataRow dr = VratRadek(drrs);

                        // Working days of the shifted interval zah+dA to dok+dB.
                        int pocetPracovnichDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah.AddDays(dA), dok.AddDays(dB));

                        //nastaveni poctu dnu. Pokud je rozpoctovana polozka vyse jak 2. urovni, chyti se ten cil
                        //u tohoto rozpoctu se bude prepocitavat vse podle pomeru rapotovky a vypoctu
                        //v pripade delsi caasove osy take
                        pocetPracovnichDnu = pocetPracovnichDnu - pocetVolnychDnuPreruseni;
                        // A floor of one keeps the division below defined. Example: 10 working
                        // days minus 12 interruption days gives -2, which is stored as 1.
                        if (pocetPracovnichDnu <= 0)
                        {
                            pocetPracovnichDnu = 1;
                        }
                        // produktivita is mnozstvi per working day: 120 over 8 days gives 15. It
                        // is passed to PosunKalkulace whether or not it is stored.
                        decimal norma = (decimal)dr["mnozstvi"], produktivita = norma / pocetPracovnichDnu;

                        dr["pocet_dnu"] = pocetPracovnichDnu;//skutecny pocet dnu
                        //pokud se provadi sinhronizace
                        if (TypVarianty == (int)AspeServer.Interface.TYP_VAR.BASELINE)
                        {//pokud se nemeni pocet dnu (pouze pri sinhronizaci), jinak se nema na co polozkovat
                            // Only a BASELINE variant stores the new productivity; pocet_dnu is
                            // stored for every variant.
                            dr["produktivita"] = produktivita;
                        }

                        decimal materialKoef;
                        materialKoef = 0;
                        //vytahneme koeficienty pro material
                        DataRow[] drSubdr = dsHarm.Tables["r_polozky_subd"].Select("k_typ_pkv is null AND k_polozka = " + (int)drrs["k_vety"]);
                        foreach (DataRow dr1 in drSubdr)
                        {
                            materialKoef += (decimal)dr1["procento"];
                        }
                        norma = norma * (materialKoef / 100);
                        #endregion

                        #region posun pomocnych_cinnosti
                        // Only rows with null k_predch are started here; PosunKalkulace walks
                        // their children itself.
                        DataRow[] drPKV = dsHarm.Tables["r_polozky_kalk"].Select("k_predch is null AND k_polozka = " + (int)drrs["k_vety"]);

                        // Each call gets the unshifted zah and dok both as item dates and as
                        // parent dates, plus the scaled norma as the item quantity and
                        // produktivita.
                        foreach (DataRow dr1 in drPKV)
                        {
                            //posun a oprava pkv + potomku
                            PosunKalkulace(dr1, dr, dA, dB, zah, dok, zah, dok, norma, produktivita);
                        }
                        #endregion
                    }

                    #region posun popisu
                    // Descriptions attach to any node type through k_strom = kod.
                    DataRow[] drsPopisy = dsHarm.Tables["r_popisy"].Select("k_strom =" + (int)drrs["kod"]);
                    foreach (DataRow dr in drsPopisy)
                    {
                        DateTime datPopisu = (DateTime)dr["datum"];
                        // Start moved later with the end fixed: a description before the new start
                        // is pulled onto it, and later ones stay.
                        if (dA > 0 && dB == 0 && zah.AddDays(dA) > datPopisu)
                        {
                            dr["datum"] = zah.AddDays(dA);
                        }
                        else if (dA == 0 && dB < 0 && dok.AddDays(dB) < datPopisu)
                        {
                            // End moved earlier with the start fixed: a description after the new
                            // end is pulled back onto it.
                            dr["datum"] = dok.AddDays(dB);
                        }
                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_dok ||
                                 akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_dok)
                        {
                            // Otherwise, for _dok actions the date moves with dB but not before
                            // the new start. Example: dB -5 on a date 3 days after the new start
                            // puts it on the new start.
                            if (datPopisu.AddDays(dB) < zah.AddDays(dA))
                            {
                                dr["datum"] = zah.AddDays(dA);
                            }
                            else
                            {
                                dr["datum"] = datPopisu.AddDays(dB);
                            }
                        }
                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikZJKvuciPredchudci_zahj ||
                                 akce == AspeServer.Interface.ZMENY_DATUMU.NaslednikDDvuciPredchudci_zahj)
                        {
                            // For _zahj actions the date moves with dA but not past the new end.
                            // Any other combination leaves descriptions alone.
                            if (datPopisu.AddDays(dA) > dok.AddDays(dB))
                            {
                                dr["datum"] = dok.AddDays(dB);
                            }
                            else
                            {
                                dr["datum"] = datPopisu.AddDays(dA);
                            }
                        }
                    }
                    #endregion

                    # region vytvoření nového rozpisu
                    if ((int)drrs["k_typ_uzlu"] == (int)moduly.STROM.POLOZKA && dsHarm.Tables.Contains("r_polozky_rozpis"))
                    {
                        // Each dated breakdown row keeps its working-day offset from the start,
                        // now counted from zah+dA. Example: a date whose PocetPracovnichDni from
                        // zah is 5 becomes VratDokonceni(zah+dA, 5). A count of 0 or less goes
                        // through VratZahajeni with the negated count.
                        foreach (DataRow dr in dsHarm.Tables["r_polozky_rozpis"].Select(string.Format("k_polozka={0} and datum is not null", drrs["k_vety"])))
                        {
                            // The date passes through OrezDatum before counting.
                            DateTime datum = AspeSpravce.Kalendar.OrezDatum((DateTime)dr["datum"]);
                            int pocet_dnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, datum);
                            if (pocet_dnu > 0)
                            {
                                dr["datum"] = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA), pocet_dnu);
                            }
                            else
                            {
                                dr["datum"] = AspeSpravce.Kalendar.VratZahajeni(zah.AddDays(dA), -pocet_dnu);
                            }
                        }
                    }
                    #endregion
                }
            }
        }

		#endregion
    
        #region metody na posun pomocných činností výstupu - teoreticky pro jakýkoliv prvek
        /// <summary>
        /// Moves one calculation row. It finds the row's window from odstup and its parent's dates,
        /// then totals its quantity and the part falling on or before dat_uzaverky. Depending on
        /// which shifts are nonzero, it then resets the row, respreads the open remainder up to the
        /// new item end, or remaps the breakdown onto a moved window. Breakdown rows are added
        /// through dsHarmAdd or copied to dsHarmDelete and deleted. Children are visited
        /// recursively when odstupVip is set.
        /// </summary>
        private void PosunKalkulace(DataRow drPKV, DataRow drPR, int dA, int dB, DateTime zahPR, DateTime dokPR,
            DateTime zahPKVp, DateTime dokPKVp, decimal mnPR, decimal prPR)
        {
            decimal materVyse;
            materVyse = 0;
            decimal materDen;
            materDen = 0;
            decimal jenNaDen;
            jenNaDen = 0;
            int pocetDnu = 0;
            int pocetDnuUl = 0;
            bool uzaverka = false;
            ArrayList pkvRozpis = new ArrayList();
            DateTime zahPomPKV, dokPomPKV;

            // faktor, norma, typ_vykon and kod are cast directly; only odstup tolerates DBNull,
            // which it reads as 0.
            decimal faktor = (decimal)drPKV["faktor"];
            decimal norma = (decimal)drPKV["norma"];
            byte typPKV = (byte)drPKV["typ_vykon"];
            //U novÈ PKV se nìkdy hosùka odstup na nullable(nejsem si ale jistej)). a nebude se to takhle u každýho parametru sekat.
            int odstup = drPKV["odstup"] == DBNull.Value ? 0 : (int)drPKV["odstup"];
            int kodPKV = (int)drPKV["kod"];

            // Children are the rows whose k_predch is this row's kod. The old breakdown is read in
            // poradi order, one row per calendar day from the window start.
            DataRow[] drDeti = dsHarm.Tables["r_polozky_kalk"].Select("k_predch = " + kodPKV);
            DataRow[] drOldPKVRozpis = dsHarm.Tables["r_polozky_kalk_rozpis"].Select("k_polozka_kalk = " + kodPKV, "poradi");

            // Without a breakdown, a top-level row runs from item start plus odstup to item end. A
            // child starts at the later of that date and its parent's start, and ends with its
            // parent.
            if (drOldPKVRozpis.Length == 0)
            {
                //pokud nema pkv rozpis, nastavi se na bezny rozpis polozky}

                //datum zacatku teto pkv a konec polozky, nebo pokud je pkv navazana
                //datumy polozky nebo otce pkv pokud je navazana
                if (drPKV["k_predch"] == DBNull.Value)
                {
                    zahPomPKV = zahPR.AddDays(odstup);
                    dokPomPKV = dokPR;
                }
                else
                {
                    if ((zahPR.AddDays(odstup)) > zahPKVp)
                        zahPomPKV = zahPR.AddDays(odstup);
                    else
                        zahPomPKV = zahPKVp;
                    dokPomPKV = dokPKVp;
                }
            }
            else
            {
                //byl by i v pomoc. cinnostech, ktere maji rozpis. Jsou tam , zbytecne
                //to sou ty posledni :-)
                zahPomPKV = zahPR.AddDays(odstup);
                // With a breakdown, the window lasts one calendar day per row: odstup 2 and 5 rows
                // give zahPR+2 through zahPR+6.
                dokPomPKV = zahPR.AddDays(odstup + drOldPKVRozpis.Length - 1);
            }

            pocetDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zahPomPKV, dokPomPKV);

            // A window ending no later than the day after dat_uzaverky is left untouched, and its
            // children are not visited.
            if (dokPomPKV <= dat_uzaverky.AddDays(1))
            {
                //je to uzavrene, mozna by slo nastavit i zelenou, ale nechame to tak
                return;
            }

            // A window starting on or before dat_uzaverky is partly closed; pocetDnuUl counts its
            // working days up to that date.
            if (zahPomPKV <= dat_uzaverky)
            {
                uzaverka = true;
                pocetDnuUl = AspeSpravce.Kalendar.PocetPracovnichDni(zahPomPKV, dat_uzaverky);
            }
            // materVyse sums every breakdown row. materDen sums only rows whose day (window start
            // plus index) is on or before dat_uzaverky.
            if (drOldPKVRozpis.Length > 0)
            {
                //opraveny rozpis
                for (int i = 0; i < drOldPKVRozpis.Length; i++)
                {
                    decimal j = (decimal)drOldPKVRozpis[i]["mnozstvi"];
                    if (uzaverka)
                    {
                        if (zahPomPKV.AddDays(i) <= dat_uzaverky)
                        {
                            materDen += j;
                        }
                    }
                    materVyse += j;
                }
            }
            else
            {
                //bezny rozpis
                if (typPKV == 0)
                {
                    // Without a breakdown, the total comes from the formula for typ_vykon.
                    // Example: faktor 2, norma 3 and mnPR 10 give 60 for type 0 and about 6.67
                    // otherwise. norma 0 gives 0 for the second form.
                    materVyse = faktor * norma * mnPR;
                }
                else
                {
                    if (norma == 0)
                    {
                        materVyse = 0;
                    }
                    else
                    {
                        materVyse = (faktor / norma) * mnPR;
                    }
                }

                // jenNaDen spreads the total over the window's working days and stays 0 when there
                // are none. Example: 60 over 6 days gives 10, and 2 closed days make materDen 20.
                if (pocetDnu != 0 && pocetDnu > 0)
                {
                    jenNaDen = materVyse / pocetDnu;
                }
                materDen = jenNaDen * pocetDnuUl;
            }
            #region otestovano

            // zmena and posun pick the branch below, odstupVip1 triggers respreading, and
            // odstupVip triggers the recursion into children.
            bool zmena = false,
                 odstupVip = false, odstupVip1 = false,
                 posun = false;
            // Start-only shift: a window starting before the new item start is reset. Otherwise
            // odstup drops by dA, so the window keeps its calendar start. Example: odstup 5 and dA
            // 2 give 3, and zahPR+2+3 equals the old zahPR+5.
            if (dA != 0 && dB == 0)
            {
                if (zahPomPKV < zahPR.AddDays(dA))
                {
                    zmena = true;
                }
                else
                {
                    odstupVip = true;
                    odstup = odstup - dA;
                    drPKV["odstup"] = odstup;
                }
            }
            else if (dA == 0 && dB != 0)
            {
                // End-only shift: a window ending after the new item end is reset when it has no
                // closed days and respread otherwise. A window inside the new end is left alone.
                if (dokPomPKV > dokPR.AddDays(dB))
                {
                    if (pocetDnuUl == 0) // Výstup je celý v uzávìrce, je nìkdy tohle nutné testovat?
                    {
                        zmena = true;
                    }
                    else
                    {
                        odstupVip1 = true;
                    }
                }
            }
            else if (dA != 0 && dB != 0)
            {
                // Any change of both dates is handled as a move of the whole window.
                posun = true;
            }

            if (zmena)
            {
                odstupVip = true;

                // Reset without closed days: the daily quantity is cleared. odstup becomes 0, or,
                // when the item starts on or before dat_uzaverky, the day after that date.
                // Example: dat_uzaverky 3 days after zahPR gives odstup 4. A reset with closed
                // days only marks the children for visiting.
                if (pocetDnuUl <= 0)
                {
                    drPKV["mnozstvi_dny"] = DBNull.Value;
                    drPKV["odstup"] = 0;
                    if (zahPR <= dat_uzaverky)
                        drPKV["odstup"] = VratRozdilVeDnech(dat_uzaverky, zahPR) + 1;
                    //smazani rozpisu v db (nejde opravit)
                    foreach (DataRow drOldDel in drOldPKVRozpis)
                    {
                        // Each row is copied into dsHarmDelete before Delete is called on the
                        // original.
                        dsHarmDelete.Tables["r_polozky_kalk_rozpis"].ImportRow(drOldDel);
                        drOldDel.Delete();
                    }
                }
            }

            if (odstupVip1) //pokud se zmenil odstup (a lze vypocitat novy posun) 
            // nebo se zmenil konec PKV kvuli prekroceni konce polozky(/predchudce)
            {
                odstupVip = true;
                // Working days from the close date to the new item end, minus one because the
                // close date itself is counted. Example: 11 working days gives 10 open days for
                // the rest of the quantity. At least one day is kept so the division below works.
                int poc = AspeSpravce.Kalendar.PocetPracovnichDni(dat_uzaverky, dokPR.AddDays(dB)) - 1;
                if (poc <= 0)
                {
                    poc = 1;
                }
                // Open quantity spread over the open days. Example: materVyse 60, materDen 20 and
                // poc 8 give 5 per day.
                decimal novyDenniRozpis = ((materVyse - materDen) / poc);
                /*  poèítá se poslední den uzávìrky + zbytek rozpoètované polozky
                 *  takže to jakoby zužuje interval, jako bý uzávìrka trvala déle
                 */
                DateTime datum = zahPomPKV;
                bool prvni = true;
                // Builds a new breakdown from the window start to the new item end. Free days
                // before the first working day raise odstup instead of adding entries, and later
                // free days add 0. Working days up to dat_uzaverky get jenNaDen, and later ones
                // get the new daily value. Example: a window opening on two free days raises
                // odstup by 2.
                if (drOldPKVRozpis.Length == 0)
                {
                    for (; datum <= dokPR.AddDays(dB); datum = datum.AddDays(1))
                    {
                        //Potreba vytvorit rozpis
                        if (AspeSpravce.Kalendar.JeVolnyDen(datum))
                        {
                            if (prvni)
                            {
                                odstup = odstup + 1;
                            }
                            else
                            {
                                pkvRozpis.Add(0m);
                            }
                        }
                        else
                        {
                            prvni = false;
                            if (datum <= dat_uzaverky)
                                pkvRozpis.Add(jenNaDen);
                            else
                                pkvRozpis.Add(novyDenniRozpis);
                        }
                    }
                    drPKV["odstup"] = odstup;
                    VytvorRozpis(drOldPKVRozpis, pkvRozpis, kodPKV);
                }
                else
                {
                    // Rewrites an existing breakdown: each day up to dat_uzaverky copies the next
                    // old quantity by index, later free days get 0, and later working days get the
                    // new daily value.
                    int iter = 0;
                    for (; datum <= dokPR.AddDays(dB); datum = datum.AddDays(1))
                    {
                        //opravit rozpis
                        if (datum <= dat_uzaverky)
                        {
                            // Closed days copy their old quantities one by one.
                            pkvRozpis.Add((decimal)drOldPKVRozpis[iter]["mnozstvi"]);
                            iter++;
                        }
                        else if (AspeSpravce.Kalendar.JeVolnyDen(datum))
                        {
                            pkvRozpis.Add(0m);
                        }
                        else
                        {
                            pkvRozpis.Add(novyDenniRozpis);
                        }
                    }
                    VytvorRozpis(drOldPKVRozpis, pkvRozpis, kodPKV);
                }
            }

            if (posun)
            {
                odstupVip = true;
                DateTime pomZahPomPKV;
                // pomPocetDnu measures the window's offset from the item start in working days,
                // using PocetPracovnichDniMeziZahajenimi.
                int pomPocetDnu = AspeSpravce.Kalendar.PocetPracovnichDniMeziZahajenimi(zahPR, zahPomPKV);
                /*  èíµÞµ	Poèítá rozdíl datového pole délek posouvaného prvku a nastavenou/doèasnou délkou 
                 * prvku výstupu, zjistuje následující pracovní den po zahájení a posouvá se o dané dny 
                 * v závislosti na rozdílu délek, v novém datovém poli.:).
               */
                pomZahPomPKV = zahPR.AddDays(dA);
                // With a nonzero odstup, the walk steps day by day from the new item start,
                // counting down on working days. It stops on a working day once the count is 1 or
                // less. Example: a count of 3 and no free days stop two days after the new start,
                // so odstup becomes 2. With odstup 0, the window starts at the new item start.
                if (odstup != 0)
                {
                    while (AspeSpravce.Kalendar.JeVolnyDen(pomZahPomPKV) ||
                           pomPocetDnu > 1)
                    {
                        //hledam nejblizsi pracovni den
                        if (!AspeSpravce.Kalendar.JeVolnyDen(pomZahPomPKV))
                            pomPocetDnu = pomPocetDnu - 1;
                        pomZahPomPKV = pomZahPomPKV.AddDays(1);
                    }
                    drPKV["odstup"] = VratRozdilVeDnech(pomZahPomPKV, zahPR.AddDays(dA));
                }
                //opravit rozpis v pripade prodlouzeni
                if (drOldPKVRozpis.Length > 0)
                {
                    // Lays the old quantities onto the new window: free days get 0, and each
                    // working day takes the old row for the next working day of the old window.
                    // That row is indexed by its calendar offset from the old start, and days past
                    // the old rows get 0.
                    pomPocetDnu = 0;
                    DateTime Datum = zahPomPKV;
                    for (DateTime iter = pomZahPomPKV; iter <= dokPR.AddDays(dB); iter = iter.AddDays(1))
                    {
                        if (AspeSpravce.Kalendar.JeVolnyDen(iter))
                        {
                            pkvRozpis.Add(0m);
                        }
                        else
                        {
                            while (AspeSpravce.Kalendar.JeVolnyDen(Datum))
                            {
                                Datum = Datum.AddDays(1);
                                pomPocetDnu = pomPocetDnu + 1;
                            }
                            if (pomPocetDnu < drOldPKVRozpis.Length)
                                pkvRozpis.Add((decimal)drOldPKVRozpis[pomPocetDnu]["mnozstvi"]);
                            else
                                pkvRozpis.Add(0m);

                            Datum = Datum.AddDays(1);
                            pomPocetDnu = pomPocetDnu + 1;
                        }
                    }
                    VytvorRozpis(drOldPKVRozpis, pkvRozpis, kodPKV);
                }
            }

            if (odstupVip)
            {
                // Children use this row's window, as computed before the changes above, as their
                // parent dates, with the same shifts and item values.
                foreach (DataRow drPomPKVp in drDeti)
                {
                    PosunKalkulace(drPomPKVp, drPR, dA, dB, zahPR, dokPR, zahPomPKV, dokPomPKV, mnPR, prPR);
                }
            }
            #endregion
        }

        /// <summary>
        /// Aligns the old breakdown with the new list by index. Shared positions overwrite
        /// mnozstvi, extra entries become new dsHarmAdd rows with poradi i+1, and extra old rows
        /// are copied to dsHarmDelete and deleted. Example: 3 old rows and 5 entries update 3 rows
        /// and add poradi 4 and 5; 5 old rows and 3 entries update 3 rows and delete 2.
        /// </summary>
        private void VytvorRozpis(DataRow[] oldRozpis, ArrayList al, int kodPKV)
        {
            for (int i = 0; i < System.Math.Max(oldRozpis.Length, al.Count); i++)
            {
                if (i >= oldRozpis.Length)
                {//nevejdou se - prida se
                    if (i >= al.Count) break;
                    DataRow dr = dsHarmAdd.Tables["r_polozky_kalk_rozpis"].NewRow();
                    dr["poradi"] = i + 1;
                    // Entries are unboxed as decimal, so the list must hold decimal values such as
                    // 0m.
                    dr["mnozstvi"] = (decimal)al[i];
                    dr["k_polozka_kalk"] = kodPKV;
                    dsHarmAdd.Tables["r_polozky_kalk_rozpis"].Rows.Add(dr);
                }
                else
                {
                    if (i >= al.Count)
                    {
                        dsHarmDelete.Tables["r_polozky_kalk_rozpis"].ImportRow(oldRozpis[i]);
                        oldRozpis[i].Delete();
                    }
                    else
                    {
                        oldRozpis[i]["mnozstvi"] = (decimal)al[i];
                    }
                }
            }
        }
        #endregion

        # region ProcistiDatumyVsechNasledniku
        /// <summary>
        /// Drops and re-adds zahajeni_new and dokonceni_new on r_zakazky_var, r_etapy_var and
        /// r_polozky, and datum_new on r_milniky, so every row starts with DBNull there. These are
        /// the columns UpdateDatumy writes and VratDatumMilniku reads.
        /// </summary>
        private void ProcistiDatumyVsechNasledniku(DataRow drrs)
        {
            //vyčištění datumů v tabulkách pro úpravu těchto datumů ve variantách
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("zahajeni_new");
            dsHarm.Tables["r_zakazky_var"].Columns.Add("zahajeni_new", typeof(System.DateTime));
            if (dsHarm.Tables["r_zakazky_var"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_zakazky_var"].Columns.Remove("dokonceni_new");
            dsHarm.Tables["r_zakazky_var"].Columns.Add("dokonceni_new", typeof(System.DateTime));

            if (dsHarm.Tables["r_etapy_var"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_etapy_var"].Columns.Remove("zahajeni_new");
            dsHarm.Tables["r_etapy_var"].Columns.Add("zahajeni_new", typeof(System.DateTime));
            if (dsHarm.Tables["r_etapy_var"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_etapy_var"].Columns.Remove("dokonceni_new");
            dsHarm.Tables["r_etapy_var"].Columns.Add("dokonceni_new", typeof(System.DateTime));

            if (dsHarm.Tables["r_polozky"].Columns.Contains("zahajeni_new"))
                dsHarm.Tables["r_polozky"].Columns.Remove("zahajeni_new");
            dsHarm.Tables["r_polozky"].Columns.Add("zahajeni_new", typeof(System.DateTime));
            if (dsHarm.Tables["r_polozky"].Columns.Contains("dokonceni_new"))
                dsHarm.Tables["r_polozky"].Columns.Remove("dokonceni_new");
            dsHarm.Tables["r_polozky"].Columns.Add("dokonceni_new", typeof(System.DateTime));

            //datum_new v r_milniky
            if (dsHarm.Tables["r_milniky"].Columns.Contains("datum_new"))
                dsHarm.Tables["r_milniky"].Columns.Remove("datum_new");
            dsHarm.Tables["r_milniky"].Columns.Add("datum_new", typeof(System.DateTime));
        }
        #endregion

        # region metody pro update datumu a uzaverek variant
 /// <summary>
 /// Writes the shifted dates of one element. For r_strom or r_strom1 rows other than Rozpocet, the
 /// row from VratRadek gets its dates moved: the main columns only when docasne is false, the *_new
 /// columns always. It returns true, or false after an exception whose message goes to the console.
 /// Milestone rows move by dA only and return false. Rozpocet rows move datum by dA only when
 /// DATUMY_NUTNE is off and return true, or false on an exception.
 /// </summary>
 private bool UpdateDatumy(DataRow drrs,int dA,int dB,bool docasne)
        {
            bool vratit=false;
            //KONTROLA TYPU PRVKU - uloží nové datumy
            if (drrs.Table.TableName == "r_strom" || drrs.Table.TableName == "r_strom1")
            {
                if ((int)drrs["k_typ_uzlu"] != (int)AspeSdilene.Enums.TYP_UZLU.Rozpocet)
                {
                    DataRow dr = VratRadek(drrs);
                    try
                    {
                        string datum_zahajeni;
                        string datum_dokonceni;
                        // DATUMY_NUTNE picks the zah_nutne/dok_nutne pair instead of
                        // zahajeni/dokonceni.
                        if (DATUMY_NUTNE)
                        {
                            datum_zahajeni = "zah_nutne";
                            datum_dokonceni = "dok_nutne";
                        }
                        else
                        {
                            datum_zahajeni = "zahajeni";
                            datum_dokonceni = "dokonceni";
                        }
                        DateTime noveZ = ((DateTime)dr[datum_zahajeni]).AddDays(dA), 
                            noveD = ((DateTime)dr[datum_dokonceni]).AddDays(dB);
                        //UPDATE DATA V DATASETU - nové datumy se vypočetou pokud se nejedná o dočasné datumy - jako sinhronizace...
                        if (!docasne)
                        {
                            dr[datum_zahajeni] = noveZ;
                            dr[datum_dokonceni] = noveD;
                        }
                        // The *_new columns get the shifted values after OrezDatum; the main
                        // columns get them as computed.
                        dr["zahajeni_new"] = AspeSdilene.Kalendar.Instance.OrezDatum(noveZ);
                        dr["dokonceni_new"] = AspeSdilene.Kalendar.Instance.OrezDatum(noveD);
                        vratit = true;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    return vratit;
                }
            }
            if (drrs.Table.TableName == "r_milniky")
            {
                // A milestone shifts from datum_new when it is set, so repeated calls add up:
                // datum D with dA 2 gives D+2, and a later call with dA 1 gives D+3.
                DateTime pom_datum = drrs["datum_new"] != DBNull.Value ? (DateTime)drrs["datum_new"] : (DateTime)drrs["datum"];
                
                if (!docasne)
                {
                    drrs["datum_new"] = pom_datum.AddDays(dA);
                    drrs["datum"] = pom_datum.AddDays(dA);
                }
                else
                {
                    drrs["datum_new"] = pom_datum.AddDays(dA);
                }
            }
            else if ((int)drrs["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.Rozpocet)
            {
                DataRow dr = VratRadek(drrs);
                try
                {
                    if (!DATUMY_NUTNE)
                    {
                        DateTime noveD = ((DateTime)dr["datum"]).AddDays(dA);
                        if (!docasne)
                        {
                            dr["datum"] = noveD;
                        }
                        dr["datum_new"] = noveD;
                    }
                    vratit = true;
                }
                catch
                {
                }
            }
            return vratit;
		}
        #endregion

		# region prosun nasledniku přes zaobalující struktury
        /// <summary>
        /// Runs usp_PosunObecnyObjekt with four values: this element, a day count dnu, a zero third
        /// parameter, and the KodVety of the nearest enclosing Varianta found by walking Parent. It
        /// then refills retKodR_strom with VratKodyNaslednikuRStromu. The returned list is the
        /// field itself, so a list from an earlier call is cleared and refilled by the next one.
        /// </summary>
        public ArrayList PosunObecnyObjektSeZachStruktury(int dnu)
        {
            string procedura = "usp_PosunObecnyObjekt";
            // Values are set by index, so they follow the parameter order that VratStoredParams
            // returns.
            SqlParameter[] sqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procedura);
            sqlParametry[0].Value = KodRStrom;
            sqlParametry[1].Value = dnu;
            sqlParametry[2].Value = 0;
            AspeServer.Interface.IPrvek pom = (AspeServer.Interface.IPrvek)this;
            while (pom.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
            {
                pom = pom.Parent;
            }
            if (pom != null)
            {
                sqlParametry[3].Value = ((AspeServer.Interface.IRstrom)(AspeServer.Interface.IVarianta)pom).KodVety;//k_varianta
            }
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(procedura, sqlParametry);

            retKodR_strom.Clear();

            foreach (int item in VratKodyNaslednikuRStromu())
            {
                retKodR_strom.Add(item);
            }
            return retKodR_strom;
        }
		#endregion
        # region pomocné metody

    /// <summary>
    /// Whole days from b to a, negative when a is earlier. TimeSpan.Days drops the fraction toward
    /// zero, so 1.5 days gives 1 and -1.5 gives -1.
    /// </summary>
    private int VratRozdilVeDnech(DateTime a, DateTime b)
    {
        return (a - b).Days;
    }

    /// <summary>
    /// With a null row, both dates are DateTime(1,1,1) and the result is false. Otherwise datum_puv
    /// is datum, and datum is datum_new when that is set; true is returned only in that case.
    /// </summary>
    private bool VratDatumMilniku(DataRow dr, out DateTime datum_puv, out DateTime datum)
    {
        bool zmenit=false;
        datum = datum_puv=new DateTime(1, 1, 1);
        if (dr != null)
        {
            datum = datum_puv = (DateTime)dr["datum"];
            if (dr["datum_new"] != DBNull.Value)
            {
                datum = (DateTime)dr["datum_new"];
                zmenit = true;
            }
        }
        return zmenit;
    }

        # endregion
    }
}

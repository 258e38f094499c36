/*
 * Checks a requested change to a schedule element's dates against the harmonogram rules held in
 * dsHarm. Where a rule forbids the change, it shrinks it; it also pushes the change on to related
 * elements. The change travels as two day offsets passed by ref, dA for the start and dB for the
 * end, so each check can cut them down before the next one runs. KontrolaAZmena2 applies, in
 * order, the closing-date check, the ZP check, clamps against a parent item, interruptions and
 * milestones, then the links in r_vazby, calling itself for linked neighbours before writing dates
 * and the drawing term. The fields KOD_PRVKU_KTERY_SE_ZMENIL, NEPOSOUVAT_PREZ_VAZBY,
 * POUZE_KONTROLA, DATUMY_NUTNE and dat_uzaverky steer these steps across the recursive calls.
 */
using AspeSdilene.Enums;
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using NLog;
using AspeServer.Interface;
using AspeShared;
using System.Data;
using AspeSdilene;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída obsahující metody na zpracování operací nad harmonogramem
    /// </summary>
    public abstract partial class Trida : RemotingObject, IPrvekHarmonogram
    {
        /// <summary>
        /// Returns true only when the row is the element recorded in KOD_PRVKU_KTERY_SE_ZMENIL and
        /// a nonzero shift arrives for it; every other exit returns false. The recursive calls
        /// below treat true as "skip this link or milestone", so a chain that leads back to the
        /// element being edited stops there instead of shifting it again. zah and dok are the row's
        /// current dates, and dA and dB come back as the shifts that survived every check.
        /// VratRozdilVeDnech(a, b) is used throughout as the day offset that takes b to a.
        /// </summary>
        private bool KontrolaAZmena2(DataRow drrs, ref int dA, ref int dB, DateTime zah, DateTime dok, ZMENY_DATUMU akce)
        {
            // AZADNY means no change is requested, so nothing is checked or written.
            if (akce == ZMENY_DATUMU.AZADNY)
                return false;

            // Recursion guard: reaching the element that started the change, with a real shift,
            // ends this branch of the propagation.
            if(KOD_PRVKU_KTERY_SE_ZMENIL > 0)
            {
                if(!(dA == 0 && dB == 0))
                {
                    if ((int)drrs["kod"] == KOD_PRVKU_KTERY_SE_ZMENIL)
                    {
                        return true;
                    }
                }
            }

            // zmenil decides whether the closing-date check runs. A branch whose start is exactly
            // the day after dat_uzaverky, while z_zjist_prot has no rows, skips that check. Near
            // the end of the method, such a branch gets its own closing date moved to follow its
            // new start.
            bool zmenil = true;
            if ((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.VETEV)
            {
                zmenil = true;
                if (zah == dat_uzaverky.AddDays(1) && dsHarm.Tables["z_zjist_prot"].Rows.Count == 0)
                {
                    zmenil = false;
                }
            }
            // With DATUMY_NUTNE set, the closing-date check is off for every row.
            if (!DATUMY_NUTNE & zmenil)
                ZkontrolujDatumUzaverky(ref dA, ref dB, zah, dok, akce);
            // Runs for every row type, after the closing-date check, so it sees the shifts already
            // cut by that check.
            ZkontrolujVuciZP(drrs, ref dA, ref dB, zah, dok, akce);

            switch ((int)drrs["k_typ_uzlu"])
            {
                // An item nested under another item must stay inside that parent's dates. A break
                // leaves the type switch with the clamped shifts and goes on to the link pass.
                case (int)TYP_UZLU.POLOZKA:
                    if ((int)dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"])["k_typ_uzlu"] == (int)TYP_UZLU.POLOZKA)
                    {
                        DateTime zah_old, dok_old;
                        VratDatumyPredchudce(drrs, out zah_old, out dok_old);
                        // Entering a start offset: the start may not move before the parent's
                        // start, so dA is reduced until the start lands on it.
                        if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD && zah.AddDays(dA) < zah_old)
                        {
                            dA = VratRozdilVeDnech(zah_old,zah);
                            break;
                        }
                        // Entering an end offset: the end may not move past the parent's end.
                        if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_DO && dok.AddDays(dB) > dok_old)
                        {
                            dB = VratRozdilVeDnech(dok_old,dok);
                            break;
                        }
                        if (akce == ZMENY_DATUMU.POSUN_DATUMU_OD || akce == ZMENY_DATUMU.POSUN_DATUMU_DO
                            || akce == ZMENY_DATUMU.DATUMY || akce == ZMENY_DATUMU.PRUMER)
                        {
                            // Moving earlier past the parent's start: the start is pinned to the
                            // parent's start and the end is recomputed from it with the same
                            // working-day count, so the item keeps its duration. Example: the
                            // parent starts on day 8 and the item spans days 10 to 14 and is asked
                            // to move by −5. Day 5 is too early, so dA becomes −2 and dB is set to
                            // reach the end found from day 8.
                            if (dA < 0 && zah.AddDays(dA) < zah_old)
                            {
                                dA = VratRozdilVeDnech(zah_old,zah);
                                int PocetPracDniProdlouzene = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                DateTime z_nove = zah.AddDays(dA);
                                DateTime d_nove = AspeSpravce.Kalendar.VratDokonceni(z_nove, PocetPracDniProdlouzene);
                                dA = VratRozdilVeDnech(z_nove,zah);
                                dB = VratRozdilVeDnech(d_nove, dok);
                                break;
                            }
                            // Mirror case for moving later past the parent's end: the end is
                            // pinned to the parent's end and the start is found backwards from it
                            // with VratZahajeni over the same working-day count.
                            if (dA > 0 && dok.AddDays(dB) > dok_old)
                            {
                                dB = VratRozdilVeDnech(dok_old,dok);
                                int PocetPracDniProdlouzene = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                DateTime d_nove = dok.AddDays(dB);
                                DateTime z_nove = AspeSpravce.Kalendar.VratZahajeni(d_nove, PocetPracDniProdlouzene);
                                dA = VratRozdilVeDnech(z_nove, zah);
                                dB = VratRozdilVeDnech(d_nove, dok);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Items whose parent is not an item are checked against their
                        // interruptions instead.
                        ZkontrolujVuciPreruseni(drrs, ref dA, ref dB, zah, dok, akce);
                    }
                    break;
                // A milestone whose typ_pozice is PRED is not moved here: both shifts are zeroed
                // and nothing is written. Other milestone positions fall through to the link pass.
                case (int)TYP_UZLU.MILNIK:
                    if ((byte)VratRadek(drrs)["typ_pozice"] != (byte)MILNIK_TYP.PRED)
                        break;
                    dA = 0;
                    dB = 0;
                    return false;
            }
            // Link pass for items, places and milestones with a nonzero shift. The row can be the
            // source of a link, in which case its successors may be pushed, or the target, in
            // which case its predecessors may be pulled or may limit it.
            if (((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.POLOZKA ||
                (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.MISTO ||
                (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.MILNIK) &&
                !(dA == 0 && dB == 0))
            {
                // The filter matches links in either direction. A link whose source is this row is
                // handled on the source side below.
                foreach (DataRow drrv in dsHarm.Tables["r_vazby"].Select(String.Format("k_strom_od = {0} or k_strom_do = {0}",
                    (int)drrs["kod"])))
                {
                    // odstup is the link's lag in days; typ_vazby chooses which dates are
                    // compared.
                    int odstup = Convert.ToInt32(drrv["odstup"]);
                    byte typ_vazby = Convert.ToByte(drrv["typ_vazby"]);
                    int dA1 = 0;
                    if ((int)drrv["k_strom_od"] == (int)drrs["kod"])//predchudce
                    {
                        DataRow drrsnaslednika = dsHarm.Tables["r_strom"].Rows.Find((int)drrv["k_strom_do"]);
                        // While a branch or place is being moved as a whole, NEPOSOUVAT_PREZ_VAZBY
                        // holds its code. Both ends are walked up through k_predch until a branch
                        // or that node is reached, and a link with both ends under that node is
                        // skipped. The walk relies on every parent chain ending at a branch or at
                        // the marked node.
                        if (NEPOSOUVAT_PREZ_VAZBY > -1)
                        {
                            DataRow drrp = dsHarm.Tables["r_strom"].Rows.Find((int)drrsnaslednika["kod"]);
                            while ((int)drrp["k_typ_uzlu"] != (int)TYP_UZLU.VETEV && (int)drrp["kod"] != NEPOSOUVAT_PREZ_VAZBY)
                            {
                                drrp = dsHarm.Tables["r_strom"].Rows.Find((int)drrp["k_predch"]);
                            }
                            DataRow drrk = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["kod"]);
                            while ((int)drrk["k_typ_uzlu"] != (int)TYP_UZLU.VETEV && (int)drrk["kod"] != NEPOSOUVAT_PREZ_VAZBY)
                            {
                                drrk = dsHarm.Tables["r_strom"].Rows.Find((int)drrk["k_predch"]);
                            }
                            if (NEPOSOUVAT_PREZ_VAZBY == (int)drrk["kod"] && NEPOSOUVAT_PREZ_VAZBY == (int)drrp["kod"])
                            {
                                continue;
                            }
                        }

                        // Successors without a detail row or without readable dates are left
                        // alone.
                        DataRow drr = VratRadek(drrsnaslednika);
                        if (drr == null)
                            continue;
                        DateTime zahajeni, dokonceni;
                        if (!VratDatumy(drrsnaslednika, out zahajeni, out dokonceni))
                            continue;
                        switch (typ_vazby)
                        {
                            // Start compared with start: the shifted start plus the lag must not
                            // pass the successor's start. dA2 is how far the successor has to
                            // move. The successor is then checked recursively with that shift, and
                            // dA1 returns what it can actually take.
                            case 0:
                                if (zah.AddDays(dA + odstup) > zahajeni)
                                {
                                    int dA2 = VratRozdilVeDnech(zah.AddDays(dA + odstup), zahajeni);
                                    ZMENY_DATUMU akce1 = ZMENY_DATUMU.POSUN_DATUMU_OD;
                                    DateTime z_old, d_old;
                                    int dB1;
                                    VratDatumyPuvodni(drrsnaslednika, out z_old, out d_old);
                                    // The successor's requested dates are turned into a shift and
                                    // action against its original dates. dA2 keeps that request,
                                    // so a shortfall can be seen after the recursive call.
                                    PrepoctiDatumyNastavAkceAposuny(z_old, d_old, zahajeni.AddDays(dA2), dok, ref akce1, out dA1, out dB1);
                                    dA2 = dA1;
                                    if (KontrolaAZmena2(drrsnaslednika, ref dA1, ref dB1, zahajeni, dokonceni, akce1))
                                        continue;
                                    // The successor moved less than needed, so this row's start is
                                    // pulled back to the successor's new start minus the lag.
                                    // Example: zah is day 10, the lag is 2, the successor starts
                                    // on day 14 and dA is 5; 10+5+2 = 17 passes 14, so dA2 = 3. If
                                    // the successor takes only 1, dA1 becomes (14+1−2)−10 = 3.
                                    // With an end shift as well, only the two move actions
                                    // re-derive both shifts.
                                    if (dA2 > dA1)
                                    {
                                        dA1 = VratRozdilVeDnech(zahajeni.AddDays(dA1 - odstup), zah);
                                        if (dB == 0)
                                        {
                                            dA = dA1;
                                        }
                                        else if (dB > 0 && (akce == ZMENY_DATUMU.POSUN_DATUMU_OD ||
                                            akce == ZMENY_DATUMU.POSUN_DATUMU_DO))
                                        {
                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA1), dok, ref akce, out dA, out dB);
                                        }
                                    }
                                }
                                break;
                            case 1:
                                // End compared with start: the day after the shifted end, plus the
                                // lag, must not pass the successor's start. Example: dok is day
                                // 20, the lag is 0, the successor starts on day 21 and dB = 3.
                                // Since 20+3+0+1 = 24 passes 21, the successor is asked to move 3
                                // days.
                                if (dok.AddDays(dB + odstup + 1) > zahajeni)
                                {
                                    int dB2 = VratRozdilVeDnech(dok.AddDays(dB + odstup + 1), zahajeni);
                                    ZMENY_DATUMU akce1 = ZMENY_DATUMU.POSUN_DATUMU_OD;
                                    DateTime z_old, d_old;
                                    int dB1;
                                    VratDatumyPuvodni(drrsnaslednika, out z_old, out d_old);
                                    PrepoctiDatumyNastavAkceAposuny(z_old, d_old, zahajeni.AddDays(dB2), dok, ref akce1, 
                                        out dA1, out dB1);
                                    dB2 = dA1;
                                    if (KontrolaAZmena2(drrsnaslednika, ref dA1, ref dB1, zahajeni, dokonceni, akce1))
                                        continue;
                                    // Shortfall: the end is pulled back to the day before the
                                    // successor's new start, minus the lag. In the example, if the
                                    // successor takes only 1 day, dB2 = (21+1−1−0)−20 = 1. If the
                                    // start also moves later under a move action, the start is
                                    // recomputed backwards from the new end with the row's
                                    // working-day count.
                                    if (dB2 > dA1)
                                    {
                                        dB2 = VratRozdilVeDnech(zahajeni.AddDays(dA1 - 1 - odstup), dok);
                                        if (dA == 0)
                                        {
                                            dB = dB2;
                                        }
                                        else if (dA > 0 && (akce == ZMENY_DATUMU.POSUN_DATUMU_OD ||
                                            akce == ZMENY_DATUMU.POSUN_DATUMU_DO))
                                        {
                                            int pocet_dni = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                            DateTime dok2 = dok.AddDays(dB2);
                                            DateTime zah2 = AspeSpravce.Kalendar.VratZahajeni(dok2, pocet_dni);
                                            dA = VratRozdilVeDnech(zah2, zah);
                                            dB = VratRozdilVeDnech(dok2, dok);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    else//naslednik
                    {
                        // Target side: the row is the successor and drrsPredchozi is the
                        // predecessor. The same subtree rule skips links inside a branch or place
                        // being moved as a whole.
                        DataRow drrsPredchozi = dsHarm.Tables["r_strom"].Rows.Find((int)drrv["k_strom_od"]);
                        if(NEPOSOUVAT_PREZ_VAZBY > -1)
                        {
                            DataRow drrp = dsHarm.Tables["r_strom"].Rows.Find((int)drrsPredchozi["kod"]);
                            while ((int)drrp["k_typ_uzlu"] != (int)TYP_UZLU.VETEV && (int)drrp["kod"] != NEPOSOUVAT_PREZ_VAZBY)
                            {
                                drrp = dsHarm.Tables["r_strom"].Rows.Find((int)drrp["k_predch"]);
                            }
                            DataRow drrk = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["kod"]);
                            while ((int)drrk["k_typ_uzlu"] != (int)TYP_UZLU.VETEV && (int)drrk["kod"] != NEPOSOUVAT_PREZ_VAZBY)
                            {
                                drrk = dsHarm.Tables["r_strom"].Rows.Find((int)drrk["k_predch"]);
                            }
                            if (NEPOSOUVAT_PREZ_VAZBY == (int)drrk["kod"] && NEPOSOUVAT_PREZ_VAZBY == (int)drrp["kod"])
                            {
                                continue;
                            }
                        }

                        DataRow drr = VratRadek(drrsPredchozi);
                        if (drr == null)
                            continue;
                        DateTime zahajeni, dokonceni;
                        if (!VratDatumy(drrsPredchozi, out zahajeni, out dokonceni))
                            continue;
                        // Prunik records that the predecessor could not give way fully, so this
                        // row's own shift has to be cut to dA2.
                        bool Prunik = false;
                        // For these actions, an earlier start first tries to pull the predecessor
                        // earlier through a recursive call. Only the part the predecessor cannot
                        // take limits this row.
                        if (akce == ZMENY_DATUMU.POSUN_DATUMU_DO || akce == ZMENY_DATUMU.POSUN_DATUMU_OD || akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD ||
                                akce == ZMENY_DATUMU.DATUMY || akce == ZMENY_DATUMU.PRUMER)
                        {
                            int dA2 = 0;
                            int dB1;
                            ZMENY_DATUMU akce1 = ZMENY_DATUMU.AZADNY;
                            // The new start may not come before the predecessor's start plus the
                            // lag. dA2 starts negative, as the amount the predecessor must move
                            // earlier. If the recursive call returns a different shift, dA2
                            // becomes the offset from zah to the predecessor's reachable start
                            // plus the lag.
                            if (typ_vazby == (byte)TYP_VAZBY_UZLU.SS && zah.AddDays(dA) < zahajeni.AddDays(odstup))
                            {
                                dA2 = VratRozdilVeDnech(zah.AddDays(dA), zahajeni.AddDays(odstup));
                                akce1 = ZMENY_DATUMU.POSUN_DATUMU_OD;

                                PrepoctiDatumyNastavAkceAposuny(zahajeni, dokonceni, zahajeni.AddDays(dA2), dokonceni, ref akce1, 
                                        out dA1, out dB1);
                                dA2 = dA1;
                                if (KontrolaAZmena2(drrsPredchozi, ref dA1, ref dB1, zahajeni, dokonceni, akce1))
                                    continue;
                                if (dA2 != dA1)
                                {
                                    dA2 = VratRozdilVeDnech(zahajeni.AddDays(dA1 + odstup), zah);
                                    Prunik = true;
                                }
                            }
                            else if (typ_vazby == (byte)TYP_VAZBY_UZLU.SF && zah.AddDays(dA) < dokonceni.AddDays(odstup + 1))
                            {
                                dA2 = VratRozdilVeDnech(zah.AddDays(dA), dokonceni.AddDays(odstup + 1));
                                akce1 = ZMENY_DATUMU.DATUMY;

                                PrepoctiDatumyNastavAkceAposuny(zahajeni, dokonceni, zahajeni, dokonceni.AddDays(dA2), ref akce1,
                                        out dA1, out dB1);
                                dA2 = dB1;
                                if (KontrolaAZmena2(drrsPredchozi, ref dA1, ref dB1, zahajeni, dokonceni, akce1))
                                    continue;
                                if (dA2 != dB1)
                                {
                                    dA2 = VratRozdilVeDnech(dokonceni.AddDays(dB1 + 1 + odstup), zah);
                                    Prunik = true;
                                }
                            }
                            // Move and start-offset actions re-derive both shifts from the
                            // permitted start. DATUMY and PRUMER pass an end computed as the row's
                            // working-day count counted from the permitted start.
                            if (Prunik)
                            {
                                if (akce == ZMENY_DATUMU.POSUN_DATUMU_DO || akce == ZMENY_DATUMU.POSUN_DATUMU_OD ||
                                    akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD)
                                {
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA2), dok, ref akce, out dA, out dB);
                                }
                                else if (akce == ZMENY_DATUMU.DATUMY || akce == ZMENY_DATUMU.PRUMER)
                                {
                                    int PocetPracDniProdlouzene = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                    DateTime z_nove = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA2), PocetPracDniProdlouzene);
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, z_nove, ref akce, out dA, out dB);
                                }
                            }
                        }
                        else
                        {//vazba PZ
                            // For the remaining actions the predecessor is not moved; this row is
                            // only held behind it. ZZ compares the start with the predecessor's
                            // start plus the lag, and FZ with the day after the predecessor's end
                            // plus the lag. dA2 is the offset that reaches that earliest date.
                            int dA2 = 0;
                            switch (typ_vazby)
                            {
                                case (byte)TYP_VAZBY_UZLU.ZZ:
                                    if (zah.AddDays(dA) < zahajeni.AddDays(odstup))
                                    {
                                        dA2 = VratRozdilVeDnech(zahajeni.AddDays(odstup), zah);
                                        Prunik = true;
                                    }
                                    break;
                                case (byte)TYP_VAZBY_UZLU.FZ:
                                    if (zah.AddDays(dA) < dokonceni.AddDays(odstup + 1))
                                    {
                                        dA2 = VratRozdilVeDnech(dokonceni.AddDays(odstup + 1), zah);
                                        Prunik = true;
                                    }
                                    break;
                            }
                            // Without an end shift only the start is corrected; with
                            // POSUN_DATUMU_OD both shifts are re-derived from the corrected start.
                            if (Prunik)
                            {
                                if (dB == 0)
                                    dA = dA2;
                                else if (akce == ZMENY_DATUMU.POSUN_DATUMU_OD)
                                {
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA2), dok, ref akce, out dA, out dB);
                                }
                                else if (akce == ZMENY_DATUMU.PRUMER)
                                {
                                    int PocetPracDniProdlouzene = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                    DateTime z_nove = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA2), PocetPracDniProdlouzene);
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, z_nove, ref akce, out dA, out dB);
                                }
                            }
                        }
                    }
                }
                // Records the shifts that survived the link pass, with the third argument true,
                // before the type-specific follow-up below works on them.
                UpdateDatumy(drrs, dA, dB, true);
            }

            switch ((int)drrs["k_typ_uzlu"])
            {
                // Items whose parent is not an item then check their successors and their
                // predecessors through separate helpers, in that order.
                case (int)TYP_UZLU.POLOZKA:
                    if ((int)dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"])["k_typ_uzlu"] != (int)TYP_UZLU.POLOZKA)
                    {
                        ZkontrolujNaslednikyPolozky(drrs, ref dA, ref dB, zah, dok, akce);
                        ZkontrolujVuciPredchudci2(drrs, ref dA, ref dB, zah, dok, akce);
                    }
                    break;
                // When a branch or place is moved, it marks itself in NEPOSOUVAT_PREZ_VAZBY if no
                // node is marked yet, so links inside it are skipped in the recursive calls. It
                // then checks each of its milestones.
                case (int)TYP_UZLU.VETEV:
                case (int)TYP_UZLU.MISTO:
                    if (akce == ZMENY_DATUMU.PRUMER || akce == ZMENY_DATUMU.DATUMY || akce == ZMENY_DATUMU.POSUN_DATUMU_OD ||
                        akce == ZMENY_DATUMU.POSUN_DATUMU_DO)
                    {
                        if (NEPOSOUVAT_PREZ_VAZBY < 0)
                        {
                            NEPOSOUVAT_PREZ_VAZBY = (int)drrs["kod"];

                        }
                        DataRow[] drrmis = VratMilniky(drrs);
                        int PocetPracDniProdlouzene = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                        foreach (DataRow drrm in drrmis)
                        {
                            MILNIK_TYP typ = (MILNIK_TYP)(byte)drrm["typ_pozice"];
                            DateTime dmilnik, zmilnik;
                            VratDatumMilniku(drrm, out zmilnik, out dmilnik);
                            // A PRED milestone bounds the element: its start may not pass the
                            // milestone date dmilnik, and its end may not fall before it. When a
                            // move breaks that rule, the offending date is pinned to the milestone
                            // and the other date is recomputed with the element's working-day
                            // count.
                            if (typ == MILNIK_TYP.PRED)
                            {
                                if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD && zah.AddDays(dA) > dmilnik)
                                {
                                    dA = VratRozdilVeDnech(dmilnik, zah);
                                }
                                else
                                    if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_DO && dok.AddDays(dB) < dmilnik)
                                {
                                    dB = VratRozdilVeDnech(dmilnik, dok);
                                }
                                else if (akce == ZMENY_DATUMU.POSUN_DATUMU_OD || akce == ZMENY_DATUMU.POSUN_DATUMU_DO
                                    || akce == ZMENY_DATUMU.DATUMY || akce == ZMENY_DATUMU.PRUMER)
                                {
                                    if (dA > 0 && zah.AddDays(dA) > dmilnik)
                                    {
                                        dA = VratRozdilVeDnech(dmilnik, zah);
                                        int PocetPracDniProdlouzene3 = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                        DateTime z_nove = zah.AddDays(dA);
                                        DateTime d_nove = AspeSpravce.Kalendar.VratDokonceni(z_nove, PocetPracDniProdlouzene);
                                        dA = VratRozdilVeDnech(z_nove, zah);
                                        dB = VratRozdilVeDnech(d_nove, dok);
                                    }
                                    else if(dA < 0 && dok.AddDays(dB) < dmilnik)
                                    {
                                        dB = VratRozdilVeDnech(dmilnik, dok);
                                        int PocetPracDniProdlouzene3 = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                        DateTime d_nove = dok.AddDays(dB);
                                        DateTime z_nove = AspeSpravce.Kalendar.VratZahajeni(d_nove, PocetPracDniProdlouzene);
                                        dA = VratRozdilVeDnech(z_nove, zah);
                                        dB = VratRozdilVeDnech(d_nove, dok);
                                    }
                                }
                            }
                            else if (typ == MILNIK_TYP.ZA)
                            {
                                if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD)
                                {
                                    int dA3 = dA;
                                    if (dok < dmilnik.AddDays(dA3))
                                    {
                                        dA = VratRozdilVeDnech(dok, dmilnik);
                                        dA3 = dA;
                                    }
                                    UpdateDatumy(drrm, dA3, dA3, POUZE_KONTROLA);
                                }
                                else if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_DO && dok.AddDays(dB) < dmilnik)
                                {
                                    dB = VratRozdilVeDnech(dmilnik, dok);
                                }
                                else if (akce == ZMENY_DATUMU.POSUN_DATUMU_OD || akce == ZMENY_DATUMU.POSUN_DATUMU_DO
                                    || akce == ZMENY_DATUMU.DATUMY || akce == ZMENY_DATUMU.PRUMER)
                                {
                                    // Finds the milestone's node in r_strom by k_vety and uses the
                                    // first match, so at least one must exist.
                                    DataRow[] drpr = dsHarm.Tables["r_strom"].Select(String.Format("k_vety = {0} AND k_typ_uzlu = {1}",
                                        drrm["kod"],(int)TYP_UZLU.MILNIK));
                                    if (KontrolaAZmena2(drpr[0], ref dA, ref dB, dmilnik, dmilnik, akce))
                                        continue;
                                }
                            }
                            // Once a milestone has cut both shifts to zero, the method returns
                            // false at once without writing anything.
                            if (dA == 0 && dB == 0)
                                return false;
                        }
                        if (NEPOSOUVAT_PREZ_VAZBY < 0)
                        {
                            NEPOSOUVAT_PREZ_VAZBY = (int)drrs["kod"];

                        }
                        // Successors are pushed with the shifts left after every milestone check.
                        PosunNasledniky(drrs, ref dA, ref dB, zah, dok, akce);
                    }
                    break;
            }
            UpdateDatumy(drrs, dA, dB, true);

            // A branch that skipped the closing-date check carries its closing date along:
            // dat_uzaverky becomes the day before zahajeni_new in its detail row.
            if(!zmenil && (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.VETEV)
            {
                DataRow drr = VratRadek(drrs);
                drr["dat_uzaverky"] = (DateTime)drr["zahajeni_new"]-new TimeSpan(1,0,0,0);
            }
            //Vypocitaji se terminy cerpani
            if (!DATUMY_NUTNE && (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.VETEV)
            {
                // termin_cerpani is derived from the branch's closing date according to its step
                // type. A missing step type is first stored as MESIC, and step types not handled
                // below keep the day after dat_uzaverky.
                DataRow drr = VratRadek(drrs);
                if (drr["dat_uzaverky"] is DateTime)
                {
                    DateTime dt = (DateTime)drr["dat_uzaverky"] + new TimeSpan(1, 0, 0, 0);
                    if (drr["typ_krok_uzaverky"] == DBNull.Value)
                        drr["typ_krok_uzaverky"] = (byte)VufVetevHarmonogramu.TYP_KROK_UZAVERKY.MESIC;
                    switch ((byte)drr["typ_krok_uzaverky"])
                    {
                        // PERIODA_DNY adds pocet_dni_uzaverky days, or 1 day when that column is
                        // empty.
                        case (byte)VufVetevHarmonogramu.TYP_KROK_UZAVERKY.PERIODA_DNY:
                            int x = drr["pocet_dni_uzaverky"] == DBNull.Value ? 1 : (int)drr["pocet_dni_uzaverky"];
                            dt = (DateTime)drr["dat_uzaverky"] + new TimeSpan(x, 0, 0, 0); 
                            break;
                        // TYDEN moves to the following Sunday, because DayOfWeek counts Sunday as
                        // 0: a Wednesday (3) gains 4 days and a Sunday gains 7.
                        case (byte)VufVetevHarmonogramu.TYP_KROK_UZAVERKY.TYDEN:
                            dt = (DateTime)drr["dat_uzaverky"] + new TimeSpan(7-(int)((DateTime)drr["dat_uzaverky"]).DayOfWeek, 0, 0, 0);
                            break;
                        // MESIC takes the last day of the closing date's month, or of the next
                        // month when the closing date already is a month end. Example: 15 March
                        // gives 31 March, 31 March goes to 30 April, and 31 January gives the last
                        // day of February.
                        case (byte)VufVetevHarmonogramu.TYP_KROK_UZAVERKY.MESIC:
                            dt = (DateTime)drr["dat_uzaverky"];
                            if (DateTime.DaysInMonth(dt.Year, dt.Month) == dt.Day)
                            {
                                dt = dt.AddMonths(1);
                            }
                            dt = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year,dt.Month));
                            break;
                    }
                    // The term is capped at the branch's new end dokonceni_new.
                    if(dt > (DateTime)drr["dokonceni_new"])
                    {
                        dt = (DateTime)drr["dokonceni_new"];
                    }
                    drr["termin_cerpani"] = dt;
                }
            }

            // A final adjustment step may still change the shifts. The write with false happens
            // only when POUZE_KONTROLA is off and a shift remains.
            DalsiUpravyPriPosouvaniPrvku(drrs, zah, dok, ref dA, ref dB, akce);
            if (!POUZE_KONTROLA)
            {
                if(!(dA == 0 && dB == 0))
                {
                    UpdateDatumy(drrs, dA, dB, false);

                }
            }
            return false;
        }

        /// <summary>
        /// Cuts the shifts so an item or place respects the interruptions in r_polozky_preruseni.
        /// Items use their own interruptions, matched on k_polozka = k_vety, while places use
        /// typ_preruseni 0 interruptions of items two levels below them. Corrections go through
        /// PrepoctiDatumyNastavAkceAposuny, which rewrites dA and dB and receives akce by ref.
        /// </summary>
        private void ZkontrolujVuciPreruseni(DataRow drrs, ref int dA, ref int dB, DateTime zah, DateTime dok, ZMENY_DATUMU akce)
        {
            if (!(dA == 0 && dB == 0))
            {
                // The item part runs only when the interruption table is present in dsHarm.
                if ((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.POLOZKA && dsHarm.Tables.Contains("r_polozky_preruseni"))
                {
                    foreach (DataRow drrpr in dsHarm.Tables["r_polozky_preruseni"].Select((String.Format("k_polozka={0}", drrs["k_vety"]))))
                    {
                        DateTime zah_pr, dok_pr;
                        VratDatumyPreruseni(drrpr, out zah_pr, out dok_pr);
                    //posun od
                        if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD && (byte)drrpr["typ_preruseni"] == (byte)TYP_PRERUSENI_POL.PRUSTUP)
                            if (zah.AddDays(dA) > zah_pr)
                                dA = VratRozdilVeDnech(zah_pr, zah);
                    //posun do
                        if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_DO && dok.AddDays(dB) < dok_pr)
                            dB = VratRozdilVeDnech(dok_pr, dok);
                    //posun od
                        if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD && (byte)drrpr["typ_preruseni"] == (byte)TYP_PRERUSENI_POL.PRUSTUP)
                        {
                            // For PRUSTUP with a start offset, each typ_preruseni 1 interruption
                            // is moved with the item, keeping its distance odstup_od from zah and
                            // its length odstup_do. If either moved end lands inside the current
                            // interruption, the start is set so the moved one ends the day before
                            // zah_pr (when moving later) or starts the day after dok_pr (when
                            // moving earlier). Example: zah is day 10, the moved interruption
                            // covers days 14 to 16, the current one days 20 to 25, and dA = 8.
                            // Days 22 to 24 overlap, so the start becomes 20−2−4−1 = 13.
                            foreach (DataRow drrpr_p in dsHarm.Tables["r_polozky_preruseni"].Select((String.Format("k_polozka={0} and typ_preruseni=1", drrs["k_vety"]))))
                            {
                                DateTime zah_pr_p, dok_pr_p;
                                VratDatumyPreruseni(drrpr_p, out zah_pr_p, out dok_pr_p);
                                int odstup_od = VratRozdilVeDnech(zah_pr_p, zah);
                                int odstup_do = VratRozdilVeDnech(dok_pr_p, zah_pr_p);
                                if ((zah.AddDays(dA + odstup_od) >= zah_pr && zah.AddDays(dA + odstup_od) <= dok_pr) ||
                                    (zah.AddDays(dA + odstup_od + odstup_do) >= zah_pr && zah.AddDays(dA + odstup_od + odstup_do) <= dok_pr))
                                {//prunik
                                    if (dA > 0)
                                    {
                                        DateTime z_o = zah_pr.AddDays(0 - odstup_do);
                                        z_o = z_o.AddDays(0 - odstup_od - 1);
                                        PrepoctiDatumyNastavAkceAposuny(zah, dok, z_o, dok, ref akce, out dA, out dB);
                                    }
                                    else if (dA < 0)
                                    {
                                        DateTime z_o = dok_pr.AddDays(0 - odstup_od + 1);
                                        PrepoctiDatumyNastavAkceAposuny(zah, dok, z_o, dok, ref akce, out dA, out dB);
                                    }
                                }
                            }
                        }
                        // UPRACE with a start offset: the span from zah to the interruption's end,
                        // carried with the start, may not reach past dok, so the start is set to
                        // make that span end exactly on dok. Example: zah is day 10, dok is day
                        // 30, the interruption ends on day 18 and dA = 15. The 8-day span exceeds
                        // the 5 days left, so the new start is 30−8 = 22.
                        if (akce == ZMENY_DATUMU.ZADANI_ODSTUPU_OD && (byte)drrpr["typ_preruseni"] == (byte)TYP_PRERUSENI_POL.UPRACE
                            && VratRozdilVeDnech(dok_pr.AddDays(dA), zah.AddDays(dA)) > VratRozdilVeDnech(dok, zah.AddDays(dA)))
                        {
                            DateTime z_o = dok.AddDays(0 - VratRozdilVeDnech(dok_pr, zah));
                            PrepoctiDatumyNastavAkceAposuny(zah, dok, z_o, dok, ref akce, out dA, out dB);
                        }

                        // For moves of an item under PRUSTUP with both dates shifting, the end may
                        // not fall before the interruption's end and the start may not pass its
                        // start. Each case is corrected through a new start, and the overlap test
                        // with typ_preruseni 1 interruptions from above is then repeated.
                        if (akce == ZMENY_DATUMU.POSUN_DATUMU_OD || akce == ZMENY_DATUMU.POSUN_DATUMU_DO)
                        {
                            if((byte)drrpr["typ_preruseni"] == (byte)TYP_PRERUSENI_POL.PRUSTUP && dA != 0 && dB != 0)
                            {
                                int PocetPracDni = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                if (dok.AddDays(dB) < dok_pr)
                                {
                                    dB = VratRozdilVeDnech(dok_pr, dok);                                
                                    DateTime zah1 = AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(dB), PocetPracDni);
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah1, dok, ref akce, out dA, out dB);

                                }
                                if (zah.AddDays(dA) > zah_pr)
                                {
                                    dA = VratRozdilVeDnech(zah_pr, zah);
                                    DateTime dok1 = zah.AddDays(dA);
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, dok1, dok, ref akce, out dA, out dB);
                                }
                                foreach (DataRow drrpr_p in dsHarm.Tables["r_polozky_preruseni"].Select((String.Format("k_polozka={0} and typ_preruseni=1", drrs["k_vety"]))))
                                {
                                    DateTime zah_pr_p, dok_pr_p;
                                    VratDatumyPreruseni(drrpr_p, out zah_pr_p, out dok_pr_p);
                                    int odstup_od = VratRozdilVeDnech(zah_pr_p, zah);
                                    int odstup_do = VratRozdilVeDnech(dok_pr_p, zah_pr_p);
                                    if ((zah.AddDays(dA + odstup_od) >= zah_pr && zah.AddDays(dA + odstup_od) <= dok_pr) ||
                                        (zah.AddDays(dA + odstup_od + odstup_do) >= zah_pr && zah.AddDays(dA + odstup_od + odstup_do) <= dok_pr))
                                    {//prunik
                                        if (dA > 0)
                                        {
                                            DateTime z_o = zah_pr.AddDays(0 - odstup_do);
                                            z_o = z_o.AddDays(0 - odstup_od - 1);
                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, z_o, dok, ref akce, out dA, out dB);
                                        }
                                        else if (dA < 0)
                                        {
                                            DateTime z_o = dok_pr.AddDays(0 - odstup_od + 1);
                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, z_o, dok, ref akce, out dA, out dB);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A place takes the typ_preruseni 0 interruptions whose item's parent has this
                // place as its own parent. It keeps its end not before, and its start not after,
                // each such interruption.
                if ((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.MISTO)
                {
                    foreach (DataRow drrpr in dsHarm.Tables["r_polozky_preruseni"].Select((String.Format("typ_preruseni=0", drrs["k_vety"]))))
                    {
                        DataRow[] drpr = dsHarm.Tables["r_strom"].Select(String.Format("k_vety = {0}", drrpr["k_polozka"]));
                        if (drpr.Length == 0)
                            continue;
                        drpr = dsHarm.Tables["r_strom"].Select(String.Format("kod = {0}", drpr[0]["k_predch"]));
                        if (drpr.Length == 0)
                            continue;
                        if ((int)drpr[0]["k_predch"] != (int)drrs["kod"])
                            continue;

                        DateTime zah_pr, dok_pr;
                        VratDatumyPreruseni(drrpr, out zah_pr, out dok_pr);

                        int PocetPracDni = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                        if (dok.AddDays(dB) < dok_pr)
                        {
                            dB = VratRozdilVeDnech(dok_pr, dok);
                            DateTime zah1 = AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(dB), PocetPracDni);
                            PrepoctiDatumyNastavAkceAposuny(zah, dok, zah1, dok, ref akce, out dA, out dB);
                        }
                        if (zah.AddDays(dA) > zah_pr)
                        {
                            dA = VratRozdilVeDnech(zah_pr, zah);
                            DateTime dok1 = zah.AddDays(dA);
                            PrepoctiDatumyNastavAkceAposuny(zah, dok, dok1, dok, ref akce, out dA, out dB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps dates off and before the closing date dat_uzaverky; the first allowed day is the
        /// day after it. An element ending on or before the closing date is frozen with both shifts
        /// at zero. One that spans the closing date may change only its end, and only for an end
        /// offset or DATUMY/PRUMER; other actions freeze it.
        /// </summary>
        private void ZkontrolujDatumUzaverky(ref int dA, ref int dB, DateTime zah, DateTime dok, ZMENY_DATUMU akce)
        {
            if(dok <= dat_uzaverky)
            {
                dA = dB = 0;
                return;
            }
            if(zah <= dat_uzaverky)
            {
                if(akce == ZMENY_DATUMU.ZADANI_ODSTUPU_DO)
                {
                    if (dat_uzaverky >= dok.AddDays(dB))
                    {
                        // An end pushed onto or before the closing date is set to the day after
                        // it.
                        dB = VratRozdilVeDnech(dat_uzaverky.AddDays(1), dok);
                        return;
                    }
                }
                else if(akce == ZMENY_DATUMU.PRUMER || akce == ZMENY_DATUMU.DATUMY)
                {
                    // The start stays where it is. The end is recomputed from the unchanged start
                    // with the working-day count, then raised to the day after the closing date if
                    // it is still too early.
                    dA = 0;
                    int PocetPracDni = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                    DateTime dok1 = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA), PocetPracDni);
                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dok1, ref akce, out dA, out dB);
                    if (dok.AddDays(dB) <= dat_uzaverky)
                    {
                        dB = VratRozdilVeDnech(dat_uzaverky.AddDays(1), dok);
                        return;
                    }
                }
                else
                {
                    dA = dB = 0;
                    return;
                }
            }
            else if(zah.AddDays(dA) <= dat_uzaverky)
            {
                // An element starting after the closing date is stopped at the first allowed day.
                // Example: the closing date is day 31, the element starts on day 40 and dA = −12
                // would give day 28, so dA2 = 32−40 = −8. Without an end shift only dA is cut.
                // Move actions re-derive both shifts from the new start, while DATUMY and PRUMER
                // keep the working-day count from it.
                int dA2 = VratRozdilVeDnech(dat_uzaverky.AddDays(1), zah);
                if(dB == 0)
                {
                    dA = dA2;
                    return;
                }
                else if (akce == ZMENY_DATUMU.POSUN_DATUMU_OD || akce == ZMENY_DATUMU.POSUN_DATUMU_DO)
                {
                    dA = dA2;
                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA), dok, ref akce, out dA, out dB);
                }
                else if (akce == ZMENY_DATUMU.PRUMER || akce == ZMENY_DATUMU.DATUMY)
                {
                    dA = dA2;
                    int PocetPracDni = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                    DateTime dok1 = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(dA), PocetPracDni);
                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dok1, ref akce, out dA, out dB);
                }
            }
        }
    }
}

/*
 * Three private methods of the partial class Trida take a row drrs with dates zah and dok, plus
 * proposed day shifts dA (applied to zah) and dB (applied to dok), and adjust those shifts against
 * rows linked to drrs. ZkontrolujNasledniky and ZkontrolujNaslednikyPolozky first walk the rows
 * from VratMilniky, then the rows from VratNaslednikyRozpoctu. ZkontrolujNaStejneUrovni instead
 * walks the rows that VratNaslednikyRozpoctu returns for the k_predch row of drrs. Link offsets
 * and types come from the r_vazby table of the shared dsHarm data set, while the flags
 * POUZE_KONTROLA and DATUMY_NUTNE decide whether UpdateDatumy writes rows and whether the adjusted
 * shifts are kept or restored. A linked row that must move gets its own shifts from
 * PrepoctiDatumyNastavAkceAposuny and is passed to KontrolaAZmena; a true result there is returned
 * at once, and every other path returns false.
 */
using AspeShared;
using System;
using System.Data;
using System.Linq;

namespace AspeServer.Jadro
{
    public abstract partial class Trida : AspeServer.RemotingObject, AspeServer.Interface.IPrvekHarmonogram
    {
        /// <summary>
        /// Adjusts dA and dB by reference so that shifting drrs by them stays consistent with the
        /// VratMilniky rows and the VratNaslednikyRozpoctu rows. Phase one walks the VratMilniky
        /// rows and phase two the VratNaslednikyRozpoctu rows; whenever both shifts reach zero the
        /// method ends with false. akce is a local copy that later PrepoctiDatumyNastavAkceAposuny
        /// calls rewrite by ref, so the akce tests in phase two see what phase one set. A positive
        /// kod_k_vazbe replaces drrs["kod"] as the k_strom_od key of the r_vazby lookup.
        /// </summary>
        private bool ZkontrolujNasledniky(System.Data.DataRow drrs, ref int dA, ref int dB, System.DateTime zah, System.DateTime dok, int kod_k_vazbe, AspeServer.Interface.ZMENY_DATUMU akce)
        {
            System.Data.DataRow[] droNaslSoucet, droNaslTmp;
            string strPovoleni = "";
            System.DateTime zaN, dokN, zahM, dokMPuv;
            // Fetched once and reused both for the links to each drMilnik in phase one and for the
            // direct links in phase two.
            droNaslSoucet = this.VratNaslednikyRozpoctu(drrs);
            System.Data.DataRow[] drrMil;
            drrMil = this.VratMilniky(drrs);
            int k1, k2, k3;
            AspeServer.Interface.TYP_VAZBY obdobi;
            int odstup;
            // Computed from the unshifted zah and dok before any shift is applied, then handed
            // unchanged to OpravyDatumuA and OpravyDatumuB.
            int pocDnuHm = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
            foreach (System.Data.DataRow drMilnik in drrMil)
            {
                System.DateTime zaM, dokM;
                // typ_pozice is unboxed as byte, so the column must hold byte values or the cast
                // throws InvalidCastException.
                AspeServer.Interface.MILNIK_TYP tm = (AspeServer.Interface.MILNIK_TYP)((byte)drMilnik["typ_pozice"]);
                VratDatumMilniku(drMilnik, out zaM, out dokM);
                // ZAHAJENI rows are checked only under POUZE_KONTROLA: OpravyDatumuA corrects a
                // forward shift of zah that passes dokM, and OpravyDatumuB corrects a negative dB
                // that pulls dok before dokM.
                if (tm == AspeServer.Interface.MILNIK_TYP.ZAHAJENI && POUZE_KONTROLA)
                {
                    // Example: zah day 1, dA 5 and dokM day 4 give day 6, which is past dokM, so
                    // the VratRozdilVeDnech difference between dokM and zah is offered as the
                    // correction DODK.
                    if (dA > 0 && zah.AddDays(dA) > dokM)
                    {
                        int DODK = this.VratRozdilVeDnech(dokM, zah);
                        OpravyDatumuA(ref dA, DODK, ref dB, zah, dok, ref akce, pocDnuHm);
                    }
                    else if (dB < 0 && dok.AddDays(dB) < dokM)
                    {
                        // The negated VratRozdilVeDnech difference of dok and dokM is the
                        // correction passed, with the current dA and dB, to OpravyDatumuB.
                        int DODK = (0 - this.VratRozdilVeDnech(dok, dokM));
                        OpravyDatumuB(ref dA, ref dB, DODK, zah, dok, ref akce, pocDnuHm);
                    }
                }
                else if (tm == AspeServer.Interface.MILNIK_TYP.UCELOVY)
                {
                    // With dA zero under POUZE_KONTROLA, a UCELOVY row only limits a shrinking
                    // dok, as in the ZAHAJENI case; any other combination moves the row by dA and
                    // checks the rows linked to it.
                    if (dA == 0 && POUZE_KONTROLA)
                    {
                        if (dB < 0 && dok.AddDays(dB) < dokM)
                        {
                            int DODK = (0 - this.VratRozdilVeDnech(dok, dokM));
                            OpravyDatumuB(ref dA, ref dB, DODK, zah, dok, ref akce, pocDnuHm);
                        }
                    }
                    else
                    {
                        int DODK = this.VratRozdilVeDnech(dokM, zah);
                        // dDatum is dokM moved by dA; every link test below compares the linked
                        // row's dates with dDatum rather than with dokM.
                        System.DateTime dDatum = dokM.AddDays(dA);
                        // Without DATUMY_NUTNE the drMilnik row is moved by dA on both dates right
                        // away, with POUZE_KONTROLA passed through.
                        if (!this.DATUMY_NUTNE)
                        {
                            this.UpdateDatumy(drMilnik, dA, dA, POUZE_KONTROLA);
                        }
                        foreach (System.Data.DataRow drrVazba in droNaslSoucet)
                        {
                            // Leaving here also skips the UpdateDatumy of drrs after this loop and
                            // the whole second phase.
                            if (dA == 0 && dB == 0)
                            {
                                return false;
                            }
                            // Rows for which VratDatumy returns false are ignored.
                            if (VratDatumy(drrVazba, out zaN, out dokN))
                            {
                                bool jeZaN;
                                // Only the first row returned for this pair is used; jeZaN picks
                                // which of the two branches below applies.
                                System.Data.DataRow[] drrPovolene = VratVazbuSMilnikem(drrVazba, drMilnik, out jeZaN);
                                if (drrPovolene.Length > 0)
                                {
                                    odstup = System.Convert.ToInt32(((System.Data.DataRow)drrPovolene[0])["odstup"]);
                                    obdobi = (AspeServer.Interface.TYP_VAZBY)((byte)((System.Data.DataRow)drrPovolene[0])["typ_vazby"]);
                                    AspeServer.Interface.ZMENY_DATUMU zdA;
                                    // This branch handles dA negative, so dDatum moves earlier,
                                    // when jeZaN is set.
                                    if ((dA < 0) & (jeZaN))
                                    {
                                        // A Z_ZAHAJENI link needs dDatum minus odstup at or after
                                        // zaN. Example: dDatum day 10 and odstup 2 give day 8;
                                        // with zaN on day 9 the linked row's zaN has to move
                                        // earlier by the negated difference computed next.
                                        if (obdobi == AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI && dDatum.AddDays((0 - odstup)) < zaN)
                                        {
                                            zdA = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3;
                                            int hDODK = 0 - this.VratRozdilVeDnech(zaN, dDatum.AddDays((0 - odstup)));
                                            // PrepoctiDatumyNastavAkceAposuny turns the target zaN
                                            // into the shifts k1 and k2 of the linked row under
                                            // PRODLUZ_MILNIK_3.
                                            PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(hDODK), dokN, ref zdA, out k1, out k2);
                                            bool answ = false;
                                            // A nonzero k1 is kept in hDODK and handed to
                                            // KontrolaAZmena, which may rewrite k1 and k2; a true
                                            // result ends the method with true. A zero k1 sets
                                            // answ so that the drMilnik row is pulled back below.
                                            if (k1 != 0)
                                            {
                                                hDODK = k1;
                                                if (KontrolaAZmena(drrVazba, ref k1, ref k2, zaN, dokN, zdA))
                                                {
                                                    return true;
                                                }
                                            }
                                            else
                                            {
                                                answ = true;
                                            }
                                            // If KontrolaAZmena changed k1, or k1 was zero, the
                                            // difference between zaN plus k1 plus odstup and
                                            // dDatum is applied to the drMilnik row and added to
                                            // dA.
                                            if (hDODK != k1 || answ)
                                            {
                                                hDODK = this.VratRozdilVeDnech(zaN.AddDays(k1 + odstup), dDatum);
                                                this.UpdateDatumy(drMilnik, hDODK, hDODK, POUZE_KONTROLA);
                                                dA = (dA + hDODK);
                                                // dA and dB are recomputed for the target
                                                // zah.AddDays(dA) with dok unchanged; akce comes
                                                // back rewritten and is seen by later branches.
                                                PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA), dok, ref akce, out dA, out dB);
                                            }
                                        }
                                        else if (obdobi == AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI && dDatum.AddDays((0 - odstup - 1)) < dokN)
                                        {
                                            zdA = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6;
                                            int hDODK = (0 - this.VratRozdilVeDnech(dokN, dDatum.AddDays((0 - odstup - 1))));
                                            // Here only dokN is moved, under PRODLUZ_MILNIK_6, so
                                            // k2 is the shift that is tested.
                                            PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN, dokN.AddDays(hDODK), ref zdA, out k1, out k2);
                                            bool answ = false;
                                            if (k2 != 0)
                                            {
                                                hDODK = k2;
                                                if (KontrolaAZmena(drrVazba, ref k1, ref k2, zaN, dokN, zdA))
                                                {
                                                    return true;
                                                }
                                            }
                                            else
                                            {
                                                answ = true;
                                            }
                                            // Same rule as the Z_ZAHAJENI case, using k2 and the
                                            // extra day of this link type to place the drMilnik
                                            // row back.
                                            if (hDODK != k2 || answ)
                                            {
                                                hDODK = this.VratRozdilVeDnech(dokN.AddDays(k2 + odstup + 1), dDatum);
                                                this.UpdateDatumy(drMilnik, hDODK, hDODK, POUZE_KONTROLA);
                                                dA = (dA + hDODK);
                                                PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA), dok, ref akce, out dA, out dB);
                                            }
                                        }
                                    }
                                    else if (dA > 0 && !jeZaN)
                                    {
                                        int jeZ = (obdobi == AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI) ? 0 : 1;
                                        if ((dDatum.AddDays(odstup + jeZ)) > (zaN))
                                        {
                                            zdA = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3;
                                            int DOK = this.VratRozdilVeDnech(dDatum.AddDays(odstup + jeZ), zaN);
                                            // zaN is moved by DOK under PRODLUZ_MILNIK_3;
                                            // KontrolaAZmena may change k1, and a true result ends
                                            // the method.
                                            PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(DOK), dokN, ref zdA, out k1, out k2);
                                            bool answ = false;
                                            if (k1 != 0)
                                            {
                                                DOK = k1;
                                                if (KontrolaAZmena(drrVazba, ref k1, ref k2, zaN, dokN, zdA))
                                                {
                                                    return true;
                                                }
                                            }
                                            else
                                            {
                                                answ = true;
                                            }
                                            // If k1 was changed or zero, the difference between
                                            // zaN plus k1 and dDatum plus odstup and jeZ is
                                            // applied to the drMilnik row and added to dA, and dA
                                            // and dB are recomputed from the shifted zah.
                                            if (DOK != k1 || answ)
                                            {
                                                DOK = this.VratRozdilVeDnech(zaN.AddDays(k1), dDatum.AddDays(odstup + jeZ));
                                                this.UpdateDatumy(drMilnik, DOK, DOK, POUZE_KONTROLA);
                                                dA = (dA + DOK);
                                                PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(dA), dok, ref akce, out dA, out dB);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Checked after each drMilnik: with both shifts zero, the remaining VratMilniky
                // rows and the second phase are skipped.
                if (dA == 0 && dB == 0)
                {
                    return false;
                }
            }
            // Under POUZE_KONTROLA drrs receives the shifts left by phase one before the linked
            // rows are checked.
            if (POUZE_KONTROLA)
            {
                this.UpdateDatumy(drrs, dA, dB, true);
            }
            // DOM holds the odstup of the link to the current row and is reset for each row, so a
            // row without an r_vazby entry is checked with offset zero and type NEDEFINOVANA.
            int DOM = 0;
            // Phase two runs only for a nonzero dB or a positive dA; a negative dA with dB zero
            // skips it.
            if (dB != 0 || dA > 0)
            {
                // dANumDA tracks the smallest dA any row produced, starting from the entry value;
                // dANumDA2 and dBNumDB2 keep the entry shifts so that under DATUMY_NUTNE each row
                // is checked from them.
                int dANumDA = dA, dANumDA2 = dA, dBNumDB2 = dB;
                foreach (System.Data.DataRow drrNaslVty in droNaslSoucet)
                {
                    DOM = 0;
                    // A row is checked only when both its current dates and those from
                    // VratDatumyPuvodni are returned.
                    if (this.VratDatumy(drrNaslVty, out zaN, out dokN) && this.VratDatumyPuvodni(drrNaslVty, out zahM, out dokMPuv))
                    {
                        obdobi = AspeServer.Interface.TYP_VAZBY.NEDEFINOVANA;
                        // The link is looked up from dOd to this row's kod; only the first
                        // matching r_vazby row counts.
                        int dOd = (kod_k_vazbe > 0 ? kod_k_vazbe : (int)drrs["kod"]);
                        strPovoleni = " k_strom_od = " + dOd + " AND k_strom_do  = " + ((int)drrNaslVty["kod"]);
                        droNaslTmp = dsHarm.Tables["r_vazby"].Select(strPovoleni);
                        if (droNaslTmp.Length > 0)
                        {
                            DOM = System.Convert.ToInt32(droNaslTmp[0]["odstup"]);
                            obdobi = (AspeServer.Interface.TYP_VAZBY)((byte)droNaslTmp[0]["typ_vazby"]);
                        }
                        bool jeDok = (obdobi == AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI);
                        // dB positive over a Z_DOKONCENI link: zaN must lie after dok plus dB plus
                        // one plus DOM. Example: dok day 20, dB 3 and DOM 2 give day 26, so a row
                        // with zaN on day 25 must move by k3, the difference between the two.
                        if ((dB > 0) & jeDok && (dok.AddDays(dB + 1 + DOM)) > (zaN))
                        {
                            k3 = this.VratRozdilVeDnech(dok.AddDays(dB + 1 + DOM), zaN);
                            AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu;
                            // If the row's dates differ from those of VratDatumyPuvodni, the dokN
                            // shift it already carries is taken off k3; when nothing remains the
                            // row is skipped.
                            if (zaN != zahM || dokN != dokMPuv)
                            {
                                int prSrpen = this.VratRozdilVeDnech(zaN, zahM);
                                int prSrpen2 = this.VratRozdilVeDnech(dokN, dokMPuv);
                                if (prSrpen2 != 0)
                                {
                                    k3 -= prSrpen2;
                                }
                                if (k3 == 0)
                                {
                                    continue;
                                }
                            }
                            ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3;
                            // zaN is moved by k3 under PRODLUZ_MILNIK_3, and k3 then keeps the k1
                            // from before KontrolaAZmena can change it.
                            PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(k3), dokN, ref ZmenyDatumu, out k1, out k2);
                            k3 = k1;
                            if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                            {
                                return true;
                            }
                            // If KontrolaAZmena lowered k1, dB is cut back to the difference
                            // between zaN plus k1 minus DOM minus one and dok. akce 3 or 4 then
                            // rebuilds zah from the new dok with VratZahajeni and the
                            // PocetPracovnichDni count, while akce 6 or 7 keeps zah and takes the
                            // new dok.
                            if (k3 > (k1))
                            {
                                int prSrpen = this.VratRozdilVeDnech(zaN.AddDays((k1 - DOM - 1)), dok);
                                dB = prSrpen;
                                if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                {
                                    int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                    System.DateTime dNoveZah = AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(dB), pocDnu);
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, dNoveZah, dok, ref akce, out dA, out dB);
                                }
                                else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                                {
                                    System.DateTime dNove1 = dok.AddDays(dB);
                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dNove1, ref akce, out dA, out dB);
                                }
                            }
                        }
                        else
                        {
                            // dA positive and overlapping zaN: for Z_DOKONCENI the shifted zah
                            // itself is compared, for other types the shifted zah plus DOM. Any
                            // row that failed the test above also reaches this branch, including
                            // one with positive dB.
                            if (dA > 0 && ((jeDok && zah.AddDays(dA) > (zaN)) || (!jeDok && zah.AddDays(dA + DOM) > (zaN))))
                            {
                                if (jeDok)
                                {
                                    // Zeroing DOM keeps the offset out of k3 and out of the
                                    // cut-back below for Z_DOKONCENI links.
                                    DOM = 0;
                                }
                                k3 = this.VratRozdilVeDnech(zah.AddDays(dA + DOM), zaN);
                                AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu;
                                int prSrpen;
                                // Here the zaN shift the row already carries is taken off k3,
                                // matching the zah-based comparison.
                                if (zaN != zahM || dokN != dokMPuv)
                                {
                                    prSrpen = this.VratRozdilVeDnech(zaN, zahM);
                                    int prSrpen2 = this.VratRozdilVeDnech(dokN, dokMPuv);
                                    if (prSrpen != 0)
                                    {
                                        k3 -= prSrpen;
                                    }
                                    if (k3 == 0)
                                    {
                                        continue;
                                    }
                                }
                                ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3;
                                PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(k3), dokN, ref ZmenyDatumu, out k1, out k2);
                                k3 = k1;
                                if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                                {
                                    return true;
                                }
                                // A lowered k1 caps the shift at the difference between zaN plus
                                // k1 minus DOM and zah. With dB zero that is the new dA; otherwise
                                // akce 3 or 4 moves zah only, and akce 6 or 7 rebuilds dok with
                                // VratDokonceni and the PocetPracovnichDni count.
                                if (k3 > (k1))
                                {
                                    prSrpen = this.VratRozdilVeDnech(zaN.AddDays((k1 - DOM)), zah);
                                    if (dB == 0)
                                    {
                                        dA = prSrpen;
                                    }
                                    else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                    {
                                        PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(prSrpen), dok, ref akce, out dA, out dB);
                                    }
                                    else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                                    {
                                        int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                        System.DateTime dNoveDok = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(prSrpen), pocDnu);
                                        PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dNoveDok, ref akce, out dA, out dB);
                                    }
                                }
                            }
                            else if (dB < 0)
                            {
                                if (dok.AddDays(dB) < dokN)
                                {
                                    k3 = this.VratRozdilVeDnech(dok.AddDays(dB), dokN);
                                    AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7;
                                    if (zaN != zahM || dokN != dokMPuv)
                                    {
                                        int prSrpen = this.VratRozdilVeDnech(zaN, zahM);
                                        int prSrpen2 = this.VratRozdilVeDnech(dokN, dokMPuv);
                                        if (prSrpen2 != 0)
                                        {
                                            k3 -= prSrpen2;
                                        }
                                        if (k3 == 0)
                                        {
                                            continue;
                                        }
                                    }
                                    PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN, dokN.AddDays(k3), ref ZmenyDatumu, out k1, out k2);
                                    // k3 keeps the k2 from before KontrolaAZmena; any change to
                                    // k2, not only a lower value, triggers the recomputation of dB
                                    // below.
                                    k3 = k2;
                                    if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                                    {
                                        return true;
                                    }
                                    if (k3 != k2)
                                    {
                                        // For Z_DOKONCENI the new dok is measured from dokN plus
                                        // k2, otherwise from dokN plus k2 minus DOM. With dA zero
                                        // that is the new dB; otherwise akce 3 or 4 rebuilds zah
                                        // with VratZahajeni, and akce 6 or 7 keeps zah.
                                        int prSrpen = jeDok ? this.VratRozdilVeDnech(dokN.AddDays(k2), dok) : this.VratRozdilVeDnech(dokN.AddDays((k2 - DOM)), dok);
                                        if (dA == 0)
                                        {
                                            dB = prSrpen;
                                        }
                                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                        {
                                            int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                            System.DateTime dNoveZah = AspeSpravce.Kalendar.VratZahajeni(dok.AddDays(prSrpen), pocDnu);
                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, dNoveZah, dok, ref akce, out dA, out dB);
                                        }
                                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                                        {
                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dok.AddDays(prSrpen), ref akce, out dA, out dB);
                                        }
                                    }
                                }
                            }
                        }

                        // Under DATUMY_NUTNE each row only feeds the minimum dA, and the entry
                        // shifts are restored before the next row. Otherwise drrs is written after
                        // every row and the adjusted shifts carry over to the next one.
                        if (this.DATUMY_NUTNE)
                        {
                            if (dA < dANumDA)
                            {
                                dANumDA = dA;
                            }
                            dA = dANumDA2;
                            dB = dBNumDB2;
                        }
                        else
                        {
                            this.UpdateDatumy(drrs, dA, dB, true);
                        }
                    }
                }
                // The method leaves with the entry dB and the smallest dA found over all rows.
                if (this.DATUMY_NUTNE)
                {
                    dB = dBNumDB2;
                    dA = dANumDA;
                }
            }
            // Reached when no KontrolaAZmena call returned true.
            return false;
        }
        /// <summary>
        /// Variant in which akce, not the signs of the shifts, picks each branch: PRODLUZ_POLOZKU
        /// limits dA, ZKRAT_POLOZKU limits dB, and PRODLUZ_MILNIK_3, 4, 6 and 7 move both dates.
        /// The VratMilniky rows are handled first and the VratNaslednikyRozpoctu rows second. Every
        /// path returns false, so the outcome reaches the caller only through dA, dB and the rows
        /// written by UpdateDatumy.
        /// </summary>
        private bool ZkontrolujNaslednikyPolozky(System.Data.DataRow drrs, ref int dA, ref int dB, System.DateTime zah, System.DateTime dok, AspeServer.Interface.ZMENY_DATUMU akce)
        {
            System.Data.DataRow[] dRMil = this.VratMilniky(drrs);

            System.DateTime zaN, dokN;
            int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
            foreach (System.Data.DataRow drMilnik in dRMil)
            {
                System.DateTime zaM, dokM;
                AspeServer.Interface.MILNIK_TYP tm = (AspeServer.Interface.MILNIK_TYP)((byte)drMilnik["typ_pozice"]);
                VratDatumMilniku(drMilnik, out zaM, out dokM);
                // A ZAHAJENI row caps the shifts of drrs at its dokM.
                if (tm == AspeServer.Interface.MILNIK_TYP.ZAHAJENI)
                {
                    // Example: zah day 1, dA 5 and dokM day 4 give day 6, so dA becomes the
                    // VratRozdilVeDnech difference between dokM and zah.
                    if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_POLOZKU && zah.AddDays(dA) > dokM)
                    {
                        dA = this.VratRozdilVeDnech(dokM, zah);
                    }
                    else if (akce == AspeServer.Interface.ZMENY_DATUMU.ZKRAT_POLOZKU && dok.AddDays(dB) < dokM)
                    {
                        dB = this.VratRozdilVeDnech(dokM, dok);
                    }
                    else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                    {
                        // For PRODLUZ_MILNIK_3, 4, 6 or 7 with a positive dA, zah is capped at
                        // dokM and dok is rebuilt with VratDokonceni from the PocetPracovnichDni
                        // count of the original zah and dok.
                        if (dA > 0 && zah.AddDays(dA) > dokM)
                        {
                            dA = this.VratRozdilVeDnech(dokM, zah);
                            int pocDnuHm = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                            System.DateTime dDatumZa = zah.AddDays(dA);
                            System.DateTime dDatumDO = AspeSpravce.Kalendar.VratDokonceni(dDatumZa, pocDnuHm);
                            dA = this.VratRozdilVeDnech(dDatumZa, zah);
                            dB = this.VratRozdilVeDnech(dDatumDO, dok);
                        }
                        else if (dA < 0 && dok.AddDays(dB) < dokM)
                        {
                            // With a negative dA, dok is held at dokM and zah is rebuilt from it
                            // with VratZahajeni and the same count.
                            dB = this.VratRozdilVeDnech(dokM, dok);
                            int pocDnuHm = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                            DateTime dDatumDown = dok.AddDays(dB);
                            DateTime dDatumDO = AspeSpravce.Kalendar.VratZahajeni(dDatumDown, pocDnuHm);
                            dA = this.VratRozdilVeDnech(dDatumDO, zah);
                            dB = this.VratRozdilVeDnech(dDatumDown, dok);
                        }
                    }
                }
                else if (tm == AspeServer.Interface.MILNIK_TYP.UCELOVY)
                {
                    // For PRODLUZ_POLOZKU the UCELOVY row is moved by dA, capped so that dokM plus
                    // the shift does not pass dok; the capped value also becomes dA. Example: dokM
                    // day 8, dA 3 and dok day 10 give day 11, so the cap applies.
                    int DODM = 0;
                    if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_POLOZKU)
                    {
                        DODM = dA;
                        if (dok < dokM.AddDays(DODM))
                        {
                            dA = this.VratRozdilVeDnech(dok, dokM);
                            DODM = dA;
                        }
                        this.UpdateDatumy(drMilnik, DODM, DODM, this.POUZE_KONTROLA);
                    }
                    else if (akce == AspeServer.Interface.ZMENY_DATUMU.ZKRAT_POLOZKU)
                    {
                        // ZKRAT_POLOZKU keeps the shifted dok of drrs at or after dokM.
                        if (dok.AddDays(dB) < dokM)
                        {
                            dB = this.VratRozdilVeDnech(dokM, dok);
                        }
                    }
                    else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                    {
                        // The r_strom row with k_vety equal to this row's kod and k_typ_uzlu 26 is
                        // looked up, and drr[0] expects the Select to find one. KontrolaAZmena2
                        // gets dokM as both dates and may rewrite dA and dB; a true result skips
                        // the zero check for this row.
                        System.Data.DataRow[] drr = dsHarm.Tables["r_strom"].Select(string.Format("k_vety = {0} AND k_typ_uzlu = {1}", drMilnik["kod"], 26));
                        if (KontrolaAZmena2(drr[0], ref dA, ref dB, dokM, dokM, akce))
                        {
                            continue;
                        }
                    }
                }
                // With both shifts zero, the second phase is skipped.
                if (dA == 0 && dB == 0)
                {
                    return false;
                }
            }
            if (dB != 0 || dA != 0)
            {
                // These copies keep the shifts left by phase one and are restored under
                // DATUMY_NUTNE.
                int dANumDA = dA, dBNumDB = dB;
                System.Data.DataRow[] droNaslTmp = this.VratNaslednikyRozpoctu(drrs);
                foreach (System.Data.DataRow drrNaslVty in droNaslTmp)
                {
                    // Rows with k_typ_uzlu 26 are skipped.
                    if ((int)drrNaslVty["k_typ_uzlu"] != 26)
                    {
                        this.VratDatumy(drrNaslVty, out zaN, out dokN);
                        // PRODLUZ_POLOZKU caps the shifted zah at zaN, ZKRAT_POLOZKU keeps the
                        // shifted dok at or after dokN, and the four PRODLUZ_MILNIK values move
                        // the row by the same dA and dB.
                        if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_POLOZKU && zah.AddDays(dA) > zaN)
                        {
                            dA = this.VratRozdilVeDnech(zaN, zah);
                        }
                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.ZKRAT_POLOZKU && dok.AddDays(dB) < dokN)
                        {
                            dB = this.VratRozdilVeDnech(dokN, dok);
                        }
                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                        {
                            this.UpdateDatumy(drrNaslVty, dA, dB, this.POUZE_KONTROLA);
                        }
                    }
                }
                // Under DATUMY_NUTNE the caps from this loop are undone, leaving the shifts from
                // phase one.
                if (this.DATUMY_NUTNE)
                {
                    dB = dBNumDB;
                    dA = dANumDA;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks the rows returned by VratNaslednikyRozpoctu for the k_predch row of drrs against
        /// the r_vazby links between them and drrs. A link from drrs can push the other row later,
        /// while a link into drrs either moves that row (akce PRODLUZ_MILNIK_4 or 7) or caps dA and
        /// dB. Nothing runs when both shifts are zero, and the loop stops as soon as they become
        /// zero.
        /// </summary>
        private bool ZkontrolujNaStejneUrovni(System.Data.DataRow drrs, ref int dA, ref int dB, System.DateTime zah, System.DateTime dok, AspeServer.Interface.ZMENY_DATUMU akce)
        {
            if (dA != 0 || dB != 0)
            {
                System.Data.DataRow[] droPovolene;
                string strPovoleni = "";
                // Rows with k_typ_uzlu 11 are not checked here.
                if ((int)drrs["k_typ_uzlu"] != 11)
                {
                    System.DateTime zaN, dokN;
                    // Rows.Find searches by the primary key of r_strom, so the table needs one; a
                    // missing k_predch row ends the check with false.
                    System.Data.DataRow drrPredch = dsHarm.Tables["r_strom"].Rows.Find((int)drrs["k_predch"]);
                    if (drrPredch == null)
                    {
                        return false;
                    }
                    else if ((int)drrPredch["k_typ_uzlu"] == 14)
                    {
                        drrPredch = dsHarm.Tables["r_strom"].Rows.Find((int)drrPredch["k_predch"]);
                    }
                    System.Data.DataRow[] droNaslTmp = this.VratNaslednikyRozpoctu(drrPredch);
                    foreach (System.Data.DataRow drrNaslVty in droNaslTmp)
                    {
                        if (dA == 0 && dB == 0)
                        {
                            break;
                        }
                        // drrs itself and rows without dates are passed over.
                        if ((int)drrNaslVty["kod"] != (int)drrs["kod"] && this.VratDatumy(drrNaslVty, out zaN, out dokN))
                        {
                            // The filter follows the signs: dA positive alone looks for Z_ZAHAJENI
                            // links from drrs, dB positive alone for Z_DOKONCENI links from drrs,
                            // and both positive for either type from drrs. Any negative case looks
                            // for links of either type into drrs, with the other row as
                            // k_strom_od.
                            if (dA > 0 && dB == 0)
                            {
                                strPovoleni = string.Format("k_strom_od = {0} AND k_strom_do = {1} AND typ_vazby = {2}", (int)drrs["kod"], (int)drrNaslVty["kod"], (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI);
                            }
                            else if (dA < 0 && dB == 0)
                            {
                                strPovoleni = string.Format("k_strom_od = {1} AND k_strom_do = {0} AND (typ_vazby = {2} OR typ_vazby = {3})", (int)drrs["kod"], (int)drrNaslVty["kod"], (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI, (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI);
                            }
                            else if (dB > 0 && dA == 0)
                            {
                                strPovoleni = string.Format("k_strom_od = {0} AND k_strom_do = {1} AND typ_vazby = {2}", (int)drrs["kod"], (int)drrNaslVty["kod"], (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI);
                            }
                            else if (dB < 0 && dA == 0)
                            {
                                strPovoleni = string.Format("k_strom_od = {1} AND k_strom_do = {0} AND (typ_vazby = {2} OR typ_vazby = {3})", (int)drrs["kod"], (int)drrNaslVty["kod"], (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI, (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI);
                            }
                            else if (dB > 0 && dA > 0)
                            {
                                strPovoleni = string.Format("k_strom_od = {0} AND k_strom_do = {1} AND (typ_vazby = {2} OR typ_vazby = {3})", (int)drrs["kod"], (int)drrNaslVty["kod"], (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI, (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI);
                            }
                            else if (dB < 0 && dA < 0)
                            {
                                strPovoleni = string.Format("k_strom_od = {1} AND k_strom_do = {0} AND (typ_vazby = {2} OR typ_vazby = {3})", (int)drrs["kod"], (int)drrNaslVty["kod"], (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI, (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI);
                            }
                            // Only the first matching link is used; its k_strom_od decides whether
                            // drrs is the source or the target.
                            droPovolene = dsHarm.Tables["r_vazby"].Select(strPovoleni);
                            if (droPovolene.Length > 0)
                            {
                                int odstup = System.Convert.ToInt32(droPovolene[0]["odstup"]);
                                byte typvazby = System.Convert.ToByte(droPovolene[0]["typ_vazby"]);
                                int DOPR = 0;
                                int k1, k2;
                                if ((int)droPovolene[0]["k_strom_od"] == (int)drrs["kod"])
                                {
                                    switch (typvazby)
                                    {
                                        // Case 0 compares zah plus dA plus odstup with zaN.
                                        // Example: zah day 5, dA 2 and odstup 1 give day 8, so a
                                        // row with zaN on day 7 must move by the difference.
                                        case 0:
                                            if (zah.AddDays(dA + odstup) > zaN)
                                            {
                                                int rocDnu = this.VratRozdilVeDnech(zah.AddDays(dA + odstup), zaN);
                                                AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3;
                                                // zaN is moved under PRODLUZ_MILNIK_3; rocDnu keeps
                                                // k1 so that a lower value from KontrolaAZmena can
                                                // be detected.
                                                PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(rocDnu), dok, ref ZmenyDatumu, out k1, out k2);
                                                rocDnu = k1;
                                                if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                                                {
                                                    return true;
                                                }
                                                // A lowered k1 caps dA at the difference between zaN
                                                // plus k1 minus odstup and zah. With dB positive,
                                                // akce 3 or 4 moves zah only and akce 6 or 7
                                                // rebuilds dok with VratDokonceni; a negative dB
                                                // leaves the shifts as they were.
                                                if (rocDnu > (k1))
                                                {
                                                    DOPR = this.VratRozdilVeDnech(zaN.AddDays((k1 - odstup)), zah);
                                                    if (dB == 0)
                                                    {
                                                        dA = DOPR;
                                                    }
                                                    else if (dB > 0)
                                                    {
                                                        if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                                        {
                                                            this.PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(DOPR), dok, ref akce, out dA, out dB);
                                                        }
                                                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                                                        {
                                                            int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                                            System.DateTime dNoveDok = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(DOPR), pocDnu);
                                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dNoveDok, ref akce, out dA, out dB);
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case 1:
                                            // Case 1 compares dok plus dB plus odstup plus one day
                                            // with zaN. Example: dok day 20, dB 2 and odstup 0
                                            // give day 23, so a row with zaN on day 22 must move.
                                            if (dok.AddDays(dB + odstup + 1) > zaN)
                                            {
                                                int rocDnu = this.VratRozdilVeDnech(dok.AddDays(dB + odstup + 1), zaN);
                                                AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3;
                                                PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(rocDnu), dok, ref ZmenyDatumu, out k1, out k2);
                                                rocDnu = k1;
                                                if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                                                {
                                                    return true;
                                                }
                                                // A lowered k1 caps dB at the difference between zaN
                                                // plus k1 minus one minus odstup and dok. With dA
                                                // positive, akce 3 or 4 rebuilds zah from the new
                                                // dok with VratZahajeni and sets both shifts as
                                                // direct differences, and akce 6 or 7 recomputes
                                                // with zah kept.
                                                if (rocDnu > (k1))
                                                {
                                                    DOPR = this.VratRozdilVeDnech(zaN.AddDays((k1 - 1 - odstup)), dok);
                                                    if (dA == 0)
                                                    {
                                                        dB = DOPR;
                                                    }
                                                    else if (dA > 0)
                                                    {
                                                        if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                                        {
                                                            int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                                            System.DateTime dNoveDok = dok.AddDays(DOPR);
                                                            System.DateTime dNoveZah = AspeSpravce.Kalendar.VratZahajeni(dNoveDok, pocDnu);
                                                            dA = this.VratRozdilVeDnech(dNoveZah, zah);
                                                            dB = this.VratRozdilVeDnech(dNoveDok, dok);
                                                        }
                                                        else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                                                        {
                                                            PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dok.AddDays(DOPR), ref akce, out dA, out dB);
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        // Other link type values are not checked.
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // drrs is the link target here; prodlouzit marks that a new
                                    // zah offset DOPR has been found.
                                    bool prodlouzit = false;
                                    // Under PRODLUZ_MILNIK_4 or 7 the other row itself is moved
                                    // earlier. For Z_ZAHAJENI the shifted zah must be at or after
                                    // zaN plus odstup.
                                    if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7 || akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                    {
                                        int mm = 0;
                                        if (typvazby == (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI)
                                        {
                                            if (zah.AddDays(dA) < zaN.AddDays(odstup))
                                            {
                                                // mm is the gap zaN must cover, applied under
                                                // PRODLUZ_MILNIK_4. If KontrolaAZmena changes k1,
                                                // DOPR becomes the difference between zaN plus k1
                                                // plus odstup and zah.
                                                mm = this.VratRozdilVeDnech(zah.AddDays(dA), zaN.AddDays(odstup));
                                                AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4;
                                                PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN.AddDays(mm), dokN, ref ZmenyDatumu, out k1, out k2);
                                                mm = k1;
                                                if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                                                {
                                                    return true;
                                                }
                                                if (mm != k1)
                                                {
                                                    DOPR = this.VratRozdilVeDnech(zaN.AddDays(k1 + odstup), zah);
                                                    prodlouzit = true;
                                                }
                                            }
                                        }
                                        else if (typvazby == (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI)
                                        {
                                            // For Z_DOKONCENI the shifted zah must be at or after
                                            // dokN plus odstup plus one. Example: dokN day 10 and
                                            // odstup 2 allow day 13, so a shifted zah on day 12
                                            // moves dokN under PRODLUZ_MILNIK_7.
                                            if (zah.AddDays(dA) < dokN.AddDays(odstup + 1))
                                            {
                                                mm = this.VratRozdilVeDnech(zah.AddDays(dA), dokN.AddDays(odstup + 1));
                                                AspeServer.Interface.ZMENY_DATUMU ZmenyDatumu = AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7;
                                                PrepoctiDatumyNastavAkceAposuny(zaN, dokN, zaN, dokN.AddDays(mm), ref ZmenyDatumu, out k1, out k2);
                                                mm = k2;
                                                if (KontrolaAZmena(drrNaslVty, ref k1, ref k2, zaN, dokN, ZmenyDatumu))
                                                {
                                                    return true;
                                                }
                                                if (mm != k2)
                                                {
                                                    DOPR = this.VratRozdilVeDnech(dokN.AddDays(k2 + odstup + 1), zah);
                                                    prodlouzit = true;
                                                }
                                            }
                                        }
                                        // With PRODLUZ_MILNIK_4 only the target zah changes to zah
                                        // plus DOPR. With PRODLUZ_MILNIK_7 dok is rebuilt with
                                        // VratDokonceni and the PocetPracovnichDni count of the
                                        // original dates.
                                        if (prodlouzit)
                                        {
                                            if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_4)
                                            {
                                                PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(DOPR), dok, ref akce, out dA, out dB);
                                            }
                                            else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_7)
                                            {
                                                int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                                System.DateTime dNoveDok = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(DOPR), pocDnu);
                                                PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dNoveDok, ref akce, out dA, out dB);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For any other akce the other row is not moved; DOPR is
                                        // the earliest zah offset the link allows.
                                        switch (typvazby)
                                        {
                                            case (byte)AspeServer.Interface.TYP_VAZBY.Z_ZAHAJENI:
                                                if (zah.AddDays(dA) < zaN.AddDays(odstup))
                                                {
                                                    DOPR = this.VratRozdilVeDnech(zaN.AddDays(odstup), zah);
                                                    prodlouzit = true;
                                                }
                                                break;

                                            case (byte)AspeServer.Interface.TYP_VAZBY.Z_DOKONCENI:
                                                if (zah.AddDays(dA) < dokN.AddDays(odstup + 1))
                                                {
                                                    DOPR = this.VratRozdilVeDnech(dokN.AddDays(odstup + 1), zah);
                                                    prodlouzit = true;
                                                }
                                                break;

                                            default:
                                                break;
                                        }
                                        // With dB zero DOPR becomes dA directly. Otherwise akce 3
                                        // moves zah only and akce 6 rebuilds dok with
                                        // VratDokonceni, while other akce values leave the shifts
                                        // unchanged.
                                        if (prodlouzit)
                                        {
                                            if (dB == 0)
                                            {
                                                dA = DOPR;
                                            }
                                            else 
                                            {
                                                if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_3)
                                                {
                                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(DOPR), dok, ref akce, out dA, out dB);
                                                }
                                                else if (akce == AspeServer.Interface.ZMENY_DATUMU.PRODLUZ_MILNIK_6)
                                                {
                                                    int pocDnu = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
                                                    System.DateTime dNoveDok = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(DOPR), pocDnu);
                                                    PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dNoveDok, ref akce, out dA, out dB);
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

            // False unless a KontrolaAZmena call above returned true.
            return false;
        }
    }

}

/*
 * Builds the data set for a report from one of two stored procedures, then completes its
 * Dodavatele table for the members listed in Sdruzeni. The tree code of the selected node and
 * about twenty values from fixed positions of param form the procedure arguments; param[34] and
 * param[35] choose the procedure. After the query each Polozky row gets a pocet, and for each
 * distinct ZP_kod in Dodavatele the Sdruzeni members without a row get one, with amounts split by
 * percentage when typ_sdruzeni is 1. Firm and plant data are appended last.
 */
using AspeShared.Dodatky;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System;
using System.Collections;
using System.Data;

namespace AspeServer.Jadro;

internal class ses093S : JednoduchaTrida, ITisk
{
    public DataSet GenerujData(object[] param)
    {
        // Set when param[35] is true; it switches the post-processing from the amount-splitting
        // loop to the loop that only adds missing rows keyed by ZP_OBJ_k_etapa.
        bool jeDortevio = false;
        if (param != null)
        {
            // param[0] has to implement IPrvek, because k.TypPrvku is read in the switch below
            // with no null check.
            IPrvek k = param[0] as IPrvek;
            DataSet dataSet = new DataSet();
            DataSet tabulky = new DataSet();
            int DSTyp = (int)param[9];
            bool uvodni = System.Convert.ToBoolean(param[3]);
            int type = (int)param[9];
            bool sVolanim = (bool)param[10];
            int v_druhobjid = (int)param[12];
            string dat_podani = param[13].ToString();
            bool datumPodaniVeVazbe = (bool)param[14];
            int objId = (int)param[15];
            // Any value of param[16] that is not a boxed int, null included, becomes 0.
            int slaveObjId = param[16] is int ? System.Convert.ToInt32(param[16]) : 0;
            bool povolit_editaci_proSouhrn = (bool)param[17];
            int obsah = (int)param[18];
            int rejstrik = (int)param[19];
            int skupina = (int)param[20];
            bool ztpProhlaseniPodani = (bool)param[21];
            // Convert.ToByte throws OverflowException for values outside 0 to 255.
            byte zahr = System.Convert.ToByte(param[22]);
            String mesic = DateTime.Today.Year.ToString().PadLeft(4, '0') + DateTime.Today.Month.ToString().PadLeft(2, '0') + DateTime.Today.Day.ToString().PadLeft(2, '0');
            bool obdobiDochazeOd = (bool)param[23];
            bool obdobiDochazeDo = (bool)param[24];
            bool oDatumDo = (bool)param[25];
            bool obdobiDochazeOd2 = (bool)param[26];
            bool obdobiDochazeDo2 = (bool)param[27];
            bool podepisuje_se_na_prvni_strane = (bool)param[29];
            bool nevypisovatHodnotyOdpoctu = (bool)param[31];
            int odpDodFinObdFin = System.Convert.ToInt32(param[32]);
            // Stays -1 for any node type other than the three handled cases, and -1 is then passed
            // as the first procedure argument.
            int intKod = -1;
            switch (k.TypPrvku)
            {
                case TYP_UZLU.VARIANTA:
                    intKod = ((IRstrom)(IVarianta)k).KodRStrom;
                    break;
                case TYP_UZLU.ETAPA:
                    intKod = ((IRstrom)(IEtapa)k).KodRStrom;
                    break;
                case TYP_UZLU.ZPRAVAPOHYB:
                    // For ZPRAVAPOHYB the node's k_etapa property is looked up in r_strom as a
                    // node of type 12; the result is unboxed to int, so the query has to return a
                    // boxed int.
                    intKod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=12 and k_vety = " + System.Convert.ToInt32(((IZjistovaciProtokol)(object)k).VratVlastnost("k_etapa")));
                    break;
            }
            // Both procedures receive this same array, and only position 14 is changed before the
            // call. Position 2 is null unless datumPodaniVeVazbe is set, and position 3 turns
            // povolit_editaci_proSouhrn into 1 or 0.
            object[] spParams = new object[16]
            {
                intKod,
                slaveObjId,
                (!datumPodaniVeVazbe) ? null : dat_podani,
                (!povolit_editaci_proSouhrn) ? ((object)0) : (1),
                obsah,
                rejstrik,
                skupina,
                zahr,
                obdobiDochazeOd,
                oDatumDo,
                podepisuje_se_na_prvni_strane,
                nevypisovatHodnotyOdpoctu,
                odpDodFinObdFin,
                v_druhobjid,
                (bool)param[34],
                'N'
            };
            // The code below looks up Dodavatele, Polozky, PolozkyDodavatele and Sdruzeni by these
            // names.
            string[] tn = new string[6] { "Hlavicka_ZP", "Hlavicka_DPH", "Polozky", "Dodavatele", "PolozkyDodavatele", "Sdruzeni" };
            string spName;
            // Resulting position 14: param[35] true gives false; param[34] true with param[35]
            // false keeps true as set above; with neither, the Typ1 procedure runs and gets
            // param[36].
            if ((bool)param[34] || (bool)param[35])
            {
                if ((bool)param[35])
                {
                    spParams[14] = false;
                    jeDortevio = true;
                }
                spName = "usp__SES_SdruzeniMesCerp_ZP_o_provedenych_pracichTypDortevio";
            }
            else
            {
                spName = "usp__SES_SdruzeniMesCerp_ZP_o_provedenych_pracichTyp1";
                spParams[14] = (bool)param[36];
            }
            dataSet = VratDataSet(spName, spParams, tn);
            // Null is returned unless both the first table and Dodavatele have rows, so an empty
            // Dodavatele skips all post-processing.
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count != 0 && dataSet.Tables["Dodavatele"].Rows.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables["Polozky"].Rows)
                {
                    // Example: with typ_sdruzeni 0 and rozp_kod 7, pocet is the number of
                    // PolozkyDodavatele rows whose k_polozka is 7; any other typ_sdruzeni gives
                    // the row count of Sdruzeni, the same value for every such item.
                    if (System.Convert.ToInt32(row["typ_sdruzeni"]) == 0)
                    {
                        row["pocet"] = dataSet.Tables["PolozkyDodavatele"].Select("k_polozka =" + row["rozp_kod"].ToString()).Length;
                    }
                    else
                    {
                        row["pocet"] = dataSet.Tables["Sdruzeni"].Rows.Count;
                    }
                }
                // arrDan keeps the first Dodavatele row seen for each distinct ZP_kod; it is
                // filled before any row is added, so rows appended below never become
                // representatives themselves.
                ArrayList arrZP = new ArrayList();
                ArrayList arrDan = new ArrayList();
                int intPocZP = 0;
                foreach (DataRow drv in dataSet.Tables["Dodavatele"].Rows)
                {
                    // ArrayList.Contains compares with Equals, so boxed ZP_kod values of the same
                    // type and value count as duplicates.
                    if (!arrZP.Contains(drv["ZP_kod"]))
                    {
                        arrZP.Add(drv["ZP_kod"]);
                        arrDan.Add(drv);
                        intPocZP++;
                    }
                }
                // Each representative row is handled on its own: the base amounts, running sums
                // and counters below start again from zero for every ZP_kod.
                foreach (DataRow drv1 in arrDan)
                {
                    int temp_typ = System.Convert.ToInt32(drv1["typ_sdruzeni"]);
                    // zpzaklad and its five siblings hold the full amounts read from the poradi 1
                    // member's row; the variables ending in 1 hold the total of the shares
                    // assigned so far, so their difference at the last member is the rounding
                    // remainder.
                    decimal zpzaklad = 0m;
                    decimal zpzaklad_mena = 0m;
                    decimal zpzaklad_provedeno = 0m;
                    decimal zpzaklad_mena_provedeno = 0m;
                    decimal zpzaklad_s_valorizaci = 0m;
                    decimal zpzaklad_s_valorizaci_mena = 0m;
                    decimal zpzaklad1 = 0m;
                    decimal zpzaklad_mena1 = 0m;
                    decimal zpzaklad_provedeno1 = 0m;
                    decimal zpzaklad_mena_provedeno1 = 0m;
                    decimal zpzaklad_s_valorizaci1 = 0m;
                    decimal zpzaklad_s_valorizaci_mena1 = 0m;
                    // intPocDodavatelu counts Sdruzeni rows processed so far, and equality with
                    // the Sdruzeni row count marks the last member, where the remainder is
                    // settled; intHlavniDodavatel becomes the kod of the poradi 1 member once it
                    // is met.
                    int intPocDodavatelu = 0;
                    int intHlavniDodavatel = -1;
                    if (!jeDortevio)
                    {
                        // Shares for new rows come from the base amounts known at that moment, so
                        // a member handled before the poradi 1 member gets shares of zero amounts;
                        // the order of Sdruzeni rows therefore matters.
                        foreach (DataRow drs in dataSet.Tables["Sdruzeni"].Rows)
                        {
                            intPocDodavatelu++;
                            // Looks for this member's existing row under the same ZP_kod and
                            // typ_Sdruzeni, with the raw values concatenated into the filter text.
                            DataRow[] drdata = dataSet.Tables["Dodavatele"].Select("k_dodavatel = " + drs["kod"] + " and ZP_kod=" + drv1["ZP_kod"] + " and typ_Sdruzeni =" + drv1["typ_Sdruzeni"]);
                            if (drdata.Length == 0)
                            {
                                // The new row copies the representative's keys and gets the
                                // member's kod as k_dodavatel; amounts are set only when temp_typ
                                // is 1, otherwise they keep the column defaults.
                                DataRow drnew = dataSet.Tables["Dodavatele"].NewRow();
                                drnew["ZP_kod"] = drv1["ZP_kod"];
                                drnew["kod"] = drv1["kod"];
                                drnew["typ_sdruzeni"] = drv1["typ_sdruzeni"];
                                drnew["k_dodavatel"] = drs["kod"];
                                drnew["klic"] = drv1["klic"];
                                if (temp_typ == 1)
                                {
                                    // Each share is base / 100 * procento, rounded by
                                    // Znacky.Round5 with the member's zaokr; for example a base of
                                    // 200 and procento 25 gives 50 before rounding.
                                    decimal podil = Znacky.Round5(zpzaklad / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                    drnew["ZP_zaklad"] = podil;
                                    zpzaklad1 += podil;
                                    podil = Znacky.Round5(zpzaklad_mena / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                    drnew["ZP_zaklad_mena"] = podil;
                                    zpzaklad_mena1 += podil;
                                    podil = Znacky.Round5(zpzaklad_provedeno / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                    drnew["ZP_zaklad_provedeno"] = podil;
                                    zpzaklad_provedeno1 += podil;
                                    podil = Znacky.Round5(zpzaklad_mena_provedeno / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                    drnew["ZP_zaklad_mena_provedeno"] = podil;
                                    zpzaklad_mena_provedeno1 += podil;
                                    podil = Znacky.Round5(zpzaklad_s_valorizaci / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                    drnew["ZP_zaklad_s_valorizaci"] = podil;
                                    zpzaklad_s_valorizaci1 += podil;
                                    podil = Znacky.Round5(zpzaklad_s_valorizaci_mena / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                    drnew["ZP_zaklad_s_valorizaci_mena"] = podil;
                                    zpzaklad_s_valorizaci_mena1 += podil;
                                    // When the member being added is the last Sdruzeni row, the
                                    // difference between each base and its summed shares goes onto
                                    // the poradi 1 member's row, so the shares add up to the base
                                    // again.
                                    if (intPocDodavatelu == dataSet.Tables["Sdruzeni"].Rows.Count)
                                    {
                                        // Example: base 100, the main row's rounded share 60 and
                                        // another member's 39.99 sum to 99.99, so the main row
                                        // becomes 60 + 100 - 99.99 = 60.01.
                                        drdata = dataSet.Tables["Dodavatele"].Select("k_dodavatel = " + intHlavniDodavatel + " and ZP_kod=" + drv1["ZP_kod"] + " and typ_sdruzeni =" + drv1["typ_sdruzeni"]);

                                        // Each of the six amounts is corrected on its own, and
                                        // only when its sum differs from its base.
                                        if (zpzaklad != zpzaklad1)
                                        {
                                            drdata[0]["ZP_zaklad"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad"]) + zpzaklad - zpzaklad1;
                                        }
                                        if (zpzaklad_mena != zpzaklad_mena1)
                                        {
                                            drdata[0]["ZP_zaklad_mena"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_mena"]) + zpzaklad_mena - zpzaklad_mena1;
                                        }
                                        if (zpzaklad_provedeno != zpzaklad_provedeno1)
                                        {
                                            drdata[0]["ZP_zaklad_provedeno"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_provedeno"]) + zpzaklad_provedeno - zpzaklad_provedeno1;
                                        }
                                        if (zpzaklad_mena_provedeno != zpzaklad_mena_provedeno1)
                                        {
                                            drdata[0]["ZP_zaklad_mena_provedeno"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_mena_provedeno"]) + zpzaklad_mena_provedeno - zpzaklad_mena_provedeno1;
                                        }
                                        if (zpzaklad_s_valorizaci != zpzaklad_s_valorizaci1)
                                        {
                                            drdata[0]["ZP_zaklad_s_valorizaci"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_s_valorizaci"]) + zpzaklad_s_valorizaci - zpzaklad_s_valorizaci1;
                                        }
                                        if (zpzaklad_s_valorizaci_mena != zpzaklad_s_valorizaci_mena1)
                                        {
                                            drdata[0]["ZP_zaklad_s_valorizaci_mena"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_s_valorizaci_mena"]) + zpzaklad_s_valorizaci_mena - zpzaklad_s_valorizaci_mena1;
                                        }
                                    }
                                }
                                // The loop runs over Sdruzeni rows, not Dodavatele, so Dodavatele
                                // can grow inside it without disturbing the enumeration.
                                dataSet.Tables["Dodavatele"].Rows.Add(drnew);
                            }
                            else if (temp_typ == 1 && System.Convert.ToInt32(drs["poradi"]) == 1)
                            {
                                // A poradi 1 member that already has a row is the main one: that
                                // row's full amounts become the bases, and the row itself is then
                                // cut down to its own share.
                                intHlavniDodavatel = System.Convert.ToInt32(drs["kod"]);
                                zpzaklad = System.Convert.ToDecimal(drdata[0]["ZP_zaklad"]);
                                zpzaklad_mena = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_mena"]);
                                zpzaklad_provedeno = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_provedeno"]);
                                zpzaklad_mena_provedeno = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_mena_provedeno"]);
                                zpzaklad_s_valorizaci = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_s_valorizaci"]);
                                zpzaklad_s_valorizaci_mena = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_s_valorizaci_mena"]);

                                // The chained assignment stores the share both in the row and as
                                // the new start of the running sum, replacing whatever was summed
                                // for members handled earlier.
                                drdata[0]["ZP_zaklad"] = zpzaklad1 = Znacky.Round5(zpzaklad / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                drdata[0]["ZP_zaklad_mena"] = zpzaklad_mena1 = Znacky.Round5(zpzaklad_mena / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                drdata[0]["ZP_zaklad_provedeno"] = zpzaklad_provedeno1 = Znacky.Round5(zpzaklad_provedeno / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                drdata[0]["ZP_zaklad_mena_provedeno"] = zpzaklad_mena_provedeno1 = Znacky.Round5(zpzaklad_mena_provedeno / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                drdata[0]["ZP_zaklad_s_valorizaci"] = zpzaklad_s_valorizaci1 = Znacky.Round5(zpzaklad_s_valorizaci / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));
                                drdata[0]["ZP_zaklad_s_valorizaci_mena"] = zpzaklad_s_valorizaci_mena1 = Znacky.Round5(zpzaklad_s_valorizaci_mena / 100m * System.Convert.ToDecimal(drs["procento"]), System.Convert.ToInt32(drs["zaokr"]));

                                // Same remainder step as for new rows, needed when the poradi 1
                                // member is itself the last Sdruzeni row; for example, with one
                                // Sdruzeni row at procento 50 and base 80, the share 40 (assuming
                                // rounding leaves it unchanged) is followed by +40, restoring 80.
                                if (intPocDodavatelu == dataSet.Tables["Sdruzeni"].Rows.Count)
                                {
                                    drdata = dataSet.Tables["Dodavatele"].Select("k_dodavatel = " + intHlavniDodavatel + " and ZP_kod=" + drv1["ZP_kod"] + " and typ_sdruzeni =" + drv1["typ_sdruzeni"]);

                                    if (zpzaklad != zpzaklad1)
                                    {
                                        drdata[0]["ZP_zaklad"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad"]) + zpzaklad - zpzaklad1;
                                    }
                                    if (zpzaklad_mena != zpzaklad_mena1)
                                    {
                                        drdata[0]["ZP_zaklad_mena"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_mena"]) + zpzaklad_mena - zpzaklad_mena1;
                                    }
                                    if (zpzaklad_provedeno != zpzaklad_provedeno1)
                                    {
                                        drdata[0]["ZP_zaklad_provedeno"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_provedeno"]) + zpzaklad_provedeno - zpzaklad_provedeno1;
                                    }
                                    if (zpzaklad_mena_provedeno != zpzaklad_mena_provedeno1)
                                    {
                                        drdata[0]["ZP_zaklad_mena_provedeno"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_mena_provedeno"]) + zpzaklad_mena_provedeno - zpzaklad_mena_provedeno1;
                                    }
                                    if (zpzaklad_s_valorizaci != zpzaklad_s_valorizaci1)
                                    {
                                        drdata[0]["ZP_zaklad_s_valorizaci"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_s_valorizaci"]) + zpzaklad_s_valorizaci - zpzaklad_s_valorizaci1;
                                    }
                                    if (zpzaklad_s_valorizaci_mena != zpzaklad_s_valorizaci_mena1)
                                    {
                                        drdata[0]["ZP_zaklad_s_valorizaci_mena"] = System.Convert.ToDecimal(drdata[0]["ZP_zaklad_s_valorizaci_mena"]) + zpzaklad_s_valorizaci_mena - zpzaklad_s_valorizaci_mena1;
                                    }
                                }
                            }
                        }
                        // Skips the second loop, which serves only the jeDortevio case.
                        continue;
                    }
                    // With jeDortevio each Sdruzeni member lacking a row for the representative's
                    // ZP_OBJ_k_etapa gets one carrying only keys; no amounts are split and ZP_kod
                    // is not part of the match.
                    foreach (DataRow drs in dataSet.Tables["Sdruzeni"].Rows)
                    {
                        intPocDodavatelu++;
                        if (dataSet.Tables["Dodavatele"].Select("k_dodavatel = " + drs["kod"] + " and  ZP_OBJ_k_etapa =" + drv1["ZP_OBJ_k_etapa"]).Length == 0)
                        {
                            DataRow drnew = dataSet.Tables["Dodavatele"].NewRow();
                            drnew["ZP_kod"] = drv1["ZP_kod"];
                            drnew["kod"] = drv1["kod"];
                            drnew["typ_sdruzeni"] = drv1["typ_sdruzeni"];
                            drnew["k_dodavatel"] = drs["kod"];
                            drnew["klic"] = drv1["klic"];
                            drnew["ZP_OBJ_k_etapa"] = drv1["ZP_OBJ_k_etapa"];
                            dataSet.Tables["Dodavatele"].Rows.Add(drnew);
                        }
                    }
                }
                // AcceptChanges marks the added and edited Dodavatele and Polozky rows as
                // unchanged before the set is returned.
                dataSet = pridejFirmu(dataSet);
                dataSet = pridejZavod(dataSet, k);
                dataSet.AcceptChanges();
                return dataSet;
            }
            return null;
        }
        return null;
    }
}

/*
 * Builds the DataSet for an invoice print from the element in param[0], choosing one of several
 * stored procedures by the length and content of param. The element's kod is the key, but a
 * PevnaVazba element is first swapped for the kod of its invoice, and the method returns null when
 * that variant has no invoice. Calls with at least 18 entries and an Int32 in param[1] can take a
 * firm-specific procedure for firm values 12, 9, 10 and 13. Five-entry calls with mode 5 take the
 * subcontractor procedure, and every other call runs usp_Fakturace. That result then gets provider
 * details of the parent order and two VAT recapitulation tables of up to four rates each.
 */
using System;
using System.Data;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk faktury pro variantu a pro fakturu
    /// </summary>
    [ModifyAttribute("JD", @"12.1.2005", TypUpravy.Modified, Popis = @"uprava pro moznost ze vstoupi prvek typu varianta")]
    class ses017S : JednoduchaTrida, ITisk
    {
        /// <summary>
        /// The meaning of each param entry depends on its position, so adding or moving an entry
        /// changes which branch a caller reaches and how each entry is cast.
        /// </summary>
        public DataSet GenerujData(Object[] param)
        {
            if (param != null)
            {
                // A null param, or a param[0] that is not an IPrvek, ends in the AspeException
                // thrown at the bottom rather than in a null return.
                IPrvek prvek = param[0] as IPrvek;

                if (prvek != null)
                {
                    DataSet tmpDs = prvek.VratVlastnosti("kod");
                    // The key is the kod in the first row of the element's properties, and the
                    // unboxing cast throws if that value is not an Int32.
                    Int32 s_kod = (Int32)tmpDs.Tables[0].Rows[0]["kod"];
                    // These are positional arguments for the stored procedure: slot 0 is the key
                    // and slot 1 a mode starting at 0, while slots 2 to 4 stay null unless a
                    // branch below sets them.
                    object[] oParam = new object[5];
                    oParam[1] = 0;

                    // Only a call of exactly 22 entries puts param[21] into slot 2, so on the
                    // usp_Fakturace path a longer call leaves slot 2 null.
                    if (param.Length == 22)
                    {
                        oParam[2] = (Int32)param[21];
                    }

                    // For a PevnaVazba element the key becomes the kod of an invoice whose
                    // k_varianta is the element's kod. If several invoices match, the first
                    // returned row wins, and with no match the method returns null instead of
                    // throwing.
                    if (prvek.TypPrvku == TYP_UZLU.PevnaVazba)
                    {
                        string sqltest = "select kod from f_faktury where k_varianta= " + s_kod;
                        tmpDs = AspeTabulky.ProvedPrikazVracejiciData(sqltest);
                        if (tmpDs.Tables[0].Rows.Count > 0)
                        {
                            s_kod = (Int32)tmpDs.Tables[0].Rows[0]["kod"];
                            oParam[1] = 1;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // Slot 0 is set after the PevnaVazba lookup, so the procedures below that read
                    // slot 0 receive the invoice kod whenever that lookup ran.
                    oParam[0] = s_kod;

                    // This is the default procedure; the firm-specific and mode-5 branches replace
                    // it, and all of them return before the shared path below.
                    string sp = "usp_Fakturace";

                    //todle neni ciste, ale na dlouhodde reseni nemame cas a chcem to
                    if (param != null && param.Length > 17 && param[1] is Int32)
                    {
                        // The casts below throw if an entry has an unexpected type. Many of the
                        // read values never reach the query; they are unpacked only to keep the
                        // positional layout. param[18], param[22] and param[23] are read only when present
                        // and count as false otherwise.
                        int iFirma = (int)param[1];
                        int iMesic = (int)param[2];
                        int iRok = (int)param[3];

                        String q = param[4].ToString();
                        string iC = param[5].ToString();
                        string odbNate = param[6].ToString();
                        string dodNate = param[7].ToString();
                        string vystavNate = param[8].ToString();
                        string nakl_stavbyNate = param[9].ToString();

                        int iNabId = (Int32)param[10];
                        string dner = param[11].ToString();
                        int splneni = (Int32)param[12];
                        bool bFossa = (bool)param[13];
                        string smnb = param[14].ToString();
                        string smnp = param[15].ToString();
                        bool dphZaloha = (bool)param[16];
                        bool fakZbyvajici = (bool)param[17];

                        int iSlevZbyvajici = param.Length > 18 ? (Int32)param[18] : 0;
                        bool fakPostup = param.Length > 22 && (bool)param[22];
                        bool jeVarianta = param.Length > 23 && (bool)param[23];

                        // Firm value 12 sends the key, year and month in slots 0 to 2 with slots 3
                        // and 4 still null. Its result is returned without the VAT tables and
                        // without AcceptChanges.
                        if (iFirma == 12)
                        {
                            sp = "usp__SES_Rekap_FA_OMI";
                            oParam[0] = s_kod;
                            oParam[1] = iRok;
                            oParam[2] = iMesic;
                            string[] sTables = new string[] { "Obdobi_Celkem", "Obd_fa_inv", "Faktura", "Objednatel", "Investor", "Dodavatel", "Zakazka", "Zhot_hlavicka", "Zhot_zahlavi" };
                            tmpDs = this.VratDataSet(sp, oParam, sTables);

                            if (tmpDs != null)
                            {
                                tmpDs = pridejFirmu(tmpDs);
                            }
                            return tmpDs;
                        }
                        else if (iFirma == 9 || iFirma == 10 || iFirma == 13)
                        {
                            // Firm values 9, 10 and 13 share one procedure, called with the key,
                            // year, month, iSlevZbyvajici (param[18], or 0 for an 18-entry call)
                            // and the char 'N'.
                            sp = "usp__SES_Faktura_TORTENIX";
                            oParam[1] = iRok;
                            oParam[2] = iMesic;
                            oParam[3] = iSlevZbyvajici;
                            oParam[4] = 'N';
                            string[] sTables = new string[] { "Varianta", "Objednatel", "Dodavatel", "Zhotovitel", "Zhotovitel_zahlavi", "Investor", "Zakazka", "Faktura", "Faktura_polozky", "Objekty" };
                            tmpDs = this.VratDataSet(sp, oParam, sTables);

                            if (tmpDs != null)
                            {
                                tmpDs = pridejFirmu(tmpDs);
                            }

                            // Only firm value 10 has its invoice VAT totals and investor name
                            // recomputed after the procedure returns.
                            if (iFirma == 10)
                            {
                                foreach (DataRow drf in tmpDs.Tables["Faktura"].Rows)
                                {
                                    // Items are matched to each invoice by a k_faktura equal to
                                    // that invoice's kod.
                                    DataRow[] rows = tmpDs.Tables["Faktura_polozky"].Select("k_faktura=" + drf["kod"]);
                                    if (rows.Length > 0)
                                    {
                                        decimal dph1 = new Decimal();
                                        decimal dph2 = new Decimal();
                                        decimal dph3 = new Decimal();

                                        foreach (DataRow r in rows)
                                        {
                                            // Values that are not decimal, such as DBNull, are
                                            // skipped and so count as zero; items with dph1 of 10,
                                            // DBNull and 5 give 15.
                                            if (r["dph1"] is decimal)
                                            {
                                                dph1 += (decimal)r["dph1"];
                                            }
                                            if (r["dph2"] is decimal)
                                            {
                                                dph2 += (decimal)r["dph2"];
                                            }
                                            if (r["dph3"] is decimal)
                                            {
                                                dph3 += (decimal)r["dph3"];
                                            }
                                        }

                                        // Totals are written only when the invoice has matching
                                        // items, so an invoice with no items keeps the dph values
                                        // the procedure returned.
                                        drf["dph1"] = dph1;
                                        drf["dph2"] = dph2;
                                        drf["dph3"] = dph3;
                                    }
                                }

                                // The investor's name is replaced by the name of the partner
                                // linked to the first investor row, through a classification of
                                // typ_zatrideni 16 with the investor kod as k_veta1.
                                if (tmpDs.Tables["Investor"].Rows.Count > 0)
                                {
                                    string commTxtDBJednatel = "select nazev from c_partneri where kod in (select k_veta2 from c_zatrideni where k_typ_zatrideni in (select kod from c_typy_zatrideni where typ_zatrideni=16) and k_veta1=" + tmpDs.Tables["Investor"].Rows[0]["kod"].ToString() + ")";
                                    tmpDs.Tables["Investor"].Rows[0]["nazev"] = AspeTabulky.ProvedPrikazVracejiciHodnotu(commTxtDBJednatel);
                                }
                            }

                            // The edits above are accepted so the returned rows carry no pending
                            // changes.
                            tmpDs.AcceptChanges();
                            return tmpDs;
                        }
                    }

                    // This is reached by calls shorter than 18 entries, calls without an Int32 in
                    // param[1], and firm values other than 12, 9, 10 and 13. A five-entry call
                    // carries mode, from date, to date and firm in param[1] to param[4], and the
                    // casts throw if those types differ.
                    if (param != null && param.Length == 5 && param[1] is Int32)
                    {
                        DateTime od = (DateTime)param[2];
                        DateTime doo = (DateTime)param[3];
                        int k_firma = (int)param[4];

                        if ((int)param[1] == 5)
                        {
                            // Mode 5 builds a new six-slot array from the variant's KodRStrom, so
                            // the element must be an IVarianta here or the cast throws. The period
                            // is sent as the month and year of each date, and any other mode falls
                            // through to usp_Fakturace.
                            oParam = new object[6];
                            sp = "usp_SubdodavateleZPolozekRozpoctu";
                            oParam[0] = ((IVarianta)prvek).KodRStrom;
                            oParam[1] = od.Month;
                            oParam[2] = od.Year;
                            oParam[3] = doo.Month;
                            oParam[4] = doo.Year;
                            oParam[5] = k_firma;
                            string[] sTables = new string[] { "FSubdodavky", "Zakazka" };
                            tmpDs = this.VratDataSet(sp, oParam, sTables);

                            if (tmpDs != null)
                            {
                                tmpDs = pridejFirmu(tmpDs);
                            }
                            tmpDs.AcceptChanges();
                            return tmpDs;
                        }
                    }

                    // Slot 1 for usp_Fakturace comes from param[23]: true gives 2, while false or
                    // a call of 23 entries or fewer gives 0.
                    if (param.Length > 23)
                    {
                        if ((bool)param[23])
                        {
                            oParam[1] = 2;
                        }
                        else
                        {
                            oParam[1] = 0;
                        }
                    }
                    else
                    {
                        oParam[1] = 0;
                    }

                    string[] sTabulky = new string[] { "Objednatel", "Investor", "Dodavatel", "Zakazka", "Varianta", "Faktura", "FPolozky", "FSubdodavky", "Objekty" };

                    if (param.Length > 24)
                    {
                        // A true param[24] also forces mode 2, and false keeps the value chosen
                        // from param[23], so either flag alone is enough.
                        oParam[1] = (bool)param[24] ? 2 : oParam[1];
                    }

                    if (param.Length > 25)
                    {
                        // param[25] goes into slot 4 as a bool; slot 3 is never set on this path
                        // and stays null.
                        oParam[4] = (bool)param[25];
                    }

                    tmpDs = this.VratDataSet(sp, oParam, sTabulky);

                    // When the procedure returns null, the provider and VAT steps are skipped.
                    if (tmpDs != null)
                    {
                        tmpDs = pridejFirmu(tmpDs);

                        IPrvek tmpPrvek = prvek;
                        // This walks up the parent chain to the first Zakazka, or stays on the
                        // element if it is one; the provider details come from that order.
                        while (tmpPrvek.TypPrvku != TYP_UZLU.Zakazka)
                        {
                            tmpPrvek = tmpPrvek.Parent;
                        }
                        IZakazka zak = (IZakazka)tmpPrvek;

                        object obj = zak.VratVlastnost("k_provadi");
                        // Provider details are added only when the order's k_provadi is an Int32,
                        // so DBNull or any other type skips them.
                        if (obj is Int32)
                        {
                            // The query keeps orders with this provider whose variant kod equals
                            // that of the first Varianta row, so the Varianta table needs at least
                            // one row here.
                            string strCommPldr = @"select
		distinct 
	r_zakazky.kod,
	r_zakazky.znacka,
	r_zakazky.nazev,
	c_utvary.nazev as naz_provadi,
	c_utvary.ico as ico_provadi,
	c_utvary.dic as dic_provadi,
	c_utvary.icdph as icdph,
    c_utvary.ulice as ulice_provadi,
    c_utvary.mesto as mesto_provadi,
    c_utvary.psc as psc_provadi,
	c_bu.znacka as ucet_provadi,
	c_bu.nazev as nazev_uctu_provadi,
	c_banky.znacka as kod_banky_provadi,
	c_banky.nazev as nazev_banky_provadi,
    c_utvary.registr1 as registr1,
    c_utvary.registr2 as registr2
from
	r_zakazky
	inner join
		r_zakazky_var 
		on (
			r_zakazky_var.k_zakazka = r_zakazky.kod
		)
	left join 
		c_utvary
		on (
			c_utvary.kod = r_zakazky.k_provadi
		)
	left join
		c_bu
		on (
			c_bu.kod = c_utvary.k_def_bank_ucet
		)
	left join
		c_banky
		on (
			c_banky.kod = c_bu.k_banka
		)
where
	r_zakazky.k_provadi=" + obj + "and r_zakazky_var.kod=" + tmpDs.Tables["Varianta"].Rows[0]["kod"];

                            // The merged query result is found afterwards under the table name
                            // Table.
                            tmpDs.Merge(zak.ProvedPrikazVracejiciData(strCommPldr));

                            // It is renamed to Provadi only when it has rows, so an empty result
                            // stays in the DataSet under the name Table.
                            if (tmpDs.Tables["Table"].Rows.Count > 0)
                            {
                                tmpDs.Tables["Table"].TableName = "Provadi";
                            }
                        }

                        // DPH_rekapitulace holds one row with four rate slots, DPH0 to DPH3, each
                        // made of a rate and four amounts. Each row of the rate query fills the
                        // slot matching its position.
                        tmpDs.Tables.Add("DPH_rekapitulace");
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("k_varianta", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH0_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH0_v_obd__v_nab_cenach", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH0_v_obd__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH0_za_rok__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH0_od_poc__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH1_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH1_v_obd__v_nab_cenach", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH1_v_obd__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH1_za_rok__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH1_od_poc__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH2_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH2_v_obd__v_nab_cenach", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH2_v_obd__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH2_za_rok__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH2_od_poc__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH3_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH3_v_obd__v_nab_cenach", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH3_v_obd__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH3_za_rok__po_valorizaci", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace"].Columns.Add("DPH3_od_poc__po_valorizaci", typeof(Decimal));

                        // The row is created here but filled and added only after the rate query
                        // below.
                        DataRow dr = tmpDs.Tables["DPH_rekapitulace"].NewRow();

                        // DPH_rekapitulace_zalohova uses the same four-slot layout, with a rate
                        // and three advance amounts per slot.
                        tmpDs.Tables.Add("DPH_rekapitulace_zalohova");
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("k_varianta", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH0_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH0_v_obd__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH0_za_rok__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH0_od_poc__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH1_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH1_v_obd__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH1_za_rok__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH1_od_poc__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH2_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH2_v_obd__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH2_za_rok__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH2_od_poc__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH3_sazba", typeof(Int32));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH3_v_obd__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH3_za_rok__dph_zaloha_sazba", typeof(Decimal));
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Columns.Add("DPH3_od_poc__dph_zaloha_sazba", typeof(Decimal));

                        DataRow dr2 = tmpDs.Tables["DPH_rekapitulace_zalohova"].NewRow();

                        // predchoziFaktury is 1 only when param[16] is true. It goes, together
                        // with the key and isVarianta, to
                        // uf__faktura_rekapitulace_DPH_predeslych_FA.
                        Int32 predchoziFaktury = 0;
                        if (param.Length > 16 && (bool)param[16])
                        {
                            predchoziFaktury = 1;
                        }

                        // isVarianta is 1 when param[23] is true and 0 otherwise, including for
                        // calls of 23 entries or fewer.
                        Int32 isVarianta = param.Length > 23 ? Convert.ToInt32((bool)param[23]) : 0;

                        // Sorting by sazba puts the lowest rate into slot DPH0.
                        string qq = "select distinct k_varianta,sazba,v_obd__v_nab_cenach,v_obd__po_valorizaci,za_rok__po_valorizaci,od_poc__po_valorizaci " +
                        "from uf__faktura_rekapitulace_DPH_predeslych_FA(" + s_kod + "," + predchoziFaktury + "," + isVarianta + ") order by sazba";

                        DataSet tmpDPH = AspeTabulky.ProvedPrikazVracejiciData(qq);
                        if (tmpDPH.Tables[0].Rows.Count > 0)
                        {
                            // Row index d goes to slot DPHd, so rows with sazba 10, 15 and 21 fill
                            // DPH0 to DPH2 and leave DPH3 null. Row index 4 passes the break test
                            // but matches no slot, so at most four rates are kept.
                            for (int d = 0; d < tmpDPH.Tables[0].Rows.Count; d++)
                            {
                                if (d > 4) { break; }
                                if (d == 0)
                                {
                                    // k_varianta is taken from the first row only.
                                    dr["k_varianta"] = tmpDPH.Tables[0].Rows[d]["k_varianta"];
                                    dr["DPH0_sazba"] = tmpDPH.Tables[0].Rows[d]["sazba"];
                                    dr["DPH0_v_obd__v_nab_cenach"] = tmpDPH.Tables[0].Rows[d]["v_obd__v_nab_cenach"];
                                    dr["DPH0_v_obd__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["v_obd__po_valorizaci"];
                                    dr["DPH0_za_rok__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["za_rok__po_valorizaci"];
                                    dr["DPH0_od_poc__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["od_poc__po_valorizaci"];
                                }
                                if (d == 1)
                                {
                                    dr["DPH1_sazba"] = tmpDPH.Tables[0].Rows[d]["sazba"];
                                    dr["DPH1_v_obd__v_nab_cenach"] = tmpDPH.Tables[0].Rows[d]["v_obd__v_nab_cenach"];
                                    dr["DPH1_v_obd__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["v_obd__po_valorizaci"];
                                    dr["DPH1_za_rok__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["za_rok__po_valorizaci"];
                                    dr["DPH1_od_poc__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["od_poc__po_valorizaci"];
                                }
                                if (d == 2)
                                {
                                    dr["DPH2_sazba"] = tmpDPH.Tables[0].Rows[d]["sazba"];
                                    dr["DPH2_v_obd__v_nab_cenach"] = tmpDPH.Tables[0].Rows[d]["v_obd__v_nab_cenach"];
                                    dr["DPH2_v_obd__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["v_obd__po_valorizaci"];
                                    dr["DPH2_za_rok__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["za_rok__po_valorizaci"];
                                    dr["DPH2_od_poc__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["od_poc__po_valorizaci"];
                                }
                                if (d == 3)
                                {
                                    dr["DPH3_sazba"] = tmpDPH.Tables[0].Rows[d]["sazba"];
                                    dr["DPH3_v_obd__v_nab_cenach"] = tmpDPH.Tables[0].Rows[d]["v_obd__v_nab_cenach"];
                                    dr["DPH3_v_obd__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["v_obd__po_valorizaci"];
                                    dr["DPH3_za_rok__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["za_rok__po_valorizaci"];
                                    dr["DPH3_od_poc__po_valorizaci"] = tmpDPH.Tables[0].Rows[d]["od_poc__po_valorizaci"];
                                }
                            }
                        }
                        // The row is added even when the query returned nothing, in which case
                        // every column is null.
                        tmpDs.Tables["DPH_rekapitulace"].Rows.Add(dr);



                        // This uses the same function and arguments as above, but reads the
                        // advance amounts.
                        string qqq = "select distinct k_varianta,sazba,v_obd__dph_zaloha_sazba,za_rok__dph_zaloha_sazba,od_poc__dph_zaloha_sazba " +
                        "from uf__faktura_rekapitulace_DPH_predeslych_FA(" + s_kod + "," + predchoziFaktury + "," + isVarianta + ") order by sazba";

                        DataSet tmpDPH2 = AspeTabulky.ProvedPrikazVracejiciData(qqq);
                        if (tmpDPH2.Tables[0].Rows.Count > 0)
                        {
                            for (int d = 0; d < tmpDPH2.Tables[0].Rows.Count; d++)
                            {
                                // As in the first loop, only row indexes 0 to 3 land in a slot.
                                if (d > 4) { break; }
                                if (d == 0)
                                {
                                    dr2["k_varianta"] = tmpDPH2.Tables[0].Rows[d]["k_varianta"];
                                    dr2["DPH0_sazba"] = tmpDPH2.Tables[0].Rows[d]["sazba"];
                                    dr2["DPH0_v_obd__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["v_obd__dph_zaloha_sazba"];
                                    dr2["DPH0_za_rok__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["za_rok__dph_zaloha_sazba"];
                                    dr2["DPH0_od_poc__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["od_poc__dph_zaloha_sazba"];
                                }
                                if (d == 1)
                                {
                                    dr2["DPH1_sazba"] = tmpDPH2.Tables[0].Rows[d]["sazba"];
                                    dr2["DPH1_v_obd__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["v_obd__dph_zaloha_sazba"];
                                    dr2["DPH1_za_rok__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["za_rok__dph_zaloha_sazba"];
                                    dr2["DPH1_od_poc__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["od_poc__dph_zaloha_sazba"];
                                }
                                if (d == 2)
                                {
                                    dr2["DPH2_sazba"] = tmpDPH2.Tables[0].Rows[d]["sazba"];
                                    dr2["DPH2_v_obd__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["v_obd__dph_zaloha_sazba"];
                                    dr2["DPH2_za_rok__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["za_rok__dph_zaloha_sazba"];
                                    dr2["DPH2_od_poc__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["od_poc__dph_zaloha_sazba"];
                                }
                                if (d == 3)
                                {
                                    dr2["DPH3_sazba"] = tmpDPH2.Tables[0].Rows[d]["sazba"];
                                    dr2["DPH3_v_obd__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["v_obd__dph_zaloha_sazba"];
                                    dr2["DPH3_za_rok__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["za_rok__dph_zaloha_sazba"];
                                    dr2["DPH3_od_poc__dph_zaloha_sazba"] = tmpDPH2.Tables[0].Rows[d]["od_poc__dph_zaloha_sazba"];
                                }
                            }
                        }
                        // Like the first recapitulation row, this one is added even when empty.
                        tmpDs.Tables["DPH_rekapitulace_zalohova"].Rows.Add(dr2);
                    }

                    // The shared path also returns its result with all changes accepted.
                    tmpDs.AcceptChanges();
                    return tmpDs;
                }
                // Thrown when param[0] is not an IPrvek.
                throw new AspeException(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7, SdileneObjekty.ChyboveHlaseni(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7));
            }
            // Thrown when param is null.
            throw new AspeException(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7, SdileneObjekty.ChyboveHlaseni(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7));
        }
    }
}

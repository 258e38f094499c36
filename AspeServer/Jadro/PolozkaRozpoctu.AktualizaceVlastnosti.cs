/*
 * Saves an edited budget item and its related tables from a DataSet the client sends, and builds
 * the breakdown table (r_polozky_kalk) the client edits. UpdateVlastnosti first normalizes the
 * r_polozky rows. It then writes r_polozky and each optional child table inside one transaction.
 * After the commit it shifts schedule dates, renumbers items by the variant's numbering settings
 * and runs follow-up procedures and updates. The two grid methods write only modified, deleted and
 * added rows, without the ZacniTransakci transaction, and VratDataProRozpad loads or creates the
 * breakdown table, uses PridejPomocnaDataTabulkyRozpad for display columns and adds in-memory
 * nonDB_ columns.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared;
using AspeShared.Dodatky;

using AspeServer.Interface;

namespace AspeServer.Jadro
{
	public partial class PolozkaRozpoctu : Trida, IPolozkaRozpoctu
	{
		/*-----------------------------------------------------*/
		//aktualizace atributsu prvku
        /// <param name="ds">
        /// Tato metoda ulozi do databaze i vsechny aktualizovane polozky rozpadu, ktere se budou nachazet v DataSetu pod nazvem "r_polozky_kalk"
        /// 
        /// </param>
        [Modify("KL", "22.3.2005", TypUpravy.Optimalizace, Popis="chyba pri ukladani jen urcitych dat na polozce")]
        public bool UpdateVlastnosti(DataSet ds)
        {
            // Called first, so nothing is read or written before it returns.
            OverUzivatele();

            // These hold the old and new k_teldarel_spp_v of the first r_polozky row. They are
            // filled only when the TELDAREL flag is set and the table has changes, and they are
            // passed to USP_TELDAREL_SPP_Changed after the commit.
            object  k_teldarel_spp_v_puvodni = null,
                    k_teldarel_spp_v_nova = null;
            bool teldarel_spp_ch = false;
            bool mnozstvi_jnc_ch = false;
            // Equals compares boxed values, so t is true only when typ_hgm is the byte 1; an int 1
            // or DBNull gives false. t gates the jnc/mnozstvi change check and all date handling
            // before and after the save.
            bool t = Equals(PrislusnaVarianta.VratVlastnost("typ_hgm"), (byte)1);

            bool dedit_por_cis = false;
            // dedit_por_cis stays false when this property is DBNull or its text does not parse as
            // a bool; bool.TryParse accepts "true" or "false" in any letter case.
            object dd = PrislusnaVarianta.VratVlastnost("dedit_por_cis");
            if (dd != DBNull.Value)
            {
                bool.TryParse(dd.ToString(), out dedit_por_cis);
            }

            //dej efekt na aktualizaci poradi podpolozek
            DataSet a_poradoveci = PrislusnaVarianta.ProvedPrikazVracejiciData("SELECT por_cislo FROM r_polozky WHERE kod = " + (int)ds.Tables[0].Rows[0]["kod"]);
            // Compares the order number stored in the database with the incoming one, and calls
            // zdedPoradoveCisloPodpolozky only when inheritance is on and they differ. This runs
            // before the transaction starts. The query must return a row for the item's kod, or
            // Rows[0] throws.
            if (dedit_por_cis && (int)a_poradoveci.Tables[0].Rows[0]["por_cislo"] != (int)ds.Tables[0].Rows[0]["por_cislo"])
            {
                PrislusnaVarianta.zdedPoradoveCisloPodpolozky((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["por_cislo"]);
            }

            DataTable dtRPolozky;

            // After the block at 96, zahj_orez_p/dokonc_orez_p hold the stored dates, or the
            // parent's when none are stored, and zahj_hgm/dokonc_hgm hold the dates the client
            // sent. All four matter only when t is true.
            DateTime zahj_orez_p = new DateTime();
            DateTime dokonc_orez_p = new DateTime();
            DateTime zahj_hgm = DateTime.Now;
            DateTime dokonc_hgm = DateTime.Now;
            
            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {
                // GetChanges returns null when no row was added, modified or deleted, so without
                // edits neither change flag can be set.
                if (ds.Tables["r_polozky"].GetChanges() != null)
                {
                    // RejectChanges on a copy restores the last accepted values, so row 0 of the
                    // copy holds what was loaded before editing while ds keeps its edits for
                    // saving.
                    DataTable dtOriginalRPolozky = ds.Tables["r_polozky"].Copy();
                    dtOriginalRPolozky.RejectChanges();

                    k_teldarel_spp_v_nova = ds.Tables["r_polozky"].Rows[0]["k_teldarel_spp_v"];
                    k_teldarel_spp_v_puvodni = dtOriginalRPolozky.Rows[0]["k_teldarel_spp_v"];

                    // Only a change away from a set value counts. Going from null or DBNull to a
                    // value leaves teldarel_spp_ch false, while going from a value to DBNull sets
                    // it, because Equals on the boxed old value returns false.
                    if (k_teldarel_spp_v_puvodni != DBNull.Value && k_teldarel_spp_v_puvodni != null && !k_teldarel_spp_v_puvodni.Equals(k_teldarel_spp_v_nova))
                    {
                        teldarel_spp_ch = true;
                    }

                    if (t) // v harmonogramovych volbach jsou mnozstvi a jnc slouceny do hjsc => dopocet hjsc zpusobuje zmenu mj, mnozstvi, jnc na polozce v pripade, kdy je k_typ_pkv jak znacka PRACE-06
                    {
                        // Equals on boxed decimals compares numeric values, so 2.0 and 2.00 do not
                        // count as a change.
                        if (!ds.Tables["r_polozky"].Rows[0]["jnc"].Equals(dtOriginalRPolozky.Rows[0]["jnc"]) || !ds.Tables["r_polozky"].Rows[0]["mnozstvi"].Equals(dtOriginalRPolozky.Rows[0]["mnozstvi"]))
                        {
                            mnozstvi_jnc_ch = true;
                        }
                    }
                }
            }

            foreach (DataRow dr in ds.Tables["r_polozky"].Rows)
            {
                // Applies to every r_polozky row, not only row 0. The byte cast throws if
                // typ_mnozstvi is DBNull or holds another type.
                if ((byte)dr["typ_mnozstvi"] > 1)
                {
                    dr["jhm1"] = 0;
                    dr["jhm2"] = 0;
                    dr["vymera"] = DBNull.Value;
                }
            }

            foreach (DataTable dt in ds.Tables)
            {
                // Runs on every table in ds before anything is saved, so all later copies and
                // writes see its result.
                JenSouvisejiciSloupce(dt);
            }

            // In schedule variants the row written to the database keeps the stored dates. The
            // client's new dates are applied only after the commit, through NastavDatumy.
            if (t)
            {
                // The parent schedule element's dates are the fallback, so both pairs always have
                // a value even when the row or the database has none.
                IPrvekHarmonogram PR = ParentPH;
                zahj_orez_p = zahj_hgm = PR.Zahajeni;
                dokonc_orez_p = dokonc_hgm = PR.Dokonceni;

                // A date pair is used only when complete; if either date is DBNull, both client
                // dates stay at the parent's.
                if (ds.Tables["r_polozky"].Rows[0]["zahajeni"] != DBNull.Value && ds.Tables["r_polozky"].Rows[0]["dokonceni"] != DBNull.Value)
                {
                    zahj_hgm = (DateTime)ds.Tables["r_polozky"].Rows[0]["zahajeni"];
                    dokonc_hgm = (DateTime)ds.Tables["r_polozky"].Rows[0]["dokonceni"];
                }

                //nactu aktualni data z db
                DataSet db_data = VratVlastnosti(new string[]{"zahajeni","dokonceni"});

                // The same rule holds for the stored pair: a missing row or one null date leaves
                // the parent's dates in place.
                if (db_data != null && db_data.Tables.Count > 0 && db_data.Tables[0].Rows.Count > 0 && db_data.Tables[0].Rows[0]["zahajeni"] != DBNull.Value && db_data.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)
                {
                    zahj_orez_p = (DateTime)db_data.Tables[0].Rows[0]["zahajeni"];
                    dokonc_orez_p = (DateTime)db_data.Tables[0].Rows[0]["dokonceni"];
                }

                // Replaces the client's dates with the stored ones in the row that AktualizujVety
                // writes below.
                ds.Tables["r_polozky"].Rows[0]["zahajeni"] = zahj_orez_p;
                ds.Tables["r_polozky"].Rows[0]["dokonceni"] = dokonc_orez_p;
            }

            DataSet ds2 = new DataSet();
            try
            {
                // All table writes up to the commit share one transaction. A AspeException
                // rolls them back and is rethrown. Other exception types are not caught here.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                dtRPolozky = ds.Tables["r_polozky"];
                foreach (DataRow dr in dtRPolozky.Rows)
                {
                    // A DBNull fix_cena becomes false on every r_polozky row before the copy, so a
                    // null flag is never written.
                    if (dr["fix_cena"] == DBNull.Value)
                    {
                        dr["fix_cena"] = false;
                    }
                }
                // Only a copy is written, so ds keeps its row states. The por_cislo
                // Original/Current read at 243 and the GetChanges at 283 rely on that.
                ds2.Tables.Add(dtRPolozky.Copy());
                // false is passed in the same position where UlozUdajeSubd forwards its
                // NovaTransakce argument, as for every save in this block.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds2, false);
                if (ds.Tables.Contains("r_polozky_subd"))
                {
                    // JenNove false means existing rows are updated or deleted and added rows are
                    // inserted.
                    UlozUdajeSubd(ds.Tables["r_polozky_subd"], false, false);
                }

                if (ds.Tables.Contains("r_polozky_kalk"))
                {
                    // hack - pokud jsou v rozpadu na jhm buňky nevyplněné, nahradí se jhm = 0 (kvůli maticím v OleDb grid, sloupec Tr=Typ výkonu)
                    foreach (DataRow dr in ds.Tables["r_polozky_kalk"].Rows)
                    {
                        // pokud NENÍ stav smazaný...
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            // Rows are changed in place, so an Unchanged row that held a null
                            // becomes Modified and UlozUdajeRozpadu sees the zero. The boxed
                            // decimal matches the column type.
                            if (dr["jhm1"] == System.DBNull.Value)
                            {
                                dr["jhm1"] = (decimal)0;
                            }
                            if (dr["jhm2"] == System.DBNull.Value)
                            {
                                dr["jhm2"] = (decimal)0;
                            }
                        }
                    }

                    UlozUdajeRozpadu(ds.Tables["r_polozky_kalk"], false);
                }
                /*
                 * POLOŽKY ROZPOČTU: pro neaktivní PKV musíme pokaždé nastavit cenu na 0 ....
                 */
                if (ds.Tables.Contains("r_kv_hodnoty"))
                {
                    // The first item row's k_typ_pkv is passed along with the values table.
                    Uloz_r_kv_hodnoty(ds.Tables["r_kv_hodnoty"], false, ds.Tables["r_polozky"].Rows[0]["k_typ_pkv"]);
                }
                if (ds.Tables.Contains("r_polozky_odpady") )
                {
                    // The waste table is saved only when it carries a cena_pol column; otherwise
                    // it is ignored.
                    if (ds.Tables["r_polozky_odpady"].Columns.Contains("cena_pol"))
                    {
                        Uloz_c_odpady(ds.Tables["r_polozky_odpady"], false);
                    }
                }
                if (ds.Tables.Contains("r_polozky_atributy"))
                {
                    Uloz_r_polozky_atributy(ds.Tables["r_polozky_atributy"], false);
                }


                /*
                 * V pripade nastaveni jineho typu kumulativniho rocniho stavu tak
                 * je treba zmenit ho pro vsechny nasledniky. Smysluplne je to jen u agregace.
                 */
                if (ds.ExtendedProperties.ContainsKey("TypKL"))
                {
                    // {0} is this item's tree node and {1} its new k_typ_sr. Every successor that
                    // uf_Nasledniky returns for argument 15, except the node itself, gets the same
                    // value. Only the presence of the TypKL key is checked; its value is never
                    // read.
                    string cmdText = String.Format("update r_polozky  set k_typ_sr = {1} from r_polozky " +
                        "  where kod in  (select k_vety from uf_Nasledniky({0}, 15) where kod<> {0})",
                        KodRStrom, ds.Tables["r_polozky"].Rows[0]["k_typ_sr"]);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(cmdText, "r_polozky");
                }
                // Reached only when every save above succeeded. Everything after this line runs
                // outside the transaction, so a later failure leaves the item saved.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

            }
            catch (AspeException)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }

            // All four dates are trimmed by OrezDatum first. pocD is the number of working days in
            // the stored span. For example, if the stored span has 5 working days and the client
            // moved the start, the first NastavDatumy applies the new start with the end that
            // VratDokonceni returns for 5 working days. The second call then applies the client's
            // own start and end. Both calls take ref arguments, so the second call sees any change
            // the first one made to zahj_hgm.
            if (t && dtRPolozky.Rows[0]["zahajeni"] != DBNull.Value && dtRPolozky.Rows[0]["dokonceni"] != DBNull.Value)
            {
                zahj_orez_p = Kalendar.Instance.OrezDatum(zahj_orez_p);
                dokonc_orez_p = Kalendar.Instance.OrezDatum(dokonc_orez_p);
                zahj_hgm = Kalendar.Instance.OrezDatum(zahj_hgm);
                dokonc_hgm = Kalendar.Instance.OrezDatum(dokonc_hgm);

                int pocD = AspeSpravce.Kalendar.PocetPracovnichDni(zahj_orez_p, dokonc_orez_p);
                DateTime dokonceni = AspeSpravce.Kalendar.VratDokonceni(zahj_hgm, pocD);
                ((IPrvekHarmonogram)this).NastavDatumy(ref zahj_hgm, ref dokonceni);

                ((IPrvekHarmonogram)this).NastavDatumy(ref zahj_hgm, ref dokonc_hgm);
            }
            IVarianta pr = PrislusnaVarianta;
            // Equals against a boxed true, so only a stored bool true triggers the recalculation;
            // DBNull or text gives false.
            if (Equals(pr.VratVlastnost("skupina_polozek"), true))
            {
                PrepocetNadrazeneSlovensko(
                    KodRStrom,
                    KodPredchudceRStrom,
                    false,
                    pr.TypCeny);
            }

            //Automaticke precislovani
            int recid = 0;
            // Renumbering depends on PR_typudrpc; values other than PolozekVEtape and Linearni do
            // nothing here.
            switch (pr.PR_typudrpc)
            {
                case PR_typ_udrpc.PolozekVEtape:
                    switch (pr.PR_typpcis)
                    {
                        case PR_typ_pcis.DleEtap:
                            // recid becomes the stage's or the chapter's tree node. For any other
                            // PR_typpcis it stays 0 and is still passed to the procedure.
                            recid = PrislusnaEtapa.KodRStrom;
                            break;

                        case PR_typ_pcis.DleKapitol:
                            IRstrom kapitola;
                            kapitola = (IRstrom)ParentSpecif(TYP_UZLU.KAPITOLA, KodRStrom, KodPredchudceRStrom);
                            recid = kapitola.KodRStrom;
                            break;
                    }
                    // Original is the value loaded before editing and Current the edited one. The
                    // procedure runs only when they differ and gets Original as param[3] and
                    // Current as param[4]. Both versions are still present because only a copy of
                    // the table was saved.
                    int new_pc = (int)ds.Tables["r_polozky"].Rows[0]["por_cislo", DataRowVersion.Original];
                    int old_pc = (int)ds.Tables["r_polozky"].Rows[0]["por_cislo", DataRowVersion.Current];
                    if (new_pc != old_pc)
                    {
                        // Parameters are set by position: the grouping node, 0, this record's
                        // KodVety, then the two order numbers.
                        SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozekNoDup");
                        param[0].Value = recid;
                        param[1].Value = 0;
                        param[2].Value = KodVety;
                        param[3].Value = new_pc;
                        param[4].Value = old_pc;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozekNoDup", param);
                    }
                    break;

                case PR_typ_udrpc.Linearni:
                    {
                        // In linear mode the procedure runs on every save, whether or not the
                        // order number changed. param[2] is 0 for stages and 1 for chapters, and
                        // param[1] is the PR_typsetrpc sort type. For another PR_typpcis, param[0]
                        // and param[2] are left unset.
                        SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");

                        switch (pr.PR_typpcis)
                        {
                            case PR_typ_pcis.DleEtap:
                                param[0].Value = PrislusnaEtapa.KodRStrom;
                                param[2].Value = 0;
                                break;

                            case PR_typ_pcis.DleKapitol:
                                IRstrom kapitola;
                                kapitola = (IRstrom)ParentSpecif(TYP_UZLU.KAPITOLA, KodRStrom, KodPredchudceRStrom);
                                param[0].Value = kapitola.KodRStrom;
                                param[2].Value = 1;
                                break;
                        }
                        param[1].Value = (int)pr.PR_typsetrpc;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", param);
                        break;
                    }
            }

            if (ds.Tables.Contains("r_teldarel_charakteristiky"))
            {
                // GetChanges(Modified) can return the table with no rows, so the row count is
                // checked too. Added rows do not pass this filter.
                DataSet ds_ch = ds.GetChanges(DataRowState.Modified);

                if (ds_ch != null && ds_ch.Tables.Contains("r_teldarel_charakteristiky") && ds_ch.Tables["r_teldarel_charakteristiky"].Rows.Count > 0)
                {
                    DataSet teldarel_ds = new DataSet();
                    // The whole table is copied, not only its modified rows. Only row 0 decides
                    // between insert and update.
                    teldarel_ds.Tables.Add(ds.Tables["r_teldarel_charakteristiky"].Copy());
                    teldarel_ds.Tables[0].TableName = "r_teldarel_charakteristiky";

                    // A DBNull kod means the characteristics record does not exist yet. It gets
                    // kod -1 and a k_polozka link to this item, and is then inserted.
                    if (teldarel_ds.Tables[0].Rows[0]["kod"] == DBNull.Value)
                    {
                        teldarel_ds.Tables[0].Rows[0]["kod"] = -1;
                        teldarel_ds.Tables[0].Rows[0]["k_polozka"] = ds.Tables["r_polozky"].Rows[0]["kod"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(teldarel_ds);
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(teldarel_ds);
                    }
                }
            }

            // Runs only when the SPP value changed away from a set value (see 66). It passes the
            // tree node, the old and new values and the current user's UID.
            if (teldarel_spp_ch)
            {
                SqlParameter[] spp_params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_TELDAREL_SPP_Changed");
                spp_params[0].Value = KodRStrom;
                spp_params[1].Value = k_teldarel_spp_v_puvodni;
                spp_params[2].Value = k_teldarel_spp_v_nova;
                spp_params[3].Value = modulAspeServer.modulAspeSpravce.AspeUzivatele.UIDAktualnihoUzivatele;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("USP_TELDAREL_SPP_Changed", spp_params);
            }

            if (mnozstvi_jnc_ch)
            {
                // Loads this item's r_polozky_rozpis rows. Only a single row with a null datum is
                // updated: its mnozstvi is cleared and cena becomes mnozstvi × joc, rounded by
                // Round5 to the variant's COC decimals. For example, mnozstvi 3 and joc 12.5 give
                // 37.5 before rounding. The casts throw if either value is DBNull.
                DataSet ds4 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select * from r_polozky_rozpis where k_polozka = {0}", dtRPolozky.Rows[0]["kod"]));
                // je tataz?
                if (ds4 != null && ds4.Tables.Count == 1 && ds4.Tables[0].Rows.Count == 1 && ds4.Tables[0].Rows[0]["datum"] == DBNull.Value)
                {
                    ds4.Tables[0].Rows[0]["mnozstvi"] = DBNull.Value;
                    ds4.Tables[0].Rows[0]["cena"] = Znacky.Round5((decimal)dtRPolozky.Rows[0]["mnozstvi"] * (decimal)dtRPolozky.Rows[0]["joc"], pr.VratPoctyDesMistCOC());
                    ds4.Tables[0].TableName = "r_polozky_rozpis";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds4);
                }
            }

            // For a parent item whose quantity is a sum, every direct child (a node whose k_predch
            // is this item's node) with typ_mnozstvi 1 is set to 0, one UPDATE per child. If
            // TryParse fails, pom stays 0, so that row is skipped.
            if (pr.JeNadrazenaPolSeSouctemMnozstvi((int)ds.Tables["r_polozky"].Rows[0]["kod"]))
            {
                DataSet dsPol = pr.ProvedPrikazVracejiciData("SELECT rp.typ_mnozstvi, rp.kod from r_polozky rp " +
                    " INNER JOIN r_strom rs1 ON rp.kod = rs1.k_vety " +
                    " INNER JOIN r_strom rs2 ON rs1.k_predch = rs2.kod " +
                    " WHERE rs2.k_vety = " + (int)ds.Tables["r_polozky"].Rows[0]["kod"]
                    );

                foreach (DataRow dr in dsPol.Tables[0].Rows)
                {
                    int pom = 0;
                    int podriz_kod = 0;
                    int.TryParse(dr[0].ToString(), out pom);
                    if (pom == 1)
                    {
                        int.TryParse(dr[1].ToString(), out podriz_kod);
                        pr.ProvedObecnyPrikaz("UPDATE r_polozky SET typ_mnozstvi = 0 WHERE kod = " + podriz_kod, "r_polozky");
                    }
                }
            }

            // Returns true on every path that completes; failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// Finds the variant above the given node and does nothing when there is none. Only
        /// Linearni mode calls the procedure, with the same parameter layout as in UpdateVlastnosti
        /// but using the given node's stage or chapter.
        /// </summary>
        public void ProvedAutomatickePrecislovani(int aKodRStrom, int aKodPredchudceRStrom)
        {
            IVarianta pr = (IVarianta)ParentSpecif(TYP_UZLU.VARIANTA, aKodRStrom, aKodPredchudceRStrom);
            if (pr != null)
            {
                switch (pr.PR_typudrpc)
                {
                    case PR_typ_udrpc.PolozekVeSborniku:
                    case PR_typ_udrpc.PolozekVEtape:
                        break;

                    case PR_typ_udrpc.Linearni:
                        SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");

                        switch (pr.PR_typpcis)
                        {
                            case PR_typ_pcis.DleEtap:
                                IRstrom etapa;
                                etapa = (IRstrom)ParentSpecif(TYP_UZLU.ETAPA, aKodRStrom, aKodPredchudceRStrom);
                                param[0].Value = etapa.KodRStrom;
                                param[2].Value = 0;
                                break;
                            case PR_typ_pcis.DleKapitol:
                                IRstrom kapitola;
                                kapitola = (IRstrom)ParentSpecif(TYP_UZLU.KAPITOLA, aKodRStrom, aKodPredchudceRStrom);
                                param[0].Value = kapitola.KodRStrom;
                                param[2].Value = 1;
                                break;
                        }
                        param[1].Value = (int)pr.PR_typsetrpc;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", param);
                        break;
                }
            }
        }

        /// <summary>
        /// With a hashtable, runs the NoDup renumbering when the number changed and then refreshes
        /// each key's por_cislo in ht. Here param[3] is pc_stare and param[4] is pc_nove. Without a
        /// hashtable, only this row is written.
        /// </summary>
        public void ZmenaPorCislaVSynchroGridu(int pc_stare, int pc_nove, ref System.Collections.Hashtable ht)
        {
            if (ht != null)
            {
                IVarianta pr = PrislusnaVarianta;
                // RecIDEtapa stays -1 when PR_typpcis is neither by stage nor by chapter.
                int RecIDEtapa = -1;
                switch (pr.PR_typpcis)
                {
                    case PR_typ_pcis.DleEtap:
                        RecIDEtapa = PrislusnaEtapa.KodRStrom;
                        break;

                    case PR_typ_pcis.DleKapitol:
                        IRstrom kapitola;
                        kapitola = (IRstrom)ParentSpecif(TYP_UZLU.KAPITOLA, KodRStrom, KodPredchudceRStrom);
                        RecIDEtapa = kapitola.KodRStrom;
                        break;
                }

                if (pc_stare != pc_nove)
                {
                    SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozekNoDup");

                    param[0].Value = RecIDEtapa;
                    param[1].Value = 0;
                    param[2].Value = KodVety;
                    param[3].Value = pc_stare;
                    param[4].Value = pc_nove;

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozekNoDup", param);
                }
                try
                {
                    // Keys are copied to a list first, because assigning ht[key] while enumerating
                    // the Hashtable would invalidate the enumerator.
                    System.Collections.ArrayList aKodyPolozek = new System.Collections.ArrayList();
                    foreach (System.Collections.DictionaryEntry _dictEntry in ht)
                    {
                        aKodyPolozek.Add(_dictEntry.Key);
                    }

                    foreach (object key in aKodyPolozek)
                    {
                        // Each key is treated as an r_strom.kod. The value in ht is replaced only
                        // when the query returns an int, so a null result keeps the old number.
                        // Any exception, such as a non-numeric key in Convert.ToInt32, ends the
                        // refresh and leaves the remaining keys unchanged.
                        string s = string.Format("Select r_polozky.por_cislo from " +
                            "r_strom inner join r_polozky on r_polozky.kod = r_strom.k_vety " +
                            "where r_strom.kod = {0}", Convert.ToInt32(key));

                        object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(s);
                        if (o is int)
                        {
                            ht[key] = o;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Writes pc_nove straight into this item's row. No other item is renumbered and
                // the old number is not compared.
                string comm = String.Format("update r_polozky set por_cislo = {1} where kod  = {0}", KodVety, pc_nove);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(comm, "r_polozky");
            }
        }

        /// <summary>
        /// r_kv_hodnoty: nastaví jc = NULL pro PKV 0, jinak beze změn
        /// </summary>
        /// <param name="dt"></param>
        private void Null_jc_row0(DataTable dt)
        {
            // Only row 0 is examined, and an empty table is left as is; the test is for DBNull
            // k_typ_pkv.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                if (dr["k_typ_pkv"] == DBNull.Value)
                {
                    dr["jc"] = System.DBNull.Value;
                }
            }
        }

        /*
         * Tato metoda uklada vlastnosti subdodavky a ty nastavi na polozhce.
        */
        private bool UlozUdajeSubd(DataTable dt, bool JenNove, bool NovaTransakce)
        {
            // With JenNove false, Unchanged and Modified rows are rewritten, Deleted rows are
            // removed and Added rows inserted. With JenNove true, every row of dt is inserted.
            // NovaTransakce is forwarded to each call.
            if (!JenNove)
            {
                DataSet ds = new DataSet();
                DataTable dtPom = dt.GetChanges(System.Data.DataRowState.Unchanged | System.Data.DataRowState.Modified);
                if (dtPom != null)
                {
                    ds.Tables.Add(dtPom.Copy());
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, NovaTransakce);
                }

                DataSet ds4 = new DataSet();
                dtPom = dt.GetChanges(System.Data.DataRowState.Deleted);
                if (dtPom != null)
                {
                    // The copy of the deleted rows is restored to Unchanged with their original
                    // values. Fields of a Deleted row cannot be read in the current version, and
                    // SmazVety needs them.
                    dtPom.RejectChanges();
                    ds4.Tables.Add(dtPom.Copy());
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds4, NovaTransakce);
                }
            }

            DataSet ds2 = new DataSet();
            // pokud zalozeni vetu neni jen krok v ramci 
            DataTable dtPom1;
            if (!JenNove)
            {
                dtPom1 = dt.GetChanges(System.Data.DataRowState.Added);
            }
            else
            {
                dtPom1 = dt;
            }
            if (dtPom1 != null)
            {
                // k_polozka links each inserted row to this item. When JenNove is true, dtPom1 is
                // the caller's table itself, so dt is changed too; otherwise only the GetChanges
                // copy is changed.
                int kod = this.KodVety;
                foreach (DataRow dr in dtPom1.Rows)
                {
                    dr["k_polozka"] = kod;
                }
                ds2.Tables.Add(dtPom1.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, NovaTransakce);
            }

            return true;
        }

        /*
		 * De se pouziva predevsim na obrazovce Rozpadu Polozek pri editaci jeho polozek.
		 */
		public bool UpdateVlastnostiProEditaciVGridu (DataSet ds)
		{
			// Saves only the modified rows of r_polozky and r_polozky_subd, each through its own
			// AktualizujVety call. Both tables must be in ds, or the indexer returns null and
			// GetChanges throws. Added or deleted subcontract rows are not written here.
			OverUzivatele();

			foreach (DataTable dt in ds.Tables)
			{
				JenSouvisejiciSloupce(dt);
			}
                                    
			//prubezne ulozeni polozek r_polozky

			DataSet ds2 = new DataSet();
			DataTable dt2 = ds.Tables["r_polozky"].GetChanges(System.Data.DataRowState.Modified);
			if (dt2 != null)
			{
				ds2.Tables.Add(dt2.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds2);
			}

            //prubezne ulozeni sloupce POLOZKA na vsechny ostatni vety
			DataSet ds3 = new DataSet();
			dt2 = ds.Tables["r_polozky_subd"].GetChanges(System.Data.DataRowState.Modified);
			if (dt2 != null)
			{
				ds3.Tables.Add(dt2.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds3);
			}

			return true;
		}

		public bool UpdateVlastnostiZGridu(DataSet ds)
		{
			// Like UpdateVlastnostiProEditaciVGridu, but subcontract rows are also deleted and
			// inserted, in the order update, delete, insert, each as a separate call.
			OverUzivatele();
            
			foreach (DataTable dt in ds.Tables)
			{
				JenSouvisejiciSloupce(dt);
			}
                                    
			//prubezne ulozeni polozek r_polozky

			DataSet ds2 = new DataSet();
			DataTable dt2 = ds.Tables["r_polozky"].GetChanges(System.Data.DataRowState.Modified);
			if (dt2 != null)
			{
				ds2.Tables.Add(dt2.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds2);
			}



			//prubezne ulozeni subdodavky
			DataSet ds3 = new DataSet();
			dt2 = ds.Tables["r_polozky_subd"].GetChanges(System.Data.DataRowState.Modified);
			if (dt2 != null)
			{
				ds3.Tables.Add(dt2.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds3);
			}
			DataSet ds4 = new DataSet();
			dt2 = ds.Tables["r_polozky_subd"].GetChanges(System.Data.DataRowState.Deleted);
			if (dt2 != null)
			{
				// As in UlozUdajeSubd, the deleted rows are restored in the copy so their keys can
				// be read for SmazVety.
				dt2.RejectChanges();
				ds4.Tables.Add(dt2.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds4);
			}

			DataSet ds2_1 = new DataSet();
			dt2 = ds.Tables["r_polozky_subd"].GetChanges(System.Data.DataRowState.Added);
			if (dt2 != null)
			{
				// Added rows get this item's code. dt2 is a GetChanges copy, so the rows in ds
				// keep their values and states.
				int kod = this.KodVety;
				foreach (DataRow dr in dt2.Rows)
				{
					dr["k_polozka"] = kod;
				}
				ds2_1.Tables.Add(dt2.Copy());
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2_1);
			}

			return true;
		}

        public object[] VratDefaultNoveUdajePolozkyRozpadu()
        {
            // Builds a default breakdown row, sets typ_vykon from the variant and sets column 0 to
            // 0. It returns the row's values as an array in column order.
            DataSet dsDefVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_kalk");
            DataTable dtNovaVetaDefault = dsDefVeta.Tables[0];

            dtNovaVetaDefault.Rows[0]["typ_vykon"] = PrislusnaVarianta.VratVlastnost("typ_vykon");
            dtNovaVetaDefault.Rows[0][0] = 0;
            return dtNovaVetaDefault.Rows[0].ItemArray;
        }

        [Modify("MN", "13.10.2004", TypUpravy.Prirustek, Popis = "nutne dalsi sloupce po prebrani")]
        public void PridejPomocnaDataTabulkyRozpad(DataTable dt, bool joined_columns)
        {
            // Renames the table to r_polozky_kalk. With joined_columns it adds five lookup columns
            // through PridejOdpovidajiSloupecTabulky. The two helper columns are added only when
            // missing, so a repeated call does not throw on a duplicate name.
            dt.TableName = "r_polozky_kalk";

            //pomocne sloupce
            if (joined_columns)
            {
                this.PridejOdpovidajiSloupecTabulky(dt, "k_typ_pkv", "c_kv_typy", "znacka", typeof(string));
                this.PridejOdpovidajiSloupecTabulky(dt, "k_typ_pkv", "c_kv_typy", "typ_pkv", typeof(byte));
                this.PridejOdpovidajiSloupecTabulky(dt, "k_typ_pkv", "c_kv_typy", "k_ikona", typeof(int));
                this.PridejOdpovidajiSloupecTabulky(dt, "k_mj", "c_mj", "znacka", typeof(string));
                this.PridejOdpovidajiSloupecTabulky(dt, "k_kategorie", "c_kategorie", "znacka", typeof(string));
            }

            if (!dt.Columns.Contains("nonDB_setrid"))
                dt.Columns.Add("nonDB_setrid", Type.GetType("System.Int32"));
            if (!dt.Columns.Contains("k_dodavatel-c_utvary-znacka"))
                dt.Columns.Add("k_dodavatel-c_utvary-znacka", Type.GetType("System.String"));

            foreach (DataRow dr in dt.Rows)
            {
                // nedelat nic pro smazane (Deleted)
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Only rows that are not deleted and have both a supplier and a k_typ_pkv get
                    // a label. The label reads "[znacka] nazev", with trailing spaces trimmed from
                    // znacka, so znacka "AB  " and nazev "X" give "[AB] X". It comes from c_utvary
                    // for INTERNI_CENIK and from c_partneri otherwise.
                    if (dr["k_dodavatel"] != DBNull.Value)
                    {
                        string s = "kod = " + dr["k_dodavatel"].ToString();

                        if (dr["k_typ_pkv"] != DBNull.Value)
                        {
                            switch (PrislusnaVarianta.KalkVzorec.VratTypPKV(dr["k_typ_pkv"]))
                            {
                                case TypPKV_C_KV_TYPY.PARTNER_CENIK:
                                    dr["k_dodavatel-c_utvary-znacka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("'['+RTRIM(ISNULL(znacka,''))+'] '+ ISNULL(nazev,'')", "c_partneri", s);
                                    break;

                                case TypPKV_C_KV_TYPY.INTERNI_CENIK:
                                    dr["k_dodavatel-c_utvary-znacka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("'['+RTRIM(ISNULL(znacka,''))+'] '+ ISNULL(nazev,'')", "c_utvary", s);
                                    break;

                                default:
                                    dr["k_dodavatel-c_utvary-znacka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("'['+RTRIM(ISNULL(znacka,''))+'] '+ ISNULL(nazev,'')", "c_partneri", s);
                                    break;
                            }
                        }
                    }
                }
            }
        }




        /// <summary>
		/// Tato metoda vraci vsechny potrebne udaje o polozce s level informaci.
		/// </summary>
		/// <returns></returns>
		public DataTable VratDataProRozpad()
		{
			// Gets the breakdown with tree levels from usp_VratRozpadStromSUrovnemi2 when KodVety
			// is positive. When the procedure returns null, or KodVety is -1, it builds an empty
			// table from a default row instead.
			DataTable dtR_polozky_kalk;

            DataSet ds = null;

            bool taDana_data_NE = false;

			if (KodVety > 0)
			{
                SqlParameter[] the_params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratRozpadStromSUrovnemi2");
                the_params[0].Value = KodVety;
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratRozpadStromSUrovnemi2", the_params);

                if (ds == null)
				{
					taDana_data_NE = true;
				}
				else
				{
                    // Loaded data is prepared without the joined lookup columns; those are added
                    // only on the empty-table path.
                    PridejPomocnaDataTabulkyRozpad(ds.Tables[0], false);
				}
			} 
			
			if (taDana_data_NE || KodVety == -1)
			{
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_kalk");
				dtR_polozky_kalk = ds.Tables[0];

				// temp
				dtR_polozky_kalk.Columns.Add("Tree-Level", Type.GetType("System.Int32"));
				// Clearing the default row leaves only the schema, so the client starts with an
				// empty breakdown that still has every column.
				dtR_polozky_kalk.Rows.Clear();

                PridejPomocnaDataTabulkyRozpad(dtR_polozky_kalk, true);
			}

            // to je dulezite - jinak booleany = null (kvuli rozpadu v JavaControlech)
            dtR_polozky_kalk = ds.Tables[0];
            dtR_polozky_kalk.TableName = "r_polozky_kalk";

			// DefaultValue applies only to rows added later. A new grid row gets the resource
			// name, jc 0, typ_vykon 0, and faktor and norma 1.
			dtR_polozky_kalk.Columns["nazev"].DefaultValue = StringResource.LoadStringCLI("strNovaPolozka");
			dtR_polozky_kalk.Columns["jc"].DefaultValue = 0.0m;
			dtR_polozky_kalk.Columns["typ_vykon"].DefaultValue = (byte)0;
			dtR_polozky_kalk.Columns["faktor"].DefaultValue = 1.0m;
			dtR_polozky_kalk.Columns["norma"].DefaultValue = 1.0m;

			// The nonDB_ columns exist only in memory. Columns.Add throws if a name already
			// exists, so the loaded or default table must not contain them.
			dtR_polozky_kalk.Columns.Add("nonDB_cena_jnc", Type.GetType("System.Decimal"));
			dtR_polozky_kalk.Columns.Add("nonDB_mnozstvi_celkem", Type.GetType("System.Decimal"));
			dtR_polozky_kalk.Columns.Add("nonDB_Cena_Celkem", Type.GetType("System.Decimal"));
			dtR_polozky_kalk.Columns.Add("nonDB_mn_na_j_agr", Type.GetType("System.Decimal"));
			dtR_polozky_kalk.Columns.Add("nonDB_cena_na_j_agr", Type.GetType("System.Decimal"));
            dtR_polozky_kalk.Columns.Add("nonDB_doba", Type.GetType("System.Decimal"));
            dtR_polozky_kalk.Columns.Add("nonDB_hm1", Type.GetType("System.Decimal"));
            dtR_polozky_kalk.Columns.Add("nonDB_hm2", Type.GetType("System.Decimal"));
            dtR_polozky_kalk.Columns.Add("nonDB_vymera_text", Type.GetType("System.String"));
            dtR_polozky_kalk.Columns.Add("nonDB_vymera_faktor_text", Type.GetType("System.String"));

            dtR_polozky_kalk.Columns.Add("nonDB_kDZ", Type.GetType("System.Decimal"));

            return dtR_polozky_kalk;
		}






		/// <summary>
		/// Jc je vyplnena jen pro agregace (u vzorcu a dodavatelu je mazana)
		/// </summary>
		/// <param name="dt"></param>
		private void VymazJC_U_Agregaci(DataTable dt)
		{
			// Every row with a null k_typ_pkv loses both jc and pc; rows with k_typ_pkv set keep
			// their values.
			foreach (DataRow r in dt.Rows)
			{
				if (object.Equals(r["k_typ_pkv"], DBNull.Value))
				{
					r["jc"] = DBNull.Value;
					r["pc"] = DBNull.Value;
				}
			}
		}
	}
}

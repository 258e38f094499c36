/*
 * Reads and writes one building-variant record and computes its prices. Delete collects the
 * variant's subset rows, the variant row and its tree node into one DataSet and removes them after
 * clearing old formula copies. SaveUdaje fixes up the variant's start and end dates, runs
 * dependent updates, MultiData saving and the row update inside one transaction it opens itself,
 * and after commit adjusts the schedule, order maintenance and envelope curve. The price methods
 * choose their source by TypCeny: the sum over child etapy, the root row of r_sr_hodnoty, or
 * SoucetCenRstrom. VratCenyVarianty then derives VAT from the three order rates, and
 * VratCenuOdpadu totals quantity-times-price amounts over the node tree.
 */
#region Using Directives

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;
using AspeShared;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Sql;

#endregion

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region čerpání z KSR - nastavení koeficientů dle této varianty

        /// <summary>
        /// vrací nevhodnější pkv ve smyslu podle nejnižší hodnoty typ_pkv
        /// </summary>
        public Int32 VratNejvhodnejsiPKV(Int32 typ_ciselniku, Int32 typ_pkv)
        {
            // Takes the smallest k_typ_pkv among c_kv_pkv rows with typ_vypoctu = 0 that belong to
            // this variant's k_kv and whose type has the given typ_ciselniku and typ_pkv. Because
            // the grouping columns are fixed by the filter, the query yields at most one row, and
            // no row when nothing matches. Example: if types 5 and 8 match, 5 is returned.
            object vysledek = ProvedPrikazVracejiciHodnotu(string.Format(@"select min(pkv.k_typ_pkv) k_typ_pkv
                                                            from c_kv_pkv pkv
                                                            inner join c_kv_typy t on t.kod = pkv.k_typ_pkv
                                                            where pkv.k_kv in (select k_kv from r_zakazky_var where kod = {0})
                                                            and pkv.typ_vypoctu = 0 and t.typ_ciselniku = {1} and t.typ_pkv = {2}
                                                            group by t.typ_ciselniku, t.typ_pkv", KodVety, typ_ciselniku, typ_pkv));

            // Both "no row" (null) and a NULL aggregate (DBNull) become -1, so callers receive -1
            // when no suitable PKV exists.
            if (vysledek == null || vysledek == DBNull.Value)
                vysledek = -1;

            // This unboxing cast works only if the database returns a boxed Int32; the -1 fallback
            // is an int literal, so it also unboxes.
            return (Int32)vysledek;
        }

        /// <summary>
        /// vrací data pro nalezené PKV
        /// </summary>
        /// <param name="k_typ_pkv">název, typ_ciselniku, typ_pkv pkv</param>
        public DataSet VratDataOPKV(Int32 k_typ_pkv)
        {
            // Looks up the display mark and the two type values of one c_kv_types code, typically
            // the code returned by VratNejvhodnejsiPKV.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"select znacka,typ_ciselniku,typ_pkv from c_kv_typy where kod = {0}", k_typ_pkv));
        }

        #endregion

        /// <summary>
        /// The formula object is created on first read, bound to this variant, and reused from
        /// _KalkVzorec afterwards.
        /// </summary>
        public IKalkulacniVzorec KalkVzorec
        {
            get
            {
                if (_KalkVzorec == null)
                    _KalkVzorec = new CKalkVzorec(this);

                return _KalkVzorec;
            }
        }

        #region pocitadlo odhadovadlo cen

        /// <summary>
        /// Same lazy pattern: one PocitadloOdhadovadloCen per variant instance, kept in
        /// _PocitadloOdhadovadloCen.
        /// </summary>
        public IPocitadloOdhadovadloCen VratPocitadloOdhadovadloCen
        {
            get
            {
                if (_PocitadloOdhadovadloCen == null)
                    _PocitadloOdhadovadloCen = new PocitadloOdhadovadloCen(this);

                return _PocitadloOdhadovadloCen;
            }
        }
        #endregion

        public String VratPopisDoStromu()
        {
            return this.VratPopisUzlu();
        }
        /// <summary>
        /// Provede smazani zvoleneho uzlu
        /// </summary>
        public bool Delete(bool boolZahajitVlastniTransakci)
        {
            // Stays false until every step has run; because the catch rethrows, the method either
            // returns true or throws.
            bool vysledek = false;

            try
            {
                DataSet dsMazat = new DataSet(); // dataset pro smazani
                DataTable dtMazat;

                #region nove zalozky

                // rozpad na sady
                string[] poleZalozek = new string[] { "kod", "razitko" };
                // Reads kod and razitko of all vp_zak_subd rows of this variant, so those rows are
                // imported below in descending kod order.
                DataSet dsRozpad = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("vp_zak_subd", poleZalozek,
                    string.Format("k_varianta = {0} ORDER BY kod DESC", KodVety));
                // smazou se podrizene sady
                if (dsRozpad != null && dsRozpad.Tables.Count > 0 && dsRozpad.Tables[0].Rows.Count > 0)
                {
                    // The subset table is added only when rows exist, so dsMazat never holds an
                    // empty vp_zak_subd table.
                    dtMazat = dsMazat.Tables.Add("vp_zak_subd"); // pricteni tabulky smazat sady

                    dtMazat.Columns.Add("kod", typeof(int));
                    // Column names must match the source table, because ImportRow copies values by
                    // column name.
                    dtMazat.Columns.Add("razitko", typeof(byte[]));

                    foreach (DataRow dr in dsRozpad.Tables[0].Rows)
                    {
                        // ImportRow keeps the source row's state and values, so each subset row
                        // enters dsMazat with the kod and razitko just read.
                        dtMazat.ImportRow(dr);
                    }
                }

                // vlastni varianta

                dtMazat = dsMazat.Tables.Add("r_zakazky_var"); // pricteni tabulky smazat varianta - varianta ma bit vzdy posledni
                // The variant table is added after the subset table, and the r_strom table after
                // it, so SmazVety sees the tables in that order.
                dtMazat.Columns.Add("kod", typeof(int));
                dtMazat.Columns.Add("razitko", typeof(byte[]));

                DataRow drNovy = dtMazat.NewRow();
                drNovy["kod"] = KodVety;
                // VratRazitko reads the current stamp from the database, so the deletion carries
                // the value stored at this moment.
                drNovy["razitko"] = VratRazitko();
                dtMazat.Rows.Add(drNovy);
                #endregion

                dtMazat = dsMazat.Tables.Add("r_strom"); // pricteni tabulky smazat r_strom
                dtMazat.Columns.Add("kod", typeof(int));
                dtMazat.Columns.Add("k_predch", typeof(int));
                dtMazat.Columns.Add("razitko", typeof(byte[]));

                DataRow drNovy2 = dtMazat.NewRow();
                // The tree node is identified by its own code and its parent code held in the
                // instance fields.
                drNovy2["kod"] = this._kod_r_strom;
                drNovy2["k_predch"] = this._k_predch_r_strom;
                drNovy2["razitko"] = VratRazitko_RStrom();
                dtMazat.Rows.Add(drNovy2);

                // When the caller passes false, no transaction is started here, and the deletes
                // run in whatever transaction the caller has opened.
                if (boolZahajitVlastniTransakci)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // jeste je nutne smazat stare vzorce v  r_kv_vzorec a r_sr_vzorec

                modulAspeServer.modulAspeSpravce.AspeAspe.DeleteOldCopyOfKalkVzorec(_kod, false);
                // Old copies of the calculation and SR formulas are removed before the variant
                // rows are deleted in the same transaction.
                modulAspeServer.modulAspeSpravce.AspeAspe.DeleteOldCopyOfSRVzorec(_kod, false);

                // All rows collected in dsMazat are deleted in a single call, table by table.
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsMazat, false);

                if (boolZahajitVlastniTransakci)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                vysledek = true;
            }
            catch (AspeSdilene.AspeException e)
            {
                // Only AspeException triggers the rollback here; other exception types leave the
                // method without ZrusTransakci being called.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                vysledek = false;
                throw e;
            }

            return vysledek;
        }

        public DataSet VratInvestoryFA()
        {
            // Lists distinct investors from this variant's invoices with both zalohova_f and
            // valorizacni_f equal to 0, joined to c_partneri and sorted by znacka.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                " select p.kod, p.znacka,p.nazev " +
                "from (select distinct k_investor from f_faktury where k_varianta = " + _kod + " and zalohova_f=0 and valorizacni_f=0 ) f " +
                "inner join c_partneri p on f.k_investor = p.kod order by znacka")
;
        }

        public DataSet VratInvestoryZP()
        {
            // Lists distinct investors from this variant's z_zjist_prot rows that have an etapa
            // assigned, joined to c_partneri and sorted by znacka.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                " select p.kod, p.znacka,p.nazev " +
                "from (select distinct k_investor from z_zjist_prot where k_varianta = " + _kod +
                " and k_etapa is not null ) f " +
                "inner join c_partneri p on f.k_investor = p.kod order by znacka")
;
        }

        public byte[] VratRazitko()
        {
            byte[] razitko = null;
            try
            {
                // OverUzivatele runs before the read; if the variant row is missing, Rows[0]
                // throws instead of returning null.
                OverUzivatele();
                string[] daneVlastnosti = new string[] { "razitko" };

                razitko = (byte[])this.VratVlastnosti(daneVlastnosti).Tables[0].Rows[0]["razitko"];
            }
            catch (AspeSdilene.AspeException e)
            {
                throw e;
            }
            return razitko;
        }

        /// <summary>
        /// Metoda ktera provadi ulozeni dat varianty ktere byly ulozeny v prislusnem datasetu
        /// </summary>
        public bool SaveUdaje(DataSet dsSave, ref CSaveMultiPriprava MultiData)
        {
            bool vysledek = false;

            // The six values stay 0 when the columns are absent, so the later check for typ_udrpc
            // == 2 cannot fire.
            byte adatTyp_udrpcOrg = 0;
            byte adatTyp_udrpcEdit = 0;
            byte adatTyp_setrpcOrg = 0;
            byte adatTyp_setrpcEdit = 0;
            byte adatTyp_pcisOrg = 0;
            byte adatTyp_pcisEdit = 0;
            // Reading DataRowVersion.Original throws for a row in the Added state, so this branch
            // expects a row that was loaded and then edited.
            if (dsSave.Tables["r_zakazky_var"].Columns.Contains("typ_udrpc") &&
                dsSave.Tables["r_zakazky_var"].Columns.Contains("typ_udrpc") &&
                dsSave.Tables["r_zakazky_var"].Columns.Contains("typ_setrpc") &&
                dsSave.Tables["r_zakazky_var"].Columns.Contains("typ_setrpc") &&
                dsSave.Tables["r_zakazky_var"].Columns.Contains("typ_pcis") &&
                dsSave.Tables["r_zakazky_var"].Columns.Contains("typ_pcis"))
            {
                adatTyp_udrpcOrg = (byte)dsSave.Tables["r_zakazky_var"].Rows[0]["typ_udrpc", DataRowVersion.Original];
                adatTyp_udrpcEdit = (byte)dsSave.Tables["r_zakazky_var"].Rows[0]["typ_udrpc", DataRowVersion.Current];

                adatTyp_setrpcOrg = (byte)dsSave.Tables["r_zakazky_var"].Rows[0]["typ_setrpc", DataRowVersion.Original];
                adatTyp_setrpcEdit = (byte)dsSave.Tables["r_zakazky_var"].Rows[0]["typ_setrpc", DataRowVersion.Current];

                adatTyp_pcisOrg = (byte)dsSave.Tables["r_zakazky_var"].Rows[0]["typ_pcis", DataRowVersion.Original];
                adatTyp_pcisEdit = (byte)dsSave.Tables["r_zakazky_var"].Rows[0]["typ_pcis", DataRowVersion.Current];
            }

            // Becomes true only when the flag is now true and was originally false or NULL.
            // Example: Original false, Current true gives true; Original true, Current true gives
            // false. A true value starts NastavObalovouKrivku after the commit.
            bool boolhgm_jako_obal_krivka = false;
            if (dsSave.Tables["r_zakazky_var"].Columns.Contains("hgm_jako_obal_krivka") &&
                dsSave.Tables["r_zakazky_var"].Rows[0]["hgm_jako_obal_krivka"] != DBNull.Value ?
                (bool)dsSave.Tables["r_zakazky_var"].Rows[0]["hgm_jako_obal_krivka"] : false)
            {
                boolhgm_jako_obal_krivka = (dsSave.Tables["r_zakazky_var"].Rows[0]["hgm_jako_obal_krivka", DataRowVersion.Original] != DBNull.Value ?
                    (bool)dsSave.Tables["r_zakazky_var"].Rows[0]["hgm_jako_obal_krivka", DataRowVersion.Original] == false :
                    true);
            }

            // typ_hgm is read from the stored variant, not from dsSave. Boolean.TryParse accepts
            // only "True"/"False" text, so any other text leaves the value false.
            bool vTypHarmonogramuJeObal = false;
            object typHarmonogramuVarianty = VratVlastnost("typ_hgm");
            if (typHarmonogramuVarianty != DBNull.Value)
            {
                Boolean.TryParse(typHarmonogramuVarianty.ToString(), out vTypHarmonogramuJeObal);
            }

            // The *Org pair ends up holding the edited dates from dsSave, or the
            // Zahajeni/Dokonceni properties when dsSave has no value.
            DateTime varianta_zahajeniOrg = new DateTime();
            DateTime varianta_dokonceniOrg = new DateTime();
            
            DateTime varianta_zahajeni = DateTime.Now;
            DateTime varianta_dokonceni = DateTime.Now;

            IPrvekHarmonogram otec = this.ParentPH;

            varianta_zahajeniOrg = varianta_zahajeni = this.Zahajeni;
            varianta_dokonceniOrg = varianta_dokonceni = this.Dokonceni;

            if (dsSave.Tables["r_zakazky_var"].Columns.Contains("zahajeni") &&
                dsSave.Tables["r_zakazky_var"].Rows[0]["zahajeni"] != DBNull.Value)
            {
                varianta_zahajeniOrg = (DateTime)dsSave.Tables["r_zakazky_var"].Rows[0]["zahajeni"];
            }

            if (dsSave.Tables["r_zakazky_var"].Columns.Contains("dokonceni") &&
                dsSave.Tables["r_zakazky_var"].Rows[0]["dokonceni"] != DBNull.Value)
            {
                varianta_dokonceniOrg = (DateTime)dsSave.Tables["r_zakazky_var"].Rows[0]["dokonceni"];
            }

            // When the schedule type is not an envelope, the edited dates are the ones written to
            // the row.
            if (!vTypHarmonogramuJeObal)
            {
                varianta_zahajeni = varianta_zahajeniOrg;
                varianta_dokonceni = varianta_dokonceniOrg;
            }

            // When the schedule is an envelope and both dates are stored, the stored dates are
            // written back, so the edit does not change them here. The edited dates stay in the
            // *Org variables for the adjustment after commit.
            DataSet ulozeneDatumy = this.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
            if (ulozeneDatumy != null && ulozeneDatumy.Tables.Count > 0 && ulozeneDatumy.Tables[0].Rows.Count > 0 &&
                ulozeneDatumy.Tables[0].Rows[0]["zahajeni"] != DBNull.Value &&
                ulozeneDatumy.Tables[0].Rows[0]["dokonceni"] != DBNull.Value &&
                vTypHarmonogramuJeObal)
            {
                varianta_zahajeni = (DateTime)ulozeneDatumy.Tables[0].Rows[0]["zahajeni"];
                varianta_dokonceni = (DateTime)ulozeneDatumy.Tables[0].Rows[0]["dokonceni"];
            }

            // Overwrites the row's current values with the chosen dates before the copy is taken
            // below.
            if (dsSave.Tables["r_zakazky_var"].Columns.Contains("zahajeni"))
                dsSave.Tables["r_zakazky_var"].Rows[0]["zahajeni"] = varianta_zahajeni;

            if (dsSave.Tables["r_zakazky_var"].Columns.Contains("dokonceni"))
                dsSave.Tables["r_zakazky_var"].Rows[0]["dokonceni"] = varianta_dokonceni;

            DataSet modifikovaneZaznamy = new DataSet();

            DataTable modifikovanaTabulka = dsSave.Tables["r_zakazky_var"];
            // modifikovanaTabulka still refers to the table inside dsSave. Later checks read it,
            // while AktualizujVety receives the copy.
            modifikovaneZaznamy.Tables.Add(modifikovanaTabulka.Copy()); // kopie je nutná, aby každá tabulka byla přiřazena v datasetu pouze jednou

            // The value of vyssi_agregace before this save is read from the database and compared
            // with the edited value below.
            DataSet modifikovaneVlastnosti = this.VratVlastnosti(new string[] { "vyssi_agregace" });

            bool vDatabaziJsouVyssiAgregace = false;
            if (modifikovaneVlastnosti.Tables[0].Rows[0]["vyssi_agregace"] != DBNull.Value)
            {
                Boolean.TryParse(modifikovaneVlastnosti.Tables[0].Rows[0]["vyssi_agregace"].ToString(), out vDatabaziJsouVyssiAgregace);
            }

            try
            {
                // This method always opens its own transaction, unlike Delete.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                bool predelaneNaVyssiAgregace = false;
                if (modifikovanaTabulka.Rows[0]["vyssi_agregace"] != DBNull.Value)
                {
                    Boolean.TryParse(modifikovanaTabulka.Rows[0]["vyssi_agregace"].ToString(), out predelaneNaVyssiAgregace);
                }

                // Only a switch from false to true runs the stored procedure, with the variant kod
                // as its first parameter. A switch back to false does nothing here.
                if (vDatabaziJsouVyssiAgregace == false && predelaneNaVyssiAgregace == true)
                {
                    SqlParameter[] paramsForSP = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PrevodStavbyNaVyssiAgregace");
                    paramsForSP[0].Value = (int)modifikovanaTabulka.Rows[0]["kod"];
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PrevodStavbyNaVyssiAgregace", paramsForSP);
                }

                // When skupina_polozek is saved as false, typ_skupina is reset to 0 on every
                // r_polozky row of this variant.
                if (modifikovaneZaznamy.Tables["r_zakazky_var"].Columns.Contains("skupina_polozek"))
                {
                    if ((bool)modifikovaneZaznamy.Tables["r_zakazky_var"].Rows[0]["skupina_polozek"] == false)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET typ_skupina = 0" +
                            " WHERE k_varianta = " + (int)modifikovaneZaznamy.Tables["r_zakazky_var"].Rows[0]["kod"], "r_polozky");
                    }
                }

                if (modifikovaneZaznamy.Tables["r_zakazky_var"].Columns.Contains("sledovat_stav_dodatku"))
                {
                    // Both branches act on r_dodatky rows with schvaleno set that lie under this
                    // variant's r_strom node (k_typ_uzlu 11, k_vety = variant kod), found through
                    // uf_Nasledniky with the argument 17. Enabling tracking sets NULL stav to 1,
                    // and disabling it sets stav 1 back to NULL.
                    if (modifikovaneZaznamy.Tables["r_zakazky_var"].Rows[0]["sledovat_stav_dodatku"] != DBNull.Value && (bool)modifikovaneZaznamy.Tables["r_zakazky_var"].Rows[0]["sledovat_stav_dodatku"])
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = 1 WHERE stav is null AND schvaleno is not null AND kod in (SELECT k_vety FROM uf_Nasledniky((SELECT kod FROM r_strom WHERE k_typ_uzlu = 11 and k_vety = " + (int)modifikovaneZaznamy.Tables["r_zakazky_var"].Rows[0]["kod"] + "), 17))", "r_dodatky");
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = NULL WHERE stav = 1 AND schvaleno is not null AND kod in (SELECT k_vety FROM uf_Nasledniky((SELECT kod FROM r_strom WHERE k_typ_uzlu = 11 and k_vety = " + (int)modifikovaneZaznamy.Tables["r_zakazky_var"].Rows[0]["kod"] + "), 17))", "r_dodatky");
                    }
                }

                // je nutne aktualizovat copy vzorec, pokud se vzorec v databazi zmeni
                // posilat se musi pouze pokud se ma mazat, jestli se ma mazat rozhoduje k tomu negenerovany flag v dataSet.ExtendedProperties
                if ((string)dsSave.ExtendedProperties["MazatStaryVzorec"] == "True")
                {
                    // The flag must be stored as a string. A missing key yields null, which is not
                    // equal to "True", so nothing is deleted.
                    modulAspeServer.modulAspeSpravce.AspeAspe.DeleteOldCopyOfKalkVzorec(_kod, false);
                }
                // je nutne aktualizovat copy vzorec, pokud se vzorec v databazi zmeni
                // posilat se musi pouze pokud se ma mazat, jestli se ma mazat rozhoduje k tomu negenerovany flag v dataSet.ExtendedProperties
                if ((string)dsSave.ExtendedProperties["MazatStaryVzorecSR"] == "True")
                {
                    modulAspeServer.modulAspeSpravce.AspeAspe.DeleteOldCopyOfSRVzorec(_kod, false);
                }

                // pokud jsou v datasetu data k multi saveni, tak se najisto ulozi
                // pouziti - 1) Metoda ulozeni z general. Formu Multi Tabulek
                // 2) Metoda ulozeni general. dodatku pri vkladani dodatku
                if (MultiData != null)
                {
                    // MultiData is saved inside the same transaction before the variant row, and
                    // the koef cleanup then uses the elements that were saved.
                    modulAspeServer.modulAspeSpravce.AspeAspe.SaveMulti(ref MultiData, false);

                    // je nutne dopocitat var_hodnoty pro kv, které v CSaveMultiPriprava jsou oznaceny tagem jako koef. vyberu z koef. KSR
                    NastaveniKoef_KV_dleVarianty(MultiData);
                }
                // The variant row is updated last, and the commit follows immediately.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(modifikovaneZaznamy, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                vysledek = true;

                // The date adjustments run after the commit. An exception thrown here still
                // reaches the catch, which calls ZrusTransakci and rethrows.
                if (vTypHarmonogramuJeObal)
                {
                    if (modifikovanaTabulka.Columns.Contains("zahajeni") && modifikovanaTabulka.Rows[0]["zahajeni"] != DBNull.Value ||
                        modifikovanaTabulka.Columns.Contains("dokonceni") && modifikovanaTabulka.Rows[0]["dokonceni"] != DBNull.Value)
                    {
                        // For the envelope curve, the number of working days in the stored span is
                        // kept and moved to the edited start. Example: a stored span with 5
                        // working days and a new start give an end that Kalendar.VratDokonceni
                        // computes from that start and 5 working days.
                        if (VratHgmJakoObalKrovka())
                        {
                            Int32 pocetPracovnich = AspeSpravce.Kalendar.PocetPracovnichDni(varianta_zahajeni, varianta_dokonceni);
                            varianta_dokonceniOrg = AspeSpravce.Kalendar.VratDokonceni(varianta_zahajeniOrg, pocetPracovnich);
                            // není nutné nastavovat ty nejbližší datumy na cestě nahoru
                            ((IPrvekHarmonogram)this).NastavDatumy(ref varianta_zahajeniOrg, ref varianta_dokonceniOrg);
                        }
                        else
                        {
                            // je nutné nastavit datumy tak, aby předchůdník toho zaznamu vyhovoval
                            ((IPrvekHarmonogram)this).NastavDatumy(ref varianta_zahajeni, ref varianta_dokonceniOrg);
                            ((IPrvekHarmonogram)this).NastavDatumy(ref varianta_zahajeniOrg, ref varianta_dokonceniOrg);
                        }
                    }   
                }
            }
            catch (Exception e)
            {
                // Any exception, not only AspeException, rolls back and is rethrown, so vysledek =
                // false is never returned.
                vysledek = false;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw e;
            }

            // Order maintenance runs outside the transaction, only when the edited typ_udrpc is 2
            // and at least one of the three type columns changed.
            if (adatTyp_udrpcEdit == 2)
            {
                if (adatTyp_udrpcOrg != adatTyp_udrpcEdit || // Došlo ke změně typu rozpočtu
                    adatTyp_pcisOrg != adatTyp_pcisEdit || // Došlo ke změně typu číselníku položek
                    adatTyp_setrpcOrg != adatTyp_setrpcEdit) // Došlo ke změně sazby výpočtu rozpočtové ceny
                    UdrzbaPoradi(true);
            }

            // The envelope curve is rebuilt last, after the dates and the order maintenance.
            if (boolhgm_jako_obal_krivka)
            {
                NastavObalovouKrivku();
            }

            return vysledek;
        }        
     
        /// <summary>
        /// smaze koeficienty kv zadane dle etapy nebo partnera pro vzorce oznacene tagem v MultiData
        /// </summary>
        private void NastaveniKoef_KV_dleVarianty(CSaveMultiPriprava MultiData)
        {
            // Only r_kv_koef elements whose Tag is a string are processed. The Tag is read as a
            // comma-separated list of formula codes, for example "12, x,7" gives 12 and 7, and
            // rows of those formulas that have an etapa or a partner are deleted. Non-numeric
            // parts are dropped, and an element with no valid code is skipped.
            for (int i = 0; i < MultiData._PrvkySave.Count; i++)
            {
                if (((CPrvekSaveMultiPriprava)MultiData._PrvkySave[i])._csNazevTabulkyPrvku.Equals("r_kv_koef") && ((CPrvekSaveMultiPriprava)MultiData._PrvkySave[i]).Tag != null)
                {
                    if (((CPrvekSaveMultiPriprava)MultiData._PrvkySave[i]).Tag is string)
                    {
                        try
                        {
                            List<string> kodyVzorcu = new List<string>();
                            // Each part is parsed and written back as an integer, so only parsed
                            // integers are joined into the statement text.
                            foreach (string kod in ((CPrvekSaveMultiPriprava)MultiData._PrvkySave[i]).Tag.ToString().Split(','))
                            {
                                Int32 kodVzorce;
                                if (Int32.TryParse(kod.Trim(), out kodVzorce))
                                    kodyVzorcu.Add(kodVzorce.ToString());
                            }
                            // With no valid code, the loop moves to the next element instead of
                            // building an IN () clause.
                            if (kodyVzorcu.Count == 0)
                                continue;

                            String ocistenivKuDleVariantyPrikaz = @"delete
							from r_kv_koef
							where k_vzorec in ({0}) and (k_etapa is not null or k_partner is not null)";
                            // Example: codes 12 and 7 produce "k_vzorec in (12,7)". The statement
                            // runs in SaveUdaje's open transaction.
                            ocistenivKuDleVariantyPrikaz = string.Format(ocistenivKuDleVariantyPrikaz, string.Join(",", kodyVzorcu));
                            // An exception here ends the whole loop through the break below, not
                            // just the current element.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(ocistenivKuDleVariantyPrikaz, "r_kv_koef");
                        }
                        catch
                        {
                            // nakonec ok nema asi nastat nikdy situace ze by to nesedelo, ale radsi ochranu kterou pak necham na pokoji.
                            break;
                        }
                    }
                }
            }
        }

        public Object Vrat_k_typ_sr_RootuZMatrice(int iKodMatriceSR)
        {
            // The root of the matrix is the c_sr_pol row with the given k_sr whose k_predch is
            // NULL or 0.
            String[] poleVlastnosti = new String[] { "k_typ_sr" };
            String podminka = string.Format("k_sr = {0} AND isnull(k_predch,0)=0", iKodMatriceSR.ToString());
            DataSet vysledek = base.VratVlastnostiZTabulky("c_sr_pol", poleVlastnosti, podminka);

            // Returns null only when the dataset is null. An empty result throws at Rows[0].
            if (vysledek != null)
                return vysledek.Tables[0].Rows[0]["k_typ_sr"];

            return null;
        }

        public DataTable VratCenuZakladni()
        {            
            // Without an SR matrix on the variant, the method returns null.
            if (this.KodMatriceSR != DBNull.Value)
            {
                Object k_typ_sr_RootuZMatrice = Vrat_k_typ_sr_RootuZMatrice((int)this.KodMatriceSR);
                // Selects the variant-level r_sr_hodnoty row, where k_etapa is NULL or 0, for the
                // root k_typ_sr of the matrix.
                string where = string.Format("k_varianta={0} AND isnull(k_etapa,0)=0 AND k_typ_sr={1}", this.KodVety, (int)k_typ_sr_RootuZMatrice);
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_hodnoty",
                    new string[] { "oc_mena", "oc", "nc", "zaklad1", "zaklad2", "zaklad3" },
                    where);

                // Returns the whole table when it has at least one row, and null otherwise.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    return ds.Tables[0];
            }

            return null;
        }

        public DataTable VratSoucetCenObjektova()        
        {
            // Returns null when the variant has no SR matrix or no child etapy.
            IIterator vsechnyEtapy = this.CreateChildIterator(TYP_UZLU.ETP);
            Object cisSouLaz = this.KodMatriceSR;
            if (cisSouLaz == DBNull.Value)
            {
                return null;
            }            

            if (vsechnyEtapy.Count > 0)
            {
                DataRow cenaObjektu = null;
                DataRow cenaObjektu_suma = null;
                Object k_typ_sr_RootuZMatrice = Vrat_k_typ_sr_RootuZMatrice((int)cisSouLaz);

                for (int i = 0; i < vsechnyEtapy.Count; i++)
                {
                    // i pokud kalkulační soustava ještě nemá hodnoty, tak vrátí  data s hodnotou 0
                    cenaObjektu = (vsechnyEtapy[i] as IEtapa).VratCeny(k_typ_sr_RootuZMatrice, (int)cisSouLaz);

                    // The first non-null row returned by VratCeny becomes the accumulator and is
                    // changed in place, so its source table's row receives the totals.
                    if (cenaObjektu_suma == null)
                    {
                        cenaObjektu_suma = cenaObjektu;
                    }
                    else if (cenaObjektu != null)
                    {
                        // The six price columns are added as Decimal. Example: two etapy with oc
                        // 100 and 250 give oc 350 in the accumulator.
                        cenaObjektu_suma["oc"] = (Decimal)cenaObjektu_suma["oc"] + (Decimal)cenaObjektu["oc"];
                        cenaObjektu_suma["nc"] = (Decimal)cenaObjektu_suma["nc"] + (Decimal)cenaObjektu["nc"];
                        cenaObjektu_suma["zaklad1"] = (Decimal)cenaObjektu_suma["zaklad1"] + (Decimal)cenaObjektu["zaklad1"];
                        cenaObjektu_suma["zaklad2"] = (Decimal)cenaObjektu_suma["zaklad2"] + (Decimal)cenaObjektu["zaklad2"];
                        cenaObjektu_suma["zaklad3"] = (Decimal)cenaObjektu_suma["zaklad3"] + (Decimal)cenaObjektu["zaklad3"];
                        cenaObjektu_suma["oc_mena"] = (Decimal)cenaObjektu_suma["oc_mena"] + (Decimal)cenaObjektu["oc_mena"];
                    }
                }
                DataTable dtSum = new DataTable() {
                    Columns = { 
                            { "oc", typeof(Decimal) },
                            { "nc", typeof(Decimal) }, 
                            { "zaklad1", typeof(Decimal) }, 
                            { "zaklad2", typeof(Decimal) }, 
                            { "zaklad3", typeof(Decimal) },
                            { "oc_mena", typeof(Decimal) },
                    }  };
                // ImportRow copies the accumulated values into a new six-column table, which is
                // returned detached from the etapa data.
                dtSum.ImportRow(cenaObjektu_suma);
                return dtSum;
            }
            return null;
        }

        public DataTable VratCenyVarianty()
        {
            // Exactly one result row is added right away, so the returned table always has a row,
            // even when its values remain DBNull.
            DataTable dtCenyOcDph = new DataTable();
            DataColumn columnOC_KC = new DataColumn("oc_kc", typeof(Decimal));
            dtCenyOcDph.Columns.Add(columnOC_KC);
            DataColumn columnDPH_KC = new DataColumn("dph_kc", typeof(Decimal));
            dtCenyOcDph.Columns.Add(columnDPH_KC);
            DataColumn columnOC_KC_PDH = new DataColumn("oc_s_dph_kc", typeof(Decimal));
            dtCenyOcDph.Columns.Add(columnOC_KC_PDH);
            DataColumn columnOC_MENA = new DataColumn("oc_mena", typeof(Decimal));
            dtCenyOcDph.Columns.Add(columnOC_MENA);
            DataColumn columnDPH_MENA = new DataColumn("dph_mena", typeof(Decimal));
            dtCenyOcDph.Columns.Add(columnDPH_MENA);
            DataColumn columnOC_MENA_PDH = new DataColumn("oc_s_dph_mena", typeof(Decimal));
            dtCenyOcDph.Columns.Add(columnOC_MENA_PDH);
            DataRow vysledekRadek = dtCenyOcDph.NewRow();
            dtCenyOcDph.Rows.Add(vysledekRadek);            

            Decimal ocKc = Decimal.Zero;
            Decimal dphKc = Decimal.Zero;
            Decimal ocPdhKc = Decimal.Zero;
            Decimal ocMena = Decimal.Zero;
            Decimal ocMenaDph = Decimal.Zero;
            Decimal ocMenaBezDph = Decimal.Zero;
            
            DataRow row = null;            
            // A missing or zero exchange rate becomes 1, so the divisions by Kurz below never
            // divide by zero and then return the koruna values unchanged.
            Decimal Kurz = VratJakoDecimalIDBnull(this.VratVlastnost("kurz"));
            if (Kurz == Decimal.Zero)
                Kurz = Decimal.One;

            // Only the default branch fills the result row directly. The two other branches keep
            // their source row in `row` for the VAT calculation below.
            switch (this.TypCeny)
            {
                case AspeSdilene.Enums.TypCeny_Varianta.VS_souctu_vsech_etapobjektu:
                    DataTable tableCeny = null;
                    tableCeny = this.VratSoucetCenObjektova();
                    if (tableCeny != null && tableCeny.Rows.Count > 0)
                    {
                        row = tableCeny.Rows[0];
                    }
                    break;
                case AspeSdilene.Enums.TypCeny_Varianta.VS_variantniho_stavebniho_rozpoctu:
                    tableCeny = this.VratCenuZakladni();
                    if (tableCeny != null && tableCeny.Rows.Count > 0)
                    {
                        // ceny z r_sr
                        row = tableCeny.Rows[0];
                    }
                    break;
                default:
                    // ceny z r_strom
                    DataTable radek = this.SoucetCenRstrom();
                    DataRow data = null;
                    if (radek != null && radek.Rows.Count > 0)
                    {
                        data = radek.Rows[0];
                    }

                    if (data != null)
                    {
                        // Maps r_strom sums to outputs: suma becomes oc_mena, cena_kc becomes
                        // oc_kc, dph becomes dph_kc and dph_mena is added to oc_mena. Without
                        // data, the result row keeps its DBNull values.
                        if (data["suma"] != DBNull.Value)
                            ocMena = (Decimal)data["suma"];
                        if (data["nc"] != DBNull.Value)
                            ocMenaBezDph = (Decimal)data["nc"];
                        if (data["dph"] != DBNull.Value)
                            dphKc = (Decimal)data["dph"];
                        if (data["cena_kc"] != DBNull.Value)
                            ocKc = (Decimal)data["cena_kc"];
                        
                        if (data["dph_mena"] != DBNull.Value)
                            ocMenaDph = (Decimal)data["dph_mena"];

                        ocPdhKc = dphKc + ocKc;
                        vysledekRadek["oc_kc"] = ocKc;
                        vysledekRadek["dph_kc"] = dphKc;
                        vysledekRadek["oc_s_dph_kc"] = ocPdhKc;
                        vysledekRadek["oc_mena"] = ocMena;
                        vysledekRadek["dph_mena"] = ocMenaDph;
                        vysledekRadek["oc_s_dph_mena"] = ocMena + ocMenaDph;
                    }
                    break;
            }            

            // tady se provede prepocet DPH
            if (this.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.VS_souctu_vsech_etapobjektu ||
                this.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.VS_variantniho_stavebniho_rozpoctu)
            {
                // VratSazby must return at least three rates, read as percentages at indexes 0 to
                // 2.
                double[] SazbyZakazky = (this.Parent as IZakazka).VratSazby();
                // When the source returned nothing, zeros are written instead of DBNull.
                if (row == null)
                {
                    ocKc = default(decimal);
                    ocMena = default(decimal);
                    dphKc = default(decimal);
                }
                else
                {
                    // Column lookup in a DataTable falls back to a case-insensitive match, so "OC"
                    // and "Zaklad1" find the oc and zaklad1 columns.
                    ocKc = VratJakoDecimalIDBnull(row["OC"]);
                    Decimal NC = VratJakoDecimalIDBnull(row["NC"]);
                    ocMena = VratJakoDecimalIDBnull(row["oc_mena"]);
                    dphKc = VratJakoDecimalIDBnull(row["Zaklad1"]) * (Convert.ToDecimal(SazbyZakazky[0]) / 100) + VratJakoDecimalIDBnull(row["Zaklad2"]) * (Convert.ToDecimal(SazbyZakazky[1]) / 100) + VratJakoDecimalIDBnull(row["Zaklad3"]) * (Convert.ToDecimal(SazbyZakazky[2]) / 100);
                }

                ocPdhKc = dphKc + ocKc;
                vysledekRadek["oc_kc"] = ocKc;
                vysledekRadek["dph_kc"] = dphKc;
                vysledekRadek["oc_s_dph_kc"] = ocPdhKc;
                vysledekRadek["oc_mena"] = ocMena;
                vysledekRadek["dph_mena"] = dphKc / Kurz;
                vysledekRadek["oc_s_dph_mena"] = ocMena + (dphKc / Kurz);
            }

            return dtCenyOcDph;
        }

        public static Decimal VratJakoDecimalIDBnull(Object bunka)
        {
            // null and DBNull both become 0. Any other value goes through Convert.ToDecimal, which
            // throws if the value cannot be converted.
            if (bunka != null && bunka != DBNull.Value)
                return Convert.ToDecimal(bunka);
            else
                return Decimal.Zero;
        }

        public Decimal VratCenu()
        {
            DataTable tableCeny = null;
            // Each branch returns oc only when its source has data. Otherwise control falls
            // through to the r_strom sum, even for these price types.
            if (this.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.VS_souctu_vsech_etapobjektu)
            {
                tableCeny = this.VratSoucetCenObjektova();
                if (tableCeny != null && tableCeny.Rows.Count > 0)
                {
                    return (Decimal)tableCeny.Rows[0]["oc"];
                }
            }
            if (this.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.VS_variantniho_stavebniho_rozpoctu)
            {
                tableCeny = this.VratCenuZakladni();
                if (tableCeny != null && tableCeny.Rows.Count > 0)
                {
                    return (Decimal)tableCeny.Rows[0]["oc"];
                }
            }

            // ceny z r_strom
            DataTable radek = this.SoucetCenRstrom();
            DataRow data = null;
            if (radek != null && radek.Rows.Count > 0)
            {
                data = radek.Rows[0];
            }

            // Returns cena_kc from the r_strom sum, or 0 when there is no row or the value is
            // NULL.
            Decimal ocKaldaci = default(decimal);
            if (data != null && data["cena_kc"] != DBNull.Value)
                ocKaldaci = (Decimal)data["cena_kc"];
            return ocKaldaci;
        }

        public DataTable VratSazbyZakazka()
        {
            // Reads the three rates of the order that owns this variant, found by joining through
            // r_zakazky_var.
            String prikaz = "select rz.sazba1, rz.sazba2, rz.sazba3 from r_zakazky rz INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) where rzv.kod = " + this.KodVety;
            DataSet moznosti = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);

            return moznosti.Tables[0];
        }

        public DataSet VratCenuOdpadu(Int32 kod_etapa_kalk)
        {
            DataRow zkRow = null;
            DataRow etRow = null;
            // Lists every node under this variant's r_strom node (k_typ_uzlu 11, k_vety = variant
            // kod) that has type 11 or 12, ordered by cesta_trid. popis is "znacka - nazev" taken
            // from r_zakazky for type 11 and from r_etapy_var for type 12.
            var dsVSN = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                @"SELECT N.kod, N.k_predch, N.k_vety, N.lvl, N.k_typ_uzlu, CASE WHEN N.k_typ_uzlu = 11 THEN RTRIM(LTRIM(ISNULL(Z.znacka, ''))) + ' - ' + RTRIM(LTRIM(ISNULL(Z.nazev, ''))) else CASE WHEN N.k_typ_uzlu = 12 THEN RTRIM(LTRIM(ISNULL(E.znacka, ''))) + ' - ' + RTRIM(LTRIM(ISNULL(E.nazev, ''))) else '' end end AS popis FROM uf__kVAR_VsechnyNaslednikySCestou((SELECT kod FROM r_strom WHERE k_typ_uzlu = 11 AND k_vety = " + this.KodVety + @")) N LEFT JOIN r_etapy_var E ON N.k_vety = E.kod AND N.k_typ_uzlu = 12 LEFT JOIN r_zakazky_var V ON N.k_vety = V.kod AND N.k_typ_uzlu = 11 LEFT JOIN r_zakazky Z on V.k_zakazka = Z.kod WHERE N.k_typ_uzlu = 11 OR N.k_typ_uzlu = 12 ORDER BY N.cesta_trid");

            // Collects joc of the type 15 items under the given etapa whose varianta text is an
            // integer between 901 and 999. Any other text is mapped to 0 in the CASE and filtered
            // out.
            var vsechnyOdpady = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                @"SELECT RTRIM(LTRIM(rp.varianta)) as varianta, rp.joc FROM uf__kVAR_VsechnyNaslednikySCestou( (SELECT kod FROM r_strom WHERE k_typ_uzlu = 12 AND k_vety = " + kod_etapa_kalk + @")) N LEFT JOIN r_polozky rp ON rp.kod = N.k_vety WHERE N.k_typ_uzlu = 15 AND CASE WHEN ISNUMERIC(rp.varianta) = 0 THEN 0 WHEN rp.varianta LIKE '%[^-+ 0-9]%' THEN 0 WHEN CAST(rp.varianta AS NUMERIC(38, 0)) NOT BETWEEN 901.AND 999.THEN 0 ELSE CAST(rp.varianta AS NUMERIC(38, 0)) END <> 0");
            if (dsVSN != null && dsVSN.Tables.Count > 0 && dsVSN.Tables[0].Rows.Count > 0)
            {
                // The new column starts as DBNull. Only the rows assigned below receive numbers.
                dsVSN.Tables[0].Columns.Add("cena_odpady", typeof(decimal));

                if (vsechnyOdpady != null && vsechnyOdpady.Tables.Count > 0 &&
                    vsechnyOdpady.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dsVSN.Tables[0].Rows)
                    {
                        // The type 11 row is the grand-total accumulator, reset to 0. The
                        // accumulation below reads zkRow, so this row must come before the leaf
                        // type 12 rows in dsVSN's order.
                        if ((int)dataRow["k_typ_uzlu"] == 11)
                        {
                            zkRow = dataRow;
                            zkRow["cena_odpady"] = Decimal.Zero;
                        }
                        else if ((int)dataRow["k_typ_uzlu"] == 12 && (int)dataRow["k_vety"] == kod_etapa_kalk)
                        {
                            // The etapa being calculated is only remembered here. It receives the
                            // negated total after the loop.
                            etRow = dataRow;
                        }
                        else if ((int)dataRow["k_typ_uzlu"] == 12 && (int)dataRow["k_vety"] != kod_etapa_kalk && dsVSN.Tables[0].Select("k_predch = " + (int)dataRow["kod"]).Length == 0)
                        {
                            // sčítá pouze cenu etapobjektu, objekt bez podřízené etapy
                            dataRow["cena_odpady"] = Decimal.Zero;

                            // For that leaf, fetches mnozstvi of its type 15 items whose varianta
                            // falls in the same 901–999 integer range.
                            var vsechnyVarianty1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                            @"SELECT RTRIM(LTRIM(rp.varianta)) as varianta, rp.mnozstvi FROM uf__kVAR_VsechnyNaslednikySCestou( (SELECT kod FROM r_strom WHERE k_typ_uzlu = 12 AND k_vety = " + (int)dataRow["k_vety"] + @")) N LEFT JOIN r_polozky rp ON rp.kod = N.k_vety WHERE N.k_typ_uzlu = 15 AND CASE WHEN ISNUMERIC(rp.varianta) = 0 THEN 0 WHEN rp.varianta LIKE '%[^-+ 0-9]%' THEN 0 WHEN CAST(rp.varianta AS NUMERIC(38, 0)) NOT BETWEEN 901.AND 999.THEN 0 ELSE CAST(rp.varianta AS NUMERIC(38, 0)) END <> 0");

                            foreach (DataRow drOdp in vsechnyOdpady.Tables[0].Rows)
                            {
                                foreach (DataRow drVar1 in vsechnyVarianty1.Tables[0].Rows)
                                {
                                    // Each pair with equal trimmed varianta adds joc × mnozstvi to
                                    // both the leaf and the grand total. Example: joc 50 and
                                    // mnozstvi 3 for "905" add 150. A NULL in either value adds 0.
                                    if (drOdp["varianta"].ToString().Trim() == drVar1["varianta"].ToString().Trim())
                                    {
                                        dataRow["cena_odpady"] = (Decimal)dataRow["cena_odpady"] + (drOdp["joc"] != DBNull.Value && drVar1["mnozstvi"] != DBNull.Value ? (Decimal)drOdp["joc"] * (Decimal)drVar1["mnozstvi"] : Decimal.Zero);
                                        zkRow["cena_odpady"] = (Decimal)zkRow["cena_odpady"] + (drOdp["joc"] != DBNull.Value && drVar1["mnozstvi"] != DBNull.Value ? (Decimal)drOdp["joc"] * (Decimal)drVar1["mnozstvi"] : Decimal.Zero);
                                    }
                                }
                            }
                        }
                    }
                    // The calculated etapa receives the negated grand total; with the example
                    // above, -150. Non-leaf type 12 rows keep DBNull.
                    etRow["cena_odpady"] = ((Decimal)zkRow["cena_odpady"]) * Decimal.MinusOne;
                }
            }
            // Returns the node list. When no items matched, cena_odpady exists but stays DBNull on
            // every row, and when dsVSN was empty, the column is never added.
            return dsVSN;
        }
    }
}

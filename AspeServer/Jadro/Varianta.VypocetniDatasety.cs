/*
 * Builds and fills the KV and SR calculation datasets of a variant and keeps several variant
 * fields in step with them. The KVSR, KV and SR builders switch on TypCeny and end in a per-kind
 * builder. Each loads formula structure, coefficients and the element structure through AspeAspe,
 * then adds current values with a CVypocet_KVSR seeded with the variant's kurz.
 * VytvorVyrobniFakturu saves the new closing date and runs dbo.usp_VytvorVyrFak. It then prices
 * every item of the resulting record through the formula and inserts the priced rows. The other
 * members update closing fields, variant type and dates, oc_mena and cena_odpady, or pass data
 * queries on to AspeTabulky.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using AspeServer.Interface;

using AspeSdilene.Enums;
using AspeSdilene.Struct;

using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;

using Aldemex.Dms.Shared;

namespace AspeServer.Jadro
{
	public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
	{
        #region IVarianta Members

        /// <summary>
        /// Copies cena_odpady from each incoming row to the matching record, both looked up by kod
        /// = k_vety. Zakazka rows go to r_zakazky_var and Etapa rows to r_etapy_var; rows of any
        /// other node type are skipped. Each row causes its own read and save. The lookup must
        /// return at least one record, because Rows[0] is used directly.
        /// </summary>
        public void UlozCenyOdpadu(System.Data.DataSet ds) {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    if (((int)dr["k_typ_uzlu"]) == (int)TYP_UZLU.Zakazka) {
                        DataSet dsZak = (DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", new string[] { "*" }, "kod = " + dr["k_vety"]);
                        dsZak.Tables[0].Rows[0]["cena_odpady"] = dr["cena_odpady"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsZak);
                    } else if (((int)dr["k_typ_uzlu"]) == (int)TYP_UZLU.Etapa) {
                        DataSet dsEtapy = (DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[] { "*" }, "kod = " + dr["k_vety"]);
                        dsEtapy.Tables[0].Rows[0]["cena_odpady"] = dr["cena_odpady"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsEtapy);
                    }
                }/* end foreach */
            }
        }

        /// <summary>
        /// Recomputes oc_mena from oc for every r_sr_hodnoty row of this variant by dividing by the
        /// variant's kurz. Example: oc 2500 with kurz 25 gives oc_mena 100.
        /// </summary>
        public void KurzPrepocetV_r_sr_hodnoty() {
            decimal kurz = VratJakoDecimalIDBnull(VratVlastnost("kurz"));
            // A missing or zero kurz is treated as 1, so the division cannot fail and oc_mena then
            // equals oc.
            if (kurz == 0m) { kurz = 1m; }

            DataSet ds_sr_hodnoty = VratVlastnostiZTabulky("r_sr_hodnoty", new string[] { "kod", "oc", "oc_mena", "razitko" }, "k_varianta=" + KodVety);
            if (ds_sr_hodnoty != null && ds_sr_hodnoty.Tables.Count > 0) {
                foreach (DataRow dr in ds_sr_hodnoty.Tables[0].Rows) {
                    // Rows with a null oc keep their existing oc_mena.
                    if (dr["oc"] != DBNull.Value) {
                        dr["oc_mena"] = (decimal)dr["oc"] / kurz;
                    }
                }
            }
            // AcceptChanges resets every edited row to Unchanged before the DataSet goes to
            // AktualizujVety with the true argument. Moving it after that call changes the row
            // states the call receives.
            ds_sr_hodnoty.AcceptChanges();
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_sr_hodnoty, true);
        }

        /// <summary>
        /// Copies dat_uzaverky and termin_cerpani from the first row of dsSave onto the variant's
        /// own property row and saves it. Every other column keeps its stored value.
        /// </summary>
        public void ZapisZmenuTA(System.Data.DataSet dsSave, int flags) {
            System.Data.DataSet ds = VratVlastnosti("*");

            ds.Tables[0].Rows[0]["dat_uzaverky"] = dsSave.Tables[0].Rows[0]["dat_uzaverky"];
            ds.Tables[0].Rows[0]["termin_cerpani"] = dsSave.Tables[0].Rows[0]["termin_cerpani"];

            UlozVlastnosti(ds);
        }

        /// <summary>
        /// Creates a record through dbo.usp_VytvorVyrFak for the period from the day after the
        /// current closing date to the closing date in dsSave. It then prices each item of that
        /// record with the variant's formula and inserts the priced rows into r_vyr_fak_pkv.
        /// </summary>
        public void VytvorVyrobniFakturu(DataSet dsSave) {
            SqlParameter[] spParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VytvorVyrFak");

            spParams[0].Value = KodVety;

            // The old closing date must be read before ZapisZmenuTA overwrites it, and it must be
            // non-null because it is unboxed. Example: a stored 31 Jan gives a start of 1 Feb, and
            // dsSave holding 28 Feb gives an end of 28 Feb.
            DateTime dtUzer = (DateTime)VratVlastnost("dat_uzaverky");
            spParams[1].Value = dtUzer.AddDays(1); //poc. datum fakt. obdobi pro na vytv. vyr. nakl. (null = prap. z nasl. uzaver. obd.)
            ZapisZmenuTA(dsSave, 0);
            spParams[2].Value = Convert.ToDateTime(dsSave.Tables[0].Rows[0]["dat_uzaverky"]); //konc. datum fakt. obdobi pro na vytv. vyr. nakl.

            object oFUV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("dbo.usp_VytvorVyrFak", spParams);
            // Only an int result is taken as the new record key. Any other result ends the method,
            // with the new closing date already saved.
            if (oFUV is int) {
                int k_vyr_fak = (int)oFUV;
                modulControling.NaplnCtrlObdobi(KodVety, k_vyr_fak);

                // For each row the query climbs r_strom from the item node (type 15). k_etapa is
                // the grandparent when that node has type 12, otherwise the great-grandparent. The
                // inner joins drop rows whose item has fewer ancestors or no c_kv_typy match.
                string strSqlStatement = @"select f.k_polozka,
	                                k_etapa = case when str2.k_typ_uzlu = 12 then str2.k_vety else
                                str3.k_vety end,
	                                f.k_dodavatel, f.k_typ_pkv, k.typ_pkv, f.cena, f.mnozstvi 
                                from r_vyr_fak_pkv  f 
                                inner join r_strom str_pol on str_pol.k_vety = f.k_polozka and
                                str_pol.k_typ_uzlu = 15
                                inner join r_strom str1 on str1.kod = str_pol.k_predch
                                inner join r_strom str2 on str2.kod = str1.k_predch
                                inner join r_strom str3 on str3.kod = str2.k_predch
                                inner join c_kv_typy k on k.kod = f.k_typ_pkv 
                                where f.k_vyr_fak = {0}";

                DataSet dsVFpkv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(strSqlStatement, k_vyr_fak));
                if (dsVFpkv != null && dsVFpkv.Tables.Count > 0 && dsVFpkv.Tables[0].Rows.Count > 0) {
                    // Loads every coefficient of the variant's formulas, including those bound to
                    // a stage, partner or unit, so the per-item lookup below can pick the most
                    // specific one.
                    strSqlStatement = "select k.* from r_kv_koef k inner join r_kv_vzorce p on k.k_vzorec = p.kod and p.k_varianta = {0}";
                    DataSet ds_r_kv_koef = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(strSqlStatement, this.KodVety));

                    if (ds_r_kv_koef != null && ds_r_kv_koef.Tables.Count > 0 && ds_r_kv_koef.Tables[0].Rows.Count > 0) {
                        oFUV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                                    string.Format("select typ_kv from c_kv_seznam where kod = {0}", (int)this.KalkVzorec.k_kv));
                        // typ_kv 0 selects the object mode and any other byte the basic one. A
                        // non-byte result skips all pricing.
                        if (oFUV is byte) {
                            ZpusobVypoctu zpVypKV;
                            if ((byte)oFUV == 0) { //objektovy
                                zpVypKV = ZpusobVypoctu.Objektovy;
                            } else {
                                zpVypKV = ZpusobVypoctu.Zakladni;
                            }
                            VypocetniDataset_KV ds_KV = new VypocetniDataset_KV();
                            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(ds_KV, (int)this.KalkVzorec.k_kv, this.KodVety);

                            DataRow[] mujRow;
                            DataRow drNew;
                            //naplní se ds_r_kv_koef do ds_KV, protoze metoda KV_NactiStrukturu_PolozkyAVzorce naplni tabulku r_kv_koef v ds_KV podle sablony KV
                            foreach (DataRow dr in ds_r_kv_koef.Tables[0].Select("k_etapa is null and k_partner is null and k_utvar is null")) {
                                drNew = ds_KV.Tables["r_kv_koef"].NewRow();
                                drNew["k_vzorec"] = dr["k_vzorec"];
                                drNew["znacka"] = dr["znacka"];
                                drNew["koef"] = dr["koef"];
                                ds_KV.Tables["r_kv_koef"].Rows.Add(drNew);
                            }
                            CVypocet_KVSR vypocet = new CVypocet_KVSR();

                            DataSet dsTypy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, nazev from c_kv_typy");
                            // htTypy maps c_kv_typy.kod to its trimmed nazev for the rows written
                            // later. An empty type list ends the method before any item is priced.
                            Hashtable htTypy = new Hashtable();
                            if (dsTypy != null && dsTypy.Tables.Count > 0 && dsTypy.Tables[0].Rows.Count > 0) {
                                foreach (DataRow dr in dsTypy.Tables[0].Rows) { htTypy.Add((int)dr["kod"], dr["nazev"].ToString().Trim()); }
                            } else { return; }

                            // alPkv records items already priced, so an item with several rows is
                            // processed once, driven by its first row.
                            ArrayList alPkv = new ArrayList();

                            foreach (DataRow rDetailPkv in dsVFpkv.Tables[0].Rows) {
                                if (!alPkv.Contains((int)rDetailPkv["k_polozka"])) {
                                    alPkv.Add((int)rDetailPkv["k_polozka"]);
                                    // All POL prices are zeroed before each item so totals from
                                    // the previous item do not carry over.
                                    foreach (DataRow dr in ds_KV.Tables["POL"].Rows) { dr["CENA"] = 0m; }

                                    //Tady najdu PKV pro polozku. Jedne polozce muzou proslapnout klasicky vypocet
                                    //a vypocet nazviset delniky a stroje -> tudiz musim podmnozinu najit takto:
                                    foreach (DataRow rPkv in dsVFpkv.Tables[0].Select(string.Format("k_polozka = {0}", rDetailPkv["k_polozka"]))) {
                                        // Each row of the item adds its cena to the POL row of the
                                        // same k_typ_pkv, but only when exactly one such POL row
                                        // exists; a null cena adds 0. Example: two rows of item 7
                                        // and type 3 with cena 100 and 50 give CENA 150.
                                        mujRow = ds_KV.Tables["POL"].Select(string.Format("k_typ_pkv = {0}", (int)rPkv["k_typ_pkv"]));
                                        if (mujRow.Length == 1) { mujRow[0]["CENA"] = (decimal)mujRow[0]["CENA"] + (rPkv["cena"] == DBNull.Value ? 0 : (decimal)rPkv["cena"]); }
                                    }
                                    bool boolDataMissing = false;
                                    // The stage filter and the partner or unit filter come from
                                    // the item's first row only.
                                    string filter = string.Format(" and k_etapa = {0}", (int)rDetailPkv["k_etapa"]);
                                    string filter2 = string.Empty;
                                    byte bt = (byte)rDetailPkv["typ_pkv"];
                                    if (rDetailPkv["k_dodavatel"] is int) {
                                        // Dodavatele rows filter coefficients by k_partner and
                                        // Utvary rows by k_utvar, both taking k_dodavatel. Other
                                        // types or a non-int k_dodavatel leave filter2 empty.
                                        if (bt == (int)TypPKV.Dodavatele) { filter2 = string.Format(" and k_partner = {0}", (int)rDetailPkv["k_dodavatel"]); }
                                        if (bt == (int)TypPKV.Utvary) { filter2 = string.Format(" and k_utvar = {0}", (int)rDetailPkv["k_dodavatel"]); }
                                    }
                                    //naplní se ds_r_kv_koef do ds_KV, protoze metoda KV_NactiStrukturu_PolozkyAVzorce naplni tabulku r_kv_koef v ds_KV podle sablony KV

                                    foreach (DataRow dr in ds_KV.Tables["r_kv_koef"].Rows) {
                                        // With filter2 set, the lookup tries stage plus partner or
                                        // unit, then stage only, then partner or unit only, then
                                        // the formula's general value. Without filter2 it tries
                                        // stage, then general. The first match's koef replaces the
                                        // row's koef. Example: formula 4, stage 12, partner 9,
                                        // with only a stage-12 value stored: the second query
                                        // supplies it.
                                        string strWhere = string.Format("k_vzorec = {0}", (int)dr["k_vzorec"]);
                                        if (filter2 != string.Empty) {
                                            mujRow = ds_r_kv_koef.Tables[0].Select(strWhere + filter + filter2);
                                            if (mujRow.Length == 0) {
                                                mujRow = ds_r_kv_koef.Tables[0].Select(strWhere + filter);
                                            }
                                            if (mujRow.Length == 0) {
                                                mujRow = ds_r_kv_koef.Tables[0].Select(strWhere + filter2);
                                            }
                                        } else { mujRow = ds_r_kv_koef.Tables[0].Select(strWhere + filter); }
                                        if (mujRow.Length == 0) {
                                            mujRow = ds_r_kv_koef.Tables[0].Select(strWhere);
                                        }

                                        // The loop stops at the first formula without any
                                        // coefficient, and the whole item is skipped with nothing
                                        // written for it.
                                        if (mujRow.Length == 0) {
                                            boolDataMissing = true;
                                            break;
                                        } else {
                                            dr["koef"] = mujRow[0]["koef"];
                                        }
                                    }
                                    if (boolDataMissing) { continue; }
                                    // Recomputes the item's POL rows in the chosen mode, with no
                                    // SR dataset, for the ProPKV purpose.
                                    vypocet.Prepocet_KVSR(ds_KV, (VypocetniDataset_SR)null, zpVypKV, ZpusobVypoctu.ProPKV);

                                    //ulozeni pkv do db, strukturu lze vzit z ds_KV
                                    DataSet ds_r_vyr_fak_pkv = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_vyr_fak_pkv");
                                    // Clone keeps only the schema of the default record, so the
                                    // table starts empty and receives just the priced rows.
                                    ds_r_vyr_fak_pkv = ds_r_vyr_fak_pkv.Clone();

                                    foreach (DataRow dr in ds_KV.Tables["POL"].Rows) {
                                        // Only POL rows with typ_vypoctu above 0 are written.
                                        // nazev is null when the type is missing from htTypy, and
                                        // mnozstvi comes from the item's first row.
                                        if ((int)dr["typ_vypoctu"] > 0) {
                                            drNew = ds_r_vyr_fak_pkv.Tables[0].NewRow();
                                            drNew["k_vyr_fak"] = k_vyr_fak;
                                            drNew["k_polozka"] = rDetailPkv["k_polozka"];
                                            drNew["k_typ_pkv"] = dr["k_typ_pkv"];
                                            drNew["znacka"] = dr["znacka"];
                                            drNew["nazev"] = htTypy[(int)dr["k_typ_pkv"]];
                                            drNew["mnozstvi"] = rDetailPkv["mnozstvi"];
                                            drNew["cena"] = dr["CENA"];
                                            ds_r_vyr_fak_pkv.Tables[0].Rows.Add(drNew);
                                        }
                                    }
                                    // The table name is set before ZalozNovouVetu, which is called
                                    // only when at least one row was built.
                                    ds_r_vyr_fak_pkv.Tables[0].TableName = "r_vyr_fak_pkv";
                                    if (ds_r_vyr_fak_pkv.Tables[0].Rows.Count > 0) {
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_r_vyr_fak_pkv);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns four totals, each starting at 0, into which every child Etapa adds its share
        /// through PrictiCerpaniEtapy. With no stages all four stay 0.
        /// </summary>
        public decimal[] VratCerpaniNaPoloz() {
            decimal[] ret = new decimal[] { 0m, 0m, 0m, 0m };
            IIterator itE = this.CreateChildIterator(TYP_UZLU.Etapa);
            for (int i = 0; i < itE.Count; i++) {
                ((Etapa)(itE[i])).PrictiCerpaniEtapy(ret);
            }

            return ret;
        }

        /// <summary>
        /// Sets typ_varianty. For Hlavni it also forces typ_hgm to 1, recalculates dat_uzaverky and
        /// termin_cerpani from the start date and the order's closing step, and saves.
        /// </summary>
        public void ZmenTypVarianty(Typ_Varianty typVar) {
            System.Data.DataSet ds = VratVlastnosti("kod", "typ_varianty", "typ_hgm", "k_zakazka", "razitko", "vyssi_agregace");
            ds.Tables[0].Rows[0]["typ_varianty"] = Convert.ToByte(typVar);
            if (typVar == Typ_Varianty.Hlavni) {
                bool bNastavPred = false;
                // The date repair runs only when typ_hgm was null or 0 before being set to 1.
                if ((ds.Tables[0].Rows[0]["typ_hgm"] == DBNull.Value) || ((byte)ds.Tables[0].Rows[0]["typ_hgm"]) == 0) { bNastavPred = true; }
                ds.Tables[0].Rows[0]["typ_hgm"] = (byte)1; //nastaveni na harmonogram podle predpokladu plneni uzlu
                UlozVlastnosti(ds);
                if (bNastavPred == true) { ((IPrvekHarmonogram)this).OpravVsechnyDatumyPriPrevodu(); }
                // The properties are read again after the save and repair, so zahajeni, dokonceni
                // and the closing fields, which the first read did not fetch, come from the stored
                // state.
                ds = VratVlastnosti("kod", "typ_varianty", "typ_hgm", "k_zakazka", "dokonceni", "zahajeni", "dat_uzaverky", "termin_cerpani", "razitko", "vyssi_agregace");
                DataSet dsZak = VratVlastnostiZTabulky("r_zakazky", new string[] { "kod", "typ_krok_uzaverky", "pocet_dni_uzaverky", "razitko" }, string.Format("kod = {0}", ds.Tables[0].Rows[0]["k_zakazka"]));
                // The closing date becomes the day before the start, so the first period begins on
                // zahajeni.
                ds.Tables[0].Rows[0]["dat_uzaverky"] = ((DateTime)ds.Tables[0].Rows[0]["zahajeni"]).AddDays(-1);
                // A null step type on the order is treated as monthly. This default lives only in
                // memory, because dsZak is never saved.
                if (dsZak.Tables[0].Rows[0]["typ_krok_uzaverky"] == DBNull.Value) {
                    dsZak.Tables[0].Rows[0]["typ_krok_uzaverky"] = (byte)Typ_Krok_Uzaverky.Mesicni;
                }
                switch ((byte)dsZak.Tables[0].Rows[0]["typ_krok_uzaverky"]) {
                    case (byte)Typ_Krok_Uzaverky.PocetDni:
                        int pocetDni;
                        // For PocetDni a null day count is taken as 1, so the first deadline is
                        // the day after zahajeni.
                        if (dsZak.Tables[0].Rows[0]["pocet_dni_uzaverky"] == DBNull.Value) { pocetDni = 1; }
                        else { pocetDni = (int)dsZak.Tables[0].Rows[0]["pocet_dni_uzaverky"]; }
                        ds.Tables[0].Rows[0]["termin_cerpani"] = ((DateTime)ds.Tables[0].Rows[0]["zahajeni"]).AddDays(pocetDni);
                        break;
                    case (byte)Typ_Krok_Uzaverky.Tydenni:
                        // DayOfWeek counts Sunday as 0, so the weekly deadline is the next Sunday.
                        // A Wednesday start (3) adds 4 days, and a Sunday start adds 7.
                        ds.Tables[0].Rows[0]["termin_cerpani"] = ((DateTime)ds.Tables[0].Rows[0]["zahajeni"]).AddDays(7 - (int)((DateTime)ds.Tables[0].Rows[0]["zahajeni"]).DayOfWeek);
                        break;
                    case (byte)Typ_Krok_Uzaverky.Mesicni:
                        DateTime dtMes = (DateTime)ds.Tables[0].Rows[0]["zahajeni"];
                        // The monthly deadline is the last day of the start month, or of the next
                        // month when the start already is a month end. Example: 15 Jan gives 31
                        // Jan, and 31 Jan gives the last day of February.
                        if (DateTime.DaysInMonth(dtMes.Year, dtMes.Month) == dtMes.Day) { dtMes = dtMes.AddMonths(1); }
                        dtMes = new DateTime(dtMes.Year, dtMes.Month, DateTime.DaysInMonth(dtMes.Year, dtMes.Month));
                        ds.Tables[0].Rows[0]["termin_cerpani"] = dtMes;
                        break;
                }
                // The deadline is capped at dokonceni.
                if (((DateTime)ds.Tables[0].Rows[0]["termin_cerpani"]) > ((DateTime)ds.Tables[0].Rows[0]["dokonceni"])) {
                    ds.Tables[0].Rows[0]["termin_cerpani"] = ds.Tables[0].Rows[0]["dokonceni"];
                }
                UlozVlastnosti(ds);
            }
        }

        /// <summary>
        /// Runs dbo.usp_ZmenDatumyVarianty inside a transaction opened and committed here. It
        /// passes KodRStrom, not KodVety, with the new start and end.
        /// </summary>
        public void ZmenDatumyVarianty(DateTime zahajeni, DateTime dokonceni) {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            SqlParameter[] spParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_ZmenDatumyVarianty");
            spParams[0].Value = KodRStrom;
            spParams[1].Value = zahajeni;
            spParams[2].Value = dokonceni;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_ZmenDatumyVarianty", spParams);
            modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
        }

        /// <summary>
        /// The VratData overloads differ only in how columns are given. Each builds POLE_TABULKY
        /// entries and passes the remaining arguments to AspeTabulky.VratData.
        /// </summary>
        public System.Data.DataSet VratData(int kod_uzivatele,
                                    string hlavni_tabulka,
                                    AspeSdilene.Struct.POLE_TABULKY[] pole,
                                    AspeSdilene.Struct.VAZBA_TABULEK[] vazby,
                                    string podminka,
                                    string trideni,
                                    int max_pocet_vracenych_vet) {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratData(hlavni_tabulka, pole, vazby, podminka, trideni, max_pocet_vracenych_vet);
        }

        public System.Data.DataSet VratData(int kod_uzivatele,
                                    string hlavni_tabulka,
                                    string sloupec,
                                    AspeSdilene.Struct.VAZBA_TABULEK[] vazby,
                                    string podminka,
                                    string trideni,
                                    int max_pocet_vracenych_vet) {
            // A single column is used as its own alias.
            POLE_TABULKY pole_tab = new POLE_TABULKY(sloupec, sloupec);
            POLE_TABULKY[] pole_tabs = new POLE_TABULKY[] { pole_tab };
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratData(hlavni_tabulka, pole_tabs, vazby, podminka, trideni, max_pocet_vracenych_vet);
        }

        public System.Data.DataSet VratData(int kod_uzivatele,
                                    string hlavni_tabulka,
                                    string sloupec,
                                    string alias,
                                    AspeSdilene.Struct.VAZBA_TABULEK[] vazby,
                                    string podminka,
                                    string trideni,
                                    int max_pocet_vracenych_vet) {
            POLE_TABULKY pole_tab = new POLE_TABULKY(sloupec, alias);
            POLE_TABULKY[] pole_tabs = new POLE_TABULKY[] { pole_tab };
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratData(hlavni_tabulka, pole_tabs, vazby, podminka, trideni, max_pocet_vracenych_vet);
        }

        public System.Data.DataSet VratData(int kod_uzivatele,
                                    string hlavni_tabulka,
                                    string[] sloupec,
                                    AspeSdilene.Struct.VAZBA_TABULEK[] vazby,
                                    string podminka,
                                    string trideni,
                                    int max_pocet_vracenych_vet) {
            // Every column is aliased to its own name.
            POLE_TABULKY[] pole_taby = new POLE_TABULKY[sloupec.Length];
            for (int i = 0; i < pole_taby.Length; i++) {
                POLE_TABULKY pole_tab = new POLE_TABULKY(sloupec[i], sloupec[i]);
                pole_taby[i] = pole_tab;
            }
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratData(hlavni_tabulka, pole_taby, vazby, podminka, trideni, max_pocet_vracenych_vet);
        }

        public System.Data.DataSet VratData(int kod_uzivatele,
                                    string hlavni_tabulka,
                                    string[] sloupec,
                                    string[] alias,
                                    AspeSdilene.Struct.VAZBA_TABULEK[] vazby,
                                    string podminka,
                                    string trideni,
                                    int max_pocet_vracenych_vet) {
            POLE_TABULKY[] pole_taby = new POLE_TABULKY[sloupec.Length];
            for (int i = 0; i < pole_taby.Length; i++) {
                POLE_TABULKY pole_tab;
                // Columns beyond the end of alias keep their own name. Example: columns a, b, c
                // with alias x give a as x, b as b, c as c.
                if (alias.Length > i) {
                    pole_tab = new POLE_TABULKY(sloupec[i], alias[i]);
                } else {
                    pole_tab = new POLE_TABULKY(sloupec[i], sloupec[i]);
                }
                pole_taby[i] = pole_tab;
            }
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratData(hlavni_tabulka, pole_taby, vazby, podminka, trideni, max_pocet_vracenych_vet);
        }

        /// <summary>
        /// Picks the builder by TypCeny. ObjektovyVahovyPrumer, Primo and KalkulacniVzorec have
        /// their own builders, and every other price type uses the basic one. For KalkulacniVzorec
        /// only the KV dataset is built and datasetSR stays null.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV,
                            out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int flags) {
            // C# requires every out parameter to be assigned, and the KalkulacniVzorec branch
            // assigns only datasetKV.
            datasetSR = null;
            datasetKV = null;

            switch (this.TypCeny) {
                case TypCeny_Varianta.ObjektovyVahovyPrumer:
                    KVSR_VytvorVypocetniDataset_Objektova(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                    break;
                case TypCeny_Varianta.Primo:
                    KVSR_VytvorVypocetniDataset_PrimeCeny(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                    break;
                case TypCeny_Varianta.KalkulacniVzorec:
                    KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, flags);
                    break;
                default:
                    KVSR_VytvorVypocetniDataset_Zakladni(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                    break;
            }

        }

        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int flags, int KodObjektuNO) {
            KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty, flags);
        }

        /// <summary>
        /// Calls the full form with flags 0.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty) {
            KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty, 0);
        }

        /// <summary>
        /// Uses the variant's k_sr matrix and its own KodVety. k_sr must be a non-null int, since
        /// it is unboxed directly.
        /// </summary>
        public void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR) {
            SR_VytvorVypocetniDataset(out datasetSR, (int)this.VratVlastnost("k_sr"), this.KodVety);
        }

        /// <summary>
        /// For KalkulacniVzorec the SR dataset is built on its own. For any other price type the
        /// full KVSR build runs with the variant's k_kv, and only the SR dataset is kept.
        /// </summary>
        public void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty) {
            switch (this.TypCeny) {
                case TypCeny_Varianta.KalkulacniVzorec:
                    SR_VytvorVypocetniDataset_KalkulaceCeny(out datasetSR, iKodMatriceSR, iKodVarianty);
                    break;
                default: {
                        VypocetniDataset_KV datasetKV = null;
                        int iKodMatriceKV = Convert.ToInt32(this.VratVlastnost("k_kv"));
                        this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                        break;
                    }

            }
        }

        /// <summary>
        /// Builds a KV dataset with the formula structure, a copy of all coefficients as table
        /// AllKoef, and the element structure as table Struktura. Current values are added only for
        /// KalkulacniVzorec. For VazbaSRnaKV the result is replaced by the basic KVSR build and its
        /// SR part is dropped. Other price types get the loaded structure without values.
        /// </summary>
        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, int flags)
        {
            datasetKV = new VypocetniDataset_KV();
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);

            //protoze metoda KV_NactiStrukturu_PolozkyAVzorce naplni tabulku r_kv_koef v ds podle sablony KV je treba naplnit jeste na tomto miste.
            //Pro objektovy a building je v databazi tabulka r_kv_koef uplne preparovana a pokud je zacinana transakce v ktere se pocita
            //kalkulacni vzorec, pak je pocitano s prazdnou tabulkou coz je spatne
            DataSet ds_r_kv_koef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            DataTable ar_r_vz_strom = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);

            //Nactu rucne
            DataTable dt = ds_r_kv_koef.Tables["r_kv_koef"].Copy();
            dt.TableName = "AllKoef";
            datasetKV.Tables.Add(dt);

            ar_r_vz_strom.TableName = "Struktura";
            datasetKV.Tables.Add(ar_r_vz_strom);

            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            // kurz must hold a non-null decimal here, as it is unboxed directly.
            vypocet._decKurz = (decimal)VratVlastnost("kurz");

            switch (this.TypCeny) {
                case TypCeny_Varianta.KalkulacniVzorec:
                    modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.KalkulacniVzorec, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
                    modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(datasetKV, vypocet, this, flags);
                    break;
                case TypCeny_Varianta.VazbaSRnaKV:
                    VypocetniDataset_SR datasetSR;
                    int iKodMatriceSR = (int)VratVlastnost("k_sr");
                    // This overwrites the datasetKV built above, so the AllKoef and Struktura
                    // tables added to it do not reach the caller in this branch.
                    KVSR_VytvorVypocetniDataset_Zakladni(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                    break;
            }
        }

        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, int flags, bool ObjektNO) {
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, flags);
        }

        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty) {
            // Passes false, which becomes flags 0.
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, false);
        }

        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, bool boolUkladatPoPrepoctuPolozky) {
            // true maps to flags 1 and false to 0, so no other flag value can be set through this
            // overload.
            int flags = boolUkladatPoPrepoctuPolozky == true ? 1 : 0;
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, flags);
        }

        #region Objektova
        /// <summary>
        /// Builds KV and SR datasets together for the object price type. It loads both structures
        /// and attaches all coefficients and the element structure as extended properties, not as
        /// tables. The recursive object routine then adds current values into both.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset_Objektova(out VypocetniDataset_KV datasetKV,
                                                        out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty) {
            datasetKV = new VypocetniDataset_KV();
            datasetSR = new VypocetniDataset_SR();

            // ExtendedProperties is a Hashtable, so a null value is accepted but adding the same
            // key twice throws. Each key is therefore added exactly once.
            datasetKV.ExtendedProperties.Add("prvek", null);
 
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);

            //protoze metoda KV_NactiStrukturu_PolozkyAVzorce naplni tabulku r_kv_koef v datasetKV podle sablony KV je treba naplnit 
            //jeste na tomto miste. Pro objektovy a building je v databazi tabulka r_kv_koef uplne preparovana a pokud je zacinana 
            //transakce v ktere se pocita kalkulacni vzorec, pak je pocitano s prazdnou tabulkou coz je spatne
            DataSet ds_r_kv_koef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            DataSet ds_r_sr_hodnoty = modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);

            DataTable dtInpStru = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);

            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef", ds_r_kv_koef);
            // The same dtInpStru instance is shared by both datasets, so a change made through one
            // is seen through the other.
            datasetKV.ExtendedProperties.Add("Struktura", dtInpStru);

            datasetSR.ExtendedProperties.Add("AllKoef", ds_r_sr_hodnoty);
            datasetSR.ExtendedProperties.Add("Struktura", dtInpStru);
            
            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            vypocet._decKurz = (decimal)VratVlastnost("kurz");
            // The preferred KV and SR modes are taken for this variant's TypCeny before any values
            // are added.
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(this.TypCeny, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(datasetKV, datasetSR, vypocet, false, this);
        }
        #endregion

        #region KalkulaceCeny
        /// <summary>
        /// Builds the SR dataset alone, with the same extended properties as the object path.
        /// Values are added only for KalkulacniVzorec; any other price type returns the loaded
        /// structure without values.
        /// </summary>
        public void SR_VytvorVypocetniDataset_KalkulaceCeny(out VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty) {
            datasetSR = new VypocetniDataset_SR();

            datasetSR.ExtendedProperties.Add("prvek", null);

            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            DataSet ds_r_sr_hodnoty = modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);

            // The element structure comes from the KV loader here too, so SR carries the same
            // structure table as KV.
            DataTable dtInpStru = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);

            datasetSR.ExtendedProperties.Add("KodPartnera", null);
            datasetSR.ExtendedProperties.Add("AllKoef", ds_r_sr_hodnoty);
            datasetSR.ExtendedProperties.Add("Struktura", dtInpStru);

            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            vypocet._decKurz = (decimal)VratVlastnost("kurz");
            
            TypCeny_Varianta typCenyVarianty = this.TypCeny;
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(typCenyVarianty, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);

            switch (typCenyVarianty) {
                case TypCeny_Varianta.KalkulacniVzorec:
                    modulAspeServer.modulAspeSpravce.AspeAspe.SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny(datasetSR, vypocet, false, this);
                    break;
                case TypCeny_Varianta.ObjektovyVahovyPrumer:
                    break;
                case TypCeny_Varianta.VazbaSRnaKV:
                    break;
                case TypCeny_Varianta.Primo:
                    break;
            }
        }
        #endregion


        #endregion
    }
}

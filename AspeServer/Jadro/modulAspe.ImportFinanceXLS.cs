/*
 * Copies an imported DataSet into the database tables as a tree under one variant and returns that
 * variant's code. DokonciImpXLSRozpad2 first creates any c_mj rows the import flags and writes
 * their new codes into the r_polozky and r_polozky_kalk rows, then opens a transaction. It either
 * builds a new r_zakazky row, r_zakazky_var row, root r_strom node and formula copies (kodVar ==
 * -1) or loads the existing variant. It then inserts r_etapy_var, r_stav_dily, r_polozky with
 * their subdivisions, and r_polozky_kalk rows, in that order. Each level looks up its parent's new
 * code through a kod_real column added to the imported r_strom table, so parents must be written
 * before children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Activation;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Struct;
using System.Linq.Expressions;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, ImodulAspe
	{
        #region IMPORT FINANCE XLS rozpadr2
        /// <summary>
        /// dss carries the tables merne_jednotky, r_polozky, r_polozky_kalk, r_strom, plus
        /// r_zakazky, r_zakazky_var and temp when kodVar is -1; kodKalkV selects the c_kv_pkv rows,
        /// and kodSubd is the k_typ_pkv given to a second subdivision row. log_server3 gets the
        /// accumulated log text only once the method reaches its end; the method has no catch, so
        /// an exception leaves PotvrdTransakci uncalled.
        /// </summary>
        public int DokonciImpXLSRozpad2(DataSetSurrogate dss, int kodVar, int kodKalkV, int kodSubd, out string log_server3)
        {
            log_server3 = "";
            StringBuilder logov = new StringBuilder();
            // All later lookups and kod_real bookkeeping work on this in-memory copy; apart from
            // the explicit insert and update calls, nothing written into dsImp reaches the
            // database.
            DataSet dsImp = dss.ConvertToDataSet();
            IVarianta iVar;
            String znackamj;
            int kod_mjn;
            DataSet ds;
            int kodKcs = 0;

            byte prid_skup;
            bool skup_pol;
            DataSet dsParametry;
            AspeServer.Interface.IRstrom iRStrom;
            object vlastnost;
            var sqlsql = "";

            // This first pass only creates the flagged c_mj rows. It runs before ZacniTransakci is
            // called, and it must finish before the mapping pass below reads kod_nova.
            for (int iMj = 0; iMj < dsImp.Tables["merne_jednotky"].Rows.Count; iMj = checked(iMj + 1))
            {
                if ((bool)dsImp.Tables["merne_jednotky"].Rows[iMj]["vytvorit"])
                {
                    DataSet dsMj = AspeTabulky.VytvorDefaultniVetu("c_mj");
                    dsMj.Tables[0].Rows[0]["znacka"] = dsImp.Tables["merne_jednotky"].Rows[iMj]["znacka"];
                    // ZalozNovouVetu returns a jagged result whose [0][0] element is taken as the
                    // new row's code; the same pattern recovers every new code in this method.
                    dsImp.Tables["merne_jednotky"].Rows[iMj]["kod_nova"] = AspeTabulky.ZalozNovouVetu(dsMj)[0][0];
                    logov.Append("\n" + StringResource.LoadStringCLI("strZalozenaNovaMJ") + " : " + dsImp.Tables["merne_jednotky"].Rows[iMj]["znacka"].ToString().Trim() + "\n");
                }
            }
            // This second pass reads kod_nova from every row, including rows not flagged vytvorit,
            // so those rows must already carry an int there or the cast throws. Each mark is then
            // matched against the trimmed mj of r_polozky and r_polozky_kalk rows.
            for (int iMj = 0; iMj < dsImp.Tables["merne_jednotky"].Rows.Count; iMj = checked(iMj + 1))
            {
                znackamj = dsImp.Tables["merne_jednotky"].Rows[iMj]["znacka"].ToString();
                kod_mjn = (int)dsImp.Tables["merne_jednotky"].Rows[iMj]["kod_nova"];
                for (int iPol = 0; iPol < dsImp.Tables["r_polozky"].Rows.Count; iPol = checked(iPol + 1))
                {
                    // Only the item's mj is trimmed, not znackamj. For example, an item with "m2 "
                    // matches a mark "m2", but a mark stored as "m2 " matches nothing.
                    if (dsImp.Tables["r_polozky"].Rows[iPol]["mj"].ToString().Trim() == znackamj)
                    {
                        dsImp.Tables["r_polozky"].Rows[iPol]["k_mj"] = kod_mjn;
                    }
                }
                for (int iKalk = 0; iKalk < dsImp.Tables["r_polozky_kalk"].Rows.Count; iKalk = checked(iKalk + 1))
                {
                    if (dsImp.Tables["r_polozky_kalk"].Rows[iKalk]["mj"].ToString().Trim() == znackamj)
                    {
                        dsImp.Tables["r_polozky_kalk"].Rows[iKalk]["k_mj"] = kod_mjn;
                    }
                }
            }
            // The text mj columns are dropped once k_mj has been filled, so nothing later can read
            // the mark. Both tables must exist here even though r_polozky is tested for later.
            dsImp.Tables["r_polozky"].Columns.Remove("mj");
            dsImp.Tables["r_polozky_kalk"].Columns.Remove("mj");

            AspeTabulky.ZacniTransakci();

            // The first row of g_param supplies the defaults copied into the new r_zakazky and
            // r_zakazky_var rows, and the typ_sazby used for each r_etapy_var row.
            dsParametry = AspeTabulky.VratDataTabulky("g_param", new string[] { "*" });

            #region nastaveni cenove soustavy a varianty
            kodKcs = 0;

            prid_skup = 0;
            skup_pol = false;
            // kod_real is added on both branches, and each created tree level writes into it. For
            // item nodes it holds the new r_polozky code, not an r_strom code.
            dsImp.Tables["r_strom"].Columns.Add("kod_real", typeof(int));
            // A kodVar of -1 asks for a new r_zakazky row and a new variant. Any other value is
            // taken as an existing variant code, and its KodMatriceSR becomes kodKcs.
            if (kodVar == -1)
            {
                // On this branch kodKcs comes from g_param k_sr_rozvinuty. It is stored as the
                // variant's k_sr and later drives the c_sr_pol copy and every k_typ_sr.
                kodKcs = (int)dsParametry.Tables[0].Rows[0]["k_sr_rozvinuty"];
                dsImp.Tables["r_zakazky"].Columns.Add("kod_real", typeof(int));
                DataSet dsNova = AspeTabulky.VytvorDefaultniVetu("r_zakazky");
                // Only the first row of the imported r_zakazky table is used; any further rows are
                // ignored.
                dsNova.Tables[0].Rows[0]["znacka"] = dsImp.Tables["r_zakazky"].Rows[0]["znacka"];
                dsNova.Tables[0].Rows[0]["nazev"] = dsImp.Tables["r_zakazky"].Rows[0]["nazev"];
                dsNova.Tables[0].Rows[0]["sazba1"] = dsParametry.Tables[0].Rows[0]["sazba1"];
                dsNova.Tables[0].Rows[0]["sazba2"] = dsParametry.Tables[0].Rows[0]["sazba2"];
                dsNova.Tables[0].Rows[0]["sazba3"] = dsParametry.Tables[0].Rows[0]["sazba3"];
                dsNova.Tables[0].Rows[0]["pocet_des_mnoz_pr"] = dsParametry.Tables[0].Rows[0]["pocet_des_mnoz_pr"];
                dsNova.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"] = dsParametry.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"];
                dsNova.Tables[0].Rows[0]["pocet_des_celk_oc_pr"] = dsParametry.Tables[0].Rows[0]["pocet_des_celk_oc_pr"];
                dsNova.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"] = dsParametry.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"];
                dsNova.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"] = dsParametry.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"];
                // The rates and decimal counts come from g_param, while zaokrou_jc, the language
                // fields and the za_* texts get the fixed values set here.
                dsNova.Tables[0].Rows[0]["zaokrou_jc"] = 4;

                dsNova.Tables[0].Rows[0]["alt_jazyk"] = 0;
                dsNova.Tables[0].Rows[0]["k_jazyk"] = 1;

                dsNova.Tables[0].Rows[0]["typ_valorizace"] = 0;
                dsNova.Tables[0].Rows[0]["za_zhotov"] = "";
                dsNova.Tables[0].Rows[0]["za_objedn"] = "";
                dsNova.Tables[0].Rows[0]["za_zhot_f"] = "";
                dsNova.Tables[0].Rows[0]["za_obje_f"] = "";
                dsNova.Tables[0].Rows[0]["za_zhotov2"] = "";
                dsNova.Tables[0].Rows[0]["za_objedn2"] = "";
                dsNova.Tables[0].Rows[0]["za_zhot_f2"] = "";
                dsNova.Tables[0].Rows[0]["za_obje_f2"] = "";
                // k_provadi is taken from the first row of the imported temp table, so that table
                // must exist with at least one row on this branch.
                dsNova.Tables[0].Rows[0]["k_provadi"] = dsImp.Tables["temp"].Rows[0]["kod_utvaru"];

                int kodZakazky = AspeTabulky.ZalozNovouVetu(dsNova)[0][0];
                logov.Append("\n" + StringResource.LoadStringCLI("strZalozenaZakazka") + " : " + dsImp.Tables["r_zakazky"].Rows[0]["znacka"].ToString().Trim() + " - " + dsImp.Tables["r_zakazky"].Rows[0]["nazev"].ToString().Trim() + "\n");
                // The new r_zakazky code is needed as k_zakazka of the variant created next, and
                // it is kept in the import row's kod_real.
                dsImp.Tables["r_zakazky"].Rows[0]["kod_real"] = kodZakazky;

                #region varianta
                dsImp.Tables["r_zakazky_var"].Columns.Add("kod_real", typeof(int));
                DataSet dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_zakazky_var");
                dsNova2.Tables[0].Rows[0]["k_zakazka"] = kodZakazky;
                dsNova2.Tables[0].Rows[0]["znacka"] = dsImp.Tables["r_zakazky_var"].Rows[0]["znacka"];
                dsNova2.Tables[0].Rows[0]["nazev"] = dsImp.Tables["r_zakazky_var"].Rows[0]["nazev"];
                
                // The variant links both kodKalkV (k_kv) and kodKcs (k_sr). The same two codes
                // select the formula rows copied further down.
                dsNova2.Tables[0].Rows[0]["k_kv"] = kodKalkV;// (kod kalkulacni vzorce)

                dsNova2.Tables[0].Rows[0]["k_sr"] = kodKcs;  // (kod modifikace vzorce -> rozsirene SD)

                dsNova2.Tables[0].Rows[0]["k_mena"] = dsParametry.Tables[0].Rows[0]["k_mena"];
                dsNova2.Tables[0].Rows[0]["kurz"] = 1;
               
                dsNova2.Tables[0].Rows[0]["k_dz_def"] = dsParametry.Tables[0].Rows[0]["k_dz_def"];
                dsNova2.Tables[0].Rows[0]["kop_vv_dod"] = dsParametry.Tables[0].Rows[0]["kop_vv_dod"];
                dsNova2.Tables[0].Rows[0]["vklad_pr_dz"] = dsParametry.Tables[0].Rows[0]["vklad_pr_dz"];
                dsNova2.Tables[0].Rows[0]["priraz_pr_sd"] = dsParametry.Tables[0].Rows[0]["priraz_pr_sd"];
                dsNova2.Tables[0].Rows[0]["typ_sazby_def"] = dsParametry.Tables[0].Rows[0]["typ_sazby"];
                dsNova2.Tables[0].Rows[0]["typ_ceny_pr_def"] = dsParametry.Tables[0].Rows[0]["typ_ceny_pr_def"];
                dsNova2.Tables[0].Rows[0]["typ_pcis"] = dsParametry.Tables[0].Rows[0]["typ_pcis"];
                dsNova2.Tables[0].Rows[0]["typ_setrpc"] = dsParametry.Tables[0].Rows[0]["typ_setrpc"];
                dsNova2.Tables[0].Rows[0]["typ_udrpc"] = dsParametry.Tables[0].Rows[0]["typ_udrpc"];
                
                // The remaining variant fields are fixed: kurz 1, koef_uspechu 1, and typ_ceny 3
                // below. zahajeni and dokonceni both receive the current time.
                dsNova2.Tables[0].Rows[0]["koef_uspechu"] = 1;  //nastavíme 100%

                // skupina_polozek and typ_skupina_pr_def from g_param are copied through skup_pol
                // and prid_skup onto the variant; the item rows below set typ_skupina 0 instead.
                skup_pol = Convert.ToBoolean(dsParametry.Tables[0].Rows[0]["skupina_polozek"]);

                dsNova2.Tables[0].Rows[0]["skupina_polozek"] = skup_pol;
                prid_skup = Convert.ToByte(dsParametry.Tables[0].Rows[0]["typ_skupina_pr_def"]);
                dsNova2.Tables[0].Rows[0]["typ_skupina_pr_def"] = prid_skup;

                dsNova2.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"] = dsParametry.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"];

                dsNova2.Tables[0].Rows[0]["zahajeni"] = DateTime.Now;
                dsNova2.Tables[0].Rows[0]["dokonceni"] = DateTime.Now;

                dsNova2.Tables[0].Rows[0]["typ_ceny"] = (byte)3;
                
                // kodVar is overwritten with the new variant's code, which is the value the method
                // finally returns and the k_varianta of every item.
                kodVar = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                logov.Append("\n" + StringResource.LoadStringCLI("strZalozenaVarianta") + " : " + dsImp.Tables["r_zakazky_var"].Rows[0]["znacka"].ToString().Trim() + " - " + dsImp.Tables["r_zakazky_var"].Rows[0]["nazev"].ToString().Trim() + "\n");
                dsImp.Tables["r_zakazky_var"].Rows[0]["kod_real"] = kodVar;
                // The root r_strom node gets its code from NovyKod_RStrom before insertion.
                // k_predch 0 marks it as having no parent, and k_vety points at the variant.
                int kodVarStrom = AspeTabulky.NovyKod_RStrom();
                dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_strom");
                dsNova2.Tables[0].Rows[0]["kod"] = kodVarStrom;
                dsNova2.Tables[0].Rows[0]["k_predch"] = 0;
                dsNova2.Tables[0].Rows[0]["k_typ_uzlu"] = (int)AspeSdilene.Enums.TYP_UZLU.Variantazakazky;
                dsNova2.Tables[0].Rows[0]["k_vety"] = kodVar;
                int kodZalozkyVar = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                // The first imported r_strom row is treated as the variant node and receives the
                // new node code; later levels resolve their parents through kod_real in the same
                // way.
                dsImp.Tables["r_strom"].Rows[0]["kod_real"] = kodVarStrom;
                // The variant interface is obtained by tree code here, but by node type and
                // variant code on the other branch; both feed the same iVar and iRStrom.
                iVar = (AspeServer.Interface.IVarianta)AspeVratInterface.VratIPrvek(kodVarStrom, 0);

                #endregion

                // r_zakazky.k_var_zakl can only be set after the variant exists, and the variant
                // needs the r_zakazky code first. So the r_zakazky row is read back and updated
                // here.
                DataSet novyDS = AspeTabulky.VratDataTabulky("r_zakazky", new string[] { "*" }, "kod = " + kodZakazky);
                novyDS.Tables[0].Rows[0]["k_var_zakl"] = kodVar;
                AspeTabulky.AktualizujVety(novyDS);


                // Copies the c_kv_pkv formulas with typ_vypoctu 1 for kodKalkV into r_kv_vzorce,
                // keyed to the new variant.
                sqlsql = string.Format("insert into r_kv_vzorce(k_varianta, k_pkv, vzorec) select {0} as k_varianta, kod, vzorec from c_kv_pkv where k_kv = {1} and typ_vypoctu = 1", kodVar, kodKalkV);
                AspeTabulky.ProvedObecnyPrikaz(sqlsql, "r_kv_vzorce");


                // This must follow the r_kv_vzorce insert, because the join reaches c_kv_koef only
                // through the r_kv_vzorce rows just created for this variant. Each coefficient
                // then points at its copied formula's kod.
                sqlsql = string.Format("insert into r_kv_koef(znacka, koef, k_vzorec)" +
                    "\tSELECT c_kv_koef.znacka, c_kv_koef.koef, r_kv_vzorce.kod FROM r_kv_vzorce" +
                    " INNER JOIN c_kv_pkv ON r_kv_vzorce.k_pkv = c_kv_pkv.kod" +
                    " INNER JOIN c_kv_koef ON c_kv_pkv.kod = c_kv_koef.k_pkv" +
                    " WHERE (c_kv_pkv.k_kv = {0}) AND (c_kv_pkv.typ_vypoctu = 1)  AND (r_kv_vzorce.k_varianta = {1})", kodKalkV, kodVar);
                AspeTabulky.ProvedObecnyPrikaz(sqlsql, "r_kv_koef");


                // Same copy for c_sr_pol rows of kodKcs, but with typ_vypoctu 0.
                sqlsql = string.Format("insert into r_sr_vzorce(k_varianta, k_psr, vzorec) select {0} as k_varianta, kod, vzorec from c_sr_pol where k_sr = {1} and typ_vypoctu = 0", kodVar, kodKcs);
                AspeTabulky.ProvedObecnyPrikaz(sqlsql, "r_sr_vzorce");


                // As with r_kv_koef, this depends on the r_sr_vzorce rows inserted just above for
                // kodVar.
                sqlsql = string.Format("insert into r_sr_koef(znacka, koef, k_vzorec)" +
                    "\tSELECT c_sr_koef.znacka, c_sr_koef.koef, r_sr_vzorce.kod FROM r_sr_vzorce" +
                    " INNER JOIN c_sr_pol ON r_sr_vzorce.k_psr = c_sr_pol.kod" +
                    " INNER JOIN c_sr_koef ON c_sr_pol.kod = c_sr_koef.k_psr" +
                    " WHERE (c_sr_pol.k_sr = {0}) AND (c_sr_pol.typ_vypoctu = 0)  AND (r_sr_vzorce.k_varianta = {1})", kodKcs, kodVar);
                AspeTabulky.ProvedObecnyPrikaz(sqlsql, "r_sr_koef");

            }
            else
            {
                iVar = (AspeServer.Interface.IVarianta)AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.Variantazakazky, kodVar);
                // With an existing variant, kodKcs is read from its KodMatriceSR. None of the
                // formula copies or the new r_zakazky steps run on this branch.
                kodKcs = (int)iVar.KodMatriceSR;
            }
            #endregion
            // ds holds the c_kv_typy codes of typ_pkv 7 linked to kodKalkV. Its first row becomes
            // the k_typ_pkv of items without r_polozky_kalk rows, so at least one row must exist
            // whenever such an item is imported.
            ds = iVar.ProvedPrikazVracejiciData("SELECT ckt.kod FROM c_kv_typy ckt INNER JOIN c_kv_pkv ckp ON (ckp.k_typ_pkv = ckt.kod) WHERE ckt.typ_pkv = 7 AND ckp.k_kv = " + kodKalkV);
            iRStrom = (AspeServer.Interface.IRstrom)iVar;
            #region Etapy
            // vlastnost is the variant's typ_sazby_def, applied to every imported item's typ_sazby
            // below.
            vlastnost = iRStrom.VratVlastnost("typ_sazby_def");
            sqlsql = "select top 1 c.kod from c_kv_pkv p  inner join c_kv_typy c on c.kod = p.k_typ_pkv  where p.k_kv = " + kodKalkV + " AND c.typ_pkv = 7";
            AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlsql);
            logov.Append("\n" + StringResource.LoadStringCLI("strImportStrukturuRozp") + "\n");
            // The levels are nested: r_stav_dily is processed only when r_etapy_var exists, and
            // r_polozky only when r_stav_dily also exists.
            if (dsImp.Tables.Contains("r_etapy_var") == true)
            {
                logov.Append("\n" + StringResource.LoadStringCLI("strImportujObjekty") + "\n\n");
                DataSet dsNova2 = null;

                int kodNovyEtapirSE;
                int kodEtapy;
                int kodStrom;
                for (int i_update_etapy = 0; i_update_etapy < dsImp.Tables["r_etapy_var"].Rows.Count; i_update_etapy = checked(i_update_etapy + 1))
                {
                    dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
                    dsNova2.Tables[0].Rows[0]["znacka"] = dsImp.Tables["r_etapy_var"].Rows[i_update_etapy]["znacka"];
                    dsNova2.Tables[0].Rows[0]["nazev"] = dsImp.Tables["r_etapy_var"].Rows[i_update_etapy]["nazev"];
                    // Each r_etapy_var row takes typ_sazby from g_param and today's date (no time)
                    // for both zahajeni and dokonceni.
                    dsNova2.Tables[0].Rows[0]["def_typ_sazby"] = dsParametry.Tables[0].Rows[0]["typ_sazby"];
                    dsNova2.Tables[0].Rows[0]["zahajeni"] = DateTime.Now.Date;
                    dsNova2.Tables[0].Rows[0]["dokonceni"] = DateTime.Now.Date;
                    kodNovyEtapirSE = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];

                    // This finds the imported tree node of this r_etapy_var row by its import kod
                    // and node type. pdrr[0] assumes exactly one such node exists; with none, the
                    // indexer throws.
                    var pdrr = dsImp.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", dsImp.Tables["r_etapy_var"].Rows[i_update_etapy]["kod"].ToString(),(int)AspeSdilene.Enums.TYP_UZLU.Etapavarianty));
                    dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_strom");
                    kodStrom = AspeTabulky.NovyKod_RStrom();
                    dsNova2.Tables[0].Rows[0]["kod"] = kodStrom;
                    // Every r_etapy_var row hangs directly under the variant's tree node,
                    // whichever branch produced iRStrom.
                    dsNova2.Tables[0].Rows[0]["k_predch"] = iRStrom.KodRStrom;
                    dsNova2.Tables[0].Rows[0]["k_typ_uzlu"] = (int)AspeSdilene.Enums.TYP_UZLU.Etapavarianty;
                    dsNova2.Tables[0].Rows[0]["k_vety"] = kodNovyEtapirSE;
                    kodEtapy = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                    // The stored kod_real lets the r_stav_dily and item rows beneath this node
                    // find their new parent code.
                    pdrr[0]["kod_real"] = kodStrom;

                    logov.Append("\t" + dsImp.Tables["r_etapy_var"].Rows[i_update_etapy]["znacka"].ToString().Trim() + " - " + dsImp.Tables["r_etapy_var"].Rows[i_update_etapy]["nazev"].ToString().Trim() + "\n");
                }
                
                if (dsImp.Tables.Contains("r_stav_dily") == true)
                {
                    logov.Append("\n" + StringResource.LoadStringCLI("strImportujStavDily") + "\n\n");
                    int kodNovyStavDRE = -1000;
                    int kodEtSouc;
                    int kodStrom2;
                    for (int i_update_dily = 0; i_update_dily < dsImp.Tables["r_stav_dily"].Rows.Count; i_update_dily = checked(i_update_dily + 1))
                    {
                        dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
                        dsNova2.Tables[0].Rows[0]["znacka"] = dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["znacka"];
                        // nazev and k_stav_dil are copied only when present, so DBNull leaves the
                        // defaults from VytvorDefaultniVetu in place.
                        if (dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["nazev"] != System.DBNull.Value)
                        {
                            dsNova2.Tables[0].Rows[0]["nazev"] = dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["nazev"];
                        }
                        if (dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["k_stav_dil"] != System.DBNull.Value)
                        {
                            dsNova2.Tables[0].Rows[0]["k_stav_dil"] = dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["k_stav_dil"];
                        }                        
                        // The same kodKcs is stamped as k_typ_sr on every r_stav_dily row and item
                        // row.
                        dsNova2.Tables[0].Rows[0]["k_typ_sr"] = kodKcs;
                        kodNovyStavDRE = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];

                        var drr = dsImp.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["kod"].ToString(), (int)AspeSdilene.Enums.TYP_UZLU.Stavebnidil));
                        // The parent is found through the imported node's k_predch, and its
                        // kod_real gives the new r_strom code. That parent must already have been
                        // written (an r_etapy_var node), or the cast of a DBNull kod_real throws.
                        kodEtSouc = (int)dsImp.Tables["r_strom"].Select(string.Format("kod = {0}", drr[0]["k_predch"].ToString()))[0]["kod_real"];
                        dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_strom");
                        kodStrom2 = AspeTabulky.NovyKod_RStrom();
                        dsNova2.Tables[0].Rows[0]["kod"] = kodStrom2;
                        dsNova2.Tables[0].Rows[0]["k_predch"] = kodEtSouc;
                        dsNova2.Tables[0].Rows[0]["k_typ_uzlu"] = (int)AspeSdilene.Enums.TYP_UZLU.Stavebnidil;
                        dsNova2.Tables[0].Rows[0]["k_vety"] = kodNovyStavDRE;
                        kodEtapy = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                        drr[0]["kod_real"] = kodStrom2;

                        logov.Append("\t" + dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["znacka"].ToString().Trim() + " - " + dsImp.Tables["r_stav_dily"].Rows[i_update_dily]["nazev"].ToString().Trim() + "\n");
                    }
                    // Items are written only after all r_etapy_var and r_stav_dily nodes exist, so
                    // any parent node an item points to already carries kod_real.
                    if (dsImp.Tables.Contains("r_polozky") == true)
                    {
                        logov.Append("\n" + StringResource.LoadStringCLI("strImportujPolRozp") + "\n\n");
                        int kodNovePolozky = -10000;
                        for (int i_update_polozka = 0; i_update_polozka < dsImp.Tables["r_polozky"].Rows.Count; i_update_polozka = checked(i_update_polozka + 1))
                        {
                            dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_polozky");
                            var rrr = dsImp.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", dsImp.Tables["r_polozky"].Rows[i_update_polozka]["kod"].ToString(),(int)AspeSdilene.Enums.TYP_UZLU.Polozkavarianty));
                            // rd is the item's parent node in the imported tree, found by the item
                            // node's k_predch. It may be any already written node.
                            var rd = dsImp.Tables["r_strom"].Select(string.Format("kod = {0}", rrr[0]["k_predch"].ToString()));

                            dsNova2.Tables[0].Rows[0]["znacka"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["znacka"];
                            dsNova2.Tables[0].Rows[0]["nazev"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["nazev"];
                            dsNova2.Tables[0].Rows[0]["varianta"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["varianta"];
                            dsNova2.Tables[0].Rows[0]["por_cislo"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["por_cislo"];
                            dsNova2.Tables[0].Rows[0]["typ_ciselniku"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["typ_ciselniku"];
                            dsNova2.Tables[0].Rows[0]["k_mj"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["k_mj"];
                            // mnozstvi is copied both into mnozstvi_puv and mnozstvi. fix_cena is
                            // set to 1 for every imported item.
                            dsNova2.Tables[0].Rows[0]["mnozstvi_puv"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["mnozstvi"];
                            dsNova2.Tables[0].Rows[0]["pol_dod"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["pol_dod"];
                            dsNova2.Tables[0].Rows[0]["k_varianta"] = kodVar;
                            dsNova2.Tables[0].Rows[0]["mnozstvi"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["mnozstvi"];
                            dsNova2.Tables[0].Rows[0]["vymera"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["vymera"];
                            dsNova2.Tables[0].Rows[0]["fix_cena"] = 1;

                            decimal djoc;
                            decimal djnc;

                            // joc and jnc are converted with Convert.ToDecimal, so a DBNull in
                            // either column throws. jnc also becomes the first subdivision's jc.
                            djoc = System.Convert.ToDecimal(dsImp.Tables["r_polozky"].Rows[i_update_polozka]["joc"]);
                            djnc = System.Convert.ToDecimal(dsImp.Tables["r_polozky"].Rows[i_update_polozka]["jnc"]);
                            dsNova2.Tables[0].Rows[0]["joc"] = djoc;
                            dsNova2.Tables[0].Rows[0]["jnc"] = djnc;
                            dsNova2.Tables[0].Rows[0]["joc_mena"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["joc_mena"];
                            dsNova2.Tables[0].Rows[0]["jhm1"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["jhm1"];
                            dsNova2.Tables[0].Rows[0]["jhm2"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["jhm2"];
                            dsNova2.Tables[0].Rows[0]["k_pol_dz"] = System.DBNull.Value;
                            dsNova2.Tables[0].Rows[0]["dz"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["dz"];
                            dsNova2.Tables[0].Rows[0]["typ_skupina"] = 0;
                            if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["nazev_jazyk"] != System.DBNull.Value)
                            {
                                dsNova2.Tables[0].Rows[0]["nazev_jazyk"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["nazev_jazyk"];
                            }
                            if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["popis"] != System.DBNull.Value)
                            {
                                dsNova2.Tables[0].Rows[0]["popis"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["popis"];
                            }
                            if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["popis_jazyk"] != System.DBNull.Value)
                            {
                                dsNova2.Tables[0].Rows[0]["popis_jazyk"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["popis_jazyk"];
                            }

                            dsNova2.Tables[0].Rows[0]["k_typ_sr"] = kodKcs;
                            // typ_sazby follows vlastnost: DBNull stays DBNull, "2" gives 2, and a
                            // non-numeric value such as "x" gives 0.
                            if (vlastnost != System.DBNull.Value)
                            {
                                int iConv;
                                if ((int.TryParse(vlastnost.ToString(), out iConv)) == false)
                                {
                                    iConv = 0;
                                }
                                dsNova2.Tables[0].Rows[0]["typ_sazby"] = iConv;
                            }
                            else
                            {
                                dsNova2.Tables[0].Rows[0]["typ_sazby"] = System.DBNull.Value;
                            }
                            // An item with no r_polozky_kalk rows pointing at its import kod gets
                            // k_typ_pkv from ds (overridden by tv_subd when present) and typ_ceny
                            // 0. Otherwise it gets typ_ceny 2 and keeps the default k_typ_pkv.
                            if (dsImp.Tables["r_polozky_kalk"].Select("k_polozka = " + (int)dsImp.Tables["r_polozky"].Rows[i_update_polozka]["kod"]).Length == 0)
                            {
                                dsNova2.Tables[0].Rows[0]["k_typ_pkv"] = (int)ds.Tables[0].Rows[0][0];
                                if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["tv_subd"] != System.DBNull.Value)
                                {
                                    dsNova2.Tables[0].Rows[0]["k_typ_pkv"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["tv_subd"];
                                }

                                dsNova2.Tables[0].Rows[0]["typ_ceny"] = 0;
                                
                            }
                            else
                            {
                                dsNova2.Tables[0].Rows[0]["typ_ceny"] = 2;
                            }
                            kodNovePolozky = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                            // The parent's kod_real, set when that node was written, becomes the
                            // new item node's k_predch.
                            kodEtSouc = (int)rd[0]["kod_real"];
                            dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_strom");
                            kodStrom2 = AspeTabulky.NovyKod_RStrom();
                            dsNova2.Tables[0].Rows[0]["kod"] = kodStrom2;
                            dsNova2.Tables[0].Rows[0]["k_predch"] = kodEtSouc;
                            dsNova2.Tables[0].Rows[0]["k_typ_uzlu"] = (int)AspeSdilene.Enums.TYP_UZLU.Polozkavarianty;
                            dsNova2.Tables[0].Rows[0]["k_vety"] = kodNovePolozky;
                            dsNova2.Tables[0].Rows[0]["varOk"] = 1;
                            kodEtapy = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                            // For item nodes kod_real receives the new r_polozky code, not
                            // kodStrom2; the r_polozky_kalk loop reads it as k_polozka.
                            rrr[0]["kod_real"] = kodNovePolozky;

                            //založení podpoložky s celým množstvím
                            DataSet ds_poddd;

                            // Every item gets at least one r_polozky_subd row priced at jnc. Its
                            // k_typ_pkv follows the same test as the item, but tv_subd overrides
                            // it even when r_polozky_kalk rows exist.
                            ds_poddd = AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                            ds_poddd.Tables[0].Rows[0]["k_polozka"] = kodNovePolozky;
                            ds_poddd.Tables[0].Rows[0]["jc"] = djnc;
                            ds_poddd.Tables[0].Rows[0]["jc_puv"] = djnc;
                            if (dsImp.Tables["r_polozky_kalk"].Select("k_polozka = " + (int)dsImp.Tables["r_polozky"].Rows[i_update_polozka]["kod"]).Length == 0)
                            {
                                ds_poddd.Tables[0].Rows[0]["k_typ_pkv"] = (int)ds.Tables[0].Rows[0][0];
                            }
                            else
                            {
                                ds_poddd.Tables[0].Rows[0]["k_typ_pkv"] = System.DBNull.Value;
                            }
                            

                            if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["tv_subd"] != System.DBNull.Value)
                            {
                                ds_poddd.Tables[0].Rows[0]["k_typ_pkv"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["tv_subd"];
                            }

                            // A poddodavky value that does not parse as a decimal leaves dpodDod
                            // at 0, which is treated like a missing value.
                            decimal dpodDod = 0;
                            if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["poddodavky"] != System.DBNull.Value)
                            {
                                decimal.TryParse(dsImp.Tables["r_polozky"].Rows[i_update_polozka]["poddodavky"].ToString(), out dpodDod);
                            }

                            DataSet ds_poddd2 = null;
                            // A nonzero poddodavky splits the item into two subdivisions. For
                            // example, mnozstvi 10, jnc 50 and poddodavky 30 give one row with jc
                            // 50, procento 0 and mnozstvi 0, plus a second row with jc 30,
                            // procento 100, mnozstvi 10 and k_typ_pkv kodSubd.
                            if ((dsImp.Tables["r_polozky"].Rows[i_update_polozka]["poddodavky"] != System.DBNull.Value) && (dpodDod != 0))
                            {
                                ds_poddd.Tables[0].Rows[0]["procento"] = 0;
                                ds_poddd.Tables[0].Rows[0]["mnozstvi"] = 0;

                                //pridame druhy
                                ds_poddd2 = AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                                ds_poddd2.Tables[0].Rows[0]["k_polozka"] = kodNovePolozky;
                                ds_poddd2.Tables[0].Rows[0]["procento"] = 100;
                                ds_poddd2.Tables[0].Rows[0]["mnozstvi"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["mnozstvi"];
                                ds_poddd2.Tables[0].Rows[0]["jc"] = dpodDod;
                                ds_poddd2.Tables[0].Rows[0]["jc_puv"] = dpodDod;
                                ds_poddd2.Tables[0].Rows[0]["k_typ_pkv"] = kodSubd;
                            }
                            else
                            {
                                // Without poddodavky, the single subdivision carries the whole
                                // quantity at 100 percent.
                                ds_poddd.Tables[0].Rows[0]["procento"] = 100;
                                ds_poddd.Tables[0].Rows[0]["mnozstvi"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["mnozstvi"];
                            }
                            
                            // The first subdivision is always inserted, and the second only under
                            // the same poddodavky condition that created it.
                            int kodNovyStavDRESU = AspeTabulky.ZalozNovouVetu(ds_poddd)[0][0];
                            if ((dsImp.Tables["r_polozky"].Rows[i_update_polozka]["poddodavky"] != System.DBNull.Value) && (dpodDod != 0))
                            {
                                kodNovyStavDRESU = AspeTabulky.ZalozNovouVetu(ds_poddd2)[0][0];
                            }

                            // Only items without r_polozky_kalk rows get an r_kv_hodnoty row,
                            // keyed by the same k_typ_pkv rule as the item.
                            if (dsImp.Tables["r_polozky_kalk"].Select("k_polozka = " + (int)dsImp.Tables["r_polozky"].Rows[i_update_polozka]["kod"]).Length == 0)
                            {
                                dsNova2 = AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                                dsNova2.Tables[0].Rows[0]["k_polozka"] = kodNovePolozky;
                                dsNova2.Tables[0].Rows[0]["k_typ_pkv"] = (int)ds.Tables[0].Rows[0][0];
                                if (dsImp.Tables["r_polozky"].Rows[i_update_polozka]["tv_subd"] != System.DBNull.Value)
                                {
                                    dsNova2.Tables[0].Rows[0]["k_typ_pkv"] = dsImp.Tables["r_polozky"].Rows[i_update_polozka]["tv_subd"];
                                }
                                // jnc is preferred and joc is the fallback when jnc is zero. For
                                // example, jnc 0 and joc 120 store 120.
                                dsNova2.Tables[0].Rows[0]["jc"] = (djnc != 0 ? djnc : djoc);
                                int kodNovStavKV = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                            }

                            logov.Append("\t" + dsImp.Tables["r_polozky"].Rows[i_update_polozka]["znacka"].ToString().Trim() + " - " + dsImp.Tables["r_polozky"].Rows[i_update_polozka]["nazev"].ToString().Trim() + "\n");
                        }


                        logov.Append("\n" + StringResource.LoadStringCLI("strImportujPolKalk") + "\n\n");
                        // Runs only after every item is written, because each r_polozky_kalk row
                        // needs its item's new code from kod_real.
                        for (int i_update_polozka = 0; i_update_polozka < dsImp.Tables["r_polozky_kalk"].Rows.Count; i_update_polozka = ((int)checked(i_update_polozka + 1)))
                        {
                            dsNova2 = (AspeTabulky.VytvorDefaultniVetu("r_polozky_kalk"));
                            // Matched on k_vety and the item node type, so this takes the item's
                            // r_strom row.
                            DataRow rrr = (dsImp.Tables["r_strom"].Select("k_vety = " + (int)(dsImp.Tables["r_polozky_kalk"].Rows[i_update_polozka]["k_polozka"]) + " and k_typ_uzlu = " + (int)AspeSdilene.Enums.TYP_UZLU.Polozkavarianty))[0];
                            // rr2 is the imported item row, used here only for its znacka in the
                            // log line.
                            DataRow rr2 = (dsImp.Tables["r_polozky"].Select("kod = " + (int)(dsImp.Tables["r_polozky_kalk"].Rows[i_update_polozka]["k_polozka"])))[0];
                            DataRow rr3 = (dsImp.Tables["r_polozky_kalk"].Rows[i_update_polozka]);
                            // kod_real on an item node holds the new r_polozky code, so this links
                            // the row to the item created above. k_predch and the other fields are
                            // copied unchanged from the import row.
                            dsNova2.Tables[0].Rows[0]["k_polozka"] = (int)(rrr["kod_real"]);
                            dsNova2.Tables[0].Rows[0]["k_predch"] = rr3["k_predch"];
                            dsNova2.Tables[0].Rows[0]["k_typ_pkv"] = (int)(rr3["k_typ_pkv"]);
                            dsNova2.Tables[0].Rows[0]["znacka"] = rr3["znacka"];
                            dsNova2.Tables[0].Rows[0]["nazev"] = rr3["nazev"];
                            dsNova2.Tables[0].Rows[0]["faktor"] = rr3["faktor"];
                            dsNova2.Tables[0].Rows[0]["norma"] = rr3["norma"];
                            dsNova2.Tables[0].Rows[0]["mnozstvi"] = rr3["mnozstvi"];
                            dsNova2.Tables[0].Rows[0]["k_mj"] = rr3["k_mj"];
                            dsNova2.Tables[0].Rows[0]["jc"] = rr3["jc"];
                            dsNova2.Tables[0].Rows[0]["procento"] = rr3["procento"];
                            dsNova2.Tables[0].Rows[0]["jc_puv"] = rr3["jc_puv"];
                            int kodNovStavKV2 = AspeTabulky.ZalozNovouVetu(dsNova2)[0][0];
                            logov.Append("\t [" + rr2["znacka"] + "] " + rr3["znacka"] + " - " + rr3["nazev"] + "\n");
                        }
                    }
                }
                        #endregion
            }

            // Marks every change made to the in-memory import tables, such as k_mj and kod_real,
            // as accepted. This has no effect on the database writes already issued.
            dsImp.AcceptChanges();
           
            // This is reached only when every insert above succeeded. An exception anywhere after
            // ZacniTransakci exits the method without this call.
            AspeTabulky.PotvrdTransakci();
            log_server3 = logov.ToString();
            // Returns the code of the variant created here when kodVar was -1, otherwise the
            // caller's variant code unchanged.
            return kodVar;
        }

        #endregion IMPORT FINANCE XLS rozpadr2
	}
}

/*
 * The methods read and write variant and JRBU data through
 * modulAspeServer.modulAspeSpravce.AspeTabulky. They either fill the parameter array returned by
 * VratStoredParams and run a stored procedure, or build SQL text from integer keys. Read methods
 * return the DataSet as produced, sometimes renaming result tables so callers can reach them by
 * name; VratUdajeProZalozkuFinRekapitulace also recomputes a summary row from detail rows. A JRBU
 * is prepared blank by ZalozJRBU and inserted by UlozJrbuZalozenouVetu, which also creates one
 * r_dodatky row per object, linked back through k_dodatek_jrbu; UlozJRBU later edits it. Deletion
 * first deals with the linked r_dodatky rows and then removes the r_dodatky_jrbu row, while r_jrbu
 * and r_zmeny_stavby follow a similar create, check-znacka and save pattern.
 */
using AspeServer.Interface;
using AspeShared.Importy;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul vlastni aplikace
    /// </summary>
    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Creates the ImportovacNabA8 on the first read and stores it in _ImportovacNabA8, so
        /// every later read returns that same instance.
        /// </summary>
        public IImportovacNabA8 VratImportovacNabA8 { get { return _ImportovacNabA8 == null ? _ImportovacNabA8 = new ImportovacNabA8() : _ImportovacNabA8; } }
        /// <summary>
        /// Returns the current value of podarilsaImportSR without changing it.
        /// </summary>
        public bool VratVysledekImportSR() { return podarilsaImportSR; }

        public DataSet VratUdajeJRBU(int kodJRBU)
        {
            DataSet dsvysl;

            // VratStoredParams returns the procedure's parameter array, and values are assigned by
            // position, so index 0 must be the procedure's first parameter.
            SqlParameter[] nactiParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeJRBU");
            nactiParams[0].Value = kodJRBU;

            dsvysl = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeJRBU", nactiParams);

            // Renaming requires the procedure to return at least two result sets; with fewer, the
            // Tables indexer throws before anything is returned.
            dsvysl.Tables[0].TableName = "r_jrbu";
            dsvysl.Tables[1].TableName = "r_polozky_jrbu";

            return dsvysl;
        }

        public int ImportNabidekJakoRozpoctuv7(DataSet ds7, KonfImportuNab volbyImportu, out byte[] buffLog)
        {
            // A new importer is created on each call, so no import state is carried between calls;
            // the count and buffLog come straight from Importuj.
            var impo = new ImportNabidekJakoRozpoctuv7();
            return impo.Importuj(ds7, volbyImportu, out buffLog);
        }

        public DataSet VratSoucetCenJRBU(int kodJRBU, int kodVar)
        {
            var dtCeny = new DataSet();

            SqlParameter[] nactiParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetDodatkuJRBU");
            // Parameter order is variant first, then JRBU, the reverse of the method's argument
            // order.
            nactiParams[0].Value = kodVar;
            nactiParams[1].Value = kodJRBU;
            dtCeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetDodatkuJRBU", nactiParams);
            dtCeny.Tables[0].TableName = "jrbu";
            // AcceptChanges marks every row Unchanged, so a later update pass over this DataSet
            // does not treat the fetched rows as new inserts.
            dtCeny.AcceptChanges();

            return dtCeny;


        }

        /// <summary>
        /// Funkce určená pro vyplnění změn stavby. Funkce vrací následující součty: Cenu JRBU bez dod., cenu JRBU s dod., cenu JRBU bez dod. odečtenou, cenu JRBU s dod. odečtenou, cenu bez HSV JRBU bez dod., cenu bez HSV JRBU s dod., cenu bez HSV JRBU bez dod. odečtenou, cenu bez HSV JRBU s dod. odečtenou.
        /// </summary>
        /// <returns>Vrací vyplněný dataset.</returns>
        public DataSet VratSoucetCenZmen(int kodZmen, int kodVar)
        {
            var dtCeny = new DataSet();

            SqlParameter[] nactiParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetDodatkuZmen");
            // Same positional order as VratSoucetCenJRBU: the variant goes to index 0 and the
            // change code goes to index 1.
            nactiParams[0].Value = kodVar;
            nactiParams[1].Value = kodZmen;
            dtCeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetDodatkuZmen", nactiParams);
            // Renames the first result table so callers can look it up as "zmeny"; the procedure
            // must return at least one table.
            dtCeny.Tables[0].TableName = "zmeny";
            dtCeny.AcceptChanges();

            return dtCeny;


        }

        /// <summary>
        /// Funkce určená pro vyplnění změn stavby. Funkce vrací následující součty: Cenu JRBU bez dod., cenu JRBU s dod., cenu JRBU bez dod. odečtenou, cenu JRBU s dod. odečtenou, cenu bez HSV JRBU bez dod., cenu bez HSV JRBU s dod., cenu bez HSV JRBU bez dod. odečtenou, cenu bez HSV JRBU s dod. odečtenou.
        /// </summary>
        /// <returns>Vrací vyplněný dataset.</returns>
        public DataSet VratSoucetCenJRBUkateg(int kodJRBU)
        {
            var dtCeny = new DataSet();

            SqlParameter[] nactiParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenJRBUkateg");
            // Only one parameter is filled here, with the JRBU code; the sums come broken down by
            // the procedure.
            nactiParams[0].Value = kodJRBU;
            dtCeny = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenJRBUkateg", nactiParams);
            dtCeny.Tables[0].TableName = "jrbu";
            dtCeny.AcceptChanges();

            return dtCeny;
        }

        /// <summary>
        /// Funkce vraci udaje o varianten pro obsazeni vystupnich frm
        /// </summary>
        /// <param name="kodZak">Kod zakazky</param>
        /// <param name="kodVar">Kod varianty</param>
        /// <param name="kodJazyka">Kod jazyka</param>
        public DataSet UdajeVarianta(int kodZak, int kodVar, int kodJazyka)
        {
            var ds = new DataSet();
            // The three parameters are filled in the order zakázka, varianta, jazyk, which must
            // match the procedure's declaration.
            SqlParameter[] nactiParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__FRM_UdajeZakazka_Udaje");
            nactiParams[0].Value = kodZak;
            nactiParams[1].Value = kodVar;
            nactiParams[2].Value = kodJazyka;

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__FRM_UdajeZakazka_Udaje", nactiParams);

            // Only tables 0, 1, 2 and 5 are renamed and tables 3 and 4 keep the names the call
            // gave them, so the procedure must return at least six result sets.
            ds.Tables[0].TableName = "r_zakazky";
            ds.Tables[1].TableName = "r_zakazky_var";
            ds.Tables[2].TableName = "souhrn";
            ds.Tables[5].TableName = "c_meny";


            return ds;
        }

        /// <summary>
        /// Vrátí součet kladných hodnot dodatků
        /// </summary>
        public DataSet VratKladneHodnotyDodatku(int kodVar)
        {
            DataSet vysledek = new DataSet();
            // The procedure name carries the dbo schema, and the same string is used for both the
            // parameter lookup and the call.
            SqlParameter[] nactiParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_SoucetKladnychDod");

            nactiParametry[0].Value = kodVar;

            // No table is renamed here, so callers must address the result by index.
            vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_SoucetKladnychDod", nactiParametry);

            return vysledek;
        }

        /// <summary>
        /// Vrátí součet záporných i kladných hodnot dodatků, ze kterých se nevyplňuje JRBU (t.j. Typy dodatků, které neoznačují "VIZ" JRBU).
        /// </summary>
        public DataSet VratSoucetCenDOD(int kodVar)
        {
            DataSet vysledek = new DataSet();
            // Same single-parameter pattern as above; the result tables are returned without
            // renaming.
            SqlParameter[] nactiParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("uspSoucetDodBezJRBU");

            nactiParametry[0].Value = kodVar;

            vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("uspSoucetDodBezJRBU", nactiParametry);

            return vysledek;
        }

        /// <summary>
        /// Na záložce fin. rekapitulace je rozbalovací kombobox kategorií. Jeho obsah se naplní voláním: 
        /// Protože v tomto seznamu mají být i objekty, které se generují pro aspeo_etapy v závislosti na nastavení knihovny, je tento dotaz v rámci uživatelských podmínek firmy.
        /// </summary>
        public DataSet VratKategorieProZalozkuFinRekapitulace(int kodVarR_Storm)
        {
            DataSet vysledek = new DataSet();
            // The variant code is passed as the only parameter; the resulting list is returned
            // without any post-processing.
            SqlParameter[] nactiParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKategoriiFinRekapitulace");

            nactiParametry[0].Value = kodVarR_Storm;

            vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKategoriiFinRekapitulace", nactiParametry);

            return vysledek;
        }

        /// <summary>
        /// Jde o část, která běží na sekci Cerpani a Financovano. Tu jsme si obhájili tím, že se objeví hodnota pro varianty, které nemají zjišťovací protokoly a je to také kritizováno na poradách firmy:
        /// </summary>
        public DataSet VratCerpaniProVariantu(int kodVar)
        {
            var dtCerpano = new DataSet();
            // Sums zaklad over the view's rows for the variant. cerp_sod takes rows without
            // k_dodatek and cerp_zbv takes rows with it, so cerpano = cerp_sod + cerp_zbv. For
            // example, rows with zaklad 100 (no dodatek) and 40 (with dodatek) give 140, 100 and
            // 40. With no rows, SQL SUM returns one row holding NULLs.
            dtCerpano = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select sum(zaklad) cerpano,  sum(case when k_dodatek is null then zaklad else 0 end) cerp_sod, sum(case when k_dodatek is null then 0 else zaklad end) cerp_zbv  from uv_kVAR_z_zjist_prot_Vypocet_Ceny_bez_ZaDoPo  where k_varianta=" + kodVar);
            return dtCerpano;
        }
        /// <summary>
        /// udaje o zjistovacich pro anotaci na zjist. protokoly
        /// </summary>
        public DataSet VratUdajeOZjistovacichVarianty(int kodVar)
        {
            var dsanot = new DataSet();
            // COUNT skips NULL, so each CASE yields kod only for matching rows. zp_rozprac counts
            // rows with neither date, zp_schvaleno counts rows with an approval date, and
            // zp_neschvaleno counts rows rejected but not approved, so these three add up to zp.
            // zp_zpusobile counts rows with zapocitatelne = 1, where NULL counts as 0.
            dsanot = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select count(kod) zp, count(case when datum_schvaleno is null and datum_neschvaleno is null then kod else null end) zp_rozprac, count(case when datum_schvaleno is not null then kod else null end) zp_schvaleno, count(case when datum_neschvaleno is not null and datum_schvaleno is null then kod else null end) zp_neschvaleno, count(case when isnull(zapocitatelne, 0) = 1 then kod else null end) zp_zpusobile from z_zjist_prot where k_varianta=" + kodVar);
            return dsanot;
        }
        /// <summary>
        /// informace o fakturach pro anotaci  - nova anotace
        /// </summary>
        public DataSet VratInfoOFakturach(int kodVar)
        {
            var dsanot = new DataSet();
            // The sums have no column aliases, so callers must read them by position; with no
            // invoices each sum is NULL.
            dsanot = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select sum(pozastavka), sum(zadrzne), sum(zaloha), sum(celkem) from f_faktury where k_varianta=" + kodVar);
            return dsanot;
        }
        /// <summary>
        /// informace o dodatcich pro anotaci - nova anotace
        /// </summary>
        public DataSet VratDodatkyProVariantu(int kodVar)
        {
            var dsanot = new DataSet();
            // The variant code is turned into an r_strom key by uf_vratkodrstrom, and the rows
            // from uf_nasledniky are joined on k_vety to r_dodatky. The counts split the same way
            // as for zjišťovací protokoly: rozprac, schvaleno and neschvaleno add up to zbv.
            dsanot = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select count(dod.kod) zbv, count(case when schvaleno is null and datum_neschvaleno is null then dod.kod else null end) zbv_rozprac, count(case when schvaleno is not null then dod.kod else null end) zbv_schvaleno, count(case when datum_neschvaleno is not null and schvaleno is null then dod.kod else null end) zbv_neschvaleno from dbo.uf_nasledniky(dbo.uf_vratkodrstrom(" + kodVar + @", 11), 17) strzbv inner join r_dodatky dod on strzbv.k_vety = dod.kod ");
            return dsanot;
        }
        /// <summary>
        /// informace o fakturach pro anotaci - nova anotace
        /// </summary>
        public DataSet VratFakturyProVariantu(int kodVar)
        {
            var dsanot = new DataSet();
            // Uses the same three-way split as the dodatky counts, applied directly to f_faktury
            // rows with this k_varianta.
            dsanot = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select count(fa.kod) fa, count(case when schvaleno is null and datum_neschvaleno is null then fa.kod else null end) fa_rozprac, count(case when schvaleno is not null then fa.kod else null end) fa_schvaleno, count(case when datum_neschvaleno is not null and schvaleno is null then fa.kod else null end) fa_neschvaleno from f_faktury fa where fa.k_varianta =" + kodVar);
            return dsanot;
        }
        /// <summary>
        /// informace o polozkach rozpoctu pro anotaci - nova anotace
        /// </summary>
        public DataSet VratPolozkyRozpoctuIDodatkem(int kodVar)
        {
            var dsanot = new DataSet();
            // pr counts every joined r_polozky row, and zbv counts those with pol_dod = 1, where
            // NULL counts as 0.
            dsanot = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select count(pr.kod) pr,  count(case when isnull(pr.pol_dod, 0) = 1 then pr.kod else null end) zbv  from dbo.uf_nasledniky(dbo.uf_vratkodrstrom(" + kodVar + ", 11), 15) strpr  inner join r_polozky pr on strpr.k_vety = pr.kod");
            return dsanot;
        }

        /// <summary>
        /// Objekty a soubory pocet
        /// </summary>
        public DataSet VratObjektyASouboryPocet(int kodVar)
        {
            var dsanot = new DataSet();
            // so counts objects whose typ_objektu is NULL or 0, and ps counts every other object,
            // so so + ps equals the number of joined r_etapy_var rows.
            dsanot = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select count(case when isnull(typ_objektu, 0) = 0 then e.kod else null end) so, count(case when isnull(typ_objektu, 0) = 0 then null else e.kod end) ps from dbo.uf_nasledniky(dbo.uf_vratkodrstrom(" + kodVar + ", 11), 12) streta inner join r_etapy_var e on streta.k_vety = e.kod");
            return dsanot;
        }
        
        /// <summary>
        /// Fce pro vraceni udaju do fin. rekapitulace, pouze pro svuj tisk - puvodni preveden na proceduru
        /// </summary>
        public DataSet UdajeZakazka_FinRekap(int kodVar)
        {
            var ds = new DataSet();
            SqlParameter[] nactiParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__FRM_UdajeZakazka_FinRekap");
            // Only the variant code is passed; the returned tables keep whatever names the call
            // gave them.
            nactiParams[0].Value = kodVar;

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__FRM_UdajeZakazka_FinRekap", nactiParams);


            return ds;
        }

        /// <summary>
        /// slouzi k vyplneni hlavniho beziciho datagridu na zalozce Financovani
        /// </summary>
        public DataSet VratUdajeProZalozkuFinRekapitulace(int kodVarR_Storm)
        {
            DataSet vysledek = new DataSet();
            SqlParameter[] nactiParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZalozkaFinRekapitulace");

            // The variant code goes to the procedure's only parameter. The procedure must return
            // at least four tables for the recapitulation below.
            nactiParametry[0].Value = kodVarR_Storm;

            vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZalozkaFinRekapitulace", nactiParametry);

            //vysledný dataset obsahuje v tabulce 2 výsledky s jednotkovými položkami, podle kterých je potřeba udělat rekapitulaci, která je v řádku 3
            if (vysledek.Tables[2].Rows.Count > 0)
            {
                // Both accumulators start at 0m, because new decimal() is zero.
                decimal vypocitanaValorizace;
                vypocitanaValorizace = new decimal();
                decimal vypocitanoZaklad;
                vypocitanoZaklad = new decimal();
                bool jednotnaProcentValorizace = true;
                // The first row's rate is the reference value. Every valorizace, zaklad and
                // valorizace_p must hold a decimal, because the cast throws on DBNull.
                decimal percProcentValorizace = (decimal)(vysledek.Tables[2].Rows[0]["valorizace_p"]);
                foreach (DataRow drvyssoucet in vysledek.Tables[2].Rows)
                {
                    vypocitanaValorizace += (decimal)(drvyssoucet["valorizace"]);
                    vypocitanoZaklad += (decimal)(drvyssoucet["zaklad"]);
                    // The flag stays true only if every row has the same rate as the first row.
                    if ((decimal)(drvyssoucet["valorizace_p"]) != percProcentValorizace)
                        jednotnaProcentValorizace = false;
                }

                // The total valorizace is written into the first row of table 3 in every case, so
                // table 3 must have at least one row.
                vysledek.Tables[3].Rows[0]["valorizace"] = vypocitanaValorizace;

                //pokud je valorizace u všech procent stejná, tak ji vyplním jako procento valorizace, pokud ne - musím spočítat
                if (jednotnaProcentValorizace == true)
                    vysledek.Tables[3].Rows[0]["valorizace_p"] = vysledek.Tables[2].Rows[0]["valorizace_p"];
                else
                {
                    // When the rates differ, a weighted rate is computed as total valorizace /
                    // total zaklad × 100, passed through Round5 with 3 digits. For example, rows
                    // (zaklad 1000, valorizace 50) and (zaklad 3000, valorizace 60) give 110 /
                    // 4000 × 100 = 2.75. A zero base writes 0, because decimal division by zero
                    // would throw.
                    if (vypocitanoZaklad == 0)
                        vysledek.Tables[3].Rows[0]["valorizace_p"] = 0;
                    else
                        vysledek.Tables[3].Rows[0]["valorizace_p"] = AspeShared.Dodatky.Znacky.Round5((vypocitanaValorizace / vypocitanoZaklad) * 100, 3);

                }
            }


            // If table 2 is empty, the procedure result is returned untouched.
            return vysledek;
        }

        public DataSet VratDodatkyJRBU(int kodJRBU)
        {
            var dsvysl = new DataSet();
            // UlozJRBU reads the columns kod, kodObj and k_obj from the first table of this
            // result, so the procedure must keep those names.
            SqlParameter[] nactiparams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ObjStrSDodSJRBU");
            nactiparams[0].Value = kodJRBU;
            dsvysl = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ObjStrSDodSJRBU", nactiparams);
            return dsvysl;
        }

        public DataSet VratObjStrukturuJRBU(int kodVar)
        {
            var dsvysl = new DataSet();
            // Only the variant code is passed; the objects come back exactly as the procedure
            // returns them.
            SqlParameter[] nactiparams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");
            nactiparams[0].Value = kodVar;
            dsvysl = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty", nactiparams);
            return dsvysl;
        }
        public void SmazJRBUVarianty(int kodVar, bool _nechatDod)
        {

            // Loads only the kod column of the variant's r_dodatky_jrbu rows and deletes them one
            // by one. When _nechatDod is true, the linked r_dodatky rows are kept and only
            // unlinked; when it is false, they are deleted as well.
            var ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_dodatky_jrbu", new[] { "kod" }, "k_varianta =" + kodVar);


            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (_nechatDod)
                    SmazJRBU_bezDod((int)dr["kod"]);
                else
                    SmazJRBU((int)dr["kod"]);
            }
        }

        public bool existujeNaVarianteJRBU(int kodVar)
        {
            // Returns true as soon as the variant has at least one r_dodatky_jrbu row; it does not
            // count beyond that.
            var ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_dodatky_jrbu", new[] { "kod" }, "k_varianta =" + kodVar);

            if (ds.Tables[0].Rows.Count == 0)
                return false;
            else
                return true;

        }

        public void SmazJRBU_bezDod(int kodJRBU)
        {
            // Finds every r_dodatky row pointing at this JRBU. Each one is opened, its
            // k_dodatek_jrbu is set to DBNull, and it is saved, so the dodatek remains but is no
            // longer linked.
            var dsodk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_dodatky where k_dodatek_jrbu =" + kodJRBU);
            foreach (DataRow DRodk in dsodk.Tables[0].Rows)
            {
                var ddd = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriDodatek((int)DRodk["kod"]);
                var dsdod = ddd.VratVlastnosti(new[] { "kod", "k_dodatek_jrbu", "razitko" });
                dsdod.Tables[0].Rows[0]["k_dodatek_jrbu"] = DBNull.Value;
                ddd.UlozVlastnosti(dsdod);
            }

            // The delete runs only after every linked dodatek has been unlinked; the data returned
            // by the call is not used.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_dodatky_jrbu where kod = " + kodJRBU);
        }

        /// <summary>
        /// k_r_dodatky_jrbu
        /// </summary>
        /// <param name="kodJRBU"></param>
        public void SmazJRBU(int kodJRBU)
        {
            // Same lookup as in SmazJRBU_bezDod, but here each linked dodatek is deleted through
            // SmazPrvek before the JRBU row itself is deleted.
            var dsodk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_dodatky where k_dodatek_jrbu =" + kodJRBU);
            foreach (DataRow DRodk in dsodk.Tables[0].Rows)
            {
                var ddd = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriDodatek((int)DRodk["kod"]);
                ddd.SmazPrvek();
            }

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_dodatky_jrbu where kod = " + kodJRBU);
        }
        /// <summary>
        /// slouzi k ulozeni zmen na JRBU
        /// </summary>
        public void UlozJRBU(DataSet ds, int kodJRBU)
        {
            // Everything below runs only when ds has an "objekty" table. Without it, not even the
            // r_dodatky_jrbu header row is saved.
            if (ds.Tables.Contains("objekty"))
            {
                //vymaže vše co je zbytečné
                foreach (DataRow drdod in VratDodatkyJRBU(kodJRBU).Tables[0].Rows)
                {
                    // First pass: each existing dodatek of the JRBU whose kodObj has no matching
                    // kod_O in "objekty" is deleted. The dodatek is opened for every row,
                    // including the ones that are kept.
                    var d = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriDodatek((int)drdod["kod"]);

                    if (ds.Tables["objekty"].Select("kod_O=" + drdod["kodObj"]).Length == 0)
                        d.SmazPrvek();
                }
                // Reloaded after the deletions, so the lookups below see only the surviving
                // dodatky.
                DataSet dsdodJRBU = VratDodatkyJRBU(kodJRBU);

                foreach (DataRow icko in ds.Tables["objekty"].Rows)
                {

                    // The object's etapa is opened so that its KodRStrom can be matched against
                    // the k_obj column of the existing dodatky.
                    var stre = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriEtapu((int)icko["kod_O"]);

                    //%%% nove dodatky se budou jen updatovat protoze se na ne odkazuje
                    if (dsdodJRBU.Tables[0].Select("k_obj=" + stre.KodRStrom) != null && dsdodJRBU.Tables[0].Select("k_obj=" + stre.KodRStrom).Length > 0)
                    {
                        if (ds.Tables.Contains("r_dodatky_jrbu") && ds.Tables["r_dodatky_jrbu"].Rows.Count > 0)
                        {
                            // An object that already has a dodatek gets its first match updated.
                            // Seven header fields are copied from the first r_dodatky_jrbu row in
                            // ds. If ds has no such row, the dodatek is left as it is.
                            var d = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriDodatek((int)dsdodJRBU.Tables[0].Select("k_obj=" + stre.KodRStrom)[0]["kod"]);
                            // More columns are loaded than are overwritten; typ_dodatku,
                            // k_dodatek_jrbu and the za_* columns are saved back with their
                            // current values.
                            var dsUder = d.VratVlastnosti(new string[]{"kod", "znacka", "nazev", "popis", "vypracoval",
                            "dat_vyprac", "typ_dodatku", "uzavren", "razitko",
                            "schvaleno", "zduvodneni", "popis_zmen", "za_dodavatele", "za_projektanta", "za_dozor", "za_spravce", "za_zamestnance_torlador", "za_inzenyra", "za_supervizi", "za_zamestnance_12", "k_dodatek_jrbu"});

                            var drCt = dsUder.Tables[0].Rows[0];
                            var drZ = ds.Tables["r_dodatky_jrbu"].Rows[0];
                            drCt["znacka"] = drZ["znacka"];
                            drCt["nazev"] = drZ["nazev"];
                            drCt["popis"] = drZ["popis"];
                            drCt["vypracoval"] = drZ["vypracoval"];
                            drCt["dat_vyprac"] = drZ["dat_vyprac"];
                            drCt["uzavren"] = drZ["uzavren"];
                            drCt["schvaleno"] = drZ["schvaleno"];

                            d.UlozVlastnosti(dsUder);
                        }
                    }
                    else
                    {

                        // For an object without a dodatek, a default r_dodatky row is filled and
                        // saved under the object's KodRStrom. It gets typ_dodatku 2 and
                        // k_dodatek_jrbu = kodJRBU. Unlike the update branch, vypracoval and
                        // schvaleno are not copied.
                        var dsVrat = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");

                        DataRow drRJ;
                        if (ds.Tables.Contains("r_dodatky_jrbu") && ds.Tables["r_dodatky_jrbu"].Rows.Count > 0)
                        {
                            drRJ = ds.Tables["r_dodatky_jrbu"].Rows[0];



                        }
                        else
                        {
                            // This fallback reads the stored JRBU row, which must exist, because
                            // Rows[0] throws on an empty result.
                            drRJ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_dodatky_jrbu", new string[] { "*" }, "kod=" + kodJRBU).Tables[0].Rows[0];


                        }

                        dsVrat.Tables[0].Rows[0]["znacka"] = drRJ["znacka"];
                        dsVrat.Tables[0].Rows[0]["nazev"] = drRJ["nazev"];
                        dsVrat.Tables[0].Rows[0]["popis"] = drRJ["popis"];
                        dsVrat.Tables[0].Rows[0]["dat_vyprac"] = drRJ["dat_vyprac"];
                        dsVrat.Tables[0].Rows[0]["typ_dodatku"] = 2;
                        dsVrat.Tables[0].Rows[0]["uzavren"] = drRJ["uzavren"];
                        dsVrat.Tables[0].Rows[0]["k_dodatek_jrbu"] = kodJRBU;
                        modulAspeServer.modulAspeSpravce.AspeRozpocet.UlozDodatekZalozenouVetu(dsVrat, stre.KodRStrom, false);
                    }





                }

                // The header is saved last. It is copied into a new DataSet because a DataTable
                // that already belongs to ds cannot be added to a second DataSet.
                if (ds.Tables.Contains("r_dodatky_jrbu") && ds.Tables["r_dodatky_jrbu"].Rows.Count > 0)
                {
                    DataSet ulozini = new DataSet();
                    ulozini.Tables.Add(ds.Tables["r_dodatky_jrbu"].Copy());
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ulozini, true);
                }
            }


        }


        public DataSet ZalozJRBU(int kod_var)
        {
            // Builds an unsaved default r_dodatky_jrbu row with the variant set, uzavren false,
            // and dat_vyprac set to today at midnight. The table is renamed so
            // UlozJrbuZalozenouVetu finds it by name.
            DataSet newdt = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky_jrbu");
            DataRow dr = newdt.Tables[0].Rows[0];
            dr["k_varianta"] = kod_var;
            dr["uzavren"] = false;
            dr["dat_vyprac"] = DateTime.Today;
            newdt.Tables[0].TableName = "r_dodatky_jrbu";
            return newdt;
        }


        public bool KontrolaZnackyJRBU(int kodVar, string znacka, int kodJRBU)
        {
            // Counts the variant's r_dodatky_jrbu rows with the same znacka, excluding the record
            // kodJRBU. It returns true when the znacka is free. A null znacka is checked as empty,
            // and single quotes are doubled so the value stays one SQL literal. For example, if
            // kod 10 has znacka "A", checking "A" with kodJRBU 10 gives true and with -1 gives
            // false.
            object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select count(*) from r_dodatky_jrbu where isnull(kod,-1000)<>" + kodJRBU + " and k_varianta=" + kodVar + " and znacka='" + (znacka ?? "").Replace("'", "''") + "'");
            // Any scalar that is not a boxed int, such as null, also makes the check return true.
            if (result is int && (int)result > 0)
                return false;
            else
                return true;
        }
        public bool KontrolaZnackyJRBUkateg(int kodVar, string znacka, int kodJRBU)
        {
            // Same uniqueness rule, applied to r_jrbu within the variant.
            object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select count(*) from r_jrbu where isnull(kod,-1000)<>" + kodJRBU + " and k_varianta=" + kodVar + " and znacka='" + (znacka ?? "").Replace("'", "''") + "'");
            if (result is int && (int)result > 0)
                return false;
            else
                return true;
        }
        public bool KontrolaZnackyZmenaStavby(int kodVar, string znacka, int kodJRBU)
        {
            // Same rule applied to r_zmeny_stavby; here the kodJRBU argument carries the code of
            // the change being edited.
            object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select count(*) from r_zmeny_stavby where isnull(kod,-1000)<>" + kodJRBU + " and k_varianta=" + kodVar + " and znacka='" + (znacka ?? "").Replace("'", "''") + "'");
            if (result is int && (int)result > 0)
                return false;
            else
                return true;
        }

        public bool KontrolaZnackyDODJRBU(int kodEtapy, string znacka, int kodJRBU)
        {


            // Checks r_dodatky rows with the same znacka whose k_dodatek_jrbu differs from
            // kodJRBU, with unlinked rows compared as -1000. Only dodatky whose r_strom node hangs
            // under an r_strom node with k_vety = kodEtapy are checked.
            object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select count(*) from r_dodatky where isnull(k_dodatek_jrbu,-1000)<> " + kodJRBU + @"and znacka='" + (znacka ?? "").Replace("'", "''") + @"' and kod in (select k_vety from r_strom where k_typ_uzlu =17 and k_predch in (select kod from r_strom where k_typ_uzlu = 12 and k_vety=" + kodEtapy + "))");


            if (result is int && (int)result > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Vrati kod zalozene variantu JRBU (stejne jako ZalozNovou vetu do tabulky). Pokud je -1, tak k ulozeni nedoslo.
        /// </summary>
        public int UlozJrbuZalozenouVetu(DataSet dsUloz)
        {

            // The result is 0 when ds holds no r_dodatky_jrbu row, -1 when the znacka is already
            // taken, and otherwise the key of the new row.
            int vysledek = 0;
            DataSet newdt;
            if (dsUloz.Tables.Contains("r_dodatky_jrbu") && dsUloz.Tables["r_dodatky_jrbu"].Rows.Count > 0)
            {
                newdt = new DataSet();
                // The table is copied for the same reason as in UlozJRBU: it still belongs to
                // dsUloz.
                newdt.Tables.Add(dsUloz.Tables["r_dodatky_jrbu"].Copy());
                // The check passes -1, so every existing JRBU of the variant counts. The new key
                // is read from the first cell of ZalozNovouVetu's result.
                if (KontrolaZnackyJRBU((int)dsUloz.Tables["r_dodatky_jrbu"].Rows[0]["k_varianta"], dsUloz.Tables["r_dodatky_jrbu"].Rows[0]["znacka"].ToString(), -1))  //Kontrola existence znacky je těsně před uložením, pokud 2 uživatel přijde těsně po 1. půlce kontroly a těsně po provedeném uložením..., prozatím za nemožné, případě je vyřešení separátní thread s hromadnou kontrolou 
                    vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newdt, true)[0][0];
                else
                    return -1;    
            }

            // Dodatky are created only after a successful insert, one per "objekty" row, with the
            // same fields as UlozJRBU's new-dodatek branch and k_dodatek_jrbu set to the new key.
            if (vysledek > 0 && dsUloz.Tables.Contains("objekty"))
            {
                    //založí dodatky k objektům
                    foreach (DataRow icko in dsUloz.Tables["objekty"].Rows)
                    {
                        var stre = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriEtapu((int)icko["kod_O"]);

                        DataSet dsVrat = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");

                        DataRow drRJ;
                        if (dsUloz.Tables.Contains("r_dodatky_jrbu") && dsUloz.Tables["r_dodatky_jrbu"].Rows.Count > 0)
                            drRJ = dsUloz.Tables["r_dodatky_jrbu"].Rows[0];
                        else
                            drRJ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_dodatky_jrbu", new string[] { "*" }, "kod=" + vysledek).Tables[0].Rows[0];

                        dsVrat.Tables[0].Rows[0]["znacka"] = drRJ["znacka"];
                        dsVrat.Tables[0].Rows[0]["nazev"] = drRJ["nazev"];
                        dsVrat.Tables[0].Rows[0]["popis"] = drRJ["popis"];
                        dsVrat.Tables[0].Rows[0]["dat_vyprac"] = drRJ["dat_vyprac"];
                        dsVrat.Tables[0].Rows[0]["typ_dodatku"] = 2;
                        dsVrat.Tables[0].Rows[0]["uzavren"] = drRJ["uzavren"];
                        dsVrat.Tables[0].Rows[0]["k_dodatek_jrbu"] = vysledek;
                        modulAspeServer.modulAspeSpravce.AspeRozpocet.UlozDodatekZalozenouVetu(dsVrat, stre.KodRStrom, false);
                    }            

        }
            return vysledek;
        }

        public DataSet ZalozJRBUkateg(int kod_var)
        {
            // Like ZalozJRBU, but for r_jrbu; this record also gets schvaleno set to today.
            DataSet newdt = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_jrbu");
            DataRow dr = newdt.Tables[0].Rows[0];
            dr["k_varianta"] = kod_var;
            dr["uzavren"] = false;
            dr["schvaleno"] = DateTime.Today;
            dr["dat_vyprac"] = DateTime.Today;
            newdt.Tables[0].TableName = "r_jrbu";
            return newdt;
        }
        public void UlozJRBUkateg(DataSet ds, int kodJRBU)
        {

            // These stay null unless a date is present. A null datschvaleno is written as SQL null
            // below.
            string datsoucasne = null;
            string datschvaleno = null;
            // The header is updated only when the r_jrbu table has a row and its znacka is free on
            // the variant, excluding kodJRBU. If the znacka is taken, the header is skipped
            // without notice but the items below are still saved. The reads below use Tables[0],
            // so r_jrbu must be the first table.
            if (ds.Tables.Contains("r_jrbu") && ds.Tables["r_jrbu"].Rows.Count > 0 && KontrolaZnackyJRBUkateg((int)ds.Tables["r_jrbu"].Rows[0]["k_varianta"], ds.Tables["r_jrbu"].Rows[0]["znacka"].ToString(), kodJRBU))
            {
                if (ds.Tables[0].Rows[0]["dat_vyprac"] != null)
                {

                    var soucasnosti = (DateTime)ds.Tables[0].Rows[0]["dat_vyprac"];
                    // Builds text as year.month.day hour:minute:second with no zero padding, so
                    // single-digit parts are written as one digit. The cast requires a DateTime
                    // value in the cell.
                    datsoucasne = soucasnosti.Year.ToString() + "." + soucasnosti.Month.ToString() + "." + soucasnosti.Day + @" " + soucasnosti.Hour + @":" + soucasnosti.Minute + @":" + soucasnosti.Second;
                }
                if (ds.Tables[0].Rows[0]["schvaleno"] != null && ds.Tables[0].Rows[0]["schvaleno"] != DBNull.Value)
                {

                    var schvaleno = (DateTime)ds.Tables[0].Rows[0]["schvaleno"];
                    datschvaleno = schvaleno.Year.ToString() + "." + schvaleno.Month.ToString() + "." + schvaleno.Day + @" " + schvaleno.Hour + @":" + schvaleno.Minute + @":" + schvaleno.Second;


                }
                // Text columns are trimmed and their quotes doubled. uzavren is written as
                // bool.ToString(), which gives True or False. The conditional picks either a
                // quoted schvaleno or a literal null, and either branch ends with the same WHERE
                // clause.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(@"UPDATE r_jrbu SET " +
                    "znacka = '" + ds.Tables[0].Rows[0]["znacka"].ToString().Trim().Replace("'", "''") +
                    "', nazev = '" + ds.Tables[0].Rows[0]["nazev"].ToString().Trim().Replace("'", "''") +
                    "', popis = '" + ds.Tables[0].Rows[0]["popis"].ToString().Trim().Replace("'", "''") +
                    "', vypracoval = '" + ds.Tables[0].Rows[0]["vypracoval"].ToString().Trim().Replace("'", "''") +
                    "', dat_vyprac = '" + datsoucasne +
                    "', uzavren = '" + ((bool)(ds.Tables[0].Rows[0]["uzavren"])).ToString() +
                     (datschvaleno != null ?
                    "', schvaleno = '" + datschvaleno +
                    "' WHERE kod = " + (int)ds.Tables[0].Rows[0]["kod"]
                    :
                    "', schvaleno = null" +
                    " WHERE kod = " + (int)ds.Tables[0].Rows[0]["kod"]), "r_jrbu");
            }
            // Each item row updates only mnozstvi and zkontrolovano, both formatted by
            // HodnotaNaString for their types; the row's kod selects the target row.
            if (ds.Tables.Contains("r_polozky_jrbu") && ds.Tables["r_polozky_jrbu"].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables["r_polozky_jrbu"].Rows)

                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(@"UPDATE r_polozky_jrbu SET " +
                        "mnozstvi = " + modulAspeServer.modulAspeSpravce.AspeTabulky.HodnotaNaString(dr["mnozstvi"], typeof(decimal)) +
                        ", zkontrolovano =" + modulAspeServer.modulAspeSpravce.AspeTabulky.HodnotaNaString(dr["zkontrolovano"], typeof(bool)) +
                        " WHERE kod = " + Convert.ToInt32(dr["kod"]), "r_polozky_jrbu");

                }
            }
        }

        /// <param name="kodJRBU"></param>
        public void OdstranJRBUkateg(int kodJRBU)
        {
            // The integer key is placed inside quotes in the SQL text; the value returned by the
            // command is not used.
            string odstran = string.Format(@"DELETE FROM r_jrbu WHERE kod = '{0}'", kodJRBU);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(odstran);
        }

        public DataSet ZalozZmenyStavby(int kod_var)
        {
            // Same pattern as ZalozJRBU, applied to r_zmeny_stavby; the row is not saved here.
            DataSet newdt = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zmeny_stavby");
            DataRow dr = newdt.Tables[0].Rows[0];
            dr["k_varianta"] = kod_var;
            dr["uzavren"] = false;
            dr["dat_vyprac"] = DateTime.Today;
            newdt.Tables[0].TableName = "r_zmeny_stavby";
            return newdt;
        }

        /// <summary>
        /// Vrati kod zalozene variantu Zmen stavby (stejne jako ZalozNovou vetu do tabulky). Pokud je -1, tak k ulozeni nedoslo.
        /// </summary>
        public int UlozZmenyStavbyZalozenouVetu(DataSet dsUloz)
        {

            // Same outcome codes as UlozJrbuZalozenouVetu: 0 means no row, -1 means the znacka is
            // taken, and otherwise it is the new key. No dodatky are created here.
            int vysledek = 0;
            DataSet newdt;
            if (dsUloz.Tables.Contains("r_zmeny_stavby") && dsUloz.Tables["r_zmeny_stavby"].Rows.Count > 0)
            {
                newdt = new DataSet();
                newdt.Tables.Add(dsUloz.Tables["r_zmeny_stavby"].Copy());
                if (KontrolaZnackyZmenaStavby((int)dsUloz.Tables["r_zmeny_stavby"].Rows[0]["k_varianta"], dsUloz.Tables["r_zmeny_stavby"].Rows[0]["znacka"].ToString(), -1))  //Kontrola existence znacky je těsně před uložením, pokud 2 uživatel přijde těsně po 1. půlce kontroly a těsně po provedeném uložením..., prozatím za nemožné, případě je vyřešení separátní thread s hromadnou kontrolou 
                    vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newdt, true)[0][0];
                else
                    return -1;
            }

            return vysledek;
        }

        /// <summary>
        /// Slouzi pro ulozeni dodatku, ktere byly vybrany v editoru zmen stavby.
        /// </summary>
        /// <param name="dtDod"></param>
        public void UlozZmenyStavbyDod(DataTable dtDod)
        {
            // For each row, sets k_zmena_stavby to kod_zmeny, or clears it to null when kod_zmeny
            // is DBNull. kod is cast directly, so it must be an Int32, while kod_zmeny goes
            // through Convert.ToInt32.
            foreach (DataRow dr in dtDod.Rows)
            {
                if (dr["kod_zmeny"] != DBNull.Value)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(@"UPDATE r_dodatky SET k_zmena_stavby = " + Convert.ToInt32(dr["kod_zmeny"]) + @" WHERE kod = " + (int)dr["kod"], "r_dodatky");
                else
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(@"UPDATE r_dodatky SET k_zmena_stavby = null WHERE kod = " + (int)dr["kod"], "r_dodatky");
            }
        }
    }
}

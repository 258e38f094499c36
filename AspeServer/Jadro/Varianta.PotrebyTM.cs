/*
 * Reads and writes the needs (tm_potreby rows) of technology-model activities, the interruptions
 * bound to an activity or to the whole variant, and the links between items and activities. Reads
 * build SQL text, run it through modulAspeSpravce.AspeTabulky, and map each DataRow to a DTO,
 * substituting defaults for NULL columns. Writes either load or create a one-row DataSet, fill its
 * columns and hand it to AktualizujVety, ZalozNovouVetu or SmazVety. Link-based operations first
 * read the activity and item codes of a tm_cinnosti_polozky row and pass them to the stored
 * procedure usp_tm_PrevoPR_cinn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region IVarianta pro tridu VARIANTY

        /// <summary>
        /// Returns every need of one activity, joined to the unit table and the PKV type table. The
        /// SQL formats zahajeni with style 103 and swaps slashes for dots, so Zahajeni arrives as
        /// dd.mm.yyyy text. Unit and PKV labels are built as "znacka - nazev" with ISNULL, so an
        /// unmatched join yields " - " rather than NULL. NULL columns map to defaults: Delka 1,
        /// both flags true, codes and amounts 0, and Faktor, Produktivita and Mnozstvi are wrapped
        /// in DecimalEx with 3 as the second argument.
        /// </summary>
        public List<PotrebyTMSeznam_Det_Dto> GetPotrebyProCinnost(int k_tm_cinnost)
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT pot.kod, pot.k_tm_cinnost, pot.znacka, pot.nazev, pot.k_mj, isnull(RTRIM(mjs.znacka),'') + ' - '+isnull(RTRIM(mjs.nazev),'') as jednotky, isnull(RTRIM(ckv.znacka),'') + ' - '+isnull(RTRIM(ckv.nazev),'') as pkv, REPLACE(Convert(varchar(11),cast(pot.zahajeni as date),103),'/','.') as zahajeni, pot.delka, pot.faktor,  pot.razitko, pot.pn_rozpis_abs, pot.rezim_auto,  pot.dz, pot.k_typ_pkv,pot.produktivita,pot.jnc,pot.nc_plan,pot.mnozstvi " +
                "FROM tm_potreby pot " +
                "LEFT JOIN c_mj mjs on mjs.kod = pot.k_mj " +
                "LEFT JOIN c_kv_typy ckv on pot.k_typ_pkv = ckv.kod " +
                "WHERE k_tm_cinnost = " + k_tm_cinnost).Tables[0].AsEnumerable().Select(g => new PotrebyTMSeznam_Det_Dto()
                {
                    Kod = g.Field<int>("kod"),
                    K_tm_cinnost = g.Field<int?>("k_tm_cinnost") ?? 0,
                    Znacka = g.Field<string>("znacka"),
                    Nazev = g.Field<string>("nazev"),
                    Jednotky = g.Field<string>("jednotky"),
                    PKV = g.Field<string>("PKV"),
                    K_mj =  g.Field<int?>("k_mj") ?? 0,
                    Zahajeni = g.Field<string>("zahajeni"),
                    Delka =  g.Field<int?>("delka") ?? 1,
                    Faktor = new DecimalEx(g.Field<decimal?>("faktor") ?? 0M, 3),
                    Razitko = g.Field<byte[]>("razitko"),
                    Pn_rozpis_abs = g.Field<bool?>("pn_rozpis_abs") ?? true,
                    Absolutni = g.Field<bool?>("rezim_auto") ?? true,
                    DZ = g.Field<string>("dz"),
                    K_typ_PKV = g.Field<int?>("k_typ_pkv") ?? 0,
                    Produktivita = new DecimalEx((g.Field<decimal?>("produktivita") ?? 0M), 3),
                    JNC = g.Field<decimal?>("jnc") ?? 0M,
                    NC_Plan = g.Field<decimal?>("nc_plan") ?? 0M,
                    Mnozstvi = new DecimalEx(g.Field<decimal?>("mnozstvi") ?? 0M, 3)

                }).ToList();
        }

        /// <summary>
        /// Saves one need: with update true it rewrites the existing row found by data.Kod,
        /// otherwise it creates a default tm_potreby row bound to data.K_tm_cinnost.
        /// </summary>
        public void zalozNovouPotrebu(PotrebaTM_Det_Dto data, bool update)
        {
            if (update) //update existující
            {
                DataSet ds = base.ProvedPrikazVracejiciData("SELECT * FROM tm_potreby where kod = " + data.Kod);
                // If no row has this kod, Rows[0] throws IndexOutOfRangeException.
                var r = ds.Tables[0].Rows[0];

                // Compares the caller's razitko with the stored one byte by byte; on any
                // difference the method returns without writing and without reporting anything.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(data.Razitko, r["razitko"]))
                    return;

                // A length of zero or less is stored as 1, e.g. -3 becomes 1 while 5 stays 5.
                if (data.Delka <= 0)
                    r["delka"] = 1;
                else
                    r["delka"] = data.Delka;

                r["znacka"] = data.Znacka;
                r["nazev"] = data.Nazev;
                r["zahajeni"] = data.Zahajeni;
                
                // On update a unit code of 0 is treated like a missing one and stored as NULL.
                if (data.K_mj.HasValue && data.K_mj != 0)
                    r["k_mj"] = data.K_mj;
                else
                    r["k_mj"] = DBNull.Value;

                // Same rule as the unit code: 0 or no value clears k_typ_pkv to NULL.
                if (data.K_typ_PKV.HasValue && data.K_typ_PKV != 0)
                    r["k_typ_pkv"] = data.K_typ_PKV;
                else
                    r["k_typ_pkv"] = DBNull.Value;

                if (data.Produktivita.HasValue)
                    r["produktivita"] = data.Produktivita;
                else
                    r["produktivita"] = DBNull.Value;

                if (data.Mnozstvi.HasValue)
                    r["mnozstvi"] = data.Mnozstvi;
                else
                    r["mnozstvi"] = DBNull.Value;
                r["dz"] = data.DZ;

                if (data.JNC.HasValue)
                    r["jnc"] = data.JNC;
                else
                    r["jnc"] = DBNull.Value;

                // nc_plan is copied as given, with no NULL substitution.
                r["nc_plan"] = data.NC_Plan;

                // faktor is written only on update; a new row keeps the value from the default
                // row.
                if (data.Faktor.HasValue)
                    r["faktor"] = data.Faktor;
                else
                    r["faktor"] = DBNull.Value;

                r["rezim_auto"] = data.Absolutni;

                // The query result table is renamed to tm_potreby before the set goes to
                // AktualizujVety, which receives only the DataSet.
                ds.Tables[0].TableName = "tm_potreby";
                modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            }
            else //nový záznam
            {
                // Starts from a single default row, so columns not assigned below keep their
                // default values.
                DataSet ds = base.VytvorDefaultniVetu("tm_potreby");
                DataRow r = ds.Tables[0].Rows[0];

                if (data.Delka <= 0)
                    r["delka"] = 1;
                else
                    r["delka"] = data.Delka;

                r["znacka"] = data.Znacka;
                r["nazev"] = data.Nazev;
                r["zahajeni"] = data.Zahajeni;
                // Unlike the update branch, an insert stores a unit code of 0 as 0 rather than
                // NULL; the same holds for k_typ_pkv.
                if (data.K_mj.HasValue)
                    r["k_mj"] = data.K_mj;
                else
                    r["k_mj"] = DBNull.Value;

                if (data.K_typ_PKV.HasValue)
                    r["k_typ_pkv"] = data.K_typ_PKV;
                else
                    r["k_typ_pkv"] = DBNull.Value;

                if (data.Produktivita.HasValue)
                    r["produktivita"] = data.Produktivita;
                else
                    r["produktivita"] = DBNull.Value;

                if (data.Mnozstvi.HasValue)
                    r["mnozstvi"] = data.Mnozstvi;
                else
                    r["mnozstvi"] = DBNull.Value;
                r["dz"] = data.DZ;

                if (data.JNC.HasValue)
                    r["jnc"] = data.JNC;
                else
                    r["jnc"] = DBNull.Value;

                r["nc_plan"] = data.NC_Plan;
                r["rezim_auto"] = data.Absolutni;

                // The activity is set only on insert; an update never moves a need to another
                // activity.
                r["k_tm_cinnost"] = data.K_tm_cinnost;

                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
            }
        }

        /// <summary>
        /// Reads the activity and item codes of link kod_vazby and passes them, with mn_Pol_Cin, to
        /// usp_tm_PrevoPR_cinn.
        /// </summary>
        public void smazVazbuPolozkaCinnost(int kod_vazby, decimal mn_Pol_Cin, byte[] razitko)
        {
            SqlParameter[] p = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");

            DataSet ds = base.ProvedPrikazVracejiciData("SELECT k_tm_cinnost, k_polozka FROM tm_cinnosti_polozky WHERE kod = " + kod_vazby);

            // Parameters are filled by position, so this order must match the order in which
            // VratStoredParams returns the procedure's parameters.
            p[0].Value = ds.Tables[0].Rows[0]["k_tm_cinnost"];
            p[1].Value = ds.Tables[0].Rows[0]["k_polozka"];
            p[2].Value = mn_Pol_Cin;

            modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", p);
        }

        /// <summary>
        /// Creates a one-off interruption record and then the validity link that ties it to an
        /// activity, or to this variant when k_tm_cinnost is -1.
        /// </summary>
        public void zalozPreruseniTM(string znacka,string nazev,int k_tm_cinnost, int delka, DateTime plati_od, DateTime plati_do)
        {
            DataSet ds_pr = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("p_preruseni");
            ds_pr.Tables[0].Rows[0]["znacka"] = znacka;
            ds_pr.Tables[0].Rows[0]["nazev"] = nazev;
            ds_pr.Tables[0].Rows[0]["delka"] = delka;
            ds_pr.Tables[0].Rows[0]["jednoraz"] = true;
            // The interruption must be inserted first, because its new key, read from r[0][0],
            // becomes k_preruseni of the link row.
            var r = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_pr, true);

            DataSet ds = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("p_preruseni_vazby");
            DataRow nadpis = ds.Tables[0].Rows[0];
            nadpis["plati_od"] = plati_od;
            nadpis["plati_do"] = plati_do;
            nadpis["k_preruseni"] = r[0][0];
            // -1 selects the variant: the link gets k_varianta = this record's KodVety and a NULL
            // activity; any other value binds the activity and leaves k_varianta NULL.
            if (k_tm_cinnost == -1)
            {
                nadpis["k_tm_cinnost"] = DBNull.Value;
                nadpis["k_varianta"] = base.KodVety;
            }
            else
            {
                nadpis["k_tm_cinnost"] = k_tm_cinnost;
                nadpis["k_varianta"] = DBNull.Value;
            }
            modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);

        }

        /// <summary>
        /// Metoda provede převod nebo naplánování procenta hotovosti položky pýchozí variantě
        /// </summary>
        /// <param name="kod_vazby">Kód vazby položky-činnosti</param>
        /// <param name="hodnota">Plánované procento u položky</param>
        /// <param name="razitko"></param>
        public bool zapisProcentoVazbaPolozkaCinnost(int kod_vazby, decimal hodnota, byte[] razitko)
        {
            // Opens a transaction, reads the link's activity and item codes and runs
            // usp_tm_PrevoPR_cinn with hodnota; the result is true whenever the procedure returns.
            try
            {

                modulAspeSpravce.AspeTabulky.ZacniTransakci();

                SqlParameter[] p = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");
                DataSet ds_rezil = base.ProvedPrikazVracejiciData("SELECT k_tm_cinnost, k_polozka FROM tm_cinnosti_polozky WHERE kod = " + kod_vazby);
                // Same positional filling as in smazVazbuPolozkaCinnost, with hodnota as the third
                // parameter.
                p[0].Value = ds_rezil.Tables[0].Rows[0]["k_tm_cinnost"];
                p[1].Value = ds_rezil.Tables[0].Rows[0]["k_polozka"];
                p[2].Value = hodnota;

                modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", p);
                return true;

            }
            catch (Exception ex)
            {
                // On any error the transaction is rolled back and the exception is thrown on to
                // the caller.
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw ex;
            }
            finally
            {
                // Runs after the return value is set on success and also after the catch block
                // rethrows.
                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
        }

        /// <summary>
        /// Metoda vrací seznam přerušení definovaných pro činnost, nebo pro variantu, je-li k_tm_cinnosti -1.
        /// </summary>
        /// <param name="k_tm_cinnosti">Kód činnosti varianty, pro kterou se načítají přerušení; -1 pro přerušení varianty.</param>
        /// <returns>Seznam přerušení činnosti nebo varianty</returns>
        public List<PreruseniTM_Det_Dto> PreruseniSeznamTechModel(int k_tm_cinnosti)
        {
            // Any value other than -1 is treated as an activity code; -1 switches to the
            // interruptions linked directly to this variant.
            if (k_tm_cinnosti != -1)
            {
                // Missing validity bounds become DateTime.MinValue and DateTime.MaxValue, so a
                // NULL start or end reads as open-ended; delka is read as non-nullable int and a
                // NULL would throw.
                return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select vaz.kod, cis.znacka, cis.nazev, vaz.plati_od, vaz.plati_do, cis.delka, vaz.razitko from p_preruseni_vazby vaz " +
                "INNER JOIN p_preruseni cis on vaz.k_preruseni = cis.kod WHERE vaz.k_tm_cinnost = " + k_tm_cinnosti).Tables[0].AsEnumerable().Select(g => new PreruseniTM_Det_Dto()
                {
                    Kod = g.Field<int>("kod"),
                    Znacka = g.Field<string>("znacka"),
                    Nazev = g.Field<string>("nazev"),
                    Od = g.Field<DateTime?>("plati_od") ?? DateTime.MinValue,
                    Do = g.Field<DateTime?>("plati_do") ?? DateTime.MaxValue,
                    Delka = g.Field<int>("delka"),
                    Razitko = g.Field<byte[]>("razitko")
                }).ToList();
            }
            // Same projection as above, filtered by k_varianta equal to this record's KodVety.
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select vaz.kod, cis.znacka, cis.nazev, vaz.plati_od, vaz.plati_do, cis.delka, vaz.razitko from p_preruseni_vazby vaz " +
            "INNER JOIN p_preruseni cis on vaz.k_preruseni = cis.kod WHERE vaz.k_varianta = " + base.KodVety).Tables[0].AsEnumerable().Select(g => new PreruseniTM_Det_Dto()
            {
                Kod = g.Field<int>("kod"),
                Znacka = g.Field<string>("znacka"),
                Nazev = g.Field<string>("nazev"),
                Od = g.Field<DateTime?>("plati_od") ?? DateTime.MinValue,
                Do = g.Field<DateTime?>("plati_do") ?? DateTime.MaxValue,
                Delka = g.Field<int>("delka"),
                Razitko = g.Field<byte[]>("razitko")
            }).ToList();
        }

        /// <summary>
        /// Metoda odebere vazbu mezi činnostmi v tabulce tm_cinnosti_vazby.
        /// </summary>
        /// <param name="k_vazby">Kód vazby určený k odebrání (z tabulky tm_cinnosti_vazby).</param>
        /// <param name="razitko"></param>
        public void SmazVazbuTM(int k_vazby, byte[] razitko)
        {
            // Deletes one activity link by building an in-memory tm_cinnosti_vazby table that
            // holds only kod and razitko; the table name and these two columns are all SmazVety
            // receives.
            DataSet ds = new DataSet();
            ds.Tables.Add("tm_cinnosti_vazby");
            ds.Tables[0].Columns.Add("kod");
            ds.Tables[0].Columns["kod"].DataType = typeof(int);
            ds.Tables[0].Columns.Add("razitko");
            ds.Tables[0].Columns["razitko"].DataType = typeof(byte[]);

            // Adding an empty value array creates a row whose columns are all DBNull until kod and
            // razitko are assigned below.
            DataRow dr = ds.Tables[0].Rows.Add(new object[] { });
            dr["kod"] = k_vazby;
            dr["razitko"] = razitko;

            modulAspeSpravce.AspeTabulky.SmazVety(ds);
        }

        /// <summary>
        /// Same pattern as SmazVazbuTM, applied to one p_preruseni_vazby row.
        /// </summary>
        public void SmazPreruseniTM(int k_preruseni_vazby, byte[] razitko)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("p_preruseni_vazby");
            ds.Tables[0].Columns.Add("kod");
            ds.Tables[0].Columns["kod"].DataType = typeof(int);
            ds.Tables[0].Columns.Add("razitko");
            ds.Tables[0].Columns["razitko"].DataType = typeof(byte[]);

            DataRow dr = ds.Tables[0].Rows.Add(new object[] { });
            dr["kod"] = k_preruseni_vazby;
            dr["razitko"] = razitko;

            modulAspeSpravce.AspeTabulky.SmazVety(ds);
        }

        /// <summary>
        /// Metoda aktualizuje procento hotovosti na potřebách v tabulce tm_potreby. Parametrem je 
        /// seznam DTO s kódem činnosti a procentem hotovosti, které se zapíše všem potřebám dané činnosti.
        /// </summary>
        /// <param name="list">List s DTO pro zápis procent hotovosti do tabulky tm_potreby</param>
        public void aktualizujProcentoHotovoNaPotrebach(List< PotrebyTM_SaveHotovo_dto> list)
        {
            // Issues one UPDATE per DTO and sets proc_hotovo on every need of that activity; an
            // empty list sends nothing.
            foreach (var item in list)
            {
                // The value is turned into text with the current culture, so a comma decimal
                // separator is swapped for a dot, e.g. 12,5 becomes 12.5 in the SQL.
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE tm_potreby SET proc_hotovo =  " + item.Hotovo.ToString().Replace(',','.') + " WHERE k_tm_cinnost = "+ item.K_cinnost, "tm_potreby");
            }
        }

        /// <summary>
        /// Metoda načítá data pro sestavu kumulace. Na vstupu umí přijmout kody tabulky tm_potreby, vlastní where omezující rekordný soubor
        /// a úpravy třídění.
        /// </summary>
        /// <param name="kody">Vstup pro kódy tabulky tm_potreby, které se budou kumulovat. Kódy se vkládají rozdělené čárkou</param>
        /// <param name="where">Doplňující where</param>
        /// <param name="order">Třídící výrazy k zapracování do sestavy</param>
        /// <returns>Datatable datové složky pro pracovní tabulku sestavy</returns>
        public List<PotrebaTM_Kumulace> NactiDataKumulacePotreb(string kody, string where, string order)
        {
            // Passes the comma-separated tm_potreby codes, plus optional where and order text, to
            // usp_tm_potrebyKumulaceData.
            SqlParameter[] p = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_potrebyKumulaceData");
            p[0].Value = kody;
            // Empty or null where and order strings are not assigned, so those parameters keep
            // whatever value VratStoredParams gave them.
            if (!string.IsNullOrEmpty(where))
                p[1].Value = where;
            if(!string.IsNullOrEmpty(order))
                p[2].Value = order;

            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_potrebyKumulaceData", p);

            // NC_plan and procento are read as non-nullable decimals, so a NULL in either column
            // throws; mnozstvi, k_mj and k_typ_pkv may be NULL.
            return ds.Tables[0].AsEnumerable().Select(item =>
            {
                return new PotrebaTM_Kumulace()
                {
                    Znacka = item.Field<string>("znacka"),
                    Nazev = item.Field<string>("nazev"),
                    Mnozstvi = item.Field<decimal?>("mnozstvi"),
                    NC_Plan = item.Field<decimal>("NC_plan"),
                    MJ = item.Field<string>("MJ"),
                    PKV = item.Field<string>("PKV"),
                    PKV_nazev = item.Field<string>("PKV_nazev"),
                    K_mj = item.Field<int?>("k_mj"),
                    K_typ_pkv = item.Field<int?>("k_typ_pkv"),
                    Procento = item.Field<decimal>("procento")
                };
            }).ToList();
        }
        #endregion
    }
}

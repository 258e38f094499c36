/*
 * Reads and writes the data behind a variant's fee checks and its technological model, all through
 * database queries and stored procedures. Most methods either build SQL text or fill the
 * parameters of a stored procedure obtained from AspeTabulky.VratStoredParams, run it, and then
 * either map its first result table into DTOs or return the DataSet as it is. Queries about the
 * current record use KodVety as the variant key. Both grid methods page a table-valued function
 * through usp_IZ_VratStrankyDat, and their sort order always ends with kod ASC. Settings are
 * loaded with one procedure and saved with another inside a transaction.
 */
#region Reference
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Caching;
using System.Data.SqlClient;
using AspeShared;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
#endregion
#endregion

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region Metody

        #region Poplatky
        /// <summary>
        /// Adds up the funding amounts, from sources whose activity has velnevio = 1, on every
        /// invoice of the given year that belongs to any variant sharing this variant's
        /// kod_podakce, leaving out invoice k_faktura. It returns decimal.MaxValue when the current
        /// variant has no kod_podakce. It returns 0 when no amount is found.
        /// </summary>
        public decimal HodnotaVELNEVIOPodAkce(int rok, int k_faktura)
        {
            // The first row's first column is taken as this variant's sub-action code. A missing
            // row and a NULL value are treated the same way.
            DataSet KodPodAkce = ProvedPrikazVracejiciData("SELECT kod_podakce FROM r_zakazky_dopln_udaje WHERE k_varianta = " + KodVety);
            if (KodPodAkce.Tables[0].Rows.Count > 0 && KodPodAkce.Tables[0].Rows[0][0] != DBNull.Value)
            {
                // The subquery gathers the codes of qualifying invoices. The outer SUM takes
                // cena_dph for each funding row and falls back to cena when cena_dph is NULL. For
                // example, rows (cena_dph 100) and (cena_dph NULL, cena 50) sum to 150.
                DataSet VELNEVIOPodAkce = ProvedPrikazVracejiciData("SELECT sum(isnull(cena_dph,cena)) from f_faktury_fin_zdroje fakt INNER JOIN c_cinnost_fzdroje cin on fakt.k_zdroj = cin.kod where cin.velnevio = 1 and k_faktura in ( select fakt.kod from f_faktury fakt INNER JOIN r_zakazky_var vari on vari.kod = fakt.k_varianta INNER JOIN r_zakazky zak on vari.k_zakazka = zak.kod INNER join r_zakazky_dopln_udaje zdu on zdu.k_varianta = vari.kod where fakt.rok = " + rok + "  and fakt.kod <> " + k_faktura + " and zdu.kod_podakce = " + KodPodAkce.Tables[0].Rows[0][0] + ")");
                // SUM over no matching rows yields NULL, which arrives as DBNull. DBNull fails the
                // decimal type test, so the method returns 0.
                if (VELNEVIOPodAkce.Tables[0].Rows.Count > 0 && VELNEVIOPodAkce.Tables[0].Rows[0][0] is decimal)
                {
                    return (decimal)VELNEVIOPodAkce.Tables[0].Rows[0][0];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // decimal.MaxValue lets a caller tell "no sub-action code" apart from a real total
                // of 0.
                return decimal.MaxValue;
            }            
        }
        /// <summary>
        /// Metoda zda existuje již v dané variantě faktura dané ID
        /// </summary>
        /// <param name="ID">ID faktury</param>
        /// <returns></returns>
        public bool ExistujeIDFaktury(string ID, int kodFakt)
        {
            // Both sides are trimmed before comparing, and single quotes in ID are doubled so the
            // value fits inside the SQL literal. Rows with kod equal to kodFakt are excluded, so
            // an invoice being edited does not count as a duplicate of itself. The method returns
            // true when at least one other invoice in this variant has the same mark.
            if (ProvedPrikazVracejiciData("SELECT znacka FROM f_faktury WHERE LTRIM(RTRIM(znacka)) = '" + ID.Trim().Replace("'", "''") + "' AND k_varianta = " + KodVety + " AND kod <> " + kodFakt).Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }
        #endregion Poplatky

        #region TechnologickýModel
        #region Vazby
        /// <summary>
        /// Vrátí datovou část pro záložku vazby v TM
        /// </summary>
        /// <returns></returns>
        public DataSet VratVazbyTMCinnosti(int k_tm_cinnost)
        {
            // Returns every link in which the given activity is either side A or side B. Each row
            // carries the mark and name of both linked activities, together with min_odstup,
            // typ_vazby and razitko.
            return ProvedPrikazVracejiciData("select vaz.kod, vaz.min_odstup, cin.znacka as znacka_a, cin.nazev as nazev_a, cin2.znacka as znacka_b, cin2.nazev as nazev_b, vaz.typ_vazby, vaz.razitko " +
                                "from tm_cinnosti_vazby vaz " +
                                "inner JOIN tm_cinnosti cin on vaz.k_tm_cinnost_A = cin.kod " +
                                "INNER JOIN tm_cinnosti cin2 on vaz.k_tm_cinnost_B = cin2.kod " +
                                "WHERE vaz.k_tm_cinnost_A = " + k_tm_cinnost + " OR vaz.k_tm_cinnost_B =" + k_tm_cinnost);
        }
        #endregion Vazby

        #region DataCinnosti
        /// <summary>
        /// Vrací data pro záložku Data Činnosti technologického modelu
        /// </summary>
        /// <param name="k_varianta">Kód varianty, pro kterou chceme vrátit data</param>
        /// <param name="k_polozka">Kód položky, pro kterou chceme vrátit data </param>
        /// <returns></returns>
        public List<VybrannePodCinnosti_Det_Dto> VratDataCinnostiPodPol(int k_varianta, int k_polozka)
        {
            // Parameters are set by position. Index 0 gets the variant code and index 1 the item
            // code.
            SqlParameter[] Param = AspeTabulky.VratStoredParams("usp_tm_dataCinnostiKPolozkamTechModel");
            Param[0].Value = k_varianta;
            Param[1].Value = k_polozka;
            // The first result table is mapped row by row. Every nullable numeric column becomes 0
            // when NULL. Note that the column mnozstvi goes to Mnozstvi_Polozka, while
            // mnozstvi_polozka_cinnost goes to Mnozstvi.
            return AspeTabulky.ProvedProceduruVracejiciData("usp_tm_dataCinnostiKPolozkamTechModel", Param).Tables[0].AsEnumerable().Select(g => new VybrannePodCinnosti_Det_Dto
            {
                Kod = g.Field<int>("kod"),
                k_vazba = g.Field<int?>("k_vazba") == null ? 0 : g.Field<int?>("k_vazba"),
                Znacka = g.Field<string>("znacka"),
                Nazev = g.Field<string>("nazev"),
                Procento = g.Field<decimal?>("procento") == null ? 0 : g.Field<decimal?>("procento").Value,
                NC_Plan = g.Field<decimal?>("nc_plan") == null ? 0 : g.Field<decimal?>("nc_plan").Value,
                NC = g.Field<decimal?>("nc") == null ? 0 : g.Field<decimal?>("nc").Value,
                OC_Vynos = g.Field<decimal?>("oc_vynos") == null ? 0 : g.Field<decimal?>("oc_vynos").Value,
                Mnozstvi_Polozka = g.Field<decimal?>("mnozstvi") == null ? 0 : g.Field<decimal?>("mnozstvi").Value,
                Mnozstvi = g.Field<decimal?>("mnozstvi_polozka_cinnost") == null ? 0 : g.Field<decimal?>("mnozstvi_polozka_cinnost").Value,
                Razitko = g.Field<byte[]>("razitko"),
            }).ToList();
        }
        #endregion DataCinnosti
        #region DataPolozky
        /// <summary>
        /// Returns one page of budget items linked to activity k_cinnost, as PolozkyRozpoctuTM
        /// objects typed as object. Paging, filtering and sorting are done by usp_IZ_VratStrankyDat
        /// over the function uf_tm_dataPolozkyKcinnostiTechModel.
        /// </summary>
        public List<object> VratDataPolozekPodCinn(int k_cinnost, int citac, string where, string order)
        {
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_IZ_VratStrankyDat");
            // The procedure receives its data source as text, so the function call is composed
            // with the activity code inside it, e.g. "dbo.uf_tm_dataPolozkyKcinnostiTechModel(7)".
            param[0].Value = "dbo.uf_tm_dataPolozkyKcinnostiTechModel(" + k_cinnost + ")";
            param[1].Value = (int)0;
            param[2].Value = citac;
            param[3].Value = 20;
            param[4].Value = "";
            param[5].Value = "*";
            // An empty filter is passed as null rather than as an empty string.
            if (where == "") param[6].Value = null;
            else param[6].Value = where;
            // kod ASC is always the last sort key, which fixes the order of rows that tie on the
            // caller's keys. For example, "nazev DESC" becomes "nazev DESC , kod ASC".
            if (order == "") param[7].Value = "kod ASC";
            else param[7].Value = order + " , kod ASC";
            DataSet datSet = AspeTabulky.ProvedProceduruVracejiciData("usp_IZ_VratStrankyDat", param);
            
            param[0].Value = k_cinnost;

            // NULL in k_vazba and in each decimal column is mapped to 0.
            return datSet.Tables[0].AsEnumerable().Select(g => new PolozkyRozpoctuTM
            {
                Kod = g.Field<int>("kod"),
                k_vazba = g.Field<int?>("k_vazba") == null ? 0 : g.Field<int>("k_vazba"),
                Znacka = g.Field<string>("znacka"),
                Varianta = g.Field<string>("varianta"),
                Nazev = g.Field<string>("nazev"),
                NC_Plan = g.Field<decimal?>("nc_plan") == null ? 0 : g.Field<decimal?>("nc_plan").Value,
                Procento = g.Field<decimal?>("procento") == null ? 0 : g.Field<decimal?>("procento").Value,
                Nakladova_Cena_potreby = g.Field<decimal?>("nakladova_cena_potreby") == null ? 0 : g.Field<decimal?>("nakladova_cena_potreby").Value,
                MJ = g.Field<string>("mj"),
                Mnozstvi = g.Field<decimal?>("mnozstvi") == null ? 0 : g.Field<decimal?>("mnozstvi").Value,
                Mnozstvi_Polozka_Cinnost = g.Field<decimal?>("mnozstvi_polozka_cinnost") == null ? 0 : g.Field<decimal?>("mnozstvi_polozka_cinnost").Value,
                Razitko_vazba = g.Field<byte[]>("razitko"),
                SD = g.Field<string>("sd"),
                Objekt1 = g.Field<string>("objekt1"),
                Objekt2 = g.Field<string>("objekt2"),
                Objekt3 = g.Field<string>("objekt3"),
            }).OfType<object>().ToList();
        }
        /// <summary>
        /// Metodu přiřazuje/odebírá položku činnosti
        /// </summary>
        /// <param name="k_tm_cinnost">kód 'tm_cinnosti', pro kterou se má operace provést</param>
        /// <param name="k_polozka">kód položky rozpočtu0</param>
        /// <param name="noveMnozstvi">nové množství</param>
        /// <returns>Vrací true, pokud proběhl zapsání proběhlo v pořádku.</returns>
        public bool PriradPolozkuCinnosti(int k_tm_cinnost, int k_polozka, decimal? noveMnozstvi)
        {
            // Runs usp_tm_PrevoPR_cinn with the activity, the item and the new quantity; a null
            // quantity is passed on as null.
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");
            param[0].Value = k_tm_cinnost;
            param[1].Value = k_polozka;
            param[2].Value = noveMnozstvi;
            
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", param);
            // The result depends only on whether the procedure call returned a DataSet. A null
            // DataSet gives true, and any DataSet gives false.
            if (ds != null) return false;
            else return true;
        }
        /// <summary>
        /// Metoda přiřadí kolekci položek do činnosti
        /// </summary>
        /// <param name="k_tm_cinnost">Kód činnosti</param>
        /// <param name="polozky">seznam položek pro zařazení</param>
        /// <returns></returns>
        public DataSet PriradPolozkuCinnostiHromadne(int k_tm_cinnost, DataTable polozky)
        {
            // The items are sent as a table-valued parameter. The DataTable's columns must match
            // the SQL table type dbo.tListPolozky.
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn_hromadne");
            param[0].Value = k_tm_cinnost;
            param[1].SqlDbType = SqlDbType.Structured;
            param[1].TypeName = "dbo.tListPolozky";
            param[1].Value = polozky;
            // The procedure's DataSet goes back to the caller unchanged.
            return AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn_hromadne", param); ;
        }
        #endregion DataPolozky
        #region DataProGrid
        /// <summary>
        /// Metoda, která vrací datovou část pro vykreslení grodu pro dané kritérium
        /// </summary>
        /// <param name="citac"></param>
        /// <param name="where"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public List<object> VratDataGridu(int citac, int k_r_strom, int k_varianta, string where, string order)
        {
            // Returns one page of model items for the tree node k_r_strom and the variant
            // k_varianta, as PolozkyRozpoctuTM objects typed as object. It passes 50 where the
            // activity version passes 20.
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_IZ_VratStrankyDat");
            // For example, k_r_strom 5 and k_varianta 12 give "dbo.uf_tm_polozkyTechModel(5, 12)".
            param[0].Value = String.Format("dbo.uf_tm_polozkyTechModel({0}, {1})", k_r_strom, k_varianta);
            param[1].Value = 0;
            param[2].Value = citac;
            param[3].Value = 50;
            param[4].Value = "";
            param[5].Value = "*";
            // Text_Barva is a DTO property, but the function's column is obarveni. Every
            // occurrence is therefore renamed before the filter is sent, e.g. "Text_Barva = 2"
            // becomes "obarveni = 2".
            if (where.Contains("Text_Barva")) where=where.Replace("Text_Barva", "obarveni");
            if (where == "") param[6].Value = null;
            else param[6].Value = where;
            // The same rename is applied to the sort text, and kod ASC is then appended as the
            // final key.
            if (order.Contains("Text_Barva")) order=order.Replace("Text_Barva","obarveni");
            if (order != "") param[7].Value = order + " ,kod ASC";
            else param[7].Value = "kod ASC";

            DataSet datSet = AspeTabulky.ProvedProceduruVracejiciData("usp_IZ_VratStrankyDat", param);

            // Barva defaults to 1 when obarveni is NULL. zbyva and zbyva_proc are read as
            // non-nullable decimals, so a NULL in either column makes Field<decimal> throw while
            // the list is built.
            return datSet.Tables[0].AsEnumerable().Select(g => new PolozkyRozpoctuTM
            {
                Kod = g.Field<int>("kod"),
                Znacka = g.Field<string>("znacka"),
                Nazev = g.Field<string>("nazev"),
                Varianta = g.Field<string>("varianta"),
                NC_Plan = g.Field<decimal?>("nc_plan") == null ? 0 : g.Field<decimal?>("nc_plan").Value,
                Nakladova_Cena_potreby = g.Field<decimal?>("nakladova_cena_potreby") == null ? 0 : g.Field<decimal?>("nakladova_cena_potreby").Value,
                MJ = g.Field<string>("mj"),
                Mnozstvi = g.Field<decimal?>("mnozstvi") == null ? 0 : g.Field<decimal?>("mnozstvi").Value,
                Mnozstvi_Polozka_Cinnost = g.Field<decimal?>("mnozstvi_polozka_cinnost") == null ? 0 : g.Field<decimal?>("mnozstvi_polozka_cinnost").Value,
                Barva = g.Field<int?>("obarveni") == null ? 1 : g.Field<int?>("obarveni").Value,
                SD = g.Field<string>("sd"),
                Objekt1 = g.Field<string>("objekt1"),
                Objekt2 = g.Field<string>("objekt2"),
                Objekt3 = g.Field<string>("objekt3"),

                Text_Barva = g.Field<string>("text_barva"),
                Zbyva = g.Field<decimal>("zbyva"),
                ZbyvaProc = g.Field<decimal>("zbyva_proc"),
            }).OfType<object>().ToList(); 
        }
        #endregion DataPolozky
        #region nastavení
        /// <summary>
        /// Metoda, která vrací nastavení pro technologický model dané varianty
        /// </summary>
        /// <param name="k_varianta">Kód varianty</param>
        /// <returns></returns>

        public TM_Settings NactiDataTMSettings(int k_varianta)
        {
            // Loads the technological-model settings for a variant. When the procedure returns no
            // rows, the result still carries KVarianta and Stav = Perzistentni, and the other
            // properties keep their defaults.
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_tm_settings");
            param[0].Value = k_varianta;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_tm_settings", param);
            TM_Settings settings = new TM_Settings { KVarianta = k_varianta, Stav = StavObjektu.Perzistentni };
            // This check guards against a null DataSet, a DataSet with no tables and an empty
            // table. Values are read only from the first row.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                settings.AutoCislovani = DataHelper.ValueToBool(dr["tm_cislovani_cinnosti"]);
                // TypZobrazovanaUroven stays nullable, but TypZaokrouhleniFP takes .Value from the
                // converted result.
                settings.TypZaokrouhleniFP = DataHelper.ValueToInt32(dr["typ_tm_zaokrouhleni"]).Value;
                settings.TypZobrazovanaUroven = DataHelper.ValueToInt32(dr["typ_tm_uroven"]);
            }
            return settings;
        }

        /// <summary>
        /// Metoda pro uložení nastavenní technologického modelu
        /// </summary>
        /// <param name="settings"></param>
        public void UlozTMSettings(TM_Settings settings)
        {
            // Saves the settings in a single transaction. Parameters are set by position: variant,
            // rounding type, displayed level, then auto-numbering.
            try
            {
                // The transaction is opened before the procedure runs. It is committed only after
                // the procedure returns without an exception.
                AspeTabulky.ZacniTransakci();
                SqlParameter[] param = AspeTabulky.VratStoredParams("usp_tm_save_settings");
                param[0].Value = settings.KVarianta;
                param[1].Value = settings.TypZaokrouhleniFP;
                param[2].Value = settings.TypZobrazovanaUroven;
                param[3].Value = settings.AutoCislovani;

                AspeTabulky.ProvedProceduruVracejiciData("usp_tm_save_settings", param);
                AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                // On any exception the transaction is rolled back and the exception is thrown
                // again to the caller.
                AspeTabulky.ZrusTransakci();
                throw ex;
            }
        }
        #endregion nastavení
        #endregion TechnologickýModel
        #endregion Metody
    }

}

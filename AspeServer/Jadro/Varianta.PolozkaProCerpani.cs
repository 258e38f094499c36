/*
 * Loads one budget item, as linked to one scheduled activity, for the activity drawing offer. It
 * runs a single SQL query and copies the first returned row into a CinnostiTM_SeznamPolozky_Dto.
 * The query joins the item to its activity link, the activity, the variant and the order. It also
 * adds a summed cost, the unit, the section and up to three objects found through the r_strom
 * tree, and the quantity already drawn. The method expects the query to return at least one row,
 * because it reads Rows[0] without checking.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AspeServer.Interface;
using AspeServer.Jadro;
using AspeShared;
using ADHelper;
using Aldemex.Dms.DataLayer;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Metoda vrací data dané polozky pro nabídku TM_čerpaní
        /// </summary>
        public CinnostiTM_SeznamPolozky_Dto VratDataPolozkyProCerpani(int kPolozka, int kCinnost)
        {
            // The dokonceni column adds the activity length plus one day per interruption row to
            // the start date. For example, a start on day 0 with delka 10 and 2 rows in
            // tm_preruseni_cinnosti gives day 12. The spo subquery adds three sources of cost per
            // item, each rounded to 2 decimals: calculation lines, KV values, and subd rows whose
            // k_typ_pkv is set. The section comes from the item node's parent when that parent's
            // k_typ_uzlu is 14, otherwise from the grandparent. The first object is the node above
            // that section, and objects 2 and 3 are its ancestors only when their k_typ_uzlu is
            // 12. The subCena subquery groups only by k_polozka, so vycerpanoMnozstvi sums drawn
            // quantities from every drawing activity of the item. The columns cerp_cena and
            // mnozstvi_cerpano are constant zeros, and kod_cerpani is always null.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData($@"select distinct pr.kod, pr.znacka, pr.varianta, pr.nazev, cin.zahajeni as zahajeni, DATEADD(day, cin.delka + (select count(*) from tm_preruseni_cinnosti prcin where prcin.kod = cin.kod) ,cin.zahajeni) as dokonceni, mj.znacka as mj, pr.mnozstvi, co.nc_plan, pr.joc * co.mnozstvi as oc, pr.joc as joc, spo.nc as nakladova_cena_potreby, co.mnozstvi as mnozstvi_cinnost, RTRIM(sd.znacka) + ' - '+sd.nazev as sd, o1.znacka objekt1, o2.znacka objekt2, o3.znacka objekt3, co.kod as k_vazba,co.razitko, 0.0 as cerp_cena, co.k_tm_cinnost as kod_cinnosti, zak.cerpani_dodatku, pr.k_dodatek as k_dodatek, 0.000 as mnozstvi_cerpano, pr.mnozstvi_puv, null as kod_cerpani, null as kod_cerpani_cin, subCena.mnozstviSum * pr.joc as vycerpanoCena, subCena.mnozstviSum as vycerpanoMnozstvi
	            from r_polozky pr
	            inner join tm_cinnosti_polozky co on co.k_polozka = pr.kod
	            inner join tm_cinnosti cin ON co.k_tm_cinnost = cin.kod
	            join r_zakazky_var vari on vari.kod = cin.k_varianta
	            join r_zakazky zak on zak.kod = vari.k_zakazka		
	            left join (	
	            select k_polozka, sum(nc) nc
			            from (
					            select prk.k_polozka, round( prs.mnozstvi *prk.jc * prk.mnozstvi, 2) nc
						            from r_polozky_kalk prk
						            inner join r_polozky_subd prs on prs.k_polozka = prk.k_polozka and prs.k_typ_pkv is null
					            union all
					            select prkv.k_polozka, round(prs.mnozstvi *prkv.jc,2) nc
						            from r_kv_hodnoty prkv
						            inner join r_polozky_subd prs on prs.k_polozka = prkv.k_polozka and prs.k_typ_pkv is null
					            union all
					            select prs.k_polozka, round(prs.mnozstvi *prs.jc,2) nc
						            from r_polozky_subd prs
						            where prs.k_typ_pkv is not null
			            ) snc
			            group by k_polozka

	            ) spo on spo.k_polozka = pr.kod
	            left join c_mj mj on mj.kod = pr.k_mj
	            inner join r_strom strpr on strpr.k_vety = pr.kod and strpr.k_typ_uzlu = 15
	            inner join r_strom strsd on strsd.kod = strpr.k_predch
	            inner join r_strom strsd2 on strsd2.kod = strsd.k_predch
	            inner join r_stav_dily sd on sd.kod = case when strsd.k_typ_uzlu = 14 then strsd.k_vety else strsd2.k_vety end
	            --objekty
	            inner join r_strom stro1 on stro1.kod = case when strsd.k_typ_uzlu = 14 then strsd.k_predch else strsd2.k_predch end
	            left  join r_strom stro2 on stro2.kod = stro1.k_predch and stro2.k_typ_uzlu = 12
	            left  join r_strom stro3 on stro3.kod = stro2.k_predch and stro3.k_typ_uzlu = 12
	            left join r_etapy_var o1 on o1.kod = stro1.k_vety
	            left join r_etapy_var o2 on o2.kod = stro2.k_vety
	            left join r_etapy_var o3 on o3.kod = stro3.k_vety
	            left join 
	            ( 
			            select pol.k_polozka as k_polozka, sum(pol.mnozstvi) as mnozstviSum from tm_cerp_polozky pol
			            join tm_cerp_cinnost cin ON pol.k_cerp_cinnost = cin.kod
			            group by pol.k_polozka
	            ) subCena on subCena.k_polozka = pr.kod 
	        where pr.kod = {kPolozka} AND cin.kod = {kCinnost}");


            // Nullable decimal columns are checked for DBNull and then coalesced to 0. For
            // example, a NULL nc_plan becomes NC_Plan = 0. Kod, kod_cinnosti, cerpani_dodatku, joc
            // and razitko are cast directly, so a DBNull in any of them throws. Only some of the
            // selected columns are copied into the DTO, and dokonceni and the vycerpano values are
            // not among them.
            CinnostiTM_SeznamPolozky_Dto CinnostiTM_SeznamPolozky_Dto = new CinnostiTM_SeznamPolozky_Dto
            {
                Kod = (int)ds.Tables[0].Rows[0]["kod"],
                k_vazba = (ds.Tables[0].Rows[0]["k_vazba"] == null ? 0 : (int)ds.Tables[0].Rows[0]["k_vazba"]),
                Znacka = ds.Tables[0].Rows[0]["znacka"].ToString(), 
                Varianta = ds.Tables[0].Rows[0]["varianta"].ToString(),
                Nazev = ds.Tables[0].Rows[0]["nazev"].ToString(),
                NC_Plan = ((ds.Tables[0].Rows[0]["nc_plan"] == null || ds.Tables[0].Rows[0]["nc_plan"] == DBNull.Value) ? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["nc_plan"]) ?? 0,
                OC = ((ds.Tables[0].Rows[0]["oc"] == null || ds.Tables[0].Rows[0]["oc"] == DBNull.Value) ? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["oc"]) ?? 0,
                MJ = ds.Tables[0].Rows[0]["mj"].ToString(),
                Mnozstvi_Cinnost = ((ds.Tables[0].Rows[0]["mnozstvi_cinnost"] == null || ds.Tables[0].Rows[0]["mnozstvi_cinnost"] == DBNull.Value)? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["mnozstvi_cinnost"]) ?? 0,
                Mnozstvi_Rozpocet = ((ds.Tables[0].Rows[0]["mnozstvi"] == null || ds.Tables[0].Rows[0]["mnozstvi"] == DBNull.Value)  ? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["mnozstvi"]) ?? 0,
                Mnozstvi_Cerpano = ((ds.Tables[0].Rows[0]["mnozstvi_cerpano"] == null || ds.Tables[0].Rows[0]["mnozstvi_cerpano"] == DBNull.Value) ? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["mnozstvi_cerpano"]) ?? 0,
                Razitko_vazba = (byte[])ds.Tables[0].Rows[0]["razitko"],
                SD = ds.Tables[0].Rows[0]["sd"].ToString(),
                Objekt1 = ds.Tables[0].Rows[0]["objekt1"].ToString(),
                Objekt2 = ds.Tables[0].Rows[0]["objekt2"].ToString(),
                Objekt3 = ds.Tables[0].Rows[0]["objekt3"].ToString(),
                KodCinnosti = (int)ds.Tables[0].Rows[0]["kod_cinnosti"],
                Cerpani_Dodatek = (bool)ds.Tables[0].Rows[0]["cerpani_dodatku"],
                JOC = (decimal)ds.Tables[0].Rows[0]["joc"],
                Cena_Cerpano = ((ds.Tables[0].Rows[0]["cerp_cena"] == null || ds.Tables[0].Rows[0]["cerp_cena"] == DBNull.Value) ? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["cerp_cena"]) ?? 0,
                Mnozstvi_Puv = ((ds.Tables[0].Rows[0]["mnozstvi_puv"] == null || ds.Tables[0].Rows[0]["mnozstvi_puv"] == DBNull.Value) ? (decimal?)null : (decimal)ds.Tables[0].Rows[0]["mnozstvi_puv"]) ?? 0
            };
            
            // Each call returns a newly built DTO, and nothing is kept in the Varianta instance.
            return CinnostiTM_SeznamPolozky_Dto;
        }
    }
}

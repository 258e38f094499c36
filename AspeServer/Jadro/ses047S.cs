/*
 * Collects data for a variant (param[0]) up to a cutoff date (param[1]) in two tables. "PKV" lists
 * the price-type tree of the variant's KV list in depth-first order with nesting levels. "korekce"
 * holds amounts and corrections summed per period and price type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System.Security.Cryptography;
using AspeShared.Dodatky;


namespace AspeServer.Jadro
{
	class ses047S: JednoduchaTrida,ITisk
	{
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet();
            // Walks the c_kv_pkv tree from its root, where k_predch is null, at level 0. Each node
            // is saved once; the search descends to the unvisited child with the lowest setrid,
            // then the lowest kod. With no child left, it moves to the next unvisited sibling;
            // with no sibling, it returns to the parent with level minus 1. It stops when the
            // parent is null. The identity poradi records visit order, so the final ordering
            // reproduces the walk.
            string sqlDotaz = @"declare @KV table (poradi int identity(1,1), k_kv_pkv int, k_predch int, level int) 
                            declare @level int, @k_predch int, @k_kv_pkv int, @k_next int 
                            select @level = 0, @k_next = kod 
                            from c_kv_pkv where k_kv = (select k_kv from r_zakazky_var where kod = {0}) and k_predch is null 
                            loop: 
                            /* SAVE */ 
                            select @k_kv_pkv=@k_next 
                            insert into @KV (k_kv_pkv, k_predch, level) 
                            select kod, k_predch, @level from c_kv_pkv 
                            where kod = @k_kv_pkv and kod not in (select k_kv_pkv from @KV) 

                            /* LEVEL++ */
                            select @k_next = min(kod) from c_kv_pkv 
                            where k_predch = @k_kv_pkv and kod not in (select k_kv_pkv from @KV) 
                            and setrid = (select min(setrid) from c_kv_pkv where k_predch = @k_kv_pkv and kod not in (select k_kv_pkv from @KV)) 
                            if @k_next is not null begin 
                            set @level = @level + 1
                            goto loop 
                            end 

                            /* NEXT */ 
                            select @k_predch = k_predch from c_kv_pkv where kod = @k_kv_pkv 
                            select @k_next = min(kod) from c_kv_pkv 
                            where k_predch = @k_predch and kod not in (select k_kv_pkv from @KV) 
                            and setrid = (select min(setrid) from c_kv_pkv where k_predch = @k_predch and kod not in (select k_kv_pkv from @KV)) 
                            if @k_next is not null goto loop 

                            /* LEVEL--*/ 
                            select @level = @level - 1, @k_next = @k_predch 
                            if @k_next is not null goto loop 

                            select nazev = rtrim(znacka) + ' - ' + rtrim(nazev), c_kv_typy.typ_pkv, c_kv_typy.kod as k_typ_pkv, kv.level
                            from c_kv_pkv 
                            join @KV kv on kv.k_kv_pkv = c_kv_pkv.kod 
                            join c_kv_typy on c_kv_typy.kod = c_kv_pkv.k_typ_pkv 
                            where k_kv = (select k_kv from r_zakazky_var where kod = {0})
                            order by kv.poradi";
            data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlDotaz, (int)param[0]));
            // The first table is renamed only after the call; the other tables get their names
            // assigned later.
            data.Tables[0].TableName = "PKV";

            // Groups v_skutecnost records of the variant that end on or before the cutoff by od,
            // do and price type. Each row's quantity times jc is rounded to 2 places before
            // summing.
            sqlDotaz = @"select s.od, s.do, k.k_typ_pkv, sum(round((isnull(k.mnozstvi, 0) * isnull(k.jc, 0)), 2)) as cena_ucto, sum(round(k.korekce, 2)) as korekce
                    from v_skutecnost s
                    join v_korekce k on k.k_skutecnost = s.kod
                    where s.k_varianta = {0} and s.do <= '{1}'
                    group by s.od, s.do, k.k_typ_pkv";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlDotaz, (int)param[0], ((DateTime)param[1]).ToString("yyyyMMdd")));

            // A copy is needed because a DataTable can belong to only one DataSet.
            data.Tables.Add(ds.Tables[0].Copy());
            data.Tables[1].TableName = "korekce";
            return this.pridejFirmu(data);
        }

        
	}
}

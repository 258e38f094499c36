using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeShared;
using AspeShared.Importy;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Členy rozhraní, které žádný jiný díl třídy nenese: hromadná úprava datumů objektů variant
    /// (UpravDatumObj), napsaná podle volajícího (ucKontrolaDat průvodce nastavením) a tabulek,
    /// které čte a píše posun v gridu (ProvedPosun).
    /// </summary>
    public partial class modulVyrobniPlan
    {
        /// <summary>
        /// Upraví datumy zahájení (zah) a dokončení (dok) objektů (r_etapy_var) zadaných variant (kódy r_zakazky_var
        /// z kontroly dat). vse_zahajeni / vse_dokonceni: všech objektů varianty, jinak jen těch, jejichž datum leží
        /// mimo termín varianty. Nové datum dává NoveDatum; pak se datumy položek objektů srovnají jako u ProvedPosun.
        /// </summary>
        public void UpravDatumObj(List<object> varianty, bool zah, bool vse_zahajeni, bool dok, bool vse_dokonceni, Vyber? zahajeni, Vyber? dokonceni)
        {
            if (varianty == null || varianty.Count == 0 || (!zah && !dok))
                return;

            const string sqlObjekty = @"select rs.kod as k_rstrom_var, v.zahajeni as var_zahajeni, v.dokonceni as var_dokonceni,
                        e.kod, e.zahajeni, e.dokonceni
                        from r_strom rs
                        inner join r_zakazky_var v on v.kod = rs.k_vety
                        cross apply dbo.uf_Nasledniky(rs.kod, 12) s
                        inner join r_etapy_var e on e.kod = s.k_vety
                        where rs.k_typ_uzlu = 11 and rs.k_vety = @k_varianta";
            const string sqlUlozObjekt = "update r_etapy_var set zahajeni = @zahajeni, dokonceni = @dokonceni where kod = @kod";
            const string sqlPolozky = @"update r_polozky set zahajeni = o.zahajeni, dokonceni = o.dokonceni, zah_nutne = o.zahajeni, dok_nutne = o.dokonceni
                        from dbo.uf_nasledniky(@k_rstrom, 15) prstr
                        inner join r_polozky pr on pr.kod = prstr.k_vety
                        inner join r_etapy_var o on o.kod = [dbo].[uf_VratPredchudceStrom] (prstr.kod, 12, null, 0)";

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                foreach (object kodVarianty in varianty)
                {
                    DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlObjekty,
                        new SqlParameter[] { new SqlParameter("@k_varianta", Convert.ToInt32(kodVarianty)) });
                    if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                        continue;

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        object noveZahajeni = dr["zahajeni"], noveDokonceni = dr["dokonceni"];
                        if (zah && (vse_zahajeni || MimoTerminVarianty(dr["zahajeni"], dr)))
                            noveZahajeni = NoveDatum(dr["zahajeni"], dr["var_zahajeni"], zahajeni);
                        if (dok && (vse_dokonceni || MimoTerminVarianty(dr["dokonceni"], dr)))
                            noveDokonceni = NoveDatum(dr["dokonceni"], dr["var_dokonceni"], dokonceni);

                        if (!noveZahajeni.Equals(dr["zahajeni"]) || !noveDokonceni.Equals(dr["dokonceni"]))
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlUlozObjekt, new SqlParameter[] {
                                new SqlParameter("@zahajeni", noveZahajeni), new SqlParameter("@dokonceni", noveDokonceni), new SqlParameter("@kod", dr["kod"]) });
                    }

                    //aktualizace knihy polozek
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlPolozky,
                        new SqlParameter[] { new SqlParameter("@k_rstrom", ds.Tables[0].Rows[0]["k_rstrom_var"]) });
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>Leží datum objektu (chybí-li, vždy) mimo termín jeho varianty (var_zahajeni až var_dokonceni)?</summary>
        private static bool MimoTerminVarianty(object datum, DataRow dr)
        {
            if (!(datum is DateTime))
                return true;
            return (dr["var_zahajeni"] is DateTime && (DateTime)datum < (DateTime)dr["var_zahajeni"])
                || (dr["var_dokonceni"] is DateTime && (DateTime)datum > (DateTime)dr["var_dokonceni"]);
        }

        /// <summary>
        /// Nové datum objektu podle výběru hromadné změny (frmHromadneZmenyVar): Datum = zadané datum, Posun (Combo) =
        /// posun původního data o num dní, měsíců nebo roků, Nic = beze změny; bez výběru (null, změna z variant)
        /// dostane objekt datum své varianty. Chybí-li datum, které se má posunout, zůstane prázdné.
        /// </summary>
        public static object NoveDatum(object puvodni, object datumVarianty, Vyber? vyber)
        {
            if (!vyber.HasValue)
                return datumVarianty;

            Vyber v = vyber.Value;
            if (v.zmena == TypZmeny.Datum)
                return v.datum;
            if (v.zmena != TypZmeny.Posun || !(puvodni is DateTime))
                return puvodni;

            DateTime datum = (DateTime)puvodni;
            switch (v.posun)
            {
                case Posun.Day:
                    return datum.AddDays(v.num);
                case Posun.Month:
                    return datum.AddMonths((int)v.num);
                case Posun.Year:
                    return datum.AddYears((int)v.num);
                default:
                    return puvodni;
            }
        }
    }
}

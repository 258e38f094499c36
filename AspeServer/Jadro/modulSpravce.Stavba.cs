using System;
using System.Data;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Nastavení stavby (r_zakazky_var) a to, co jejich vypnutí maže: zatřídění položek dodatků
    /// do kategorií (r_polozky_dod_kateg_dod), do skupin ZBV (r_polozky_dod_skupiny_dod, popisy
    /// r_dodatky_popis_skupin) a skupin SZ (r_polozky_dod_skupiny_dod_SZ), aktivity položek
    /// (r_polozky.aktivita), stav a fáze ZP a FA. Položky dodatků stavby jsou ty, jejichž položka
    /// rozpočtu (r_polozky) patří k variantě; dodatky varianty jsou uzly typu 17 pod jejím uzlem
    /// (typ 11) v r_strom.
    /// </summary>
    public partial class modulSpravce
    {
        private const string PolozkyDodStavby =
            "select d.kod from r_polozky_dod d inner join r_polozky p on p.kod = d.k_polozka where p.k_varianta = @kodVar";

        private const string DodatkyStavby =
            "declare @k_rstrom int; select top 1 @k_rstrom = kod from r_strom where k_typ_uzlu = 11 and k_vety = @kodVar; ";

        private static SqlParameter[] ParametrVarianty(int kodVar)
        {
            return new SqlParameter[] { new SqlParameter("@kodVar", kodVar) };
        }

        /// <summary>Příznak varianty; chybějící varianta nebo NULL je false.</summary>
        private bool PriznakVarianty(string sloupec, int kodVar)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu("select " + sloupec + " from r_zakazky_var where kod = @kodVar", ParametrVarianty(kodVar));
            return o != null && o != DBNull.Value && Convert.ToBoolean(o);
        }

        private bool Existuje(string dotaz, int kodVar)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz, ParametrVarianty(kodVar));
            return o != null && o != DBNull.Value && Convert.ToInt32(o) > 0;
        }

        #region Příznaky stavby

        public bool sledovatStavZP(int kodVar)
        {
            return PriznakVarianty("sledovat_stav_zp", kodVar);
        }

        public bool pouzivatZmenyStavby(int kodVar)
        {
            return PriznakVarianty("pouzivat_zmeny_stavby", kodVar);
        }

        public bool kategorizacePolozekDodatku(int kodVar)
        {
            return PriznakVarianty("pouzivat_kateg_dod", kodVar);
        }

        public bool skupinyZBV(int kodVar)
        {
            return PriznakVarianty("pouzivat_skupiny_dod", kodVar);
        }

        public bool skupinyZBVSZ(int kodVar)
        {
            return PriznakVarianty("SZ_pouzivat_skupiny_dod", kodVar);
        }

        #endregion

        #region Kategorie dodatků

        public bool existujiNaStavbeZatridenePolDod(int kodVar)
        {
            return Existuje("select count(*) from r_polozky_dod_kateg_dod where k_polozka_dod in (" + PolozkyDodStavby + ")", kodVar);
        }

        /// <summary>Smaže zatřídění položek dodatků stavby do kategorií i jejich párování méněprací.</summary>
        public void SmazVsechnyZatrideniPolDoKategoriiStavby(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "delete from r_polozky_dod_kateg_dod_meneprace where k_polozka_dod_kateg_dod in (select kod from r_polozky_dod_kateg_dod where k_polozka_dod in (" + PolozkyDodStavby + ")) " +
                "or k_polozka_dod_meneprace in (select kod from r_polozky_dod_kateg_dod where k_polozka_dod in (" + PolozkyDodStavby + ")); " +
                "delete from r_polozky_dod_kateg_dod where k_polozka_dod in (" + PolozkyDodStavby + ")",
                ParametrVarianty(kodVar));
        }

        #endregion

        #region Skupiny ZBV

        /// <summary>
        /// Co na stavbě ubude vypnutím skupin ZBV: 0 nic, 1 popisy skupin dodatků, 2 zatřídění
        /// položek do skupin, 3 obojí.
        /// </summary>
        public int existujiNaStavbeSkupinyZBV(int kodVar)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(DodatkyStavby +
                "select case when exists (select ps.kod from r_dodatky_popis_skupin ps inner join uf_Nasledniky(@k_rstrom, 17) n on n.k_vety = ps.k_dodatek) then 1 else 0 end " +
                "+ case when exists (select s.kod from r_polozky_dod_skupiny_dod s where s.k_polozka_dod in (" + PolozkyDodStavby + ")) then 2 else 0 end",
                ParametrVarianty(kodVar));
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>Smaže zatřídění položek dodatků stavby do skupin ZBV, jejich vazby a popisy skupin dodatků.</summary>
        public void SmazVsechnyZatrideniPolDoSkupinyZBVStavby(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu(DodatkyStavby +
                "delete from r_polozky_dod_skupiny_dod_vazba where k_polozka_dod_skupiny_dod_viceprace in (select kod from r_polozky_dod_skupiny_dod where k_polozka_dod in (" + PolozkyDodStavby + ")) " +
                "or k_polozka_dod_skupiny_dod_meneprace in (select kod from r_polozky_dod_skupiny_dod where k_polozka_dod in (" + PolozkyDodStavby + ")); " +
                "delete from r_polozky_dod_skupiny_dod where k_polozka_dod in (" + PolozkyDodStavby + "); " +
                "delete from r_dodatky_popis_skupin where k_dodatek in (select k_vety from uf_Nasledniky(@k_rstrom, 17))",
                ParametrVarianty(kodVar));
        }

        public bool existujiNaStavbeSkupinyZBVSZ(int kodVar)
        {
            return Existuje("select count(*) from r_polozky_dod_skupiny_dod_SZ where k_polozka_dod in (" + PolozkyDodStavby + ")", kodVar);
        }

        public void SmazVsechnyZatrideniPolDoSkupinyZBVStavbySZ(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("delete from r_polozky_dod_skupiny_dod_SZ where k_polozka_dod in (" + PolozkyDodStavby + ")",
                ParametrVarianty(kodVar));
        }

        #endregion

        #region Aktivity položek (financování CEF)

        public bool existujiAktivityNaPolozkachVar(int kodVar)
        {
            return Existuje("select count(*) from r_polozky where k_varianta = @kodVar and aktivita is not null", kodVar);
        }

        public void SmazVsechnyAktivityNaPolozkach(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update r_polozky set aktivita = null where k_varianta = @kodVar", ParametrVarianty(kodVar));
        }

        /// <summary>Nejvyšší aktivita použitá na položkách varianty; -1, když žádná není.</summary>
        public int VratNejvyssiHodnotuAktivity(int kodVar)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu("select max(aktivita) from r_polozky where k_varianta = @kodVar", ParametrVarianty(kodVar));
            return o == null || o == DBNull.Value ? -1 : Convert.ToInt32(o);
        }

        #endregion

        #region Zjišťovací protokoly a faktury

        /// <summary>Zruší stav schválení ZP stavby (jako ZmenStavZP se stavem 0, komentář zůstává).</summary>
        public void SmazInformaceOStavuZP(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update z_zjist_prot set teldarel_schvaleno = null, datum_neschvaleno = null, datum_schvaleno = null where k_varianta = @kodVar",
                ParametrVarianty(kodVar));
        }

        /// <summary>Zruší fázi (typ_teldarel_faze_ZP) u ZP a FA stavby, když stavba přestane čerpat z fondů EU.</summary>
        public void SmazFazeZPaFA(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update z_zjist_prot set typ_teldarel_faze_ZP = null where k_varianta = @kodVar; " +
                "update f_faktury set typ_teldarel_faze_ZP = null where k_varianta = @kodVar",
                ParametrVarianty(kodVar));
        }

        /// <summary>Má stavba zjišťovací protokoly nebo další varianty?</summary>
        public bool existujiNaStavbeZPNeboVar(int kodVar)
        {
            return Existuje(
                "select count(*) from r_zakazky_var v where v.k_zakazka = (select k_zakazka from r_zakazky_var where kod = @kodVar) " +
                "and (v.kod <> @kodVar or exists (select z.kod from z_zjist_prot z where z.k_varianta = v.kod))",
                kodVar);
        }

        #endregion
    }
}

using System;
using System.Data.SqlClient;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Nastavení harmonogramu varianty v r_zakazky_var (sloupce, které přenáší import a export
    /// rozpočtu): typ_hgm_uroven je úroveň zobrazení Ganttu, typ_stav_hgm fáze harmonogramu
    /// (0 plán, 1 realizace "As built"). Výsledek nese chybu v ExceptionInfo.
    /// </summary>
    public partial class modulHarmonogram
    {
        private const byte FazeRealizace = 1;

        public Result_HGM Set_HGM_TypZobrazeni(int k_rstrom_var, int k_var, byte zobrazeni)
        {
            return ProvedNastaveni("update r_zakazky_var set typ_hgm_uroven = @zobrazeni where kod = @k_var", new SqlParameter[] {
                new SqlParameter("@zobrazeni", (int)zobrazeni),
                new SqlParameter("@k_var", k_var) });
        }

        /// <summary>
        /// Přepne fázi harmonogramu. Při přechodu do realizace se zahájení a dokončení varianty,
        /// objektů, stavebních dílů a činností (a datum milníků) zapíší jako plánované, aby je
        /// realizace mohla porovnávat s plánem (ZahajeniPuv, DokonceniPuv).
        /// </summary>
        public Result_HGM Set_HGM_Faze(int k_rstrom_var, byte faze)
        {
            string prikaz = "declare @k_var int; select @k_var = k_vety from r_strom where kod = @k_rstrom; ";
            if (faze == FazeRealizace)
            {
                prikaz +=
                    "if isnull((select typ_stav_hgm from r_zakazky_var where kod = @k_var), 0) <> @faze begin " +
                    "update r_zakazky_var set zahajeni_plan = zahajeni, dokonceni_plan = dokonceni where kod = @k_var; " +
                    "update t set zahajeni_plan = t.zahajeni, dokonceni_plan = t.dokonceni from r_etapy_var t inner join dbo.uf_Nasledniky(@k_rstrom, 12) n on t.kod = n.k_vety; " +
                    "update t set zahajeni_plan = t.zahajeni, dokonceni_plan = t.dokonceni from r_stav_dily t inner join dbo.uf_Nasledniky(@k_rstrom, 14) n on t.kod = n.k_vety; " +
                    "update t set zahajeni_plan = t.zahajeni, dokonceni_plan = t.dokonceni from hgm_cinnosti t inner join dbo.uf_Nasledniky(@k_rstrom, 43) n on t.kod = n.k_vety; " +
                    "update t set datum_plan = t.datum from r_milniky t inner join dbo.uf_Nasledniky(@k_rstrom, 26) n on t.kod = n.k_vety; " +
                    "end; ";
            }
            prikaz += "update r_zakazky_var set typ_stav_hgm = @faze where kod = @k_var";
            return ProvedNastaveni(prikaz, new SqlParameter[] {
                new SqlParameter("@k_rstrom", k_rstrom_var),
                new SqlParameter("@faze", (int)faze) });
        }

        private static Result_HGM ProvedNastaveni(string prikaz, SqlParameter[] par)
        {
            Result_HGM vysledek = new Result_HGM();
            Tabulky.ZacniTransakci();
            try
            {
                Tabulky.ProvedPrikazVracejiciHodnotu(prikaz, par);
                Tabulky.PotvrdTransakci();
                vysledek.Uspech = true;
            }
            catch (Exception ex)
            {
                Tabulky.ZrusTransakci();
                vysledek.ExceptionInfo = ex.Message;
            }
            return vysledek;
        }
    }
}

/*
 * Provides the harmonogram module's database access. It lists the activities of a variant, reads
 * and saves Gantt settings, stamps a variant's update date and turns the holiday table into DTOs,
 * all through parameterized SQL run by the shared table manager. Activities, sections and
 * calculation items are returned as interface objects, looked up through AspeVratInterface by node
 * type and code. Each call reads the manager through the Tabulky property at the moment it runs.
 * When settings are saved, their code decides between an update and an insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul harmonogramu, jak ho vytváří správce (AspeHarmonogram) a vrací klientovi
    /// (VratModulHarmonogram). Činnosti, úseky a položky kalkulace otevírá přes AspeVratInterface;
    /// nastavení Ganttu (barvy, rozbalené uzly) čte a ukládá v tabulce hgm_nastaveni (sloupce jako
    /// GanttNastaveni: kod, k_uzivatel, k_varianta, nastaveni, razitko).
    /// Data Ganttu a jejich uložení (modulHarmonogram.Gantt, .Ulozeni), finanční plán a jeho verze
    /// (.FinPlan), hledání v číselníku přerušení (.Preruseni) a převod XC4 (.XC4) jsou v dalších
    /// částech třídy.
    /// </summary>
    public partial class modulHarmonogram : Modul, IModulHarmonogram
    {
        /// <summary>
        /// This name is concatenated into every settings statement, so changing it here moves all
        /// reads and writes together.
        /// </summary>
        private const string TabulkaNastaveni = "hgm_nastaveni";

        public modulHarmonogram() : base(MODULY.HARMONOGRAM)
        {
        }

        private static SpravceTabulek Tabulky
        {
            get { return modulAspeServer.modulAspeSpravce.AspeTabulky; }
        }

        public DataSet SeznamCinnosti(int k_varianta, int k_predchudce)
        {
            // A negative k_predchudce selects the top-level activities, whose k_predchudce is
            // null. The parameter is still passed, but that query text does not use it. For
            // example, -1 returns the root activities and 5 returns the children of activity 5.
            string prikaz = k_predchudce < 0
                ? "select * from p_cinnosti where k_varianta = @k_varianta and k_predchudce is null"
                : "select * from p_cinnosti where k_varianta = @k_varianta and k_predchudce = @k_predchudce";
            return Tabulky.ProvedPrikazVracejiciData(prikaz, new SqlParameter[] {
                new SqlParameter("@k_varianta", k_varianta),
                new SqlParameter("@k_predchudce", k_predchudce) });
        }

        public ICinnost VratCinnost(int kod)
        {
            return (ICinnost)AspeVratInterface.VratIPrvek(TYP_UZLU.cinnost, kod);
        }

        public IUsek VratUsek(int kod)
        {
            return (IUsek)AspeVratInterface.VratIPrvek(TYP_UZLU.usek, kod);
        }

        public IPolozkaKalkulace VratPolozku(int kod)
        {
            return (IPolozkaKalkulace)AspeVratInterface.VratIPrvek(TYP_UZLU.polozkaKalkulace, kod);
        }

        /// <summary>
        /// Nastavení Ganttu uživatele: k_varianta -1 jsou nastavení bez varianty (barvy typů).
        /// </summary>
        public List<GanttNastaveni> GetGanttSetting(int k_varianta)
        {
            // A negative k_varianta matches rows whose variant is null. There is no user filter,
            // so settings rows of every user come back.
            string prikaz = "select kod, k_uzivatel, k_varianta, nastaveni, razitko from " + TabulkaNastaveni +
                (k_varianta < 0 ? " where k_varianta is null" : " where k_varianta = @k_varianta");
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(prikaz, new SqlParameter[] { new SqlParameter("@k_varianta", k_varianta) });
            List<GanttNastaveni> vysledek = new List<GanttNastaveni>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                vysledek.Add(new GanttNastaveni
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    K_uzivatel = dr["k_uzivatel"] == DBNull.Value ? (int?)null : Convert.ToInt32(dr["k_uzivatel"]),
                    K_varianta = dr["k_varianta"] == DBNull.Value ? (int?)null : Convert.ToInt32(dr["k_varianta"]),
                    Nastaveni = dr["nastaveni"] as string,
                    Razitko = dr["razitko"] as byte[]
                });
            }
            return vysledek;
        }

        public void UlozHGMNastaveni(GanttNastaveni nastaveni, int k_uzivatel)
        {
            // Saves under the variant already held by the settings object.
            UlozHGMNastaveni(nastaveni, k_uzivatel, nastaveni.K_varianta);
        }

        public void UlozHGMNastaveni(GanttNastaveni nastaveni, int k_uzivatel, int? zaVar)
        {
            // A null variant or null settings text is sent as DBNull, so the column is stored as
            // NULL. The user comes from the argument, not from nastaveni.K_uzivatel.
            SqlParameter[] par = new SqlParameter[] {
                new SqlParameter("@kod", nastaveni.Kod),
                new SqlParameter("@k_uzivatel", k_uzivatel),
                new SqlParameter("@k_varianta", (object)zaVar ?? DBNull.Value),
                new SqlParameter("@nastaveni", (object)nastaveni.Nastaveni ?? DBNull.Value) };
            // A code above zero updates the existing row. Zero or below inserts a new row, and the
            // value the call returns is ignored, so nastaveni.Kod keeps its old value. Razitko is
            // never written by either statement.
            if (nastaveni.Kod > 0)
                Tabulky.ProvedPrikazVracejiciHodnotu("update " + TabulkaNastaveni + " set k_uzivatel = @k_uzivatel, k_varianta = @k_varianta, nastaveni = @nastaveni where kod = @kod", par);
            else
                Tabulky.ProvedPrikazVracejiciHodnotu("insert into " + TabulkaNastaveni + " (k_uzivatel, k_varianta, nastaveni) values (@k_uzivatel, @k_varianta, @nastaveni)", par);
        }

        public void Set_Varianta_DatumAktualizace(int kodVariany, DateTime? datum)
        {
            // A null datum clears the variant's update date.
            Tabulky.ProvedPrikazVracejiciHodnotu("update r_zakazky_var set datum_aktualizace = @datum where kod = @kod", new SqlParameter[] {
                new SqlParameter("@datum", (object)datum ?? DBNull.Value),
                new SqlParameter("@kod", kodVariany) });
        }

        public List<Ciselnik_Svatky_Dto> VratCiselnikSvatku()
        {
            DataSet ds = Tabulky.VratDataTabulky("c_svatky", new string[] { "*" });
            List<Ciselnik_Svatky_Dto> vysledek = new List<Ciselnik_Svatky_Dto>();
            foreach (DataRow dr in ds.Tables[0].Rows)
                vysledek.Add(SvatekZRadku(dr));
            return vysledek;
        }

        private static Ciselnik_Svatky_Dto SvatekZRadku(DataRow dr)
        {
            // Trvani falls back to 1 when the column is missing or null. The other optional fields
            // stay null.
            return new Ciselnik_Svatky_Dto
            {
                Kod = Convert.ToInt32(dr["kod"]),
                Znacka = HodnotaSloupce(dr, "znacka") as string,
                Nazev = HodnotaSloupce(dr, "nazev") as string,
                Den = CeleCislo(HodnotaSloupce(dr, "den")),
                Mesic = CeleCislo(HodnotaSloupce(dr, "mesic")),
                Rok = CeleCislo(HodnotaSloupce(dr, "rok")),
                Trvani = CeleCislo(HodnotaSloupce(dr, "trvani")) ?? 1
            };
        }

        private static object HodnotaSloupce(DataRow dr, string sloupec)
        {
            // A column absent from the loaded table reads as DBNull, so older table layouts yield
            // null fields instead of throwing.
            return dr.Table.Columns.Contains(sloupec) ? dr[sloupec] : DBNull.Value;
        }

        private static int? CeleCislo(object hodnota)
        {
            // Both null and DBNull give null, and anything else is converted. For example,
            // DBNull.Value gives null and a boxed 12 gives 12.
            return hodnota == null || hodnota == DBNull.Value ? (int?)null : Convert.ToInt32(hodnota);
        }
    }
}

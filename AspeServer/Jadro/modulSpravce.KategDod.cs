using System;
using System.Data;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Kontroly číselníku kategorií dodatků (c_kateg_dod, jak ho edituje ucCisKategDod) a značek
    /// číselníku Isprofond (c_isprofond).
    /// </summary>
    public partial class modulSpravce
    {
        /// <summary>Má už jiná kategorie (kod různý od kod; nová věta posílá -1) tuto značku?</summary>
        public bool existujeZnackaNoveKategDod(string znacka, int kod)
        {
            return ExistujeZnacka("c_kateg_dod", znacka, kod);
        }

        public bool existujeZnackaNovyIsprofond(string znacka, int kod)
        {
            return ExistujeZnacka("c_isprofond", znacka, kod);
        }

        private bool ExistujeZnacka(string tabulka, string znacka, int kod)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select count(*) from " + tabulka + " where rtrim(ltrim(znacka)) = @znacka and kod <> @kod",
                new SqlParameter[] { new SqlParameter("@znacka", (znacka ?? string.Empty).Trim()), new SqlParameter("@kod", kod) });
            return Convert.ToInt32(o) > 0;
        }

        /// <summary>Kategorii lze smazat, jen když do ní není zatříděna žádná položka dodatku ani JRBU.</summary>
        public bool LzeMazatKategDod(int kod)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select (select count(*) from r_polozky_dod_kateg_dod where k_kateg_dod = @kod) + (select count(*) from r_polozky_jrbu where k_kategorie = @kod)",
                new SqlParameter[] { new SqlParameter("@kod", kod) });
            return Convert.ToInt32(o) == 0;
        }

        /// <summary>
        /// Jsou položky dodatků zatříděny do kategorie méněprací? Pak nelze příznak méněpráce
        /// přesunout na jinou kategorii ani ho zrušit.
        /// </summary>
        public bool ExistujeZatridenaMeneprace()
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select count(*) from r_polozky_dod_kateg_dod d inner join c_kateg_dod k on k.kod = d.k_kateg_dod where k.meneprace = 1",
                new SqlParameter[0]);
            return Convert.ToInt32(o) > 0;
        }

        /// <summary>
        /// Výchozí akce 1 a 2 a příznak méněpráce smí mít jen jedna kategorie: u ostatních kategorií
        /// (kod různý od kod) se zaškrtnuté příznaky zruší.
        /// </summary>
        public void SmazVychoziAkceKategDod(bool akce1, bool akce2, bool meneprace, int kod)
        {
            if (akce1)
                AspeTabulky.ProvedPrikazVracejiciHodnotu("update c_kateg_dod set vychozi_akce1 = 0 where kod <> @kod and vychozi_akce1 = 1",
                    new SqlParameter[] { new SqlParameter("@kod", kod) });
            if (akce2)
                AspeTabulky.ProvedPrikazVracejiciHodnotu("update c_kateg_dod set vychozi_akce2 = 0 where kod <> @kod and vychozi_akce2 = 1",
                    new SqlParameter[] { new SqlParameter("@kod", kod) });
            if (meneprace)
                AspeTabulky.ProvedPrikazVracejiciHodnotu("update c_kateg_dod set meneprace = 0 where kod <> @kod and meneprace = 1",
                    new SqlParameter[] { new SqlParameter("@kod", kod) });
        }

        /// <summary>
        /// Nabídka priorit akce 1 (první tabulka) a akce 2 (druhá tabulka) pro kategorii kod: 0 (bez
        /// priority) a čísla 1 až počet kategorií, která nemá jiná kategorie.
        /// </summary>
        public DataSet VratNabidkuPrioritKategDod(int kod)
        {
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(
                "select count(*) from c_kateg_dod; " +
                "select isnull(priorita_akce1, 0) from c_kateg_dod where kod <> @kod; " +
                "select isnull(priorita_akce2, 0) from c_kateg_dod where kod <> @kod",
                new SqlParameter[] { new SqlParameter("@kod", kod) });
            int pocet = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            if (kod < 0)
                pocet++;
            DataSet nabidka = new DataSet();
            nabidka.Tables.Add(NabidkaPriorit("priority_akce1", pocet, ds.Tables[1]));
            nabidka.Tables.Add(NabidkaPriorit("priority_akce2", pocet, ds.Tables[2]));
            return nabidka;
        }

        private static DataTable NabidkaPriorit(string nazev, int pocet, DataTable obsazene)
        {
            DataTable dt = new DataTable(nazev);
            dt.Columns.Add("priorita", typeof(int));
            for (int i = 0; i <= pocet; i++)
            {
                bool obsazena = false;
                if (i > 0)
                    foreach (DataRow dr in obsazene.Rows)
                        if (Convert.ToInt32(dr[0]) == i)
                            obsazena = true;
                if (!obsazena)
                    dt.Rows.Add(i);
            }
            return dt;
        }
    }
}

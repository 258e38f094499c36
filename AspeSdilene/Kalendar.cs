using System;
using System.Collections.Generic;
using System.Data;

namespace AspeSdilene
{
    /// <summary>
    /// Kalendar pracovnich dni pro terminy harmonogramu. Volne jsou soboty a nedele, pokud
    /// nastaveni (tabulka r_kalendar: datum, typ_dne) nerekne jinak: typ_dne nenulovy znamena
    /// pracovni den, nulovy volny den (svatek).
    /// </summary>
    [Serializable]
    public class Kalendar
    {
        private static Kalendar _instance;
        private readonly Dictionary<DateTime, bool> _pracovniDny = new Dictionary<DateTime, bool>();

        /// <summary>
        /// Kalendar procesu (na klientu kalendar prave otevrene varianty).
        /// </summary>
        public static Kalendar Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Kalendar();
                return _instance;
            }
        }

        public void NastavSvatkyVikendy(DataTable dt)
        {
            NastavSvatkyVikendy(dt, true);
        }

        /// <summary>
        /// Nastavi vyjimky kalendare z tabulky se sloupci datum a typ_dne. S vymazatPuvodni se
        /// nejprve zahodi drive nastavene vyjimky; tabulka null nastavi jen vychozi tyden.
        /// </summary>
        public void NastavSvatkyVikendy(DataTable dt, bool vymazatPuvodni)
        {
            if (vymazatPuvodni)
                _pracovniDny.Clear();
            if (dt == null || !dt.Columns.Contains("datum"))
                return;
            string sloupecTypu = dt.Columns.Contains("typ_dne") ? "typ_dne" : (dt.Columns.Contains("pracovni") ? "pracovni" : null);
            foreach (DataRow r in dt.Rows)
            {
                if (r.RowState == DataRowState.Deleted || r["datum"] == DBNull.Value)
                    continue;
                bool pracovni = sloupecTypu != null && r[sloupecTypu] != DBNull.Value && Convert.ToInt32(r[sloupecTypu]) != 0;
                _pracovniDny[OrezDatum(Convert.ToDateTime(r["datum"]))] = pracovni;
            }
        }

        /// <summary>
        /// Datum bez casove slozky.
        /// </summary>
        public DateTime OrezDatum(DateTime datum)
        {
            return datum.Date;
        }

        public bool JeVolnyDen(DateTime datum)
        {
            bool pracovni;
            if (_pracovniDny.TryGetValue(datum.Date, out pracovni))
                return !pracovni;
            return datum.DayOfWeek == DayOfWeek.Saturday || datum.DayOfWeek == DayOfWeek.Sunday;
        }

        /// <summary>
        /// Pocet pracovnich dni od zahajeni do dokonceni vcetne obou dnu; 0, kdyz dokonceni
        /// predchazi zahajeni.
        /// </summary>
        public int PocetPracovnichDni(DateTime zahajeni, DateTime dokonceni)
        {
            int pocet = 0;
            for (DateTime d = zahajeni.Date; d <= dokonceni.Date; d = d.AddDays(1))
            {
                if (!JeVolnyDen(d))
                    pocet++;
            }
            return pocet;
        }

        /// <summary>
        /// Pocet pracovnich dni, o ktere se posunulo zahajeni z puvodni na novou hodnotu
        /// (zaporny pri posunu dozadu).
        /// </summary>
        public int PocetPracovnichDniMeziZahajenimi(DateTime puvodni, DateTime nove)
        {
            if (nove.Date >= puvodni.Date)
                return PocetPracovnichDni(puvodni, nove.AddDays(-1));
            return -PocetPracovnichDni(nove, puvodni.AddDays(-1));
        }

        /// <summary>
        /// Pocet pracovnich dni, o ktere se posunulo dokonceni z puvodni na novou hodnotu
        /// (zaporny pri posunu dozadu).
        /// </summary>
        public int PocetPracovnichDniMeziDokoncenimi(DateTime puvodni, DateTime nove)
        {
            if (nove.Date >= puvodni.Date)
                return PocetPracovnichDni(puvodni.AddDays(1), nove);
            return -PocetPracovnichDni(nove.AddDays(1), puvodni);
        }

        /// <summary>
        /// Dokonceni cinnosti, ktera zacina v zahajeni a trva pocetDni pracovnich dni.
        /// Zacina-li v volny den, prvni pracovni den je az ten nasledujici.
        /// </summary>
        public DateTime VratDokonceni(DateTime zahajeni, int pocetDni)
        {
            return PracovniDen(zahajeni, pocetDni, 1);
        }

        /// <summary>
        /// Zahajeni cinnosti, ktera konci v dokonceni a trva pocetDni pracovnich dni.
        /// </summary>
        public DateTime VratZahajeni(DateTime dokonceni, int pocetDni)
        {
            return PracovniDen(dokonceni, pocetDni, -1);
        }

        /// <summary>
        /// pocetDni-ty pracovni den od dne od vcetne, krokem +1 (dopredu) nebo -1 (dozadu).
        /// </summary>
        private DateTime PracovniDen(DateTime od, int pocetDni, int krok)
        {
            DateTime d = od.Date;
            if (pocetDni <= 0)
                return d;
            int zbyva = pocetDni;
            while (true)
            {
                if (!JeVolnyDen(d))
                {
                    zbyva--;
                    if (zbyva == 0)
                        return d;
                }
                d = d.AddDays(krok);
            }
        }
    }
}

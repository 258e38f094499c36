/*
 * Holds the keys, decimal places, amount and earliest date of one amendment, converting loosely
 * typed values, for example from data-row cells, through Convert and falling back to fixed
 * defaults whenever a conversion throws.
 */
using System;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
    public class Dodatek
    {
        public int k_etapa;
        public int k_dodatek;

        public int pocet_des_mist;
        public decimal castka;

        public DateTime minDate;

        /// <summary>
        /// Each field is converted in its own try block, so one bad value falls back alone while
        /// the others still convert: keys become -1, the decimal-place count becomes 2, the amount
        /// becomes 0, and minDate takes the _minDate argument.
        /// </summary>
        public Dodatek(object k_etapa, object k_dodatek, object pocetDesMist, object castka, object minDate, DateTime _minDate)
        {
            try
            {
                this.k_etapa = Convert.ToInt32(k_etapa);
            }
            catch
            {
                this.k_etapa = -1;
            }

            try
            {
                this.k_dodatek = Convert.ToInt32(k_dodatek);
            }
            catch
            {
                this.k_dodatek = -1;
            }

            try
            {
                pocet_des_mist = Convert.ToInt32(pocetDesMist);
            }
            catch
            {
                pocet_des_mist = 2;
            }

            try
            {
                this.castka = Convert.ToDecimal(castka);
            }
            catch
            {
                this.castka = 0;
            }

            try
            {
                this.minDate = Convert.ToDateTime(minDate);
            }
            catch
            {
                this.minDate = _minDate;
            }
        }
    }
}

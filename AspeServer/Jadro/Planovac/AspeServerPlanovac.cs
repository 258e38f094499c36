using System;
using System.Data;

namespace AspeServer.Jadro.Planovac
{
    /// <summary>
    /// Hourly scheduler that starts the management reports according to the single row of
    /// g_planovac with typ_akce 0.
    /// </summary>
    public class aspeServerPlanovac
    {
        private modulAspeServer _ASPEserver;
        public aspeServerPlanovac(modulAspeServer _ASPEserver)
        {
            System.Timers.Timer CasoOvac = new System.Timers.Timer();
            CasoOvac.Elapsed += new System.Timers.ElapsedEventHandler(DisplayTimeEvent);
            // Set the Interval to 1 second (1000 milliseconds).
            CasoOvac.Interval = 1000;
            // The first check runs one second after start. The handler then switches the interval
            // to one hour.
            CasoOvac.Start();
            this._ASPEserver = _ASPEserver;
        }

        private void DisplayTimeEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            System.Timers.Timer t = source as System.Timers.Timer;
            t.Interval = 1000.0 * 60.0 * 60.0; // 1 hodina
            DateTime actD = new DateTime();
            actD = System.DateTime.Now;
            // Removes the milliseconds from the current time.
            actD = new DateTime(actD.Year, actD.Month, actD.Day, actD.Hour, actD.Minute, actD.Second);

            DataSet dsPlanovac = AspeServer.AspeSettings.AspeConfigTabulky.ProvedPrikazVracejiciData("SELECT frekvence, CONVERT(smalldatetime, cas, 104) FROM g_planovac WHERE typ_akce = 0");

            // With no schedule row, a row is created with daily frequency and the current time,
            // and the reports run at once.
            if (dsPlanovac.Tables[0].Rows.Count == 0)
            {
                // The time is written as month.day.year hour:minute:second, for example 3.7.2015
                // 14:5:9.
                string datumInsert = actD.Month.ToString() + "." + actD.Day.ToString() + "." + actD.Year.ToString() + " " + actD.Hour.ToString() + ":" + actD.Minute.ToString() + ":" + actD.Second.ToString();
                AspeServer.AspeSettings.AspeConfigTabulky.ProvedObecnyPrikaz("INSERT INTO g_planovac (typ_akce, frekvence, cas) VALUES (0, 0, '" + datumInsert + "')", "g_planovac");

                new modulManazerskeVystupy(this._ASPEserver);
                return;
            }
            if (spustitPlan(dsPlanovac.Tables[0], actD))
            {
                string datumInsert = actD.Month.ToString() + "." + actD.Day.ToString() + "." + actD.Year.ToString() + " " + actD.Hour.ToString() + ":" + actD.Minute.ToString() + ":" + actD.Second.ToString();
                // The UPDATE sets cas only in the row with typ_akce 0.
                AspeServer.AspeSettings.AspeConfigTabulky.ProvedObecnyPrikaz("UPDATE g_planovac SET cas = CAST('" + datumInsert + "' as smalldatetime) WHERE typ_akce = 0", "g_planovac");

                new modulManazerskeVystupy(this._ASPEserver);
                return;
            }
        }

        /// <summary>
        /// pokusi se otestovat, jestli se spustit plan ma ci nema podle toho
        /// kdy byl naposledy spusten a podle frekvence spusteni - zda je casove
        /// na hodiky
        /// </summary>
        /// <param name="dtPlanovac"></param>
        /// <param name="aktDatum">systemový čas</param>
        /// <returns>true => spustit => bude seZD manazerske vypisy</returns>
        private bool spustitPlan(DataTable dtPlanovac, DateTime aktDatum)
        {
            int nFrekvence = 0;
            int.TryParse(dtPlanovac.Rows[0][0].ToString(), out nFrekvence);

            DateTime dPlanov = (DateTime)dtPlanovac.Rows[0][1];

            switch (nFrekvence)
            {
                case 0: // den
                    dPlanov = dPlanov.AddDays(1);
                    break;
                case 1: // tyden
                    dPlanov = dPlanov.AddDays(7);
                    break;
                case 2: // mesic
                    dPlanov = dPlanov.AddMonths(1);
                    break;
            }

            // Both times are cut to whole hours. With a last run at 10.1. 14:20 and daily
            // frequency, the plan is due from 11.1. 14:00 on.
            DateTime planDatum = new DateTime(dPlanov.Year, dPlanov.Month, dPlanov.Day, dPlanov.Hour, 0, 0);
            DateTime actDato = new DateTime(aktDatum.Year, aktDatum.Month, aktDatum.Day, aktDatum.Hour, 0, 0);

            if (planDatum <= actDato)
            {
                return true;
            }
            return false;
        }
    }
}

using System;

namespace AspeServer.Jadro
{
    public class DodatekPolozkyZP : xgrid
    {
        /// <summary>
        /// Zero until the caller sets KodZP.
        /// </summary>
        private int kodZP = 0;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="configName">Název konfiguračního souboru</param>
        public DodatekPolozkyZP(string configName)
            : base(configName)
        { }

        /// <summary>
        /// Číslo projektové variantyZakázkového pohledu
        /// </summary>
        public int KodZP
        {
            get { return kodZP; }
            set { kodZP = value; }
        }

        /// <summary>
        /// Přidá hodnotu parametrů do XML konfigurace gridu z pozice jeho místa volání.
        /// </summary>
        /// <param name="konfig">XML konfigurace gridu</param>
        /// <returns>XML konfigurace gridu s doplněnými parametry</returns>
        protected override string DoplnXMLKonfiguraciParametry(string konfig)
        {
            // kodZP fills placeholder {0} of the configuration; literal braces in konfig must be
            // doubled or String.Format throws.
            konfig = String.Format(konfig, kodZP);
            return konfig;
        }
    }
}

using System;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Dialog se seznamem uhrazenych faktur VELNEVIO z viceprací nebo ze změnového listu.
    /// </summary>
    public class UhrazeneFakturyVELNEVIOXgrid : xgrid
    {
        /// <summary>
        /// Zero until the caller sets KodVarianty, and that zero is then written into the grid
        /// configuration.
        /// </summary>
        private int kodVarianty = 0;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="configName">Název konfiguračního souboru</param>
        public UhrazeneFakturyVELNEVIOXgrid(string configName)
            : base(configName)
        { }

        /// <summary>
        /// Číslo projektové varianty
        /// </summary>
        public int KodVarianty
        {
            get { return kodVarianty; }
            set { kodVarianty = value; }
        }

        /// <summary>
        /// Přidá hodnotu parametrů do XML konfigurace gridu z pozice jeho místa volání.
        /// </summary>
        /// <param name="konfig">XML konfigurace gridu</param>
        /// <returns>XML konfigurace gridu s doplněnými parametry</returns>
        protected override string DoplnXMLKonfiguraciParametry(string konfig)
        {
            // The variant code fills placeholder {0} in the configuration; any other braces in
            // konfig would make String.Format throw or misread them.
            konfig = String.Format(konfig, kodVarianty);
            return konfig;
        }
    }
}

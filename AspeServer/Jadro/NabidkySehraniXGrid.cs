using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System;

namespace AspeServer.Jadro
{
    /// <summary>
    /// služby pro interaktivní grid pro skladbu e-katalogu podle nabídky šéfdodavatele
    /// </summary>
    public class NabidkySehraniXGrid : xgrid
    {
        /// <summary>
        /// Value substituted for the {0} placeholder in the grid configuration text; stays 0 until
        /// KodVarianty is set.
        /// </summary>
        private int kodVarianty;
        /// <summary>
        /// inicializace gridu
        /// </summary>
        /// <param name="configName">konfigurace gridu</param>
        public NabidkySehraniXGrid(string configName) : base(configName)
        {
        }
        public int KodVarianty
        {
            get { return this.kodVarianty; }
            set { this.kodVarianty = value; }
        }
        protected override string DoplnXMLKonfiguraciParametry(string konfig)
        {
            // The configuration is a composite format string, so any literal braces in it must be
            // doubled or String.Format throws FormatException.
            konfig = String.Format(konfig, this.kodVarianty);
            return konfig;
        }
    }
}

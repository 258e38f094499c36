/*
 * Grid whose XML configuration text is a format string; DoplnXMLKonfiguraciParametry puts the
 * value set through KodRStrom into its {0} placeholder.
 */
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class DodatkyNOXGrid : xgrid, IXGridDodatky
    {
        private int kRStrom;

        public DodatkyNOXGrid(string configName)
            : base(configName)
        {
        }

        public int KodRStrom
        {
            get { return kRStrom; }
            set { kRStrom = value; }
        }

        protected override string DoplnXMLKonfiguraciParametry(string konfig)
        {
            // A placeholder above {0} in konfig makes string.Format throw FormatException.
            konfig = string.Format(konfig, kRStrom);

            return konfig;
        }
    }
}

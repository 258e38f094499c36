/*
 * Grid whose XML configuration text is a format string filled from two settable codes, with KStrom
 * going into {0} and KJRBU into {1}.
 */
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class JRBUkategPolGrid : xgrid, IXGridJRBUkategPol
    {
        private int k_strom;
        private int k_jrbu;

        public JRBUkategPolGrid(string configName)
            : base(configName)
        {
        }

        public int KStrom
        {
            get { return k_strom; }
            set { k_strom = value; }
        }

        public int KJRBU
        {
            get { return k_jrbu; }
            set { k_jrbu = value; }
        }

        protected override string DoplnXMLKonfiguraciParametry(string konfig)
        {
            // The argument order fixes the mapping; e.g. KStrom 4 and KJRBU 9 turn "s={0};j={1}"
            // into "s=4;j=9".
            konfig = string.Format(konfig, k_strom, k_jrbu);

            return konfig;
        }
    }
}

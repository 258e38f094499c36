using System;

namespace AspeClient.Harmonogram.Controls
{
    /// <summary>
    /// Reports the row, date and edge zone under the mouse over the chart.
    /// </summary>
    public class MouseMoveEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to -1 when the mouse is over no row.
        /// </summary>
        private int _line = -1;
        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }

        private DateTime _datum;
        public DateTime Datum
        {
            get { return _datum; }
            set { _datum = value; }
        }


        /// <summary>
        /// Values are fixed at 0, 1 and 2; NIC is the default when MouseHit is never set.
        /// </summary>
        public enum HIT
        {
            NIC = 0, //mimo veskerou moznou mys je v prostoru plochy, avsak neni na okraji okna ani na zachytu tahnuti zahl. strany
            LEVY_OKRAJ = 1, //mys je na zachytu tahnuti leve strany zahl. (pocatku zobr. oblasti)
            PRAVY_OKRAJ = 2, //mys je na zachytu tahnuti prave strany zahl. (konce zobr. oblasti)
        }
        private HIT _hit;
        public HIT MouseHit
        {
            get { return _hit; }
            set { _hit = value; }
        }
    }
}

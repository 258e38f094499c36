using AspeServer.Interface;

namespace AspeServer.Jadro.PS
{
    /// <summary>
    /// Node of the schedule plan, wrapping one schedule element together with two offsets.
    /// </summary>
    public class UzelPaN
    {
        IPrvekHarmonogram _prvekH;
        int _deltaA;
        int _deltaB;
        bool _pouzit;   // urcuje, zda prvnek uzlu se pouzije pro planování nebo nebude. Zda-li má stát za hranou při startu

        /// <summary>
        /// A new node starts with Pouzit false and both offsets at zero.
        /// </summary>
        public UzelPaN(IPrvekHarmonogram prvekH)
        {
            _prvekH = prvekH;
            _pouzit = false;
        }

        /// <summary>
        /// Metoda ktera vraci prvek harmonogramu
        /// </summary>
        public IPrvekHarmonogram PrvekH
        {
            get { return _prvekH; }
        }

        public bool Pouzit
        {
            get { return _pouzit; }
            set { _pouzit = value; }
        }

        public int DeltaA
        {
            get { return _deltaA; }
            set { _deltaA = value; }
        }

        public int DeltaB
        {
            get { return _deltaB; }
            set { _deltaB = value; }
        }
    }
}

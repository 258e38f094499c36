namespace AspeClient
{
    /// <summary>
    /// Vnitřní hodnoty sestav. Napsáno podle volajících (ChangeRecordReport, MenuTisk.ProvedeniTisku).
    /// </summary>
    public static class InterniPromenne
    {
        public static class Reporty
        {
            /// <summary>
            /// Typ_sestavy evidenčního listu změny stavby (3.6.19): MenuTisk.ProvedeniTisku tiskne přílohu N s Typ_sestavy = N
            /// (příloha 9 jako 15, 16, 17 nebo 18 podle DleSOD a skupin), ChangeRecordReport podle něj volí rozvržení.
            /// </summary>
            public enum EviListTyp
            {
                ZmenoveLsit = 1,
                Prilohy3 = 3,
                Prilohy4 = 4,
                Prilohy5 = 5,
                Prilohy6 = 6,
                Prilohy7 = 7,
                Prilohy8 = 8,
                Prilohy15 = 15,
                Prilohy16 = 16,
                Prilohy17 = 17,
                Prilohy18 = 18,
                // příloha 18 tištěná se změnovým listem (ChangeRecordReport ji řadí k ZmenoveLsit); MenuTisk ji nezadává
                Prilohy18_ = 19
            }
        }
    }
}

using System;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Menu číselníků: po změně číselníku ohlásí událostí ObsluhaUdalostRefreshPoCiselniku, že se
    /// má běžící modul obnovit (hlavní okno na ni volá Refresh běžícího modulu).
    /// </summary>
    public class ClassCisMenu
    {
        /// <summary>
        /// Argumenty obnovy po změně číselníku: který číselník se změnil.
        /// </summary>
        public class ArgumentyUdalostiRefreshPoCiselniku : EventArgs
        {
            private readonly TypCiselnika m_Ciselnik;

            public ArgumentyUdalostiRefreshPoCiselniku(TypCiselnika ciselnik)
            {
                this.m_Ciselnik = ciselnik;
            }

            public TypCiselnika Ciselnik
            {
                get { return this.m_Ciselnik; }
            }
        }

        public delegate void UdalostRefreshPoCiselniku(object zdroj, ArgumentyUdalostiRefreshPoCiselniku e);

        public event UdalostRefreshPoCiselniku ObsluhaUdalostRefreshPoCiselniku;
    }
}

using System;

using AspeServer.Interface;
using AspeSdilene;

namespace AspeClient.Tools
{
    /// <summary>
    /// RF Singleton pro spuštění tisku v hlavní aplikaci
    /// </summary>
    public sealed class Tisk
    {
        static Tisk()
        {
        }

        /// <summary>
        /// The constructor is private, so the class only offers static members.
        /// </summary>
        private Tisk()
        {
        }

        public delegate void TiskRequestHandler( object sender, TiskEventArgs e );

        /// <summary>
        /// Událost pro spuštění tisku. Odchytává ji modul spravce v MAIN Aplikaci
        /// </summary>
        public static event TiskRequestHandler TiskRequest;

        private static void FireTiskRequest( TiskEventArgs args )
        {
            // With no subscriber, the request is silently dropped and nothing prints.
            if( TiskRequest != null )
            {
                // The sender is always null, so handlers must rely only on the event arguments.
                TiskRequest( null, args );
            }
        }

        /// <summary>
        /// Funkce pro tisk. Metoda konkrétního modulu zavolá tuto funkci pro tisk. Pakliže si MAIN APLIKACE vytvoří handler na tuto událost,
        /// je mu v argumentu předán TYP_SESTAVY a PARAMETRY.
        /// </summary>
        /// <param name="sestava"></param>
        /// <param name="vstup"></param>
        public static void Tiskni( TISK_TYP_SESTAVY sestava, params object[] vstup )
        {
            FireTiskRequest( new TiskEventArgs( sestava, vstup ) );
        }

        /// <summary>
        /// Funkce pro tisk. Metoda konkrétního modulu zavolá tuto funkci pro tisk. Pakliže si MAIN APLIKACE vytvoří handler na tuto událost,
        /// je mu v argumentu předán TYP_SESTAVY a Interface IPrvek, což je prvek na strukturním panelu.
        /// </summary>
        /// <param name="sestava"></param>
        /// <param name="akt_prvek"></param>
        public static void Tiskni( TISK_TYP_SESTAVY sestava, IPrvek akt_prvek )
        {
            // An IPrvek argument picks this overload over the params one. Only Prvek is filled,
            // and Parametry stays null.
            FireTiskRequest( new TiskEventArgs( sestava, akt_prvek ) );
        }

        public class TiskEventArgs : EventArgs
        {
            private TISK_TYP_SESTAVY _typ;
            private IPrvek _akt_prvek;
            private object[] _param;

            /// <summary>
            /// Typ sestavy
            /// </summary>
            public TISK_TYP_SESTAVY TypSestavy
            {
                get { return _typ; }
            }
            
            /// <summary>
            /// Akt. Prvek
            /// </summary>
            public IPrvek Prvek
            {
                get { return _akt_prvek; }
            }

            /// <summary>
            /// Parametry
            /// </summary>
            public object[] Parametry
            {
                get { return _param; }
            }   

            /// <summary>
            /// Konstruktor čisté tiskové události.
            /// </summary>
            /// <param name="typSestavy">Typ sestavy</param>
            /// <param name="aktPrvek">Akt. prvek</param>
            public TiskEventArgs( TISK_TYP_SESTAVY typSestavy, IPrvek aktPrvek )
            {
                this._typ = typSestavy;
                this._akt_prvek = aktPrvek;
            }

            /// <summary>
            /// Vlastní tisková událost
            /// </summary>
            /// <param name="typSestavy"></param>
            /// <param name="vstup"></param>
            public TiskEventArgs( TISK_TYP_SESTAVY typSestavy, params object[] vstup )
            {
                this._typ = typSestavy;
                // Only Parametry is set here, so Prvek is null for requests made with plain
                // parameters.
                this._param = vstup;
            }
        }
    }
}

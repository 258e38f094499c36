/*
 * Binds a p_useky kod to the USEK node type through Base; instances come only from the static
 * Create, since the constructor is private.
 */
using AspeSdilene;

using AspeServer.Interface;


namespace AspeServer.Jadro
{
    public class Usek:Base,IUsek
    {
        #region konstanty a vnitrni promenne

        private const string TAB = "p_useky";

        #endregion

        #region konstruktory tridy

        private Usek(int kod_useku)
            : base(kod_useku, TAB,AspeSdilene.Enums.TYP_UZLU.USEK)
        {

        }



        #endregion

        #region staticke metody

        public static Usek Create(int kod_useku)
        {
            
            return new Usek(kod_useku);
        }


        #endregion


    }
}

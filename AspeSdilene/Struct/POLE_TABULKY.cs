/*
 * Serializable pair of strings, jmeno and alias, set together by the constructor.
 */
using System;

namespace AspeSdilene.Struct
{
    [Serializable]
    public struct POLE_TABULKY
    {
        public string jmeno;
        public string alias;
        public POLE_TABULKY(string jmeno, string alias)
        {
            this.jmeno = jmeno;
            this.alias = alias;
        }
    }
}

/*
 * Serializable pair of strings, pole_tabulky_hlavni and pole_tabulky_odkazovane, both set by the
 * constructor and both null in a default instance.
 */
using System;

namespace AspeSdilene.Struct
{
    [Serializable]
    public struct VAZBA_TABULEK
    {
        public string pole_tabulky_hlavni;
        public string pole_tabulky_odkazovane;
        public VAZBA_TABULEK(string pole_tabulky_hlavni, string pole_tabulky_odkazovane)
        {
            this.pole_tabulky_hlavni = pole_tabulky_hlavni;
            this.pole_tabulky_odkazovane = pole_tabulky_odkazovane;
        }
    }
}

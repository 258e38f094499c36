/*
 * Serializable value type grouping a VOLBY_EXPORTU8 value ve with three boolean switches,
 * bez_rozpadu, bez_koeficientu and zafixovat_OC; the constructor fills all four, and a default
 * instance leaves every switch false.
 */
using System;

namespace AspeSdilene.Struct
{
    [Serializable]
    public struct KONFIGURACE_EXPORTU8
    {
        public VOLBY_EXPORTU8 ve;
        public bool bez_rozpadu;
        public bool bez_koeficientu; // full version 1.1.0
        public bool zafixovat_OC; // full version 1.1.0

        public KONFIGURACE_EXPORTU8(VOLBY_EXPORTU8 ve, bool bez_rozpadu, bool bez_koeficientu, bool zafixovat_OC)
        {
            this.ve = ve;
            this.bez_rozpadu = bez_rozpadu;
            this.bez_koeficientu = bez_koeficientu;
            this.zafixovat_OC = zafixovat_OC;
        }
    }
}

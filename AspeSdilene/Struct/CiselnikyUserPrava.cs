/*
 * Serializable value type bundling four boolean permission flags, Mazani, NovaVeta, Zapis and
 * Zobrazovat, which the constructor sets together; a default instance has every flag false.
 */
using System;

namespace AspeSdilene.Struct
{
    [Serializable]
    public struct CiselnikyUserPrava            // 4.2.5
    {
        public Boolean   Mazani;
        public Boolean   NovaVeta;
        public Boolean   Zapis;
        public Boolean   Zobrazovat;
        public CiselnikyUserPrava(Boolean Mazani, Boolean NovaVeta, Boolean Zapis, Boolean Zobrazovat)
        {
            this.Mazani = Mazani;
            this.NovaVeta = NovaVeta;
            this.Zapis = Zapis;
            this.Zobrazovat = Zobrazovat;
        }
    }
}

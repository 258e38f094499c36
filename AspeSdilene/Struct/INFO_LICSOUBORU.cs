/*
 * Serializable struct of three Boolean flags, a DateTime and a NameValueCollection; nc is null by
 * default.
 */
using System;

namespace AspeSdilene.Struct
{
    [Serializable()]
    public struct INFO_LICSOUBORU
    {
        public System.Boolean LicencePlatna;
        public System.Boolean VerzePlatna;
        public System.DateTime VyprseniPlatnosti;
        public System.Boolean VarovatVyprseni;
        public System.Collections.Specialized.NameValueCollection nc;
    }

}

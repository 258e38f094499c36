/*
 * Holds string keys for login state, login, logout, server version and the direct-start error. The
 * last two keys differ from their field names.
 */
using System.Windows.Forms;

namespace AspeClient.Tools
{
    public struct STRINGS
    {
        public static string strNeprihlasen = "strNeprihlasen";
        public static string strOdhlasit = "strOdhlasit";
        public static string strPrihlasenyUzivatel = "strPrihlasenyUzivatel";
        public static string strPrihlasit = "strPrihlasit";
        public static string strVerzeServeru = "strVerzeServeru";
        public static string strClientNelzeSpustitPrimo = "strErrorClientRun";
        public static string strClientNelzeSpustitPrimo_caption = "strErrorClientRunTitle";
    }
}

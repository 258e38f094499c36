/*
 * Declares a three-value sort status enum, nested in a class whose constructor does nothing.
 */
namespace ZalveLio.Interface
{
    public class shared
    {
        public shared()
        { }

        #region enumy
        /// <summary>
        /// Explicit values keep the numbers 0, 1 and 2 fixed if members are reordered.
        /// </summary>
        public enum SortStatus {
            SS_NESETRIDENO = 0,     //nic
            SS_VZESTUPNE   = 1,     //vzestupne
            SS_SESTUPNE    = 2      //sestupne
        }
        #endregion
    }
}

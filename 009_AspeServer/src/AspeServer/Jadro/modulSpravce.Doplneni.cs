using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Členy správce, které rozhraní ImodulSpravce a volající žádají a které v dílech třídy
    /// chyběly: příznaky zákazníků (jako ostatní příznaky z registru) a práce s g_param.
    /// </summary>
    public partial class modulSpravce
    {
        public bool PVL
        {
            get { return ReadDralaraRegs("PVL"); }
        }

        public bool OHL
        {
            get { return ReadDralaraRegs("OHL"); }
        }

        public bool IBR
        {
            get { return ReadDralaraRegs("IBR"); }
        }

        public bool PELDARIATS
        {
            get { return ReadDralaraRegs("PELDARIATS"); }
        }

        /// <summary>
        /// Vrací zadaná pole tabulky g_param.
        /// </summary>
        public DataSet VratHodnotyZGparam(string[] pole)
        {
            return AspeTabulky.VratDataTabulky("g_param", pole);
        }

        /// <summary>
        /// Uloží změněné věty g_param (DataSet ve tvaru, jak ho vrací VratGParam).
        /// </summary>
        public void AktualizujGParam(DataSet g_param)
        {
            AspeTabulky.AktualizujVety(g_param);
        }
    }
}

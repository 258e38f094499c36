using System.Data;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Členy správce, které rozhraní ImodulSpravce a volající žádají a které v dílech třídy
    /// chyběly: příznaky zákazníků (jako ostatní příznaky z registru), práce s g_param, role
    /// uživatele a gridy správy uživatelů.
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
        /// Existuje věta daného typu uzlu s kódem v databázi firmy.
        /// </summary>
        public bool VetaExistujeVDB(int kod, TYP_UZLU typ)
        {
            return AspeTabulky.VetaExistujeVDB(kod, typ);
        }

        /// <summary>
        /// Role přihlášeného uživatele v této firmě.
        /// </summary>
        public string[] RoleAktualnihoUzivatele
        {
            get { return _uzivatele.RoleUzivatele(KodAktualnihoUzivatele, _id_firmy); }
        }

        /// <summary>
        /// Seznam přihlášení z Windows (grid pojmenovaný jako jeho třída, jako FirmsXGrid).
        /// </summary>
        public Ixgrid GetWinUsersIXGrid()
        {
            return new WinUsersXGrid("WinUsersXGrid");
        }

        /// <summary>
        /// Seznam šablon práv.
        /// </summary>
        public Ixgrid GetRightTemplateIXGrid()
        {
            return new RightTemplXGrid("RightTemplXGrid");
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

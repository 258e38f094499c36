using System.Data;
using Microsoft.Win32;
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
        /// Nastavení LDAP pro ověření uživatelů z domény: hodnoty LDAPPath, PropertyName, UIDName
        /// a ReferalChasing ve stejném klíči registru jako příznaky zákazníků. Chybějící hodnota
        /// je prázdný řetězec.
        /// </summary>
        public void VratLDAPNastaveni(out string LDAPPath, out string PropertyName, out string UIDName, out string ReferalChasing)
        {
            LDAPPath = CtiNastaveniRegistru("LDAPPath");
            PropertyName = CtiNastaveniRegistru("PropertyName");
            UIDName = CtiNastaveniRegistru("UIDName");
            ReferalChasing = CtiNastaveniRegistru("ReferalChasing");
        }

        private static string CtiNastaveniRegistru(string nazev)
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"Software\Contoso\ASPE", false))
                {
                    object o = rk == null ? null : rk.GetValue(nazev);
                    return o == null ? string.Empty : o.ToString();
                }
            }
            catch (System.Security.SecurityException)
            {
                return string.Empty;
            }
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

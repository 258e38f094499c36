/*
 * Serializable login data whose constructor picks the authentication kind. The three-argument form
 * sets AuthenticationType.SQL with name, password and ClientGuid. The one-argument form sets
 * AuthenticationType.Windows with the account name and an empty password.
 */
using AspeSdilene.Enums;
using System;

namespace AspeSdilene.Struct
{
    [Serializable]
    public class LoginInfo
    {
        private string jmeno;
        private string heslo;
        private string clientGuid;
        private AuthenticationType auth_type;

        public LoginInfo(string jmeno, string heslo, string clientGuid)
        {
            auth_type = AuthenticationType.SQL;
            Jmeno = jmeno; Heslo = heslo;
            ClientGuid = clientGuid;
        }

        /// <summary>
        /// ClientGuid stays null here, and every property can still be set later, so AuthType may
        /// end up not matching the constructor that was used.
        /// </summary>
        public LoginInfo(string ucet)
        {
            auth_type = AuthenticationType.Windows;
            Jmeno = ucet; Heslo = "";
        }

        public AuthenticationType AuthType
        {
            get { return auth_type; }
            set { auth_type = value; }
        }

        public string Jmeno
        {
            get { return jmeno; }
            set { jmeno = value; }
        }

        public string Heslo
        {
            get { return heslo; }
            set { heslo = value; }
        }

        public string ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }

    }

}

using System;
using AspeClient.Tools.Resources;
using AspeSdilene.Enums;

namespace AspeClient.Tools
{
    /// <summary>
    /// Struktura pro ukládání údajů o přihlášení
    /// </summary>
    [Serializable()]
    public class LoginInfo
    {
        /// <summary>
        /// Every string field starts as "" rather than null, so callers reading Jmeno or Heslo on a
        /// fresh instance get an empty string.
        /// </summary>
        private string _jmeno = "";
        private string _heslo = "";
        private bool _pamatovat_heslo = false;
        private bool _zmenit_heslo = false;        
        private AuthenticationType _auth_type = AuthenticationType.None;
        /// <summary>
        /// -1 marks that no company has been chosen yet.
        /// </summary>
        private int _id_firmy = -1;
        /// <summary>
        /// This field is left out of binary serialization, so after deserializing,
        /// JmenoVybraneFirmy is null rather than "" until it is set again.
        /// </summary>
        [NonSerialized()]
        private string _jmeno_firmy = "";
        /// <summary>
        /// Unlike the company name, the client code is serialized with the rest of the login.
        /// </summary>
        private string _client_guid = "";   // jednoznačný kód klienta

        public LoginInfo()
        {}

        /// <summary>
        /// Uživatelské jméno
        /// </summary>
        public string Jmeno
        {
            get { return _jmeno; }
            set { _jmeno = value; }
        }

        /// <summary>
        /// Heslo
        /// </summary>
        public string Heslo
        {
            get { return _heslo; }
            set { _heslo = value; }
        }

        /// <summary>
        /// Info jestli pamatovat heslo
        /// </summary>
        public bool PamatovatHeslo
        {
            get { return _pamatovat_heslo; }
            set { _pamatovat_heslo = value; }
        }

        /// <summary>
        /// info-true, musí si zadat nové heslo
        /// </summary>
        public bool ZmenitHeslo
        {
            get { return _zmenit_heslo; }
            set { _zmenit_heslo = value; }
        }

        /// <summary>
        /// Info o autentifikaci
        /// </summary>
        public AuthenticationType AuthType
        {
            get { return _auth_type; }
            set { _auth_type = value; }
        }

        /// <summary>
        /// Id firmy
        /// </summary>
        public int IDVybraneFirmy
        {
            get { return _id_firmy; }
            set { _id_firmy = value; }
        }

        public string JmenoVybraneFirmy
        {
            get { return _jmeno_firmy; }
            set { _jmeno_firmy = value; }
        }

        /// <summary>
        /// This value is kept per login, separate from SdileneObjekty.ClientGuid, which nothing
        /// shown here copies it into.
        /// </summary>
        public string ClientGuid
        {
            get { return _client_guid; }
            set { _client_guid = value; }
        }
    }
}

/*
 * Two serializable holders that can travel in the remoting logical call context. Because both
 * implement ILogicalThreadAffinative, an instance placed in CallContext flows along with calls.
 * PrincipalStorage carries a mandatory IPrincipal, and AspeStorage carries Kod, ID_firmy and
 * ClientGuid.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;

namespace AspeSdilene
{
    /// obal principalu
    [Serializable]
    public class PrincipalStorage : ILogicalThreadAffinative
    {
        private IPrincipal _principal;
        /// <summary>
        /// Rejects null, so Principal never returns null; the exception text comes from the
        /// StringResource lookup.
        /// </summary>
        public PrincipalStorage(IPrincipal principal)
        {
            if (principal == null)
            {
                throw new ArgumentNullException("principal", AspeSdilene.StringResource.GetString("strNoNullParameter"));
            }
            _principal = principal;

        }
        public IPrincipal Principal { get { return _principal; } }
    }

    [Serializable]
    public class AspeStorage : ILogicalThreadAffinative
    {
        private int _kod;
        public int Kod
        {
            get { return _kod; }
            set { _kod = value; }
        }

        private int _id_firmy;
        public int ID_firmy
        {
            get { return _id_firmy; }
            set { _id_firmy = value; }
        }

        private string _clientGuid;
        public string ClientGuid
        {
            get { return _clientGuid; }
            set { _clientGuid = value; }
        }

        public AspeStorage()
        {
        }
    }


}

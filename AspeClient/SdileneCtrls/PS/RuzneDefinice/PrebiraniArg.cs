/*
 * Carries the details of a node-selection step to event handlers, which can cancel it through the
 * inherited Cancel flag, replace the code array and report an error text. All other values are
 * fixed by the constructor.
 */
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.PS.RuzneDefinice
{
    public class PrebiraniArg : System.ComponentModel.CancelEventArgs
    {
        private int _kodDZ;

        private int[] _kod;

        private AspeSdilene.Enums.TYP_UZLU _typ;

        private int _cenovaUroven;

        private PrebiraniAkce _akce;

        public int KodDZ { get { return _kodDZ; } }
        /// <summary>
        /// Only Kod among the inputs has a setter. The constructor keeps the caller's array
        /// reference, so edits show through both.
        /// </summary>
        public int[] Kod { get { return _kod; } set { _kod = value; } }
        public AspeSdilene.Enums.TYP_UZLU Typ { get { return _typ; } }
        public int CenovaUroven { get { return _cenovaUroven; } }

        /// <summary>
        /// Co chce uzivatel provest v okne vyberu uzlu
        /// </summary>
        public PrebiraniAkce Akce { get { return _akce; } }

        public string Chyba { get { return _chyba; } set { _chyba = value; } }
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string _chyba = "";

        public PrebiraniArg(int kodDZ, int[] kod, TYP_UZLU typ, int cenovaUroven, PrebiraniAkce akce)
        {
            _kodDZ = kodDZ;
            _kod = kod;
            _typ = typ;
            _cenovaUroven = cenovaUroven;
            _akce = akce;

        }
    }

}

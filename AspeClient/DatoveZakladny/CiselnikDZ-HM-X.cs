using System.Windows.Forms;
using AspeClient.DatoveZakladny.komponenty;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using SOLTATRO.FieldWorks.Common.Controls;

namespace AspeClient.DatoveZakladny
{
	public partial class CiselnikDZ : AspeBaseForm
    {
    }

    /// <summary>
    /// Popis filtrovacího atributu hmoty
    /// (Je společný pro CiselnikDZ a FormDZ.)
    /// </summary>
    public class atributyValue
    {
        /// <summary>
        /// 0 is a number, 1 is text and 2 is a combo. Any other value is ignored by the filter.
        /// </summary>
        public byte typ_atributu;
        public string k_hmoty_VTA_str;
        /// <summary>
        /// kod is the attribute key used to keep entered values across rebuilds.
        /// </summary>
        public int kod;

        public atributyValue(byte Typ_atributu, string K_hmoty_VTA_str, int Kod)
        {
            typ_atributu = Typ_atributu;
            k_hmoty_VTA_str = K_hmoty_VTA_str;
            kod = Kod;
        }
    }

    /// <summary>
    /// Údaje uzlu ve stromu struktury hmot
    /// (Je společný pro CiselnikDZ a FormDZ; FormDZ k němu přidává příznaky isStavDataSync a isURS.)
    /// </summary>
    public class stNodAgr
    {
        /// <summary>
        /// kod is the node's key. It is passed to the server as the parent when the node's
        /// children are loaded.
        /// </summary>
        public int kod;
        public int kodPredch;
        /// <summary>
        /// indexPozice is the dotted path of the node, such as "1.4.2". It is sent as a tree
        /// filter and compared when marks are searched.
        /// </summary>
        public string indexPozice;
        public string nazev;
        public string popis;
        public _typUzlu typ;
        /// <summary>
        /// kodDz is the DZ the node belongs to. It stays 0 when the six-argument constructor is
        /// used.
        /// </summary>
        public int kodDz;

        public stNodAgr(int vkod, int vkodpredch, string vnazev, string vpopis, string vindexpozice, _typUzlu vtyp)
        {
            kodPredch = vkodpredch;
            kod = vkod;
            indexPozice = vindexpozice;
            nazev = vnazev;
            popis = vpopis;
            typ = vtyp;
        }

        public stNodAgr(int vkod, int vkodpredch, string vnazev, string vpopis, string vindexpozice, _typUzlu vtyp, int vkodDz)
        {
            kodPredch = vkodpredch;
            kod = vkod;
            indexPozice = vindexpozice;
            nazev = vnazev;
            popis = vpopis;
            typ = vtyp;
            kodDz = vkodDz;
        }
        /// <summary>
        /// isStavDataSync marks a node of a database synchronised from StavData; isURS one of an
        /// URS database. Both are handed on to the node's children.
        /// </summary>
        public bool isStavDataSync;
        public bool isURS;

        public stNodAgr(int vkod, int vkodpredch, string vnazev, string vpopis, string vindexpozice, _typUzlu vtyp, bool vIsStavDataSync, bool vIsURS)
            : this(vkod, vkodpredch, vnazev, vpopis, vindexpozice, vtyp)
        {
            isStavDataSync = vIsStavDataSync;
            isURS = vIsURS;
        }

        public stNodAgr(int vkod, int vkodpredch, string vnazev, string vpopis, string vindexpozice, _typUzlu vtyp, int vkodDz, bool vIsStavDataSync, bool vIsURS)
            : this(vkod, vkodpredch, vnazev, vpopis, vindexpozice, vtyp, vkodDz)
        {
            isStavDataSync = vIsStavDataSync;
            isURS = vIsURS;
        }
    }

}

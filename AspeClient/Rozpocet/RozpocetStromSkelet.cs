using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Kostra stromu rozpočtu varianty pro výběr cíle (kopie zjišťovacích protokolů a faktur, 028 KopieZP/KopieFA):
    /// kořen je varianta, pod ní objekty (etapy) a jejich podobjekty; Tag uzlu je Uzel (kód, kód r_strom, předchůdce, typ).
    /// Napsáno podle volajících: VytvorStrom(varianta, uroven), _ZobrazeniBezSD, jinak TreeView.
    /// </summary>
    public class RozpocetStromSkelet : TreeView
    {
        /// <summary>
        /// Varianta se zobrazuje bez stavebních dílů (vyšší agregace)
        /// </summary>
        public bool _ZobrazeniBezSD { get; private set; }

        public RozpocetStromSkelet()
        {
            HideSelection = false;
        }

        /// <summary>
        /// Postaví strom varianty do úrovně uroven (objekty: TYP_UZLU.ETAPA)
        /// </summary>
        public void VytvorStrom(IVarianta varianta, TYP_UZLU uroven)
        {
            IRstrom v = (IRstrom)varianta;
            _ZobrazeniBezSD = SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(v.KodVety);
            BeginUpdate();
            try
            {
                Nodes.Clear();
                TreeNode koren = Nodes.Add(v.VratPopisUzlu());
                koren.Tag = new Uzel(v.KodVety, v.KodRStrom, v.KodPredchudceRStrom, TYP_UZLU.VARIANTA);
                PridejNasledniky(koren, v, uroven);
                koren.Expand();
            }
            finally
            {
                EndUpdate();
            }
        }

        private static void PridejNasledniky(TreeNode rodic, IRstrom prvek, TYP_UZLU uroven)
        {
            IIterator it = ((IPrvek)prvek).CreateChildIterator(uroven);
            for (int i = 0; i < it.Count; i++)
            {
                IRstrom naslednik = it[i] as IRstrom;
                if (naslednik == null) continue;
                TreeNode uzel = rodic.Nodes.Add(naslednik.VratPopisUzlu());
                uzel.Tag = new Uzel(naslednik.KodVety, naslednik.KodRStrom, naslednik.KodPredchudceRStrom, uroven);
                PridejNasledniky(uzel, naslednik, uroven);
            }
        }
    }
}

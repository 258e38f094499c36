using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;

namespace AspeClient.zalozkaParametry.obecne
{
    /// <summary>
    /// Uzel stromu objektů (etap) varianty v parametrech sestav: Kod (= K_vety) je k_kod objektu.
    /// V žádném souboru nebyl; napsáno z volajících (ucKontrolaPolozek, ucChybejiciPolozky, ucHistorie_cerpani, ucVyrobniKalkulace).
    /// </summary>
    public class NODEETAPA : TreeNode
    {
        public int Kod;
        public int K_predch;

        public NODEETAPA(int kod, int kPredch, string text) : base(text)
        {
            Kod = kod;
            K_predch = kPredch;
        }

        public int K_vety { get { return Kod; } }
    }

    /// <summary>
    /// Strom objektů varianty se zaškrtávátky, ze kterého si parametrický panel sestavy bere vybrané objekty.
    /// V žádném souboru nebyl; napsáno z volajících (ucSouhrnyRozpocet, ucRozpocetSELDARO_f5, ucRekapSD_SELDARO_f6).
    /// Objekty vrací server (ImodulRealizace.VratObjektyVarianty: k_kod, k_predch, znacka, nazev).
    /// </summary>
    public class ucStromObjektu : UserControl
    {
        public delegate void CheckChanged();
        /// <summary>Po každé změně zaškrtnutí uzlu.</summary>
        public event CheckChanged OnCheckChanged;

        protected TreeView treeView;
        private bool _zmenaZKodu;

        public ucStromObjektu()
        {
            treeView = new TreeView();
            treeView.CheckBoxes = true;
            treeView.Dock = DockStyle.Fill;
            treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
            Controls.Add(treeView);
        }

        /// <summary>Načte objekty varianty ze serveru a postaví z nich strom.</summary>
        public void MyInit(int kodVarianty)
        {
            DataSet ds = SdileneObjekty.ModulASPESpravce.VratModulRealizace().VratObjektyVarianty(kodVarianty);
            NaplnStrom(ds.Tables[0]);
        }

        /// <summary>Postaví strom z tabulky objektů (k_kod, k_predch, znacka, nazev); objekt, jehož předchůdce v tabulce není, je kořenový.</summary>
        public void NaplnStrom(DataTable objekty)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            Hashtable uzly = new Hashtable();
            foreach (DataRow dr in objekty.Rows)
            {
                int kod = Convert.ToInt32(dr["k_kod"]);
                int predch = dr["k_predch"] == DBNull.Value ? 0 : Convert.ToInt32(dr["k_predch"]);
                uzly[kod] = new NODEETAPA(kod, predch, dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
            }
            foreach (DataRow dr in objekty.Rows)
            {
                NODEETAPA uzel = (NODEETAPA)uzly[Convert.ToInt32(dr["k_kod"])];
                NODEETAPA rodic = uzly[uzel.K_predch] as NODEETAPA;
                if (rodic != null) rodic.Nodes.Add(uzel);
                else treeView.Nodes.Add(uzel);
            }
            treeView.ExpandAll();
            treeView.EndUpdate();
        }

        /// <summary>Zaškrtnuté objekty (NODEETAPA) v pořadí stromu.</summary>
        public ArrayList GetCheckedObjects()
        {
            ArrayList al = new ArrayList();
            Sbirej(treeView.Nodes, al, false);
            return al;
        }

        /// <summary>Zaškrtnuté objekty a všechny objekty pod nimi.</summary>
        public ArrayList GetAllCheckedObjects()
        {
            ArrayList al = new ArrayList();
            Sbirej(treeView.Nodes, al, true);
            return al;
        }

        /// <summary>Zaškrtne uzel objektu s daným kódem (a rozbalí cestu k němu).</summary>
        public void Zaskrtni(int kod)
        {
            NODEETAPA uzel = Najdi(treeView.Nodes, kod);
            if (uzel == null) return;
            _zmenaZKodu = true;
            uzel.Checked = true;
            _zmenaZKodu = false;
            uzel.EnsureVisible();
        }

        private static NODEETAPA Najdi(TreeNodeCollection uzly, int kod)
        {
            foreach (TreeNode tn in uzly)
            {
                NODEETAPA n = tn as NODEETAPA;
                if (n != null && n.Kod == kod) return n;
                NODEETAPA v = Najdi(tn.Nodes, kod);
                if (v != null) return v;
            }
            return null;
        }

        private static void Sbirej(TreeNodeCollection uzly, ArrayList al, bool sPotomky)
        {
            foreach (TreeNode tn in uzly)
            {
                if (tn.Checked && tn is NODEETAPA)
                {
                    al.Add(tn);
                    if (sPotomky) { VsechnyPod(tn.Nodes, al); continue; }
                }
                Sbirej(tn.Nodes, al, sPotomky);
            }
        }

        private static void VsechnyPod(TreeNodeCollection uzly, ArrayList al)
        {
            foreach (TreeNode tn in uzly)
            {
                if (tn is NODEETAPA) al.Add(tn);
                VsechnyPod(tn.Nodes, al);
            }
        }

        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!_zmenaZKodu && OnCheckChanged != null) OnCheckChanged();
        }
    }

    /// <summary>
    /// Strom objektů novější podoby: navíc lze předvybrat objekt (etapu), ze které se sestava tiskne.
    /// V žádném souboru nebyl; napsáno z volajících (ucHistorie_cerpani, ucHistorie_Cerpani_XLS, ucVyrobniKalkulace, ucKontrolaPolozek, ucChybejiciPolozky).
    /// </summary>
    public class ucStromObjektuNew : ucStromObjektu
    {
        /// <summary>Načte objekty varianty a zaškrtne objekt etapa.</summary>
        public void MyInit(int kodVarianty, AspeServer.Interface.IEtapa etapa)
        {
            MyInit(kodVarianty);
            if (etapa != null) Zaskrtni(((AspeServer.Interface.IRstrom)etapa).KodVety);
        }
    }
}

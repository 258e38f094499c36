using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulRealizace.Dodatky;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulZBV
{
    /// <summary>
    /// Synchronizovaný seznam modulu ZBV: řádek na každý uzel viditelný ve stromu (od TopNode, VisibleCount uzlů),
    /// data dává IVarianta.vratDataProSynchroZBV (kódy a typy uzlů, dodatek vybraného uzlu). Strom ho obnovuje
    /// po skrolování a výběru (aktualizujGrid) a vybírá řádek s pořadím uzlu (modulZBVControl.nastavSelectSynchro).
    /// Napsáno podle volajících (stromZBV; jinde ve stromu není).
    /// </summary>
    public class SynchroSeznamZBV : UserControl
    {
        private readonly modulZBVControl hlavni;
        private readonly DataGridView grid = new DataGridView();

        public SynchroSeznamZBV(modulZBVControl hlavni)
        {
            this.hlavni = hlavni;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            Controls.Add(grid);
        }

        /// <summary>Načte řádky k uzlům, které strom právě ukazuje.</summary>
        public void aktualizujGrid()
        {
            ArrayList kody = new ArrayList();
            ArrayList typy = new ArrayList();
            TreeView strom = hlavni.stromZBV1.Strom;
            TreeNode uzel = strom.TopNode;
            for (int i = 0; i < strom.VisibleCount && uzel != null; i++, uzel = uzel.NextVisibleNode)
            {
                int[] kod = KodATyp(uzel);
                kody.Add(kod[0]);
                typy.Add(kod[1]);
            }
            DataSet ds = hlavni.Varianta.vratDataProSynchroZBV(kody, typy, KodDodatku(strom.SelectedNode));
            grid.DataSource = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>Vybere řádek s daným pořadím (mimo rozsah nic).</summary>
        public void VyberRadek(int index)
        {
            if (index < 0 || index >= grid.Rows.Count)
                return;
            grid.ClearSelection();
            grid.Rows[index].Selected = true;
        }

        /// <summary>Kód (k_vety) a typ uzlu podle jeho jmenovky; uzel bez ní -1 a 0.</summary>
        public static int[] KodATyp(TreeNode uzel)
        {
            if (uzel.Tag is Znacka)
                return new[] { (uzel.Tag as Znacka)._Kod, (int)(uzel.Tag as Znacka)._Typ };
            if (uzel.Tag is Rozpocet.Uzel)
                return new[] { (uzel.Tag as Rozpocet.Uzel).Kod, (int)(uzel.Tag as Rozpocet.Uzel).TypUzlu };
            return new[] { -1, 0 };
        }

        /// <summary>Kód dodatku, pod nímž (nebo jímž) je uzel; jinak -1.</summary>
        public static int KodDodatku(TreeNode uzel)
        {
            for (TreeNode n = uzel; n != null; n = n.Parent)
            {
                int[] k = KodATyp(n);
                if (k[1] == (int)NodeType.DODATEK)
                    return k[0];
            }
            return -1;
        }
    }
}

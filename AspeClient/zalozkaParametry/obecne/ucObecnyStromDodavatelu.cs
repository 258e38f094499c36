using System;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.zalozkaParametry.obecne
{
    /// <summary>
    /// Seznam dodavatelů stavby se zaškrtávátky pro parametry sestav: Zvoleno = kódy zaškrtnutých dodavatelů.
    /// V žádném souboru nebyl; napsáno z volajících (ucKalkulacniVzorce, ucDetailStavby).
    /// Dodavatele vrací server (ImodulRealizace.VratDodavateleStavby: kod, znacka, nazev).
    /// </summary>
    public class ucObecnyStromDodavatelu : UserControl
    {
        private TreeView treeView;

        public ucObecnyStromDodavatelu(IPrvek prvek)
        {
            treeView = new TreeView();
            treeView.CheckBoxes = true;
            treeView.Dock = DockStyle.Fill;
            Controls.Add(treeView);
            if (prvek is IVarianta)
            {
                DataSet ds = SdileneObjekty.ModulASPESpravce.VratModulRealizace().VratDodavateleStavby(((IRstrom)prvek).KodVety);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TreeNode tn = new TreeNode(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                    tn.Tag = Convert.ToInt32(dr["kod"]);
                    treeView.Nodes.Add(tn);
                }
            }
        }

        /// <summary>Tabulka Nastaveni s jedním řádkem: Zvoleno = kódy zaškrtnutých dodavatelů.</summary>
        public DataTable DejParametry()
        {
            System.Collections.Generic.List<int> zvoleno = new System.Collections.Generic.List<int>();
            foreach (TreeNode tn in treeView.Nodes)
                if (tn.Checked) zvoleno.Add((int)tn.Tag);
            DataTable dt = new DataTable("Nastaveni");
            dt.Columns.Add("Zvoleno", typeof(int[]));
            dt.Rows.Add(new object[] { zvoleno.ToArray() });
            return dt;
        }

        /// <summary>Tisk jen s aspoň jedním zaškrtnutým dodavatelem.</summary>
        public bool PovolTisk()
        {
            return ((int[])DejParametry().Rows[0]["Zvoleno"]).Length > 0;
        }
    }
}

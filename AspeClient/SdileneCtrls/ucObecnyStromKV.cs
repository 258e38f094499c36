using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Strom objektů varianty pro parametry sestav, ze kterého si sestava bere zvolené uzly (sloupec Zvoleno, int[] kódů)
    /// a strukturu stromu (VratStrukturuStromu). V žádném souboru nebyl; napsáno z volajících (ItemsKVControl, ucPotrebyPoObjektech,
    /// ucStromLimitky, ucRekapitulaceRezie, ucFENMERENCerpaniRekapitulace, CalculationItemsReport, CostRecapReport).
    /// Objekty vrací server (ImodulRealizace.VratObjektyVarianty), jako v ucStromObjektu.
    /// </summary>
    public class ucObecnyStromKV : ucStromObjektu
    {
        /// <param name="prvek">Varianta, jejíž objekty strom ukáže.</param>
        /// <param name="zaskrtavatka">Uzly lze zaškrtávat.</param>
        /// <param name="uroven">Volba volajícího (úroveň uzlů); strom ji nepotřebuje.</param>
        /// <param name="typ">Volba volajícího (typ stromu); strom ji nepotřebuje.</param>
        /// <param name="sPotomky">Zvoleno obsahuje i objekty pod zaškrtnutými.</param>
        public ucObecnyStromKV(IPrvek prvek, bool zaskrtavatka, int uroven, int typ, bool sPotomky = true)
        {
            _sPotomky = sPotomky;
            treeView.CheckBoxes = zaskrtavatka;
            if (prvek is IVarianta) MyInit(((IRstrom)prvek).KodVety);
        }

        private readonly bool _sPotomky;

        /// <summary>Tabulka Nastaveni s jedním řádkem: Zvoleno = kódy zaškrtnutých objektů (bez zaškrtávátek vybraný uzel).</summary>
        public DataTable DejParametry()
        {
            ArrayList uzly = _sPotomky ? GetAllCheckedObjects() : GetCheckedObjects();
            if (!treeView.CheckBoxes && treeView.SelectedNode is NODEETAPA) uzly.Add(treeView.SelectedNode);
            int[] zvoleno = new int[uzly.Count];
            for (int i = 0; i < uzly.Count; i++) zvoleno[i] = ((NODEETAPA)uzly[i]).Kod;
            DataTable dt = new DataTable("Nastaveni");
            dt.Columns.Add("Zvoleno", typeof(int[]));
            dt.Rows.Add(new object[] { zvoleno });
            return dt;
        }

        /// <summary>Tabulka Struktura se všemi uzly stromu: k_vety, k_predch, nazev.</summary>
        public DataTable VratStrukturuStromu()
        {
            DataTable dt = new DataTable("Struktura");
            dt.Columns.Add("k_vety", typeof(int));
            dt.Columns.Add("k_predch", typeof(int));
            dt.Columns.Add("nazev", typeof(string));
            Pridej(treeView.Nodes, dt);
            return dt;
        }

        private static void Pridej(TreeNodeCollection uzly, DataTable dt)
        {
            foreach (TreeNode tn in uzly)
            {
                NODEETAPA n = tn as NODEETAPA;
                if (n != null) dt.Rows.Add(n.Kod, n.K_predch, n.Text);
                Pridej(tn.Nodes, dt);
            }
        }
    }

    /// <summary>
    /// Strom objektů rozpočtu (varianty) pro parametry sestav výskytů položek; parametry jako ucObecnyStromKV.
    /// V žádném souboru nebyl; napsáno z volajících (ucVyskytyPolozek, ucVyskytyPolozek_DZ).
    /// </summary>
    public class ucObecnyStromROZ : ucObecnyStromKV
    {
        public ucObecnyStromROZ(IPrvek prvek, bool zaskrtavatka) : base(prvek, zaskrtavatka, 0, 0)
        {
        }
    }
}

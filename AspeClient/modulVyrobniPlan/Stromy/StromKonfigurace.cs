/*
 * Captures the expansion and selection state of a TreeView whose node Tags hold NodeDataStavba.
 * ZapisStrom resets every field, then ZapisUzly walks depth-first from the first root node,
 * appending codes of expanded order and unit nodes to comma-delimited strings. Finally the
 * selected node's type and variant code are stored. Calling ZapisUzly alone appends to whatever
 * the strings already hold.
 */
using AspeSdilene;
using Enums = AspeSdilene.Enums;
using System.Windows.Forms;

namespace AspeClient.modulVyrobniPlan.Stromy
{
    class StromKonfigurace
    {
        public string kodyUtvary;
        public string kodyZakazky;
        public string kodyVarianty;
        public int iLastAktKod=-1;
        public Enums.TYP_UZLU typAktUzlu;

        public StromKonfigurace()
        {

        }


        public void ZapisStrom(TreeView strom)
        {
            // Lists start with a comma and each code appends one, so expanded codes 5 and 12 give
            // ",5,12,".
            kodyUtvary = ",";
            kodyZakazky = ",";
            kodyVarianty = ",";
            iLastAktKod = -1;
            typAktUzlu = Enums.TYP_UZLU.AUT_TV_DEF;

            // A null or empty tree keeps the reset defaults: bare-comma lists, -1 and AUT_TV_DEF.
            if (strom == null || strom.Nodes.Count == 0) return;

            TreeNode koren = strom.Nodes[0];
            ZapisUzly(koren);

            TreeNode aktUzel = strom.SelectedNode;
            if (aktUzel == null) return;
            GlobalObj.NodeDataStavba datUzlu = (GlobalObj.NodeDataStavba)aktUzel.Tag;
            if (datUzlu == null) return;
            if (datUzlu.typDatUzlu == Enums.TYP_UZLU.AUT_TV_UTVAR_ST)
            {
                typAktUzlu = datUzlu.typDatUzlu;
                iLastAktKod = datUzlu.kodVarianty;
            }
            else
            {
                typAktUzlu = Enums.TYP_UZLU.AUT_TV_VAR; //pokud neni uzel z požadovaného typu, tak tam ani nelze vložit novy
                iLastAktKod = datUzlu.kodVarianty;
            }
        }
        public void ZapisUzly(TreeNode uzel)
        {
            // A collapsed node ends recursion, so nothing below it is recorded even if its
            // descendants are expanded.
            if (!uzel.IsExpanded) return;

            // Every expanded node reached must carry a non-null NodeDataStavba Tag.
            GlobalObj.NodeDataStavba datUzlu = (GlobalObj.NodeDataStavba)uzel.Tag;
            Enums.TYP_UZLU typZnac = datUzlu.typDatUzlu;
            switch (typZnac)
            {
                case Enums.TYP_UZLU.AUT_TV_ZAKAZ_ST:
                    kodyZakazky = kodyZakazky + datUzlu.kodStavby.ToString() + ",";
                    break;
                case Enums.TYP_UZLU.AUT_TV_UTVAR_ST:
                    kodyUtvary = kodyUtvary + datUzlu.kodVarianty.ToString() + ",";
                    break;
            }
            foreach (TreeNode podrizUzel in uzel.Nodes)
            {
                ZapisUzly(podrizUzel);
            }
        }
    }
}

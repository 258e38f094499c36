/*
 * Shows, as a checkbox tree, the stages beneath a variant that a print should cover, and returns
 * the codes of the checked leaf nodes. The constructor finds the variant for the given element,
 * queries its descendants and builds the tree recursively by predecessor code. When the element is
 * a stage, that stage and its subtree start checked and the rest unchecked; when it is a variant,
 * everything starts checked. AfterCheck and the three buttons keep the checks consistent and share
 * the _afterCheckBloked flag, so their own Checked assignments don't re-enter the handler.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeShared;

namespace AspeClient.zalozkaParametry
{
  public partial class ucOblastTisku : UserControl
  {
    /// <summary>
    /// Code of the stage to pre-check; it stays 0 when the element is a variant, and 0 means no
    /// stage is marked.
    /// </summary>
    int kodRprvku;

    public ucOblastTisku(IPrvek prvek)
    {      
     InitializeComponent();
     NaplnOblastTisku(prvek);
    }

    private void NaplnOblastTisku(IPrvek prvek)
    {
      if (prvek != null)
      {

        // A variant loads fully checked; any other element is cast to IEtapa, and its Parent chain
        // is walked up to the variant, which is then loaded unchecked.
        if (prvek is IVarianta)
        {
          nactiObjekty((IVarianta)prvek, true);
          return;
        }
        else
        {
          //kod prvku pro oznaceni v treeview
          kodRprvku = ((IEtapa)prvek).KodRStrom;  


          //hledam variantu
          while (!(prvek is IVarianta))
            prvek = prvek.Parent;

          nactiObjekty((IVarianta)prvek, false);

        }
      }     
    }


    //ke kliknute variante najde objekty
    private void nactiObjekty(IVarianta varianta, Boolean jeVarianta)
    {
     
      // Returns the variant's descendant rows (read later through kod and k_predch) with their
      // mark and name, ordered by mark so siblings appear in that order.
      string s = string.Format(@"select st.*, r_etapy_var.znacka, r_etapy_var.nazev " +
             " from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st on (r_etapy_var.kod = st.k_vety) " +
             " order by r_etapy_var.znacka", varianta.KodRStrom);

      DataSet ds = varianta.ProvedPrikazVracejiciData(s);


      TreeNode nodeParent = treeView1.Nodes.Add(String.Format("{0}-{1}", varianta.Znacka.Trim(), varianta.Nazev.Trim()));

      // Tags hold record codes; VratOznaceneObj copies the Tags of leaf nodes into its result.
      nodeParent.Tag = varianta.KodRStrom;

      nodeParent.Checked = jeVarianta;

      VytvorStrom(nodeParent, ds, varianta.KodRStrom, jeVarianta);

      nodeParent.Expand();
    }


    /// <summary>
    /// Adds one node for each row whose k_predch equals kPredch, then recurses with that row's kod,
    /// turning the flat result into a tree. jeVarianta carries the check state down, and the row
    /// matching kodRprvku switches it on for itself and everything below it.
    /// </summary>
    private void VytvorStrom(TreeNode nodeParent, DataSet ds, int kPredch, Boolean jeVarianta)
    {
      TreeNodeCollection colNodeNodes;

      colNodeNodes = nodeParent.Nodes;

      foreach (DataRow drEtapa in ds.Tables[0].Select("k_predch = " + kPredch))
      {
        TreeNode nodeChild;

        var jeEtapa = jeVarianta;

        nodeChild = colNodeNodes.Add(
            string.Format("{0}-{1}", drEtapa["znacka"].ToString().Trim(),
                          drEtapa["nazev"].ToString().Trim()));
        nodeChild.Tag = drEtapa["kod"];

        nodeChild.Checked = jeEtapa;

        //kod vybraneho prvku
        if (kodRprvku != 0 && (int)drEtapa["kod"] == kodRprvku)
        {
          nodeChild.Checked = true;
          jeEtapa = true;
        }

        // Counts the nodes below the root, accumulating across all calls.
        pocetUzlu++;

        


        VytvorStrom(nodeChild, ds, (int)drEtapa["kod"], jeEtapa);

        nodeChild.Expand();
      }
    }


    /// <summary>
    /// Returns one kod column holding the codes of checked leaves, including leaves under unchecked
    /// parents. povolTisk is true when any leaf was collected or when every direct child of the
    /// root is checked. For example, a root with no children gives an empty table yet povolTisk
    /// true, while an empty tree gives false.
    /// </summary>
    public DataTable VratOznaceneObj()
    {
      varianta = true;

      //vrati prvni uzel
      System.Windows.Forms.TreeNode node = treeView1.Nodes.Count > 0 ? treeView1.Nodes[0] : null;

      DataTable dtCheck = new DataTable();

      dtCheck.Columns.Add("kod", typeof(int));

      if (node == null)
      {
        povolTisk = false;
        return dtCheck;
      }

      //rekurze
      if (ProchazejHledej(node, dtCheck, true))
      {
        varianta = true;
        povolTisk = true;
        return dtCheck;
      }
      else
      {
        if (dtCheck.Rows.Count == 0)
          povolTisk = false;
        else
          povolTisk = true;

        return dtCheck;
      }
    }




    //prochazi uzly a zjistuje zaskrtlejch
    bool ProchazejHledej(TreeNode node, DataTable dt, bool AllChecked)
    {
      //prochazi vsechny podbody
      foreach (System.Windows.Forms.TreeNode node2 in node.Nodes)
      {

        // Checked nodes without children count as objects and are added. The recursive calls'
        // return values are not used, so the result is false only when a direct child of node is
        // unchecked.
        if (node2.Checked)
        {
          //je to objekt
          if (node2.Nodes.Count == 0)
            dt.Rows.Add(new Object[] { node2.Tag });

          ProchazejHledej(node2, dt, AllChecked);

        }
        else
        {
          AllChecked = false;

          if (node2.Nodes.Count > 0)
            ProchazejHledej(node2, dt, AllChecked);
        }
      }
      return AllChecked;
    }



    /// <summary>
    /// Checks every ancestor of tn and then its whole subtree.
    /// </summary>
    private void AddParentNodes(TreeNode tn)
    {
      // rekurzívnì prochází všechny naklenující uzly a oznaèuje jich

      TreeNode ParTn;

      ParTn = tn.Parent;
      while (ParTn != null)
      {
        if (ParTn.Checked == false)
        {
          ParTn.Checked = true;
        }
        ParTn = ParTn.Parent;
      }

      CheckUncheckSubNodes(tn.Nodes, true);
    }

    private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
    {
      // rekurzivne nastavi vsem podrizenym uzlum zadane zaskrtnuti
      if (nodes.Count > 0)
      {
        foreach (System.Windows.Forms.TreeNode node in nodes)
        {
          if (node.Checked != val)
          {
            node.Checked = val;
          }
          CheckUncheckSubNodes(node.Nodes, val);
        }
      }
    }

    /// <summary>
    /// Walks upward: when no child of the parent is checked, the parent is unchecked and the same
    /// test repeats one level higher, stopping at the first level that still has a checked child.
    /// </summary>
    private void UncheckParentNodes(TreeNode node)
    {
      // smerem nahoru po stromu odskrtava rodice, kteri nemaji zadny zaskrtnuty uzel
      TreeNode tn = node.Parent;
      if (tn!=null)
      {
        foreach (TreeNode item in tn.Nodes)
        {
          if (item.Checked == true)
            return;
        }

        tn.Checked = false;

        UncheckParentNodes(tn);
      }
    }

    private Boolean _afterCheckBloked;

    /// <summary>
    /// Checking a node checks its subtree. Unchecking clears the subtree and then any ancestors
    /// left without a checked child.
    /// </summary>
    private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
    {
      if (_afterCheckBloked == false)
      {
        if (e.Node.Checked == true)
        {
          _afterCheckBloked = true;
          CheckUncheckSubNodes(e.Node.Nodes, true);
          _afterCheckBloked = false;
        }
        else
        {
          _afterCheckBloked = true;
          CheckUncheckSubNodes(e.Node.Nodes, false);
          UncheckParentNodes(e.Node);
          _afterCheckBloked = false;
        }
      }
    }

    private void btnVse_Click(object sender, EventArgs e)
    {
      _afterCheckBloked = true;
      foreach (TreeNode node in treeView1.Nodes)
      {         
        node.Checked = true;
        CheckUncheckSubNodes(node.Nodes, true);
      }
      _afterCheckBloked = false;
    }

    private void btnNic_Click(object sender, EventArgs e)
    {
      _afterCheckBloked = true;
      foreach (TreeNode node in treeView1.Nodes)
      {
        node.Checked = false;
        CheckUncheckSubNodes(node.Nodes, false);
      }
      _afterCheckBloked = false;
    }

    private void btnInverze_Click(object sender, EventArgs e)
    {
      _afterCheckBloked = true;
      foreach (TreeNode node in treeView1.Nodes)
      {       
        InvertujOznaceni(node);
      }
      _afterCheckBloked = false;
    }

    /// <summary>
    /// Leaves below node are toggled and every node with children is unchecked; the node passed in
    /// keeps its own state.
    /// </summary>
    private void InvertujOznaceni(TreeNode node)
    {
      foreach (System.Windows.Forms.TreeNode node2 in node.Nodes)
      {

        if (node2.Nodes.Count > 0)
        {
          node2.Checked = false;
          InvertujOznaceni(node2);
          continue;         
        }
        node2.Checked = !node2.Checked;
        InvertujOznaceni(node2);
      }

      
    }

    int pocetUzlu;
    private bool varianta = true;
    private Button btnInverze;
    private Button btnNic;
    private Button btnVse;
    private TreeView treeView1;
    /// <summary>
    /// Set by VratOznaceneObj to tell whether the current selection allows printing.
    /// </summary>
    public Boolean povolTisk;



  }
}

/*
 * Lets the user build a calculation structure as a tree of price items. A left tree lists the
 * available item types loaded from a lookup module. A right tree holds the c_kv_pkv rows of the
 * DataSet passed to the constructor. Items move from left to right by drag-and-drop, double-click
 * or the add button; each insertion creates a row with a negative temporary key, applies the
 * type-nesting rules and resets the parent's formula fields. Placed items are struck out on the
 * left and cannot be dragged or added again. Closing with OK runs KontrolaKV; for Typ_kv 1 it then
 * regenerates formulas, and a failed check cancels the close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using CombaPKVaSR = AspeClient.SdileneCtrls.CombaPKVaSR;

namespace AspeClient.modulCiselniky
{
  public class frmCisSkladaniKV2 : frmCisSkladani
  {
    private IContainer components;
    private DataSet ds;
    /// <summary>
    /// Next temporary key for a newly created c_kv_pkv row; it is always negative and is
    /// decremented after each use, so new rows never share a key with each other or with existing
    /// rows.
    /// </summary>
    private int kod_min = 0;
    /// <summary>
    /// Node picked up by the last ItemDrag in either tree, shared with the drop handlers and with
    /// IsDropAllowed.
    /// </summary>
    TreeNode m_tnSource;
    /// <summary>
    /// Calculation type of the structure being edited, read in Load; value 1 enables the OC-based
    /// formulas and the extra rules in the checks.
    /// </summary>
    private int Typ_kv = 0;
    ImodulCiselnik modulCiselnikKVSeznam;
    private int m_k_kv = 0;
    /// <summary>
    /// Set when a node is dropped inside the right tree; ItemDrag of the right tree reads it
    /// together with dde.
    /// </summary>
    private bool tblTarget = false;
    /// <summary>
    /// Result of the last DoDragDrop started from the right tree.
    /// </summary>
    DragDropEffects dde = DragDropEffects.None;
    /// <summary>
    /// Stop marker for the recursive Kontrola_Obsahu_subdodavek: once it holds a node, the
    /// recursion descends no further.
    /// </summary>
    TreeNode tnLocal = null;
    /// <summary>
    /// Raised by Kontrola_Obsahu_subdodavek when a node of a wrong type sits under a parent other
    /// than type 1.
    /// </summary>
    bool flag_nesubdodavky = false;

    public ucCis.PKVStrom tVPolozkyVybrane;
    private Font StrikeOutFont;

    public frmCisSkladaniKV2(DataSet ds)
    {

      InitializeComponent();

      // Designer hosting leaves the DataSet unset and skips all data work.
      if (GetService(typeof(IDesignerHost)) == null)
      {
        this.ds = ds;
        this.Text = StringResource.GetString("strCF_MatrixStructureBuild");

        // The right tree must exist before Load, which fills it and hooks its events.
        PridejPolozkyVybrane();

        // Starts the temporary keys below the smallest existing key. For example, a minimum kod of
        // -3 gives kod_min -4, while a minimum of 5 or an empty table gives -1.
        object otest = ds.Tables["c_kv_pkv"].Compute("Min(kod)", "kod is not null");

        if (otest == DBNull.Value) kod_min = -1;
        else kod_min = (int)otest;
        if (otest == DBNull.Value || kod_min > 0)
        {
          kod_min = -1;
        }
        else --kod_min;
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Only one insertion mode is offered: an empty tree allows just a root item, and a non-empty
    /// tree allows just a sub-item.
    /// </summary>
    private void NastavRadioButton()
    {
      if (tVPolozkyVybrane.Nodes.Count == 0)
      {
        rbKoren.Enabled = true;
        rbKoren.Checked = true;
        rbPodPolozku.Enabled = false;
      }
      else
      {
        rbPodPolozku.Enabled = true;
        rbPodPolozku.Checked = true;
        rbKoren.Enabled = false;
      }

    }

    /// <summary>
    /// Order matters here: the left tree is filled first because StartModulPolozky copies its image
    /// indexes, and StartModulPolozky obtains modulCiselnikKVSeznam, which the Typ_kv lookup at the
    /// end needs.
    /// </summary>
    private void frmCisPKVSkladani_Load(object sender, System.EventArgs e)
    {
      if (GetService(typeof(IDesignerHost)) == null)
      {
        this.FilltVPolozkyKVMozne();

        this.StartModulPolozky();
        //Events
        this.tVPolozkyVybrane.DragDrop += new DragEventHandler(this.tVPolozkyKVVybrane_DragDrop);
        this.tVPolozkyVybrane.AfterSelect += new TreeViewEventHandler(this.tVPolozkyKVVybrane_AfterSelect);
        this.tVPolozkyVybrane.ItemDrag += new ItemDragEventHandler(this.tVPolozkyKVVybrane_ItemDrag);

        tVPolozkyMozne.DragDrop += new DragEventHandler(this.tVPolozkyKVMozne_DragDrop);
        this.tVPolozkyMozne.ItemDrag += new ItemDragEventHandler(this.tVPolozkyKVMozne_ItemDrag);


        this.tVPolozkyVybrane.OnAfterRemove += new ucCis.KV_SRStrom.AfterRemoveCallBack(this.tVPolozkyVybrane_OnAfterRemove);

        // The calculation type is taken from the k_kv of the first root row, or from k_kv while
        // the tree is still empty.
        object res = (tVPolozkyVybrane.Nodes.Count > 0) ? (int)((DataRow)tVPolozkyVybrane.Nodes[0].Tag)["k_kv"] : k_kv;
        // The lookup result is trimmed text, so Convert.ToInt32 throws if typ_kv is empty or not
        // numeric.
        Typ_kv = Convert.ToInt32(modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)res, "c_kv_seznam", "typ_kv").ToString().Trim());
      }
    }

    /// <summary>
    /// Releases the list module obtained in StartModulPolozky; every module taken in Load is given
    /// back here.
    /// </summary>
    private void frmCisPKVSkladani_Closed(object sender, System.EventArgs e)
    {
      //uvolnit modul
      this.StopModulPolozky();
    }

    /// <summary>
    /// naplnit cilovy strom kromě použitých polozek
    /// </summary>
    private void FilltVPolozkyKVMozne()
    {
      // The type module is held only while this method runs; the finally block returns it even if
      // the fill throws.
      ImodulCiselnik modulCiselnikKvTYPY = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();

      try
      {
        //plnit obrázky převzít všechny
        tVPolozkyMozne.NaplnImageListZDb(modulCiselnikKvTYPY);

        string[] fieldsVlastnosti = new string[4];
        fieldsVlastnosti[0] = "kod";
        fieldsVlastnosti[1] = "znacka";
        fieldsVlastnosti[2] = "nazev";
        fieldsVlastnosti[3] = "k_ikona";
        // The filter text carries its own order by clause, so only types with pouzivat = 1 are
        // listed, sorted by znacka.
        string serazeni = "pouzivat = 1  order by znacka";

        DataSet dsPolozkyMozne = modulCiselnikKvTYPY.VratVlastnosti(fieldsVlastnosti, serazeni);

        tVPolozkyMozne.Nodes.Clear();
        foreach (DataRow r in dsPolozkyMozne.Tables[0].Rows)
        {
          TreeNode tn = new CombaPKVaSR.MyTreeNode(r["nazev"].ToString(), r["znacka"].ToString(), (int)r["kod"], null, 0);
          this.tVPolozkyMozne.Nodes.Add(tn);
          if (tVPolozkyMozne.ImgIndexes != null)
          {
            // A missing k_ikona falls back to icon code 1.
            int ik = 1;
            if (r["k_ikona"] != System.DBNull.Value) ik = (int)r["k_ikona"];
            else ik = 1;

            // ImgIndexes maps icon codes to image list positions. With ImgIndexes [1, 4, 7],
            // k_ikona 7 gives image 2, and an unknown k_ikona 9 falls back to the position of icon
            // 1, which is 0.
            int tni = tVPolozkyMozne.ImgIndexes.IndexOf(1);
            int index;
            if ((index = tVPolozkyMozne.ImgIndexes.IndexOf(ik)) >= 0)
            {
              tn.ImageIndex = index;
              tn.SelectedImageIndex = index;
            }
            else
            {
              tn.ImageIndex = tni;
              tn.SelectedImageIndex = tni;
            }
          }
        }
      }
      finally
      {
        SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
      }

      // Refilling rebuilds the nodes with default fonts, so items already used in the right tree
      // must be struck out again.
      this.NastavStrikeOutPolozek();

      this.tVPolozkyMozne.SelectFirstNode();
    }

    /// <summary>
    /// Spusteni modulu cilovych polozek
    /// </summary>
    private void StartModulPolozky()
    {
      modulCiselnikKVSeznam = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVSeznam();

      //naplnit obrazky v cilovem
      tVPolozkyVybrane.ImageIndex = tVPolozkyMozne.ImageIndex;
      tVPolozkyVybrane.ImgIndexes = tVPolozkyMozne.ImgIndexes;
      tVPolozkyVybrane.VytvorStrom2(modulCiselnikKVSeznam, ds.Tables["c_kv_pkv"]);


      this.NastavStrikeOutPolozek();

      tVPolozkyVybrane.ExpandAll();

      tVPolozkyVybrane.SelectFirstNode();

      NastavRadioButton();

    }

    /// <summary>
    /// Zastaveni modulu cilovych polozek
    /// </summary>
    private void StopModulPolozky()
    {
      SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVSeznam();
    }
    private void tVPolozkyKVVybrane_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      try
      {
        int kod = (int)((DataRow)e.Node.Tag)["kod"];
      }
      catch (Exception)
      {
      }
    }
    /// <summary>
    /// Calculation key written into every new row; Load also uses it to find Typ_kv while the tree
    /// has no rows.
    /// </summary>
    public int k_kv
    {
      get
      {
        return m_k_kv;
      }
      set
      {
        if (m_k_kv != value)
        {
          m_k_kv = value;
        }
      }
    }

    /// <summary>
    /// Rearranges nodes inside the left tree by cloning the dragged node under the node at the drop
    /// point. Dropping on empty space or onto the node itself does nothing.
    /// </summary>
    private void tVPolozkyKVMozne_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
      {

        TreeNode sourceNode;
        Point movePos = tVPolozkyMozne.PointToClient(new Point(e.X, e.Y));

        TreeNode destNode = tVPolozkyMozne.GetNodeAt(movePos);
        sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

        if (destNode != null && !destNode.Equals(sourceNode))
        {
          destNode.Nodes.Add((TreeNode)sourceNode.Clone());
          destNode.Expand();
          sourceNode.Remove();
        }
      }
    }

    [Modify("JN", "21.01.2005", TypUpravy.OPRAVA_CHYBY, Popis = "sly pretahovat i strikly")]
    private void tVPolozkyKVMozne_ItemDrag(object sender, ItemDragEventArgs e)
    {
      // Struck-out nodes are already in the structure, so they start no drag; m_tnSource is still
      // recorded.
      m_tnSource = (TreeNode)e.Item;
      if (m_tnSource.NodeFont == null || !m_tnSource.NodeFont.Strikeout)
        DoDragDrop(e.Item, DragDropEffects.Move);
    }

    /// <summary>
    /// Handles two cases. Data in the MyTreeNode format comes from the left tree and creates a new
    /// row. Any other data moves m_tnSource within the right tree. Both paths end by renumbering
    /// the order under the target and resetting the radio buttons.
    /// </summary>
    private void tVPolozkyKVVybrane_DragDrop(object sender, DragEventArgs e)
    {
      TreeNode sourceNode;
      Point movePos;
      TreeNode destNode;
      if (e.Data.GetDataPresent("AspeClient.SdileneCtrls.CombaPKVaSR.MyTreeNode", true))
      {
        //pridavani z levoho stromu
        movePos = tVPolozkyVybrane.PointToClient(new Point(e.X, e.Y));

        destNode = tVPolozkyVybrane.GetNodeAt(movePos);

        sourceNode = (TreeNode)e.Data.GetData("AspeClient.SdileneCtrls.CombaPKVaSR.MyTreeNode");
        TreeNode tn = new TreeNode(sourceNode.Text, sourceNode.ImageIndex, sourceNode.SelectedImageIndex);
        DataRow row = ds.Tables["c_kv_pkv"].NewRow();
        int kldragovane = ((CombaPKVaSR.MyTreeNode)sourceNode).kod;
        // The typ_pkv of the dragged catalogue type decides which parent types may receive it.
        string typdragov = (modulCiselnikKVSeznam.VratHodnotuPodleKodu(kldragovane, "c_kv_typy", "typ_pkv")).ToString().Trim();

        if (destNode != null)
        {
          int als = Convert.ToInt32(((DataRow)destNode.Tag)["k_typ_pkv"].ToString().Trim());
          string typdest = (modulCiselnikKVSeznam.VratHodnotuPodleKodu(als, "c_kv_typy", "typ_pkv")).ToString().Trim();
          //omezeni pri pridavani 
          if (typdest == "2" && typdragov != "5" && typdragov != "1") return;
          if (Typ_kv == 1 && typdest == "7") return; //pro matice se nesmi pridat polozka k nezarazenemu sklu
          if (typdest != "5" && typdragov == "6") return; //Z - pouzito v nekterych situacich musi byt jenom pod marzi
          if (typdest != "2" && typdragov == "5") return; //Z - pouzito v nekterych situacich musi byt jenom pod OC
          if (typdest != "2" && typdragov == "1") return; //Z - NC nesmi byt pod nicim jinym jeste OC


          if (tVPolozkyVybrane.IsDropAllowed(m_tnSource, destNode))
            if (!destNode.Equals(sourceNode))
            {
              row["kod"] = kod_min;
              --kod_min;
              // The new row links to its parent through k_predch and sits one Tree-Level below it,
              // so a child of a level 1 node gets level 2.
              row["k_predch"] = ((DataRow)destNode.Tag)["kod"];
              row["poradi_vypoctu"] = 0;
              row["k_typ_pkv"] = ((CombaPKVaSR.MyTreeNode)sourceNode).kod;
              row["k_kv"] = k_kv;
              row["typ_vypoctu"] = 0;
              int add_new_level = Convert.ToInt32(((DataRow)destNode.Tag)["Tree-Level"]);
              row["Tree-Level"] = add_new_level + 1;

              row["typ_vypoctu"] = (byte)0;
              // Copies the looked-up catalogue columns into the row so that checks and the tree
              // can read the type and labels without another lookup.
              row["k_typ_pkv-c_kv_typy-typ_pkv"] = (byte)modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "typ_pkv");
              row["k_typ_pkv-c_kv_typy-znacka"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "znacka");
              row["k_typ_pkv-c_kv_typy-nazev"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "nazev");
              row["k_typ_pkv-c_kv_typy-k_ikona"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "k_ikona");
              // For Typ_kv 1, a row placed anywhere below a type 5 ancestor, including the target
              // itself, gets the formula {K1}*[OC] with typ_vypoctu 1.
              if (Typ_kv == 1)
              {
                for (TreeNode tnl = destNode; tnl != null; tnl = tnl.Parent)
                {
                  DataRow lrow = (DataRow)tnl.Tag;
                  if ((modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)lrow["k_typ_pkv"], "c_kv_typy", "typ_pkv")).ToString().Trim() == "5")
                  {
                    row["vzorec"] = "{K1}*[OC]";
                    row["typ_vypoctu"] = "1";
                    break;
                  }
                }
              }
              // Once the parent has children, its own formula is cleared and its typ_vypoctu
              // becomes 2.
              if (((DataRow)destNode.Tag)["vzorec"].ToString().Trim() != string.Empty) 
                ((DataRow)destNode.Tag)["vzorec"] = string.Empty;
              if (((DataRow)destNode.Tag)["typ_vypoctu"].ToString().Trim()!="2")
                ((DataRow)destNode.Tag)["typ_vypoctu"] = "2";
              tn.Tag = row;
              ds.Tables["c_kv_pkv"].Rows.Add(row);
              destNode.Nodes.Add(tn);
              destNode.Expand();

              // Only a node dragged from this same tree is removed. A node from the left tree
              // stays there and is struck out by the next call.
              if (sourceNode.TreeView == sender as ucCis.PKVStrom) sourceNode.Remove();
              NastavStrikeOutPolozek();
            }
        }
        else
        { //bez vlozit pod koren
          // Without a target node the item becomes a root, and only type 2 may be a root.
          if (typdragov != "2")
          {
            MessageBox.Show(StringResource.GetString("strOmezeniOC"));
            return;
          }
          row["kod"] = kod_min;
          --kod_min;
          row["poradi_vypoctu"] = 0;
          row["k_typ_pkv"] = ((CombaPKVaSR.MyTreeNode)sourceNode).kod;
          row["k_kv"] = k_kv;
          row["typ_vypoctu"] = 0;
          row["Tree-Level"] = 0;
          row["typ_vypoctu"] = (byte)0;

          row["k_typ_pkv-c_kv_typy-typ_pkv"] = (byte)modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "typ_pkv");
          row["k_typ_pkv-c_kv_typy-znacka"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "znacka");
          row["k_typ_pkv-c_kv_typy-nazev"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "nazev");
          row["k_typ_pkv-c_kv_typy-k_ikona"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "k_ikona");

          tn.Tag = row;

          ds.Tables["c_kv_pkv"].Rows.Add(row);
          this.tVPolozkyVybrane.Nodes.Add(tn);
          if (sourceNode.TreeView == sender as ucCis.PKVStrom) sourceNode.Remove();
          NastavStrikeOutPolozek();
        }
      }
      else
      {
        //presouvani v rannem stromu
        tblTarget = true;//vyprazdneni flagu pro deleni
        movePos = tVPolozkyVybrane.PointToClient(new Point(e.X, e.Y));

        destNode = tVPolozkyVybrane.GetNodeAt(movePos);
        if (destNode == null) return;
        sourceNode = m_tnSource;

        int kldestov = Convert.ToInt32(((DataRow)destNode.Tag)["k_typ_pkv"].ToString().Trim());
        int kldragovane = Convert.ToInt32(((DataRow)sourceNode.Tag)["k_typ_pkv"].ToString().Trim());
        string typdest = (modulCiselnikKVSeznam.VratHodnotuPodleKodu(kldragovane, "c_kv_typy", "typ_pkv")).ToString().Trim();
        string typdragov = (modulCiselnikKVSeznam.VratHodnotuPodleKodu(kldestov, "c_kv_typy", "typ_pkv")).ToString().Trim();

        if (typdragov == "2" && typdest != "5" && typdest != "1")  //omezeni pri pridavani 
          return;
        if (Typ_kv == 1 && typdragov == "7") return; //pro matice se nesmi pridat polozka k nezarazenemu sklu
        if (typdragov != "5" && typdest == "6") return; //Z - pouzito v nekterych situacich musi byt jenom pod marzi
        if (typdragov != "2" && typdest == "5") return; //Z - pouzito v nekterych situacich musi byt jenom pod OC
        if (typdragov != "2" && typdest == "1") return; //Z - NC nesmi byt pod nicim jinym jeste OC



        //provedeni prehozeni
        if (tVPolozkyVybrane.IsDropAllowed(m_tnSource, destNode))
          if (!destNode.Equals(sourceNode))
          {
            TreeNode newnode = m_tnSource;
            DataRow row = (DataRow)m_tnSource.Tag;
            ///przona úprava vzorců a typ vypoctu u predchoziho
            TreeNode diffnode = m_tnSource.Parent; //neplati pouze pro podradene z NC protoze se jeho parent nemeni nikdy
            // If the moved node was the only child of its old parent, that parent's typ_vypoctu is
            // reset to 0.
            if (diffnode.Nodes.Count == 1) ((DataRow)diffnode.Tag)["typ_vypoctu"] = "0";  //nema jiz zadny subnode a je treba jej nacisnout na nulu

            destNode.Nodes.Remove(m_tnSource);
            row["k_predch"] = ((DataRow)destNode.Tag)["kod"];

            //pokud je rodic
            if (Typ_kv == 1)
            {
              for (TreeNode tnl = destNode; tnl != null; tnl = tnl.Parent)
              {
                DataRow lrow = (DataRow)tnl.Tag;
                if ((modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)lrow["k_typ_pkv"], "c_kv_typy", "typ_pkv")).ToString().Trim() == "5")
                {
                  row["vzorec"] = "{K1}*[OC]";
                  row["typ_vypoctu"] = "1";
                  break;
                }
              }
            }
            if (((DataRow)destNode.Tag)["vzorec"].ToString().Trim() != string.Empty)
              ((DataRow)destNode.Tag)["vzorec"] = string.Empty;

            if (((DataRow)destNode.Tag)["typ_vypoctu"].ToString().Trim() != "2")
              ((DataRow)destNode.Tag)["typ_vypoctu"] = "2";

            newnode.Tag = row;
            ds.Tables[1].Select("k_predch=" + ((DataRow)destNode.Tag)["kod"]);
            destNode.Nodes.Add(newnode);
            destNode.Expand();
          }
      }

      // Renumbers the children of the target after any drop that found a node.
      if (destNode != null)
        tVPolozkyVybrane.UpdatePoradi(destNode.Nodes, destNode);


      NastavRadioButton();
    }
    /// <summary>
    /// Returns the position that pridatNode would take among the children of destNode in
    /// ds.Tables[1], sorted by znacka. For example, children with znacka A, C and E plus pridatNode
    /// with znacka C give 1. If the kod is not among them, the result equals the child count.
    /// </summary>
    private int VratPOradiPridani(TreeNode destNode, TreeNode pridatNode)
    {
      int i = 0;
      DataRow[] rs = ds.Tables[1].Select("k_predch=" + ((DataRow)destNode.Tag)["kod"]);
      DataTable rsdt = new DataTable();
      rsdt.Columns.Add("kod", typeof(int));
      rsdt.Columns.Add("znacka", typeof(string));
      foreach (DataRow rr in rs)
      {
        DataRow nr = rsdt.NewRow();
        nr["kod"] = rr["kod"];
        nr["znacka"] = rr["k_typ_pkv-c_kv_typy-znacka"];
        rsdt.Rows.Add(nr);
      }

      DataView dv = new DataView(rsdt);
      dv.Sort = "znacka";
      i = 0;
      object o = ((DataRow)pridatNode.Tag)["kod"];
      foreach (DataRowView drv in dv)
      {
        if (drv["kod"].ToString().Trim() == o.ToString().Trim())
          break;
        ++i;
      }

      return i;
    }
    /// <summary>
    /// When the previous drag from this tree ended with Move and tblTarget is false, this drag
    /// start is ignored once and dde is reset to None.
    /// </summary>
    private void tVPolozkyKVVybrane_ItemDrag(object sender, ItemDragEventArgs e)
    {
      if (e != null)
      {
        if (dde == DragDropEffects.Move && tblTarget == false)
        {
          dde = DragDropEffects.None;
          return;
        }
        m_tnSource = (TreeNode)e.Item;
        dde = DoDragDrop(e.Item, DragDropEffects.Move);
      }
    }

    private void btnUp_Click(object sender, System.EventArgs e)
    {
      tVPolozkyVybrane.MoveSelectedUp();
    }

    private void btnDown_Click(object sender, System.EventArgs e)
    {
      tVPolozkyVybrane.MoveSelectedDown();
    }

    /// <summary>
    /// After a confirmed removal, a parent left with no children gets its calculation reset.
    /// </summary>
    private void btnRemove_Click(object sender, System.EventArgs e)
    {
      if (this.tVPolozkyVybrane.SelectedNode == null) return;
      TreeNode old = this.tVPolozkyVybrane.SelectedNode.Parent;

      if (tVPolozkyVybrane.RemoveSelectedDotaz())
      {
        if (old != null)
        {
          TreeNode tn = old;
          if (tn.Nodes.Count == 0)
          {

            // For Typ_kv 0 the parent simply returns to typ_vypoctu 0.
            if (Typ_kv == 0) ((DataRow)tn.Tag)["typ_vypoctu"] = "0";
            else
            {
              int kl = (int)((DataRow)tn.Tag)["k_typ_pkv"];
              int jehotyp = Convert.ToInt32(modulCiselnikKVSeznam.VratHodnotuPodleKodu(kl, "c_kv_typy", "typ_pkv").ToString().Trim());
              // For other types the leaf parent gets {K1}*[OC], unless it is of type 1 to 5. Type
              // 7 also passes this test, but the next block then overrides it with [NC]-[C].
              if ((jehotyp != 1) && (jehotyp != 2) && (jehotyp != 5) && (jehotyp != 3) && (jehotyp != 4))
              {
                ((DataRow)tn.Tag)["typ_vypoctu"] = "1";
                ((DataRow)tn.Tag)["vzorec"] = "{K1}*[OC]";
              }
              if (jehotyp == 7)
              {
                ((DataRow)tn.Tag)["typ_vypoctu"] = "1";
                ((DataRow)tn.Tag)["vzorec"] = "[NC]-[C]";
              }
            }
          }
        }
      }
      NastavRadioButton();
    }
    /// <summary>
    /// Used for Typ_kv 1 on an accepted close. The two catalogue columns are renamed so that Select
    /// filters can use the short names typ_pkv and znacka, and they are renamed back at the end.
    /// Each of the three [0] lookups requires at least one row of type 2, 1 and 7 respectively.
    /// </summary>
    private void JsteKontrolaAZmenaVzorcu()
    {

      ds.Tables["c_kv_pkv"].Columns["k_typ_pkv-c_kv_typy-typ_pkv"].ColumnName = "typ_pkv";
      ds.Tables["c_kv_pkv"].Columns["k_typ_pkv-c_kv_typy-znacka"].ColumnName = "znacka";
      //upravit vsechny vzorce ktere nejsou Zisk neurceny a maj typ vypoctu 1
      DataRow[] rpocs = ds.Tables["c_kv_pkv"].Select("typ_pkv<>7 and typ_vypoctu=1");
      DataRow krow = ds.Tables["c_kv_pkv"].Select("typ_pkv=2")[0];
      foreach (DataRow r in rpocs)
      {
        // Every type 1 calculation except type 7 becomes {K1} times the znacka of the type 2 row,
        // and a K1 coefficient of 1 is added where the row has no coefficient yet.
        r["vzorec"] = "{K1}*[" + krow["znacka"].ToString().Trim() + "]";
        if (ds.Tables["c_kv_koef"].Select("k_pkv=" + r["kod"].ToString()).Length == 0)
        {
          DataRow kk = ds.Tables["c_kv_koef"].NewRow();
          kk["k_pkv"] = r["kod"];
          kk["znacka"] = "K1";
          kk["koef"] = 1;
          ds.Tables["c_kv_koef"].Rows.Add(kk);
        }
      }
      //a nakonec prepsat vzorec u nezarazeneho zisku
      krow = ds.Tables["c_kv_pkv"].Select("typ_pkv=1")[0];
      // Builds the type 7 formula by subtracting from the type 1 row each of its direct type 3 or
      // 4 children, and then each other direct child that has a type 3 or 4 child of its own. For
      // example, NC with child S (type 3) and child X holding a type 3 child gives [NC]-[S]-[X].
      string vzorec = "[" + krow["znacka"].ToString().Trim() + "]";
      foreach (DataRow r in ds.Tables["c_kv_pkv"].Select("(typ_pkv=3 or typ_pkv=4) and k_predch = " + krow["kod"]))
      {
        vzorec += "-[" + r["znacka"].ToString().Trim() + "]";
      }
      foreach (DataRow r in ds.Tables["c_kv_pkv"].Select("(typ_pkv<>3 and typ_pkv<>4) and k_predch = " + krow["kod"]))
      {
        if (ds.Tables["c_kv_pkv"].Select("(typ_pkv=3 or typ_pkv=4) and k_predch = " + r["kod"]).Length > 0)
          vzorec += "-[" + r["znacka"].ToString().Trim() + "]";
      }
      krow = ds.Tables["c_kv_pkv"].Select("typ_pkv=7")[0];
      krow["vzorec"] = vzorec;
      ds.Tables["c_kv_pkv"].Columns["typ_pkv"].ColumnName = "k_typ_pkv-c_kv_typy-typ_pkv";
      ds.Tables["c_kv_pkv"].Columns["znacka"].ColumnName = "k_typ_pkv-c_kv_typy-znacka";
    }

    /// <summary>
    /// Only an OK result is validated; a failed KontrolaKV sets Cancel, so the form stays open.
    /// </summary>
    private void frmCisSkladaniKV_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string wstr = string.Empty;
      if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        if (KontrolaKV(out wstr))
        {
          tVPolozkyVybrane.UpdatePoradiStrom();
          if (Typ_kv == 1) JsteKontrolaAZmenaVzorcu();
        }
        else
          e.Cancel = true;
      }
    }

    //funkce 2 kontrtolujici typy subdodavek - zdali neleze neco pod neceho co nemuze
    private bool Dodatecna_kontrola()
    {
      // Flags and the stop marker must be cleared before the recursive checks run.
      flag_nesubdodavky = false;
      tnLocal = null;
      // Every child of the first root's first child must be of type 5 or 1.
      TreeNode tl = tVPolozkyVybrane.Nodes[0].Nodes[0];//nulty node
      while (tl != null)
      {
        DataRow row = (DataRow)tl.Tag;
        if (row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() != "5" &&
            row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() != "1")
        {
          MessageBox.Show(StringResource.GetString("strOCMuzeObsahovatJenMaNc"));
          return false;
        }
        tl = tl.NextNode;
      }

      if (Typ_kv == 0)//Ciselnikova kalkulačka
      {
        // For Typ_kv 0 the structure only needs both a MAT03_N and a MAT04_I item somewhere in the
        // tree.
        TreeNode tn1 = tVPolozkyVybrane.FindByColumnValue("k_typ_pkv-c_kv_typy-typ_pkv", (byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.MAT03_N);
        TreeNode tn2 = tVPolozkyVybrane.FindByColumnValue("k_typ_pkv-c_kv_typy-typ_pkv", (byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.MAT04_I);
        if (tn1 != null && tn2 != null) return true;
        else
        {
          MessageBox.Show(StringResource.GetString("strMatriceMusiMitinExSubd"));
          return false;
        }
      }
      else
      {
        // For other types, each direct child of the NC node is checked: type 7 must be a leaf, and
        // type 0 must have children whose first and last are checked as type 3 or 4 subtrees.
        tl = tVPolozkyVybrane.FindByColumnValue("k_typ_pkv-c_kv_typy-typ_pkv", (byte)TypPKV_C_KV_TYPY.NC);
        tl = tl.FirstNode;
        bool b7 = false, unes = false, subd = false;

        while (tl != null)
        {
          DataRow row = (DataRow)tl.Tag;
          if (row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() == "7")
          {
            b7 = true;
            if (tl.Nodes.Count != 0)
            {
              MessageBox.Show(StringResource.GetString("strNeurcenoNesmiMitPodpolozky"));
              return false;
            }
          }
          if (row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() == "0")
          {
            if (tl.LastNode != null && tl.FirstNode != null)
            {
              row = (DataRow)tl.FirstNode.Tag;
              string st = row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim();
              if (st == "3")
              {
                subd = true;
                tnLocal = null;
                Kontrola_Obsahu_subdodavek(tl.FirstNode, "3", "4");
              }
              else if (st == "4")
              {
                unes = true;
                tnLocal = null;
                Kontrola_Obsahu_subdodavek(tl.FirstNode, "3", "4");
              }
              row = (DataRow)tl.LastNode.Tag;
              st = row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim();
              if (st == "3")
              {
                subd = true;
                tnLocal = null;
                Kontrola_Obsahu_subdodavek(tl.LastNode, "3", "4");
              }
              else if (st == "4")
              {
                unes = true;
                tnLocal = null;
                Kontrola_Obsahu_subdodavek(tl.LastNode, "3", "4");
              }
            }
            else
            {
              MessageBox.Show(StringResource.GetString("strNaklCenaJenSeSubdodavkamaANeurc"));
              return false;
            }
          }
          tnLocal = null;
          //kontrola obsahu id = 4 a 3

          row = (DataRow)tl.Tag;
          if (row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() == "3" || row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() == "4")
            switch (row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim())
            {
              case "3":
                subd = true;
                tnLocal = null;
                Kontrola_Obsahu_subdodavek(tl, "3", "4");
                break;
              case "4":
                unes = true;
                tnLocal = null;
                Kontrola_Obsahu_subdodavek(tl, "3", "4");
                break;
            }
          tl = tl.NextNode;
        }

        if (flag_nesubdodavky)
        {
          MessageBox.Show(StringResource.GetString("strZkontrTypySubdodavek"));
          return false;
        }
        // All three are required: a type 7 item, a type 4 subtree and a type 3 subtree. A missing
        // type 7 gets its own message, and any other gap gets the subcontractor message.
        if (b7 & unes & subd) return true;
        else
        {
          if (!b7) MessageBox.Show(StringResource.GetString("strChybiNeurceno"));
          else MessageBox.Show(StringResource.GetString("strSubdodavkyMuzouMitJenEXaIN"));
          return false;
        }
      }
    }
    /// <summary>
    /// Walks the subtree of tln depth first while nodes are of typ1 or typ2. The first node of
    /// another type sets tnLocal, which halts the remaining walk, and raises flag_nesubdodavky
    /// unless its parent is of type 1.
    /// </summary>
    private void Kontrola_Obsahu_subdodavek(TreeNode tln, string typ1, string typ2)
    {
      DataRow row = (DataRow)tln.Tag;
      if (row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() != typ1 &&
        row["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() != typ2)
      {
        DataRow pr = (DataRow)tln.Parent.Tag;
        if (pr["k_typ_pkv-c_kv_typy-typ_pkv"].ToString().Trim() != "1")
          flag_nesubdodavky = true;
        tnLocal = tln;
        return;
      }
      else
      {
        if (tnLocal == null)
          foreach (TreeNode tn in tln.Nodes)
          {
            Kontrola_Obsahu_subdodavek(tn, typ1, typ2);
          }
      }
    }
    /// <summary>
    /// Runs Dodatecna_kontrola first, then walks up from the Z item looking for a V ancestor and
    /// from the ZIS_NE item looking for an NC ancestor. Both must be found; all messages for
    /// missing ones are shown together.
    /// </summary>
    private bool KontrolaZiskNeurceno()
    {
      string warn_string = string.Empty;
      if (!Dodatecna_kontrola())
        return false;
      bool flag_z_v_n = false, flag_n_p_n = false;

      TreeNode nod = tVPolozkyVybrane.FindByColumnValue("k_typ_pkv-c_kv_typy-typ_pkv", (byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.Z), rn;
      DataRow rw = (DataRow)nod.Tag;
      rn = nod.Parent;
      do
      {
        if (rn != null)
        {
          if (Object.Equals(((DataRow)rn.Tag)["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.V))
            flag_z_v_n = true;
          rn = rn.Parent;
        }
      }
      while (!(flag_z_v_n == true || rn == null));

      if (flag_z_v_n == false)
        warn_string += StringResource.GetString("strRN_ItemOfTypeProfitMustBeUnderMargin");

      nod = tVPolozkyVybrane.FindByColumnValue("k_typ_pkv-c_kv_typy-typ_pkv", (byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.ZIS_NE);
      rw = (DataRow)nod.Tag;
      rn = nod;
      do
      {
        rn = rn.Parent;
        if (rn != null)
        {
          if (Object.Equals(((DataRow)rn.Tag)["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.NC))
            flag_n_p_n = true;

        }
      }
      while (!(flag_n_p_n == true || rn == null));

      if (flag_n_p_n == false)
        warn_string += StringResource.GetString("strRN_AnItemOfTypeUnspecifiedMustBeUnderCost");

      if (warn_string.Length > 0) MessageBox.Show(warn_string, StringResource.GetString("strErrorInCF"));

      return (flag_n_p_n & flag_z_v_n);
    }
    /// <summary>
    /// Counts non-deleted rows of each key type in the tree's table. ZIS_EV, NC, Z and V must each
    /// occur exactly once, and ZIS_NE at least once. If all counts pass, or the table has no rows,
    /// the result comes from KontrolaZiskNeurceno.
    /// </summary>
    private bool KontrolaKV(out string warn_string)
    {
      DataTable dt = tVPolozkyVybrane.dt;
      warn_string = string.Empty;
      int znevzb = 0, znc = 0, znisn = 0, znisd = 0, nme = 0;
      string warnings;

      foreach (DataRow r in dt.Rows)
      {
        if (r.RowState != DataRowState.Deleted)
        {
          znevzb += Object.Equals(r["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)TypPKV_C_KV_TYPY.ZIS_EV) == true ? 1 : 0;
          znc += Object.Equals(r["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)TypPKV_C_KV_TYPY.NC) == true ? 1 : 0;
          znisn += Object.Equals(r["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)TypPKV_C_KV_TYPY.Z) == true ? 1 : 0;
          znisd += Object.Equals(r["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)TypPKV_C_KV_TYPY.V) == true ? 1 : 0;
          nme += Object.Equals(r["k_typ_pkv-c_kv_typy-typ_pkv"], (byte)TypPKV_C_KV_TYPY.ZIS_NE) == true ? 1 : 0;
        }
      }
      warnings = String.Empty;
      if (dt.Rows.Count > 0)
      {
        warnBuilder(znevzb, TypPKV_C_KV_TYPY.ZIS_EV, 1, ref warnings);
        warnBuilder(znc, TypPKV_C_KV_TYPY.NC, 1, ref warnings);
        warnBuilder(znisn, TypPKV_C_KV_TYPY.Z, 1, ref warnings);
        warnBuilder(znisd, TypPKV_C_KV_TYPY.V, 1, ref warnings);
        warnBuilder(nme, TypPKV_C_KV_TYPY.ZIS_NE, int.MaxValue, ref warnings);
      }

      if (warnings.Length > 0)
      {
        warn_string = StringResource.GetString("strFurmulaDoesntMatchToImportatantCriteria") + warnings;
        MessageBox.Show(warnings, StringResource.GetString("strErrorInCF"));
        return false;
      }
      if (KontrolaZiskNeurceno())
        return true;
      else return false;
    }

    /// <summary>
    /// Appends a missing message when value is 0, and a only-once message when max_count is 1 and
    /// value exceeds it. With max_count int.MaxValue a higher count only sets the return value and
    /// adds no text.
    /// </summary>
    private bool warnBuilder(int value, TypPKV_C_KV_TYPY typ, int max_count, ref string message)
    {
      bool viswarn = false;
      if (value == 0)
      {
        viswarn = true;
        message += StringResource.GetString("strMissing") + typ.ToString() + "\r\n";
      }
      if (max_count == 1 && value > 1)
      {
        viswarn = true;
        message += typ.ToString() + StringResource.GetString("strCanBeUsedOnlyOnce");
      }
      if (max_count == int.MaxValue && value > 1)
        viswarn = true;

      return viswarn;
    }
    /// <summary>
    /// Opens the type catalogue editor and reloads the left tree after OK, so that new or changed
    /// types appear.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      using (modulCiselniky.frmCisKVTypy fkc = new modulCiselniky.frmCisKVTypy())
      {
        if (fkc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          this.FilltVPolozkyKVMozne();
          //nacist nove polozky
        }
        fkc.Dispose();
      }

    }
    private void tVPolozkyVybrane_OnAfterRemove(object Sender)
    {
      NastavStrikeOutPolozek();
    }

    /// <summary>
    /// The right tree is created in code inside panel7 and shares the form's image list.
    /// </summary>
    private void PridejPolozkyVybrane()
    {
      this.tVPolozkyVybrane = new modulCiselniky.ucCis.PKVStrom();
      this.tVPolozkyVybrane.AllowDrop = true;
      this.tVPolozkyVybrane.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tVPolozkyVybrane.FullRowSelect = true;
      this.tVPolozkyVybrane.HideSelection = false;
      this.tVPolozkyVybrane.ImageList = this.imageList1;
      this.tVPolozkyVybrane.Location = new System.Drawing.Point(23, 21);
      this.tVPolozkyVybrane.Name = "tVPolozkyVybrane";
      this.tVPolozkyVybrane.Size = new System.Drawing.Size(255, 327);
      this.tVPolozkyVybrane.TabIndex = 0;
      this.panel7.Controls.Add(tVPolozkyVybrane);
      toolTip1.SetToolTip(tVPolozkyVybrane, StringResource.GetString("strKeyboardControlsMessage"));

    }

    /// <summary>
    /// Rebuilds the strike-out marking from the kod list of the right tree. PridaniPolozkyVybrane
    /// compares NodeFont with StrikeOutFont by reference; this works because every struck node is
    /// reassigned the new font object in the same pass.
    /// </summary>
    private void NastavStrikeOutPolozek()
    {
      System.Collections.ArrayList vstromu = this.tVPolozkyVybrane.VratPolozkyStromuJakoArrayListSTypy();

      StrikeOutFont = new Font(this.Font, FontStyle.Strikeout);

      int i = 0;

      foreach (TreeNode tn in this.tVPolozkyMozne.Nodes)
      {
        i = ((CombaPKVaSR.MyTreeNode)tn).kod;
        if (vstromu.Contains(i))
          tn.NodeFont = StrikeOutFont;
        else
          tn.NodeFont = this.Font;
      }
    }
   
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCisSkladaniKV2));
        panel6.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) this.errorProvider).BeginInit();
        base.SuspendLayout();
        this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer) resources.GetObject("imageList1.ImageStream");
        this.imageList1.Images.SetKeyName(0, "");
        this.imageList1.Images.SetKeyName(1, "");
        this.imageList1.Images.SetKeyName(2, "");
        this.imageList1.Images.SetKeyName(3, "");
        resources.ApplyResources(this.btnOK, "btnOK");
        this.helpProvider.SetShowHelp(this.btnOK, (bool) resources.GetObject("btnOK.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
        this.helpProvider.SetShowHelp(this.label1, (bool) resources.GetObject("label1.ShowHelp"));
        resources.ApplyResources(this.label1, "label1");
        this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
        this.helpProvider.SetShowHelp(this.button1, (bool) resources.GetObject("button1.ShowHelp"));
        resources.ApplyResources(this.button1, "button1");
        this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
        this.button1.Click += new System.EventHandler(this.button1_Click);
        this.helpProvider.SetShowHelp(this.panel6, (bool) resources.GetObject("panel6.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
        this.helpProvider.SetShowHelp(this.btnRemove, (bool) resources.GetObject("btnRemove.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.btnRemove, resources.GetString("btnRemove.ToolTipTitle"));
        this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
        this.helpProvider.SetShowHelp(this.btnUp, (bool) resources.GetObject("btnUp.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.btnUp, resources.GetString("btnUp.ToolTipTitle"));
        this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
        this.helpProvider.SetShowHelp(this.btnDown, (bool) resources.GetObject("btnDown.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.btnDown, resources.GetString("btnDown.ToolTipTitle"));
        this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
        this.helpProvider.SetShowHelp(this.label2, (bool) resources.GetObject("label2.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
        this.tVPolozkyMozne.LineColor = System.Drawing.Color.Black;
        this.helpProvider.SetShowHelp(this.tVPolozkyMozne, (bool) resources.GetObject("tVPolozkyMozne.ShowHelp"));
        resources.ApplyResources(this.tVPolozkyMozne, "tVPolozkyMozne");
        this.toolTip.SetToolTip(this.tVPolozkyMozne, resources.GetString("tVPolozkyMozne.ToolTip"));
        this.toolTip1.SetToolTip(this.tVPolozkyMozne, resources.GetString("tVPolozkyMozne.ToolTip1"));
        this.toolTip.SetToolTipTitle(this.tVPolozkyMozne, resources.GetString("tVPolozkyMozne.ToolTipTitle"));
        this.tVPolozkyMozne.DoubleClick += new System.EventHandler(this.tVPolozkyMozne_DoubleClick);
        this.helpProvider.SetShowHelp(this.panel7, (bool) resources.GetObject("panel7.ShowHelp"));
        resources.ApplyResources(this.panel7, "panel7");
        this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.helpProvider.SetShowHelp(this.btnCancel, (bool) resources.GetObject("btnCancel.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.btnCancel, resources.GetString("btnCancel.ToolTipTitle"));
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        this.helpProvider.SetShowHelp(this.rbKoren, (bool) resources.GetObject("rbKoren.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.rbKoren, resources.GetString("rbKoren.ToolTipTitle"));
        this.helpProvider.SetShowHelp(this.rbPodPolozku, (bool) resources.GetObject("rbPodPolozku.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.rbPodPolozku, resources.GetString("rbPodPolozku.ToolTipTitle"));
        resources.ApplyResources(this.btnPridatPolozku, "btnPridatPolozku");
        this.helpProvider.SetShowHelp(this.btnPridatPolozku, (bool) resources.GetObject("btnPridatPolozku.ShowHelp"));
        this.toolTip.SetToolTipTitle(this.btnPridatPolozku, resources.GetString("btnPridatPolozku.ToolTipTitle"));
        this.btnPridatPolozku.Click += new System.EventHandler(this.btnPridatPolozku_Click);
        resources.ApplyResources(this, "$this");
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.Name = "frmCisSkladaniKV2";
        this.helpProvider.SetShowHelp(this, (bool) resources.GetObject("$this.ShowHelp"));
        this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
        this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCisSkladaniKV_Closing);
        this.Closed += new System.EventHandler(this.frmCisPKVSkladani_Closed);
        this.Load += new System.EventHandler(this.frmCisPKVSkladani_Load);
        panel6.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize) this.errorProvider).EndInit();
        base.ResumeLayout(false);
    }
    #endregion

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void tVPolozkyMozne_DoubleClick(object sender, EventArgs e)
    {
      PridaniPolozkyVybrane();
    }

    private void btnPridatPolozku_Click(object sender, EventArgs e)
    {
      PridaniPolozkyVybrane();
    }

    /// <summary>
    /// Adds the selected left item without dragging, as a child of the selected right node or as a
    /// root when nothing is selected. It follows the same nesting rules and row setup as the drop
    /// handler, then selects the added node.
    /// </summary>
    private void PridaniPolozkyVybrane()
    {
      TreeNode destNode = tVPolozkyVybrane.SelectedNode;
      DataRow row = ds.Tables["c_kv_pkv"].NewRow();

      // A struck-out item is already in the structure and is rejected like a missing selection.
      if (tVPolozkyMozne.SelectedNode == null || tVPolozkyMozne.SelectedNode.NodeFont == StrikeOutFont)
      {
        MessageBox.Show(StringResource.GetString("strVybertePridavnouPolozku"));
        return;
      }
      TreeNode tn = new TreeNode(tVPolozkyMozne.SelectedNode.Text, tVPolozkyMozne.SelectedNode.ImageIndex, tVPolozkyMozne.SelectedNode.SelectedImageIndex);

      int kldragovane = ((CombaPKVaSR.MyTreeNode)tVPolozkyMozne.SelectedNode).kod;
      string typdragov = (modulCiselnikKVSeznam.VratHodnotuPodleKodu(kldragovane, "c_kv_typy", "typ_pkv")).ToString().Trim();

      if (destNode != null)
      {
        int als = Convert.ToInt32(((DataRow)destNode.Tag)["k_typ_pkv"].ToString().Trim());
        string typdest = (modulCiselnikKVSeznam.VratHodnotuPodleKodu(als, "c_kv_typy", "typ_pkv")).ToString().Trim();
        //omezeni pri pridavani 
        if (typdest == "2" && typdragov != "5" && typdragov != "1") return;
        if (Typ_kv == 1 && typdest == "7") return; //pro matice se nesmi pridat polozka k nezarazenemu sklu
        if (typdest != "5" && typdragov == "6") return; //Z - pouzito v nekterych situacich musi byt jenom pod marzi
        if (typdest != "2" && typdragov == "5") return; //Z - pouzito v nekterych situacich musi byt jenom pod OC
        if (typdest != "2" && typdragov == "1") return; //Z - NC nesmi byt pod nicim jinym jeste OC
        
        row["kod"] = kod_min;
        --kod_min;
        row["k_predch"] = ((DataRow)destNode.Tag)["kod"];
        row["poradi_vypoctu"] = 0;
        row["k_typ_pkv"] = ((CombaPKVaSR.MyTreeNode)tVPolozkyMozne.SelectedNode).kod;
        row["k_kv"] = k_kv;
        row["typ_vypoctu"] = 0;
        int add_new_level = Convert.ToInt32(((DataRow)destNode.Tag)["Tree-Level"]);
        row["Tree-Level"] = add_new_level + 1;

        row["typ_vypoctu"] = (byte)0;
        row["k_typ_pkv-c_kv_typy-typ_pkv"] = (byte)modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "typ_pkv");
        row["k_typ_pkv-c_kv_typy-znacka"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "znacka");
        row["k_typ_pkv-c_kv_typy-nazev"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "nazev");
        row["k_typ_pkv-c_kv_typy-k_ikona"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "k_ikona");
        if (Typ_kv == 1)
        {
          for (TreeNode tnl = destNode; tnl != null; tnl = tnl.Parent)
          {
            DataRow lrow = (DataRow)tnl.Tag;
            if ((modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)lrow["k_typ_pkv"], "c_kv_typy", "typ_pkv")).ToString().Trim() == "5")
            {
              row["vzorec"] = "{K1}*[OC]";
              row["typ_vypoctu"] = "1";
              break;
            }
          }
        }
        if (((DataRow)destNode.Tag)["vzorec"].ToString().Trim() != string.Empty)
          ((DataRow)destNode.Tag)["vzorec"] = string.Empty;
        if (((DataRow)destNode.Tag)["typ_vypoctu"].ToString().Trim() != "2")
          ((DataRow)destNode.Tag)["typ_vypoctu"] = "2";
        tn.Tag = row;
        ds.Tables["c_kv_pkv"].Rows.Add(row);
        destNode.Nodes.Add(tn);
        destNode.Expand();

        NastavStrikeOutPolozek();
        // Selecting the new node makes the next addition go beneath it by default.
        tVPolozkyVybrane.SelectedNode = tn;
      }
      else
      { //bez vlozit pod koren
        if (typdragov != "2")
        {
          MessageBox.Show(StringResource.GetString("strOmezeniOC"));
          return;
        }
        row["kod"] = kod_min;
        --kod_min;
        row["poradi_vypoctu"] = 0;
        row["k_typ_pkv"] = ((CombaPKVaSR.MyTreeNode)tVPolozkyMozne.SelectedNode).kod;
        row["k_kv"] = k_kv;
        row["typ_vypoctu"] = 0;
        row["Tree-Level"] = 0;
        row["typ_vypoctu"] = (byte)0;

        row["k_typ_pkv-c_kv_typy-typ_pkv"] = (byte)modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "typ_pkv");
        row["k_typ_pkv-c_kv_typy-znacka"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "znacka");
        row["k_typ_pkv-c_kv_typy-nazev"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "nazev");
        row["k_typ_pkv-c_kv_typy-k_ikona"] = modulCiselnikKVSeznam.VratHodnotuPodleKodu((int)row["k_typ_pkv"], "c_kv_typy", "k_ikona");

        tn.Tag = row;

        ds.Tables["c_kv_pkv"].Rows.Add(row);
        this.tVPolozkyVybrane.Nodes.Add(tn);
        // A new root has no parent formula to reset, so only the selection, strike-out marks and
        // radio buttons are refreshed.
        tVPolozkyVybrane.SelectFirstNode();
        NastavStrikeOutPolozek();
      }
      NastavRadioButton();
    }
  }
}

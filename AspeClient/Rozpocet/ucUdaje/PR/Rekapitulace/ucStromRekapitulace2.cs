using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace
{
  public class ucStromRekapitulace2: AspeClient.Tools.AspeBaseControl
  {
    private C1.Win.C1FlexGrid.C1FlexGrid flex1;
    private System.Windows.Forms.ImageList imageListProFlexiGrid;
    private System.Windows.Forms.ImageList imageList2;
    private System.ComponentModel.IContainer components;

    private bool layoutReaded = false;
    private DataTable dt_pkv = null;
    public ucStromRekapitulace2()
    {
      InitializeComponent();
    }


    

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromRekapitulace2));
      this.flex1 = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.imageListProFlexiGrid = new System.Windows.Forms.ImageList(this.components);
      this.imageList2 = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
      this.SuspendLayout();
      // 
      // flex1
      // 
      this.flex1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      this.flex1.AutoResize = false;
      this.flex1.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.flex1, "flex1");
      this.flex1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
      this.flex1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Raised;
      this.flex1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
      this.flex1.Name = "flex1";
      this.flex1.Rows.Count = 1;
      this.flex1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
      this.flex1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
      this.flex1.ShowCursor = true;
      this.flex1.ShowErrors = true;
      this.flex1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
      this.toolTip.SetToolTipTitle(this.flex1, resources.GetString("flex1.ToolTipTitle"));
      this.flex1.Tree.Column = 0;
      this.flex1.Tree.Indent = 14;
      this.flex1.Tree.Style = ((C1.Win.C1FlexGrid.TreeStyleFlags)((C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf)));
      // 
      // imageListProFlexiGrid
      // 
      this.imageListProFlexiGrid.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      resources.ApplyResources(this.imageListProFlexiGrid, "imageListProFlexiGrid");
      this.imageListProFlexiGrid.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imageList2
      // 
      this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
      this.imageList2.TransparentColor = System.Drawing.Color.White;
      this.imageList2.Images.SetKeyName(0, "");
      this.imageList2.Images.SetKeyName(1, "");
      this.imageList2.Images.SetKeyName(2, "");
      this.imageList2.Images.SetKeyName(3, "");
      this.imageList2.Images.SetKeyName(4, "");
      this.imageList2.Images.SetKeyName(5, "");
      this.imageList2.Images.SetKeyName(6, "");
      this.imageList2.Images.SetKeyName(7, "");
      this.imageList2.Images.SetKeyName(8, "");
      this.imageList2.Images.SetKeyName(9, "");
      this.imageList2.Images.SetKeyName(10, "");
      // 
      // ucStromRekapitulace2
      // 
      this.Controls.Add(this.flex1);
      resources.ApplyResources(this, "$this");
      this.Name = "ucStromRekapitulace2";
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion


    protected ArrayList m_ImgIndexes;
    /// <summary>
    /// Pole s kódy typů pro imageList ve stromové struktuře. Odpovídá polu imageListu.  
    /// </summary>
    public ArrayList ImgIndexes
    {
      get { return m_ImgIndexes; }
      set
      {
        if (m_ImgIndexes != value)
          m_ImgIndexes = value;
      }
    }

    /// <summary> 
    /// Naplní danými hodnotami imageList
    /// </summary>
    public void NaplnImageListZDb(ImodulCiselnik _modulCiselnik)
    {

      ArrayList _imgIndexes = null;
      ImageList _imageList = new ImageList();
      _imgIndexes = _modulCiselnik.VratPoleDistinctHodnot("k_ikona");

      int ic;
      //nejprve        systém ikony v imge listu od pozice 0
      ic = 0;
      // Each code from the code list yields at most one image, so a code whose image is null or
      // throws is skipped. Only codes whose image was added are kept in ImgIndexes, so it stays
      // aligned with the image list.
      ArrayList _pridaneIndexy = new ArrayList();
      foreach (int state in _imgIndexes)
      {
        ic = state;
        try
        {
          Bitmap map = (Bitmap)SdileneObjekty.VratImage(ic);
          if (map != null)
          {
            _imageList.Images.Add(map);
            _pridaneIndexy.Add(state);
          }
        }
        catch (Exception)
        { }
      }
      ImgIndexes = _pridaneIndexy;

      // The new list is only assigned to the field and is not attached to flex1. Node images are
      // read from it by position in _PlnNovyRow.
      this.imageListProFlexiGrid = _imageList;
    }


    public void VytvorStrom(System.Data.DataTable _dt, Boolean defaultOnly)
    {
      dt_pkv = _dt;

      // layoutReaded is set to true once the icons are loaded and the three named styles are
      // added to flex1.Styles, so later calls skip this block.
      if (!layoutReaded)
      {
        ImodulCiselnik cis = (ImodulCiselnik)SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
        try
        {

          NaplnImageListZDb(cis);
        }
        finally
        {
          SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();

        }


        CellStyleCollection sc = flex1.Styles;

        CellStyle defaultStyle = flex1.Styles.Normal;


        CellStyle emptyStyle = sc.Add("NeEditovatelne");

        emptyStyle.ForeColor = Color.Black;
        emptyStyle.BackColor = Color.LightGray;

        sc.Add("Normalni").ForeColor = Color.Black;
        sc.Add("ChybnePKV").ForeColor = Color.Red;

        layoutReaded = true;

      }

      NaplnStromDaty2();

    }

    public void ZrusStrom()
    {
    }

    private void VytvorPodvetve(int iParent, Node pNode)
    {
      //pro dalsi uroven se zavola opet tato procedura a tak se na kazdou uroven zavola podstrom

      System.Data.DataView view = new System.Data.DataView(dt_pkv);
      // Recursion follows k_predch links with no depth or cycle check. A record whose k_predch
      // chain loops back to itself never ends.
      view.RowFilter = "[k_predch] = " + iParent.ToString();
      view.Sort = "setrid";
      foreach (DataRowView r in view)
      {
        Node _node = pNode.AddNode(NodeTypeEnum.LastChild, ""); // vytvori se nova uroven
        _PlnNovyRow(_node.Row, r.Row);
        // The kod column must hold an int; a null or other type throws on the cast.
        VytvorPodvetve((int)(r.Row["kod"]), _node);

      }

    }

    private void _PlnNovyRow(Row row, System.Data.DataRow data)
    {
      int rIndex = row.SafeIndex;
      row.UserData = data;
      // Icons are set only after NaplnImageListZDb has run. A row with no k_typ_pkv gets
      // imageList2's first image, and a row without an icon code uses code 1.
      if (ImgIndexes != null)
      {
        int iconN;

        if (data["k_typ_pkv-c_kv_typy-k_ikona"] != System.DBNull.Value)
          iconN = (int)(data["k_typ_pkv-c_kv_typy-k_ikona"]);
        else
          iconN = 1;  //implicitni ikona

        //u prvku, ktery nemá typ umisti ikonu pro 
        if (data["k_typ_pkv"] == System.DBNull.Value)
        {
          row.Node.Image = imageList2.Images[0];
          return;
        }
        int n;
        // Position n in ImgIndexes is used as an index into imageListProFlexiGrid. Codes whose
        // image was skipped are not in ImgIndexes, so they get no icon.
        if ((n = ImgIndexes.IndexOf(iconN)) >= 0)
        {
          row.Node.Image = imageListProFlexiGrid.Images[n];
        }
      }

    }

    private void NaplnStromDaty2()
    {
      flex1.FinishEditing();

      // Row 0 is the fixed header. Only data rows lose their DataRow reference before the count is
      // cut back to 1.
      for (int i = 1; i != flex1.Rows.Count; i++)
      {
        flex1.Rows[i].UserData = null;
      }
      flex1.Rows.Count = 1;

      System.Data.DataView view = new System.Data.DataView(dt_pkv);
      view.RowFilter = "k_predch is null";
      view.Sort = "setrid";
      foreach (DataRowView r in view)
      {
        Row row = flex1.Rows.Add();
        row.IsNode = true;

        // Root rows take their level from the Tree-Level column; child levels come from AddNode.
        row.Node.Level = (int)(r["Tree-Level"]); // vytvori se nova uroven
        Node _node = row.Node;

        _PlnNovyRow(row, r.Row);

        VytvorPodvetve((int)(r["kod"]), _node);

      }

      // The panel hides itself when no root record exists and selects the first data row
      // otherwise.
      if (flex1.Rows.Count > 1)
      {
        flex1.RowSel = 1;
        this.Visible = true;
      }
      else
        this.Visible = false;
    }

  }

}

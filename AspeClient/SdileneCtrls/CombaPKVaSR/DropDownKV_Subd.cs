/*
 * Shows a pop-up tree for the calculation formula k_kv, optionally limited to one PKV type, and
 * reports the user's choice only through DialogResult and treeView1's selected node. The tree is
 * filled on Load from the budget module. ShowFromFlexGrid turns the form into a borderless
 * modeless window at a grid cell. After that, Potvrd, the Escape key and Deactivate each close the
 * form themselves; as a dialog they only set the result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
  /// <summary>
  /// Rozbalovací strom subdodávek kalkulačního vzorce k_kv, který modul 019 (záměny PKV,
  /// náhrada vadných PKV a PSR, záměny importu A8) otevírá nad buňkou mřížky. Typ omezí strom na jeden
  /// typ PKV (usp_VratUdajeStromSubd2); vybraný uzel (řádek stromu v Tag) čte volající po zavření s OK.
  /// Ovládání jako DropDownKV_T0.
  /// </summary>
  public class DropDownKV_Subd : DropDownForm
  {
    private readonly int k_kv;
    private readonly object jen_typpkv;
    private bool ShowAsDialog = true;
    public PKVStromRO treeView1;

    /// <summary>
    /// Null applies no type filter; the int overload boxes the type so both reach the private
    /// constructor as object.
    /// </summary>
    public DropDownKV_Subd(IVarianta var, int k_kv) : this(var, k_kv, null) { }

    public DropDownKV_Subd(IVarianta var, int k_kv, int typ) : this(var, k_kv, (object)typ) { }

    private DropDownKV_Subd(IVarianta var, int k_kv, object jen_typpkv)
    {
      this.k_kv = k_kv;
      this.jen_typpkv = jen_typpkv;
      treeView1 = new PKVStromRO();
      treeView1.BorderStyle = BorderStyle.None;
      treeView1.FullRowSelect = true;
      treeView1.HideSelection = false;
      treeView1.Dock = DockStyle.Fill;
      treeView1.KeyDown += new KeyEventHandler(treeView1_KeyDown);
      treeView1.Click += new EventHandler(treeView1_Click);
      ClientSize = new Size(252, 260);
      Controls.Add(treeView1);
      FocusControl = treeView1;
      Load += new EventHandler(DropDown_Load);
      Deactivate += new EventHandler(DropDown_Deactivate);
    }

    bool _upDropDown = true;
    public bool UpDropDown
    {
      get { return _upDropDown; }
      set { _upDropDown = value; }
    }

    /// <summary>Ukáže strom nemodálně pod buňkou (nad ní, když se dolů nevejde) a vybere uzel s k_typ_pkv dané hodnoty.</summary>
    public void ShowFromFlexGrid(C1.Win.C1FlexGrid.C1FlexGrid grid, object TreeSelectedNode, int row, int col)
    {
      ShowAsDialog = false;
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;
      Rectangle rc = grid.RectangleToScreen(grid.GetCellRect(row, col, true));
      Show();
      Rectangle rcScreen = Screen.GetWorkingArea(this);
      // Goes above the cell when the form is taller than the room below it, e.g. Height 260 under
      // a cell bottom of 900 in a 1040 px work area leaves 140, so it flips up.
      Location = Height > rcScreen.Height - rc.Bottom ? new Point(rc.Left, rc.Top - Height) : new Point(rc.Left, rc.Bottom);
      // Only a boxed int preselects; DBNull or null leaves no node selected.
      if (TreeSelectedNode is int)
        treeView1.FindAndSelectByColumnValue("k_typ_pkv", (int)TreeSelectedNode);
    }

    private void DropDown_Load(object sender, EventArgs e)
    {
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null)
        return;
      ImodulAspe aspe = SdileneObjekty.ModulASPESpravce.VratModulAspe();
      try
      {
        treeView1.VytvorStrom(aspe.VratUdajeStromKVSubd(k_kv, null, jen_typpkv), 2);
      }
      finally
      {
        // The module is given back even when fetching or building the tree throws.
        SdileneObjekty.ModulASPESpravce.UvolniModulAspe();
      }
    }

    private void Potvrd()
    {
      DialogResult = DialogResult.OK;
      // In a dialog the result alone ends the modal loop; a modeless form must close itself.
      if (!ShowAsDialog)
        Close();
    }

    private void treeView1_Click(object sender, EventArgs e)
    {
      Potvrd();
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
      if (e.KeyChar == '\r')
        Potvrd();
    }

    private void treeView1_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Left:
        case Keys.Right:
        case Keys.Tab:
        case Keys.Enter:
          Potvrd();
          break;
        case Keys.Escape:
          // Marked handled so Escape goes no further than this tree.
          e.Handled = true;
          DialogResult = DialogResult.Cancel;
          if (!ShowAsDialog)
            Close();
          break;
      }
    }

    private void DropDown_Deactivate(object sender, EventArgs e)
    {
      if (!ShowAsDialog)
      {
        // None, not OK, so a caller checking for OK ignores a drop-down closed by losing focus.
        DialogResult = DialogResult.None;
        Close();
      }
    }
  }
}

/*
 * Shows a variant's budget tree (SRStromInv) in a drop-down form hosted by a C1 input control, and
 * writes the chosen row's k_typ_sr back to the owning text box. Run-time constructors load the
 * tree through TreeConstruct from IVarianta.VratUdajeStromSRInv2. Mouse and key handlers set
 * DialogResult, and PostChanges writes the value back only when that result is OK.
 * ShowFromFlexGrid opens the form as a borderless popup beside a grid cell. In that mode the key
 * handlers and losing focus close the form directly.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using System.Security;
using System.Security.Permissions;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
  /// <summary>
  /// DropDown pro výběr zdroje, slouží jako tree view
  /// </summary>
  public class DropDownT4Inv : DropDownForm
  {
    /// <summary>
    /// Null only with the variant-only constructor; TreeConstruct then reads k_sr_inv from the
    /// variant instead.
    /// </summary>
    private object obj_k_sr;
    private IVarianta var = null;
    private int Typ_dod;
    /// <summary>
    /// True by default. ShowFromFlexGrid sets it false, and from then on Escape, Enter, Left,
    /// Right, Tab and deactivation close the form here.
    /// </summary>
    private bool ShowAsDialog = true;
    #region datove

    public SRStromInv treeView1;

    #endregion datove

    private System.ComponentModel.IContainer components;

    [Obsolete("Pouzijte konstruktor(IVarianta var)", false)]
    public DropDownT4Inv()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    public DropDownT4Inv(IVarianta var, int k_sr)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.var = var;
      obj_k_sr = k_sr;
      // Skips the data load while hosted in a designer, so no variant is needed at design time.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)//pouzito pro designtime
        TreeConstruct();
    }

    public DropDownT4Inv(IVarianta var, int k_sr, int typ_dod)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.var = var;
      obj_k_sr = k_sr;
      // Typ_dod stays 0 with the other constructors.
      this.Typ_dod = typ_dod;
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)//pouzito pro designtime
        TreeConstruct();
    }

    public DropDownT4Inv(IVarianta var)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.var = var;
      obj_k_sr = null;
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)//pouzito pro designtime
        TreeConstruct();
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.SRStromInv();
      this.SuspendLayout();
      // 
      // treeView1
      // 
      this.treeView1.AllowDrop = true;
      this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeView1.FullRowSelect = true;
      this.treeView1.HideSelection = false;
      this.treeView1.ImageIndex = -1;
      this.treeView1.ImgIndexes = null;
      this.treeView1.Location = new System.Drawing.Point(1, 1);
      this.treeView1.Name = "treeView1";
      this.treeView1.SelectedImageIndex = -1;
      this.treeView1.ShowLines = false;
      this.treeView1.ShowPlusMinus = false;
      this.treeView1.ShowRootLines = false;
      this.treeView1.Size = new System.Drawing.Size(278, 250);
      this.treeView1.TabIndex = 44;
      this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
      this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
      // 
      // DropDownT4
      // 
      this.AutoScale = false;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(280, 252);
      this.Controls.Add(this.treeView1);
      this.DockPadding.All = 1;
      this.FocusControl = this.treeView1;
      this.MinimumSize = new System.Drawing.Size(232, 96);
      this.Name = "DropDownT4";
      this.Options = ((C1.Win.C1Input.DropDownFormOptionsFlags)(((((((C1.Win.C1Input.DropDownFormOptionsFlags.AltDown | C1.Win.C1Input.DropDownFormOptionsFlags.AltMoveFocus)
            | C1.Win.C1Input.DropDownFormOptionsFlags.AltUpDown)
            | C1.Win.C1Input.DropDownFormOptionsFlags.DblClickClose)
            | C1.Win.C1Input.DropDownFormOptionsFlags.DelayApply)
            | C1.Win.C1Input.DropDownFormOptionsFlags.DelayCancel)
            | C1.Win.C1Input.DropDownFormOptionsFlags.MoveCursorAtOpen)));
      this.Load += new System.EventHandler(this.DropDown1_Load);
      this.PostChanges += new System.EventHandler(this.DropDown1_PostChanges);
      this.Deactivate += new System.EventHandler(this.DropDown1_Deactivate);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The popup opens above the cell when the space below is too small. For example, with the cell
    /// bottom at 700, a working-area height of 768 and a form height of 252, 252 is more than 68,
    /// so the top is set to the cell top minus 252.
    /// </summary>
    public void ShowFromFlexGrid(C1.Win.C1FlexGrid.C1FlexGrid grid, object TreeSelectedNode, int row, int col)
    {
      ShowAsDialog = false;
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;
      Rectangle rc = grid.GetCellRect(row, col, true);
      rc = grid.RectangleToScreen(rc);
      treeView1.SelectedNode = null;
      this.Show();
      Rectangle rcScreen = Screen.GetWorkingArea(this);
      if (Height > rcScreen.Height - rc.Bottom)
      {
        Location = new Point(rc.Left, rc.Top - Height);
      }
      else
      {
        Location = new Point(rc.Left, rc.Bottom);
      }
      // DBNull means no current value; any other value must be a boxed int or the cast throws.
      if (TreeSelectedNode != DBNull.Value)
        treeView1.FindAndSelectByColumnValue("k_typ_sr", (int)TreeSelectedNode);
    }

    bool _upDropDown = true;
    public bool UpDropDown
    {
      get { return _upDropDown; }
      set { _upDropDown = value; }
    }

    private void TreeConstruct()
    {
      if (obj_k_sr == null)
      {
        // Only the variant given: the tree of its own investor budget.
        treeView1.VytvorStromInv(var.VratUdajeStromSRInv2((int)var.VratVlastnost("k_sr_inv"),Typ_dod));
      }
      else
      {
        treeView1.VytvorStromInv(var.VratUdajeStromSRInv2((int)obj_k_sr,Typ_dod));
      }
    }

    private void DropDown1_PostChanges(object sender, EventArgs e)
    {
      // The write-back needs both an OK result and a selected node, and OwnerControl must be a
      // C1TextBox or the cast throws.
      if (DialogResult == DialogResult.OK &&
        treeView1.SelectedNode != null)
      {
        DataRow dr = (DataRow)treeView1.SelectedNode.Tag;
        ((C1TextBox)OwnerControl).Value = dr["k_typ_sr"];
      }
    }

    private void DropDown1_Load(object sender, EventArgs e)
    {
    }

    private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // A mouse pick here only marks the result OK and the form stays open; closing is left to the
      // keys, the double-click option or losing focus.
      if (e.Action == TreeViewAction.ByMouse)
      {
        this.DialogResult = DialogResult.OK;
      }
    }

    private void treeView1_KeyDown(object sender, KeyEventArgs e)
    {
      bool _f = false;
      // Left, Right, Tab and Enter accept and Escape cancels; any other key returns early and is
      // left to normal tree navigation.
      switch (e.KeyCode)
      {
        case Keys.Left:
        case Keys.Right:
        case Keys.Tab:
        case Keys.Enter:
          _f = true;
          break;
        case Keys.Escape:
          e.Handled = true;//bug 960; nebude uzavírat dialog s výpočty
          DialogResult = DialogResult.Cancel;
          if (ShowAsDialog == false)
            Close();
          return;
        default:
          return;
      }
      DialogResult = DialogResult.OK;
      if (ShowAsDialog == false)
      {
        if (_f) Close();
      }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
      // An Enter character reaching the form itself also accepts the current selection.
      if (e.KeyChar == '\r')
      {
        DialogResult = DialogResult.OK;
        if (ShowAsDialog == false)
          this.Close();
      }
    }


    private void DropDown1_Deactivate(object sender, EventArgs e)
    {
      //if this form lose focus...
      if (ShowAsDialog == false)
      {
        // Losing focus in popup mode sets the result to None, so PostChanges writes nothing back.
        DialogResult = DialogResult.None;
        Close();
      }
    }
  }
}

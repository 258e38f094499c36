/*
 * Popup form that shows a read-only tree of PKV types and writes the code of the chosen row into
 * the owning C1TextBox. The constructor fixes the tree source: a given DataTable, a variant, or a
 * code passed to the budget module. The tree is built in Load through TreeConstruct, so the
 * display mode and the catalogue filter must be set before the form loads. Clicking a node or
 * pressing a confirming key marks the result OK, and PostChanges then copies k_typ_pkv.
 * ShowFromFlexGrid and ShowFromPoint switch the form to popup mode, where these handlers also
 * close it, and losing focus closes it without a result.
 */
#undef trace_focus

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Input;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Security.Permissions;
using System.Security;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
  public class DropDownKV_T0 : DropDownForm
  {
    #region private fields
    /// <summary>
    /// Boxed code handed to the budget module; null means the tree comes from the variant or the
    /// table instead.
    /// </summary>
    private object obj_k_kv;
    private IVarianta var = null;
    /// <summary>
    /// When set, it takes priority over both other sources in TreeConstruct.
    /// </summary>
    private DataTable dtKV = null;
    private bool _DleTypuCiselniku = false;
    private TypCiselniku_C_KV_TYPY _Typ_ciselniku;
    /// <summary>
    /// Stays true unless ShowFromFlexGrid or ShowFromPoint ran; only when it is false do the key,
    /// click and deactivate handlers close the form themselves.
    /// </summary>
    private bool ShowAsDialog = true;
    #region datove
    public PKVStromRO treeView1;
    #endregion datove

    #endregion private fields

    private System.ComponentModel.IContainer components;

    [Obsolete("Pouzijte konstruktor(IVarianta var)", false)]
    public DropDownKV_T0()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    public DropDownKV_T0(IVarianta var, int k_kv)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.var = var;
      this.obj_k_kv = k_kv;
      this.dtKV = null;
    }

    public DropDownKV_T0(IVarianta var)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.var = var;
      this.obj_k_kv = null;
      this.dtKV = null;
    }

    public DropDownKV_T0(DataTable dt)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.dtKV = dt;
      this.var = null;
      this.obj_k_kv = null;
    }

    public DropDownKV_T0(int k_kv)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.dtKV = null;
      this.var = null;
      this.obj_k_kv = k_kv;
    }

    public DropDownKV_T0(int k_kv, bool f_enabled_test_typ_vypoctu)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.dtKV = null;
      this.var = null;
      this.obj_k_kv = k_kv;
      // False makes PKVStromRO treat every node as selectable, so no node is greyed or refused.
      this.treeView1.f_enabled_test_typ_vypoctu = f_enabled_test_typ_vypoctu;
    }

    bool _upDropDown = true;
    public bool UpDropDown
    {
      get { return _upDropDown; }
      set { _upDropDown = value; }
    }

    /// <summary>
    /// zda se ve stromu KV zobrazuji pouze ciselniky daneho typu
    /// </summary>
    public bool DleTypuCiselniku
    {
      get { return _DleTypuCiselniku; }
      set { _DleTypuCiselniku = value; }
    }

    /// <summary>
    /// dany typ ciselniku, pokud je jich ve stormu vice. 
    /// U cenove knihy je to napr. E - pocatecni stavy, R - real, U - user defined
    /// </summary>
    public TypCiselniku_C_KV_TYPY Typ_ciselniku
    {
      // Cast to byte and sent to the server only when DleTypuCiselniku is true and a code was
      // given.
      get { return _Typ_ciselniku; }
      set { _Typ_ciselniku = value; }
    }

    /// <summary>
    /// Opens the form as a borderless popup next to a grid cell: below it, or above it when the
    /// space left under the cell is smaller than the form. With a working area 1000 high, a cell
    /// bottom of 900 and a form height of 260, 260 &gt; 100, so the form goes to the cell top minus
    /// 260.
    /// </summary>
    public void ShowFromFlexGrid(C1.Win.C1FlexGrid.C1FlexGrid grid, object TreeSelectedNode, int row, int col)
    {
      ShowAsDialog = false;
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;
      Rectangle rc = grid.GetCellRect(row, col, true);
      rc = grid.RectangleToScreen(rc);
      // Shown before the working area is read, so the area is taken from the screen the form is
      // on.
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
      // DBNull means nothing is preselected; any other value must be a boxed int, which is matched
      // against k_typ_pkv.
      if (TreeSelectedNode != DBNull.Value)
        treeView1.FindAndSelectByColumnValue("k_typ_pkv", (int)TreeSelectedNode);
    }

    /// <summary>
    /// Same popup mode, with the top-left corner at the given screen point and no preselected node.
    /// </summary>
    public void ShowFromPoint(Point p)
    {
      ShowAsDialog = false;
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;

      this.Show();
      Location = p;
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
      this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.PKVStromRO();
      this.SuspendLayout();
      // 
      // treeView1
      // 
      this.treeView1.AllowDrop = true;
      this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.treeView1.FullRowSelect = true;
      this.treeView1.HideSelection = false;
      this.treeView1.ImgIndexes = null;
      this.treeView1.Location = new System.Drawing.Point(4, 3);
      this.treeView1.Name = "treeView1";
      this.treeView1.ShowLines = false;
      this.treeView1.ShowPlusMinus = false;
      this.treeView1.ShowRootLines = false;
      this.treeView1.Size = new System.Drawing.Size(244, 253);
      this.treeView1.TabIndex = 1;
      this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
      this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
      this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
      // 
      // DropDownKV_T0
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(252, 260);
      this.Controls.Add(this.treeView1);
      this.DropDownAlign = C1.Win.C1Input.DropDownFormAlignmentEnum.Left;
      this.FocusControl = this.treeView1;
      this.MinimumSize = new System.Drawing.Size(232, 96);
      this.Name = "DropDownKV_T0";
      this.Padding = new System.Windows.Forms.Padding(1);
      this.Load += new System.EventHandler(this.DropDown1_Load);
      this.Deactivate += new System.EventHandler(this.DropDownKV_T0_Deactivate);
      this.PostChanges += new System.EventHandler(this.DropDown1_PostChanges);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Display mode sent to the server as its int value; the named aliases share values with
    /// earlier members, e.g. FULL and StomPKV are both 2.
    /// </summary>
    public enum StromZpusobZobrazeni
    {
      typ_vypoctu_0 = 0,
      typ_vypoctu_0_a_subd = 1,
      vsechno = 2,
      vsechno_vcetne_vypocitanych_ze_vzorce = 3,
      typ_vypoctu_pouze_subd = 4,
      // used by 019, 029, 037: other versions' names (aliases) and display modes the enum lacked; passed on to VratUdajeStromKV0 as int
      FULL = vsechno,
      StomPKV = vsechno, // strom PKV
      StomPKV_Subd = typ_vypoctu_0_a_subd,
      MZDY = 5,
      MATERIALY = 6,
      TypyPrvku = 7,
      ZobrazeniDleTypu = 8,
      ZobrazeniPouzeMatrice = 9,
      iTrvalyZakladVar = 10,
      Povolene = 11,
      DleCiselniku = 12,
      DleTabulek = 13,
      VzorceAgrupovane = 14,
      PodleId = 15,
      Typ = 16,
      Jen_Dodavky = 17,
      Jen_Subdodavky_Dodavky_Nepridatelne_PKV = 18,
      Jen_Dodavky_A_Primo = 19,
      Razeni_Prip = 20,
      KV_Typy_seskupene_s_podrizenymi_KVTypy_P_SR_DLE_CISELNIKU = 21,
    }

    /// <summary>
    /// query cislo pro listview
    /// </summary>
    [ModifyAttribute("NN", "18.11.2004",TypUpravy.Zmena, Popis = "")]
    public StromZpusobZobrazeni ZpusobZobrazeni
    {
      // Defaults to typ_vypoctu_0 (0) and is read only in TreeConstruct, so a change after Load
      // does not affect the built tree.
      get { return m_ZpusobZobrazeni; }
      set { m_ZpusobZobrazeni = value; }
    }
    /// <summary>
    /// query cislo
    /// </summary>
    private StromZpusobZobrazeni m_ZpusobZobrazeni;

    /// <summary>
    /// Picks the source in priority order: the given table, then the variant when no code was
    /// given, else the budget module for that code. Every branch builds with start level 2, so
    /// levels 0 and 1 of the returned hierarchy get no nodes and level-2 rows become roots.
    /// </summary>
    private void TreeConstruct(Object sender)
    {
      if (dtKV != null)
      {
        treeView1.VytvorStrom(dtKV, 2);
      }
      else
      {
        if (obj_k_kv == null)
        {
          treeView1.VytvorStrom(var.VratUdajeStromKV0((int)ZpusobZobrazeni), 2);
        }
        else
        {
          // The module is obtained from the shared manager and released right after the query.
          ImodulRozpocet rozp = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
          if (_DleTypuCiselniku)
          {
            // The catalogue type is narrowed to a byte for the call; without the filter null is
            // sent.
            byte _TypCiselnikuKV = (byte)_Typ_ciselniku;
            treeView1.VytvorStrom(rozp.VratUdajeStromKV0((int)obj_k_kv, (int)ZpusobZobrazeni, _TypCiselnikuKV), 2);
          }
          else
          {
            treeView1.VytvorStrom(rozp.VratUdajeStromKV0((int)obj_k_kv, (int)ZpusobZobrazeni, null), 2);
          }
          SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
        }
      }
    }

    /// <summary>
    /// Runs when the drop-down applies its changes; only an OK result with a selected node writes
    /// the row's k_typ_pkv into the owner, which must be a C1TextBox.
    /// </summary>
    private void DropDown1_PostChanges(object sender, EventArgs e)
    {
      if (DialogResult == DialogResult.OK &&
        treeView1.SelectedNode != null)
      {
        DataRow dr = (DataRow)treeView1.SelectedNode.Tag;
        ((C1TextBox)OwnerControl).Value = dr["k_typ_pkv"];
      }
    }

    private void DropDown1_Load(object sender, EventArgs e)
    {
      // A designer host is present only at design time, so the tree is queried only at run time.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)//pouzito pro designtime
        TreeConstruct(sender);
    }

    /// <summary>
    /// A click counts as a pick. In popup mode a synthetic Enter is sent so the pick is finished as
    /// if Enter were pressed; if sending keys is not permitted, the exception is swallowed and the
    /// form stays open with result OK.
    /// </summary>
    private void treeView1_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.OK;
        if (ShowAsDialog == false)
          try
          {
            SendKeys.Send("{Enter}");
          }
          catch (SecurityException ex)
          { //ex bug #894 
          }
    }
    
    private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
    }

    /// <summary>
    /// Enter arriving as a character also confirms; in dialog mode only the result is set and the
    /// form is not closed here.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
      if (e.KeyChar == '\r')
      {
        DialogResult = DialogResult.OK;
        if (ShowAsDialog == false)
          this.Close();
      }
    }
    
    /// <summary>
    /// Left, Right, Tab and Enter confirm and, in popup mode, close the form; Escape cancels and is
    /// marked handled; any other key, such as Up or Down, only navigates.
    /// </summary>
    private void treeView1_KeyDown(object sender, KeyEventArgs e)
    {
			bool _f = false;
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
      // Reached only for the four confirming keys.
      DialogResult = DialogResult.OK;
			if (ShowAsDialog == false)
			{
				if (_f) Close();
			}
		}

		/// <summary>
		/// In popup mode losing focus closes the form with result None, so PostChanges writes
		/// nothing.
		/// </summary>
		private void DropDownKV_T0_Deactivate(object sender, EventArgs e)
		{
			//if this form lose focus...
        if (ShowAsDialog == false)
        {
          DialogResult = DialogResult.None;
          Close();
        }

		}
  }
}

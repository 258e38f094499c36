/*
 * Read-only tree built from a DataTable of rows linked by kod and k_predch, with icons from the KV
 * types catalogue. VytvorStrom stores the table and the start level, and VytvorPodvetve then walks
 * the table recursively from the root rows. Nodes above the start level are not shown, and their
 * descendants move up. Rows that fail IsNodeSelectable are drawn grey italic; BeforeSelect refuses
 * them and steps past them on Up or Down, and BeforeCollapse keeps the fully expanded tree open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
  /// <summary>
  /// PKVStromRO - TreeViewDL pro zobrazeni stromu verzi jen pro cteni.
  /// Vybirat lze jen uzly, ktere maji predchudce a typ vypoctu 0.
  /// </summary>
  public class PKVStromRO : TreeViewDL
  {
    private System.ComponentModel.IContainer components;
    private byte start_level = 0;
    /// <summary>
    /// Source table of the current tree; node Tags hold its rows.
    /// </summary>
    public DataTable dt = null;

    /// <summary>
    /// Konstruktor PKVStromRO
    /// </summary>
    public PKVStromRO():base()
    {
      InitializeComponent();
      FullRowSelect = true;
			HideSelection = false;
			_enabled_IsNodeSelectable = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
    }
    #endregion

    public virtual void VytvorStrom(DataTable _dt, byte _startlevel)
    {
      dt = _dt;
      this.start_level = _startlevel;
			// The catalogue module is released in finally even when loading the images fails.
			ImodulCiselnik ciselnik = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
			try
			{
				NaplnImageListZDb(ciselnik);
			}
			finally
			{
				SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
			}

      this.SuspendLayout();
      Nodes.Clear();
      // Starts at the root rows with level 0; the start level decides which levels get nodes.
      VytvorPodvetve(0, null, 0);
      this.ResumeLayout();
      ExpandAll();
      this.BeforeCollapse += new TreeViewCancelEventHandler(PKVStromRO_BeforeCollapse);
      this.BeforeSelect += new TreeViewCancelEventHandler(PKVStromRO_BeforeSelect);
    }

    /// <summary>
    /// Adds nodes for the rows whose k_predch is iParent, then recurses on each row's kod. Rows
    /// below start_level get no node and recurse with a null parent, so with start level 2 the
    /// grandchildren of a root become top-level nodes.
    /// </summary>
    protected virtual void VytvorPodvetve(int iParent, TreeNode pNode, int level)
    {
      DataView dtV = new DataView(dt);
      int ikona;
      Font fontEmpty = new Font(this.Font, FontStyle.Italic);
      // Rows whose k_predch is null or 0 are roots.
      if(iParent==0)
        dtV.RowFilter ="IsNull(k_predch, 0) = 0";
      else
        dtV.RowFilter = "[k_predch] = "+iParent;
      foreach (DataRowView dr in dtV)
      {
        if (level >= start_level)
        {
          // Text is [znacka] - nazev with trailing spaces trimmed from znacka, e.g. "X  " and "Y"
          // give "[X] - Y".
          TreeNode uziv = new TreeNode(string.Format("[{0}] - {1}", dr["znacka"].ToString().TrimEnd(' '), dr["nazev"]));
          uziv.Tag = dr.Row;
          if (ImgIndexes != null)
          {
            try
            {
              // A k_ikona that is not a boxed int, such as DBNull, falls back to icon 1.
              ikona = (Int32)dr["k_ikona"];
            }
            catch (InvalidCastException)
            {
              ikona = 1;
            }

            int idx;
            // ImgIndexes maps the icon code to its position in the image list; a code not found
            // there leaves the default image.
            if ((idx = ImgIndexes.IndexOf(ikona)) >= 0)
            {
              uziv.ImageIndex = idx;
              uziv.SelectedImageIndex = idx;
            }
          }
					if (!this.IsNodeSelectable(uziv))
					{
						uziv.ForeColor = Color.Gray;
						uziv.NodeFont = fontEmpty;
					}
          if (pNode == null)
          {
            this.Nodes.Add(uziv);
          }
          else
          {
            pNode.Nodes.Add(uziv);
          }
          VytvorPodvetve((Int32)dr["kod"], uziv, level + 1);
        }
        else
        {
          VytvorPodvetve((Int32)dr["kod"], null, level + 1);
        }
      }
    }

		public bool CurrentSelectable()
		{
			bool f = false;
			if (this.SelectedNode != null)
				f = this.IsNodeSelectable(this.SelectedNode);
			return f;
		}

    bool _enabled_IsNodeSelectable = true;
    public bool f_enabled_test_typ_vypoctu
    {
      get { return _enabled_IsNodeSelectable; }
      set { _enabled_IsNodeSelectable = value; }
    }
	
		/// <summary>
		/// A node is selectable when testing is off, when it has no row, or when its row has a
		/// predecessor and typ_vypoctu equals a byte 0; Object.Equals with a boxed byte fails for a
		/// value of any other type.
		/// </summary>
		bool IsNodeSelectable(TreeNode tn)
		{
			bool f = true;
			DataRow dr = (DataRow)tn.Tag;
			if (dr == null)
				return true;
			if (_enabled_IsNodeSelectable == false)
				return true;
			byte t = 0;
			if (dr["k_predch"] == DBNull.Value || !(Object.Equals(dr["typ_vypoctu"],t)))
				f = false;
			return f;
		}

    /// <summary>
    /// Cancels selection of an unselectable node. For Up or Down, selecting the previous or next
    /// visible node raises BeforeSelect again while stored_keycode still holds the key, so a run of
    /// unselectable nodes is skipped; the key is cleared afterwards.
    /// </summary>
    protected void PKVStromRO_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      if (!IsNodeSelectable(e.Node))
      {
        e.Cancel=true;
        switch (stored_keycode)
        {
          case Keys.Up:
            this.SelectedNode = e.Node.PrevVisibleNode;
            this.stored_keycode = Keys.None;
            break;
          case Keys.Down:
            this.SelectedNode = e.Node.NextVisibleNode;
            this.stored_keycode = Keys.None;
            break;
          default:  break;
        }
      } 
    }

    private void PKVStromRO_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      e.Cancel = true;
    }
  }		
}

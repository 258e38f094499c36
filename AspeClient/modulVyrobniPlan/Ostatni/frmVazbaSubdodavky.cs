/*
 * A dialog that sets or clears a stored link for the node data passed to Init, by calling
 * NastavVazbuSubdodavky. Init must run before the form is used: it copies the owning TreeView into
 * tvVazby. Only nodes whose Tag is NodeDataStavba are kept, and each copy's Tag holds that node's
 * kodStavby. Select sends the chosen node's code and Delete sends -1. Any row returned in the
 * first table counts as failure and is shown as a message. On success the form sets VazbaZmenena
 * and NovaVazba and then closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using static AspeClient.modulVyrobniPlan.GlobalObj;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
	/// <summary>
	/// Summary description for frmVazbaSubdodavky.
	/// </summary>
	public class frmVazbaSubdodavky : Tools.AspeBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TreeView tvVazby;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSelect;
		/// <summary>
		/// The node data set by Init: its uzel supplies the source tree, kodStavby identifies the
		/// link being changed, and kOdber picks the node that is highlighted.
		/// </summary>
		private NodeDataStavba teldarel;

		/// <summary>
		/// Stays -1 until Select succeeds, and is -1 again after Delete. Read it only when
		/// VazbaZmenena is true.
		/// </summary>
		private int novaVazba = -1;
		private System.Windows.Forms.Label lZvolte;
		public int NovaVazba
		{
			get { return novaVazba; }
		}

		private bool vazbaZmenena = false;
		public bool VazbaZmenena
		{
			get { return vazbaZmenena; }
		}

		#region Konstruktor a metody formuláře
		public frmVazbaSubdodavky()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVazbaSubdodavky));
			this.tvVazby = new System.Windows.Forms.TreeView();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			this.lZvolte = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// tvVazby
			// 
			resources.ApplyResources(this.tvVazby, "tvVazby");
			this.tvVazby.ItemHeight = 16;
			this.tvVazby.Name = "tvVazby";
			this.helpProvider.SetShowHelp(this.tvVazby, ((bool)(resources.GetObject("tvVazby.ShowHelp"))));
			this.tvVazby.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvVazby_AfterSelect);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.helpProvider.SetShowHelp(this.btnDelete, ((bool)(resources.GetObject("btnDelete.ShowHelp"))));
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.helpProvider.SetShowHelp(this.btnSelect, ((bool)(resources.GetObject("btnSelect.ShowHelp"))));
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// lZvolte
			// 
			resources.ApplyResources(this.lZvolte, "lZvolte");
			this.lZvolte.Name = "lZvolte";
			// 
			// frmVazbaSubdodavky
			// 
			this.AcceptButton = this.btnSelect;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tvVazby);
			this.Controls.Add(this.lZvolte);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVazbaSubdodavky";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Data formuláře
		public void Init(NodeDataStavba teldarelStavba)
		{
			teldarel = teldarelStavba;
			// Sharing the source ImageList lets the copied ImageIndex values show the same icons.
			tvVazby.ImageList = teldarel.uzel.TreeView.ImageList;
			vytvorStrom();
		}

		private void vytvorStrom()
		{
			// The copy starts at every root of the source tree, not only at the branch that holds
			// teldarel.uzel.
			foreach (TreeNode tn in teldarel.uzel.TreeView.Nodes)
			{
				// aktKod is the variant code of the parent of teldarel.uzel. That parent's Tag must be
				// a NodeDataStavba, or this throws.
				vytvorUzel(tn, null, (teldarel.uzel.Parent.Tag as NodeDataStavba).kodVarianty);
			}

			tvVazby.ExpandAll();
			// Falls back to the first node when no node matched teldarel.kOdber.
			if (tvVazby.SelectedNode == null && tvVazby.Nodes.Count > 0) tvVazby.SelectedNode = tvVazby.Nodes[0];
		}

		private void vytvorUzel(TreeNode aktNode, TreeNode parNode, int aktKod)
		{
			if (!(aktNode.Tag is NodeDataStavba)) return;

			NodeDataStavba aktTeldarel = (NodeDataStavba)aktNode.Tag;

			// Example: if the parent's kodVarianty is 3, a PODVARIANTA node with kodVarianty 3 is
			// left out together with its whole subtree. Other PODVARIANTA nodes are copied but
			// grayed.
			if (aktTeldarel.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.PODVARIANTA && aktTeldarel.kodVarianty == aktKod) return;

			TreeNode newTn = new TreeNode(aktNode.Text);
			newTn.ImageIndex = aktNode.ImageIndex;
			newTn.SelectedImageIndex = aktNode.ImageIndex;
			// The Tag must be a boxed int, because btnSelect_Click unboxes it with (int).
			newTn.Tag = aktTeldarel.kodStavby;

			if (aktTeldarel.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.PODVARIANTA) // nejde sem popisovat prvky v jine variante
			{
				// Gray is the marker that tvVazby_AfterSelect and btnSelect_Click use to refuse a
				// node.
				newTn.ForeColor = Color.Gray;
			}
			else if (aktTeldarel.kodStavby == teldarel.kOdber)
			{
				newTn.NodeFont = new Font(tvVazby.Font.FontFamily.Name, tvVazby.Font.Size, FontStyle.Bold);
				tvVazby.SelectedNode = newTn;
			}

			if (parNode == null)
			{
				tvVazby.Nodes.Add(newTn);
			}
			else
			{
				parNode.Nodes.Add(newTn);
			}

			foreach (TreeNode chld in aktNode.Nodes)
			{
				vytvorUzel(chld, newTn, aktKod);
			}
		}
		#endregion

		#region udalosti

		private void tvVazby_AfterSelect(object sender, TreeViewEventArgs e)
		{
			btnSelect.Enabled = e.Node.ForeColor != Color.Gray;
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			DataSet dsReturn = modulVyrobniPlanI.NastavVazbuSubdodavky(teldarel.kodStavby, -1);
			// Failure means a null result, no tables, or any row in the first table. An empty
			// first table means success.
			if (dsReturn == null || dsReturn.Tables.Count == 0 || dsReturn.Tables[0].Rows.Count > 0)
			{
				string str = StringResource.GetString("strZruseniVazbyNeprovedeno")+Environment.NewLine;
				if (dsReturn != null && dsReturn.Tables.Count > 0)
				{
					foreach (DataRow dr in dsReturn.Tables[0].Rows)
					{
						// Each row's txt column is added on its own line below the heading text.
						str += Environment.NewLine + dr["txt"].ToString();
					}
				}

				MessageBox.Show(str, StringResource.GetString("strZruseniVazby"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			vazbaZmenena = true;
			novaVazba = -1;
			Close();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (tvVazby.SelectedNode == null) return;
			// The gray check is repeated here, so a grayed node is never sent even if the click
			// reaches this handler.
			if (tvVazby.SelectedNode.ForeColor == Color.Gray) return;

			DataSet dsReturn = modulVyrobniPlanI.NastavVazbuSubdodavky(teldarel.kodStavby, (int)tvVazby.SelectedNode.Tag);
			if (dsReturn == null || dsReturn.Tables.Count == 0 || dsReturn.Tables[0].Rows.Count > 0)
			{
				string str = StringResource.GetString("strNastaveniVazbyNeprovedeno")+Environment.NewLine;
				if (dsReturn != null && dsReturn.Tables.Count > 0)
				{
					foreach (DataRow dr in dsReturn.Tables[0].Rows)
					{
						str += Environment.NewLine + dr["txt"].ToString();
					}
				}

				MessageBox.Show(str, StringResource.GetString("strNastaveniVazby"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			vazbaZmenena = true;
			novaVazba = (int)tvVazby.SelectedNode.Tag;
			Close();
		}

		#endregion

	}
}

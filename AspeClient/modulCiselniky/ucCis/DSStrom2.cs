/*
 * A TreeView that loads a hierarchy from the ImodulCiselnik on demand. VytvorStrom shows the
 * top-level rows for one k_sr value. OnBeforeExpand then queries a node's children the first time
 * that node is expanded. Each node keeps its DataRow in Tag.
 */
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;

namespace AspeClient.modulCiselniky.ucCis
{
    public class DSStrom2 : TreeView
    {
        protected ImodulCiselnik modulCiselnik;

        public DSStrom2() { }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

		/// <summary>
		/// Clears the tree and adds rows with no parent and the given k_sr. Each gets a '*' child
		/// so that it shows an expand marker before its children are known.
		/// </summary>
		public virtual void VytvorStrom(ImodulCiselnik modulCiselnik, int kod)
		{
			this.modulCiselnik = modulCiselnik;

			this.BeginUpdate();
			this.Nodes.Clear();

			string filterClause = string.Format("k_predch IS NULL AND k_sr={0}", kod);
			string[] fieldsToRetrieve = new string[3]{"kod", "k_predch", "nazev"};

			DataTable table = this.modulCiselnik.VratVlastnosti(fieldsToRetrieve, filterClause).Tables[0];
			foreach(DataRow row in table.Rows)
			{
				TreeNode newNode = Nodes.Add(string.Format("{0}", row["nazev"]));
				newNode.ImageIndex = 0;
				newNode.Tag = row;
				newNode.Nodes.Add("*");
			}

			if (Nodes.Count > 0)
				Nodes[0].Expand();

			this.EndUpdate();
		}

		/// <summary>
		/// base.OnBeforeExpand runs first, so BeforeExpand handlers see the placeholder. On the
		/// first expand, the children are fetched by the Tag row's kod, and each child gets its own
		/// placeholder.
		/// </summary>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            this.BeginUpdate();
			TreeNode node = e.Node;

            // prvek je expandovany prazdne => expanduje se
			if (node.Nodes[0].Text == "*")
			{
				node.Nodes.Clear();

				string[] fieldsToRetrieve = new string[4]{"kod", "k_predch", "znacka", "nazev"};
				string filterClause = string.Format("k_predch = {0}", ((DataRow) node.Tag)["kod"]);
				DataTable table = modulCiselnik.VratVlastnosti(fieldsToRetrieve, filterClause).Tables[0];
				
				foreach (DataRow row in table.Rows)
				{
					TreeNode newNode = node.Nodes.Add(string.Format("[{0}] {1}", row["znacka"], row["nazev"]));
					newNode.Tag = row;
					newNode.ImageIndex = 1;
					newNode.SelectedImageIndex = 1;
					newNode.Nodes.Add("*");
				}
			}
			this.EndUpdate();
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand (e);
		}


		private void InitializeComponent()
		{
		}

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
        }
    }
}

/*
 * Builds a report's parameter panel from the controlling data of the project that contains the
 * given element. On load it climbs the element's parents to the project and loads a data set: its
 * first table fills the from and to period combos, and its second fills a checkbox tree of cost
 * items. The two combo handlers keep the chosen end no earlier than the chosen start. DejParametry
 * packs the dates, the codes of checked tree nodes, the leaf stage codes and the data set into one
 * row. It reads the tree's first node, so Load must have filled the tree first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;


namespace AspeClient.zalozkaParametry
{
    public class ucCTRL_StrukturaNakladu : UserControl, IParametrySestavy
    {
        private ComboBox cbDo;
        private ComboBox cbOd;
        private Label lblDo;
        private Label lblOd;
        private TreeView tvNC;
        private IPrvek prvek;
        private ImageList ilIkony;
        /// <summary>
        /// Filled once in Load. Table 0 holds periods with od and do dates, and table 1 holds
        /// cost-item rows linked by kod and k_predch.
        /// </summary>
        private DataSet dsControlling;
        private System.ComponentModel.IContainer components;
        public ucCTRL_StrukturaNakladu()
        {
            InitializeComponent();
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public ucCTRL_StrukturaNakladu(IPrvek prv)
		{
			InitializeComponent();

			prvek = prv;
		}

        public IPrvek VratPrvek
		{
			get { return prvek; }
		}

        private System.Windows.Forms.Label cislo_sestavy;

        protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCTRL_StrukturaNakladu));
            this.cbDo = new System.Windows.Forms.ComboBox();
            this.cbOd = new System.Windows.Forms.ComboBox();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblOd = new System.Windows.Forms.Label();
            this.tvNC = new System.Windows.Forms.TreeView();
            this.ilIkony = new System.Windows.Forms.ImageList(this.components);
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbDo
            // 
            resources.ApplyResources(this.cbDo, "cbDo");
            this.cbDo.FormattingEnabled = true;
            this.cbDo.Name = "cbDo";
            this.cbDo.SelectedIndexChanged += new System.EventHandler(this.cbDo_SelectedIndexChanged);
            // 
            // cbOd
            // 
            resources.ApplyResources(this.cbOd, "cbOd");
            this.cbOd.FormattingEnabled = true;
            this.cbOd.Name = "cbOd";
            this.cbOd.SelectedIndexChanged += new System.EventHandler(this.cbOd_SelectedIndexChanged);
            // 
            // lblDo
            // 
            resources.ApplyResources(this.lblDo, "lblDo");
            this.lblDo.Name = "lblDo";
            // 
            // lblOd
            // 
            resources.ApplyResources(this.lblOd, "lblOd");
            this.lblOd.Name = "lblOd";
            // 
            // tvNC
            // 
            resources.ApplyResources(this.tvNC, "tvNC");
            this.tvNC.CheckBoxes = true;
            this.tvNC.ImageList = this.ilIkony;
            this.tvNC.Name = "tvNC";
            this.tvNC.ShowPlusMinus = false;
            this.tvNC.ShowRootLines = false;
            this.tvNC.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvNC_BeforeCheck);
            this.tvNC.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvNC_BeforeCollapse);
            // 
            // ilIkony
            // 
            this.ilIkony.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ilIkony, "ilIkony");
            this.ilIkony.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucCTRL_StrukturaNakladu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.tvNC);
            this.Controls.Add(this.cbDo);
            this.Controls.Add(this.cbOd);
            this.Controls.Add(this.lblDo);
            this.Controls.Add(this.lblOd);
            this.Name = "ucCTRL_StrukturaNakladu";
            this.Load += new System.EventHandler(this.ucCTRL_StrukturaNakladu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void ucCTRL_StrukturaNakladu_Load(object sender, EventArgs e)
		{
			ImodulControling modulControlling=SdileneObjekty.ModulASPESpravce.VratModulControling();
			//najdu prvek projektu
			IPrvek projekt=prvek;
            while (projekt.TypPrvku != TYP_UZLU.tuProjekt) projekt = projekt.Parent;
            // The loop above stops at the first element of project type, which may be the given
            // element itself; that element's KodVety selects the data.
            dsControlling = modulControlling.VratDataProControlling(((IRstrom)(projekt as IVarianta)).KodVety);
			// Both tables are read below, so with fewer than two the combos and tree stay empty
			// and PovolTisk returns false.
			if (dsControlling != null && dsControlling.Tables.Count > 1)
			{
				naplnObdobi();
				// Only the first row with typ_pkv = 1 becomes the root; any further matching rows
				// are not shown.
				DataRow[] rows = dsControlling.Tables[1].Select("typ_pkv = 1");
				if (rows.Length > 0)
				{
					TreeNode parNode = pridejNode(rows[0], null);
					// The grey root cannot be checked (see tvNC_BeforeCheck). Its direct children
					// start checked, so naplnKody returns each of their codes until the user
					// unchecks some.
					parNode.ForeColor = Color.DarkGray;
					naplnStrom(rows[0], parNode);
					foreach(TreeNode node in parNode.Nodes) node.Checked=true;
					tvNC.ExpandAll();
				}
			}
			SdileneObjekty.ModulASPESpravce.UvolniModulControlling();
		}

		/// <summary>
		/// Cancelling every collapse, with plus/minus hidden, keeps the tree fully expanded as
		/// ExpandAll left it.
		/// </summary>
		private void tvNC_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}

		private void tvNC_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = e.Node.Parent == null;
		}

		/// <summary>
		/// Advances the end combo one item at a time until its date is not before the new start or
		/// the last item is reached. For example, a start of 1.4. with an end of 31.3. moves the
		/// end on to the next item, say 30.4. The end handler is detached meanwhile so these steps
		/// do not move the start back.
		/// </summary>
		private void cbOd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cbDo.SelectedIndexChanged -= new System.EventHandler(cbDo_SelectedIndexChanged);
			try
			{
				while ((DateTime)cbDo.Items[cbDo.SelectedIndex] < (DateTime)cbOd.Items[cbOd.SelectedIndex])
				{
					if (cbDo.SelectedIndex >= cbDo.Items.Count - 1) break;
					cbDo.SelectedIndex++;
				}
			}
			finally
			{
				cbDo.SelectedIndexChanged += new System.EventHandler(cbDo_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Mirror of cbOd_SelectedIndexChanged: moves the start combo back until its date is not
		/// after the end or the first item is reached, with the start handler detached.
		/// </summary>
		private void cbDo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cbOd.SelectedIndexChanged -= new System.EventHandler(cbOd_SelectedIndexChanged);
			try
			{
				while ((DateTime)cbDo.Items[cbDo.SelectedIndex] < (DateTime)cbOd.Items[cbOd.SelectedIndex])
				{
					if (cbOd.SelectedIndex <= 0) break;
					cbOd.SelectedIndex--;
				}
			}
			finally
			{
				cbOd.SelectedIndexChanged += new System.EventHandler(cbOd_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Builds depth-first: each row whose k_predch equals this row's kod becomes a child node
		/// and is expanded in turn. A row with no such children ends the recursion.
		/// </summary>
		private void naplnStrom(DataRow row, TreeNode parNode)
		{
			foreach(DataRow childrow in dsControlling.Tables[1].Select(String.Format("k_predch = {0}", (row["kod"]).ToString())))
			{
				TreeNode node = pridejNode(childrow, parNode);
				naplnStrom(childrow, node);
			}
		}

		private TreeNode pridejNode(DataRow row, TreeNode parNode)
		{
			TreeNode node=new TreeNode();
			// Non-string values give empty parts, so a row with neither znacka nor nazev shows
			// only the separator.
			node.Text = (row["znacka"] is string ? row["znacka"].ToString().Trim() : String.Empty) + " - " + (row["nazev"] is string ? row["nazev"].ToString().Trim() : String.Empty);
			node.Tag = row;
			if (row["k_ikona"] is int)
			{
				int ikona = (int)row["k_ikona"];
				// Each icon number is fetched once and kept under its number as key, so nodes with
				// the same icon share one image.
				if (!ilIkony.Images.ContainsKey(ikona.ToString())) ilIkony.Images.Add(ikona.ToString(), SdileneObjekty.VratImage(ikona));
				node.ImageIndex = ilIkony.Images.IndexOfKey(ikona.ToString());
				node.SelectedImageIndex = node.ImageIndex;
			}
			if (parNode == null) tvNC.Nodes.Add(node);
			else parNode.Nodes.Add(node);
			return node;
		}

		private void naplnObdobi()
		{
			cbOd.Items.Clear();
			cbDo.Items.Clear();
			// An item is added to both lists only from rows where od and do are both dates, so
			// index i in each combo refers to the same period row.
			if (dsControlling != null && dsControlling.Tables.Count > 0 && dsControlling.Tables[0].Rows.Count > 0)
			{
				foreach(DataRow row in dsControlling.Tables[0].Rows)
				{
					if (row["od"] is DateTime && row["do"] is DateTime)
					{
						cbOd.Items.Add(((DateTime)row["od"]).Date);
						cbDo.Items.Add(((DateTime)row["do"]).Date);
					}
				}
				// The handlers are detached so the default selection, first start and last end, is
				// set without the adjustment loops running.
				cbOd.SelectedIndexChanged -= new System.EventHandler(cbOd_SelectedIndexChanged);
				cbDo.SelectedIndexChanged -= new System.EventHandler(cbDo_SelectedIndexChanged);
				try
				{
					cbOd.SelectedIndex = 0;
					cbDo.SelectedIndex = cbDo.Items.Count - 1;
				}
				finally
				{
					cbOd.SelectedIndexChanged += new System.EventHandler(cbOd_SelectedIndexChanged);
					cbDo.SelectedIndexChanged += new System.EventHandler(cbDo_SelectedIndexChanged);
				}
			}
		}

		/// <summary>
		/// A checked node adds its k_typ_pkv and its subtree is skipped; an unchecked node is
		/// searched below. For example, child A checked and child B unchecked with a checked child
		/// B1 give the codes of A and B1.
		/// </summary>
		private void naplnKody(ref ArrayList kody, TreeNode node)
		{
			foreach(TreeNode childNode in node.Nodes)
			{
				if (childNode.Checked) kody.Add((int)(childNode.Tag as DataRow)["k_typ_pkv"]);
				else naplnKody(ref kody, childNode);
			}
		}

		#region Metody interface IParametrySestavy
		public DataTable DejParametry()
		{
			DataTable table = new DataTable("Parametry");

			table.Columns.Add("datumOd", typeof(DateTime));
			table.Columns.Add("datumDo", typeof(DateTime));
			table.Columns.Add("kodyPKV", typeof(object));
			table.Columns.Add("kodyObj", typeof(object));
			table.Columns.Add("data", typeof(object));

			System.Collections.ArrayList pkv = new System.Collections.ArrayList();
			naplnKody(ref pkv, tvNC.Nodes[0]);

			System.Collections.ArrayList obj = new System.Collections.ArrayList();
            // For a stage, collects the k_vety of descendant stages that no row names as k_predch,
            // i.e. the leaf stages. For other element types the list stays empty.
            if (prvek.TypPrvku == TYP_UZLU.tuEtapa)
            {
                DataSet datasetN = (prvek as IEtapa).VratVsechnyNaslednikyTypu(TYP_UZLU.tuEtapa);
                if (datasetN != null && datasetN.Tables.Count > 0)
                {
                    foreach (DataRow rowN in datasetN.Tables[0].Rows)
                    {
                        if (datasetN.Tables[0].Select(string.Format("k_predch = {0}", (int)rowN["kod"])).Length == 0) obj.Add((int)rowN["k_vety"]);
                    }
                }
            }

            DataRow row = table.NewRow();
			row["datumOd"] = (DateTime)cbOd.Items[cbOd.SelectedIndex];
			row["datumDo"] = (DateTime)cbDo.Items[cbDo.SelectedIndex];
			row["kodyPKV"] = pkv;
			row["kodyObj"] = obj;
			// Passes the data set loaded in Load along with the chosen values.
			row["data"] = dsControlling;
			table.Rows.Add(row);

			return table;
		}

		/// <summary>
		/// Printing needs both tables and at least one code from the tree. The node count check
		/// lets this run before any tree is built.
		/// </summary>
		public bool PovolTisk()
		{
			ArrayList pkv = new ArrayList();
			if (tvNC.Nodes.Count > 0) naplnKody(ref pkv, tvNC.Nodes[0]);
			return dsControlling!=null && dsControlling.Tables.Count>1 && pkv.Count>0;
		}

		public string TextChyby
		{
			get {return "strNejsouParametry";}
		}
		#endregion
	}

}

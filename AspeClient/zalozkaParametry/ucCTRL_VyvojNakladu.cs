/*
 * Builds a report's parameter panel with a checkbox tree of cost items, one cut-off date and a
 * cumulation switch. On load it climbs from the element to its project and loads the controlling
 * data. It lists each period's end date from table 0 and builds the tree from table 1, starting at
 * the first row with typ_pkv = 1. DejParametry returns the date, the switch, the codes of checked
 * nodes, the leaf stage codes and the data set in one row. It reads the tree's first node, so Load
 * must have filled the tree first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
    public class ucCTRL_VyvojNakladu : UserControl, IParametrySestavy
    {
        private ComboBox cbKDatu;
        private Label lblKDatu;
        private TreeView tvNC;
        private AspeCheckBox cbKumulace;

        private IPrvek prvek;
        private DataSet dsControlling;
        private ImageList ilIkony;
        private System.Windows.Forms.Label cislo_sestavy;
        private System.ComponentModel.IContainer components;
        public ucCTRL_VyvojNakladu()
        {
            InitializeComponent();
        }

        public ucCTRL_VyvojNakladu(IPrvek prv)
		{
			InitializeComponent();

			prvek = prv;
		}

        public Control GetOptionalTab()
        {
            return null;
        }


        public IPrvek VratPrvek
		{
			get { return prvek; }
		}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCTRL_VyvojNakladu));
            this.cbKDatu = new System.Windows.Forms.ComboBox();
            this.lblKDatu = new System.Windows.Forms.Label();
            this.tvNC = new System.Windows.Forms.TreeView();
            this.ilIkony = new System.Windows.Forms.ImageList(this.components);
            this.cbKumulace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbKDatu
            // 
            resources.ApplyResources(this.cbKDatu, "cbKDatu");
            this.cbKDatu.FormattingEnabled = true;
            this.cbKDatu.Name = "cbKDatu";
            // 
            // lblKDatu
            // 
            resources.ApplyResources(this.lblKDatu, "lblKDatu");
            this.lblKDatu.Name = "lblKDatu";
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
            // cbKumulace
            // 
            resources.ApplyResources(this.cbKumulace, "cbKumulace");
            this.cbKumulace.Name = "cbKumulace";
            this.cbKumulace.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucCTRL_VyvojNakladu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.cbKumulace);
            this.Controls.Add(this.tvNC);
            this.Controls.Add(this.cbKDatu);
            this.Controls.Add(this.lblKDatu);
            this.Name = "ucCTRL_VyvojNakladu";
            this.Load += new System.EventHandler(this.ucCTRL_VyvojNakladu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void ucCTRL_VyvojNakladu_Load(object sender, EventArgs e)
		{
            ImodulControling modulControlling = SdileneObjekty.ModulASPESpravce.VratModulControling();
            //najdu prvek projektu
            IPrvek projekt = prvek;
            while (projekt.TypPrvku != TYP_UZLU.tuProjekt) projekt = projekt.Parent;
            // Uses the KodVety of the first element of project type up the parent chain, which may
            // be the given element itself.
            dsControlling = modulControlling.VratDataProControlling(((IRstrom)(projekt as IVarianta)).KodVety);
            
            // With fewer than two tables the date list and tree stay empty, and PovolTisk then
            // refuses printing.
            if (dsControlling != null && dsControlling.Tables.Count > 1)
			{
				naplnObdobi();

				DataRow[] rows = dsControlling.Tables[1].Select("typ_pkv = 1");
				if (rows.Length > 0)
				{
					TreeNode parNode = pridejNode(rows[0], null);
					parNode.ForeColor = Color.DarkGray;
					naplnStrom(rows[0], parNode);
					// The root is grey and cannot be checked. Its direct children start checked,
					// so by default naplnKody returns each of their codes.
					foreach(TreeNode node in parNode.Nodes) node.Checked=true;
					tvNC.ExpandAll();
				}
			}
			SdileneObjekty.ModulASPESpravce.UvolniModulControlling();
		}

		private void tvNC_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}

		private void tvNC_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// Only the root, the node without a parent, is blocked from being checked.
			e.Cancel = e.Node.Parent == null;
		}
		
		/// <summary>
		/// Builds depth-first: rows whose k_predch equals this row's kod become children, and each
		/// is expanded in turn.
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
			node.Text = (row["znacka"] is string ? row["znacka"].ToString().Trim() : String.Empty) + " - " + (row["nazev"] is string ? row["nazev"].ToString().Trim() : String.Empty);
			node.Tag = row;
			if (row["k_ikona"] is int)
			{
				int ikona = (int)row["k_ikona"];
				// Icons are fetched once per number and kept under that number as key.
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
			cbKDatu.Items.Clear();
			if (dsControlling != null && dsControlling.Tables.Count > 0 && dsControlling.Tables[0].Rows.Count > 0)
			{
				foreach(DataRow row in dsControlling.Tables[0].Rows)
				{
					// Only rows with a date in do add an item; od is not used here.
					if (row["do"] is DateTime) cbKDatu.Items.Add(((DateTime)row["do"]).Date);
				}
				// Defaults to the latest end date. With no dated rows the index becomes -1, and
				// PovolTisk then returns false.
				cbKDatu.SelectedIndex = cbKDatu.Items.Count - 1;
			}
		}

		/// <summary>
		/// A checked node gives its k_typ_pkv and hides its subtree; an unchecked node passes the
		/// search on to its children.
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

			table.Columns.Add("datum", typeof(DateTime));
			table.Columns.Add("kumulace", typeof(bool));
			table.Columns.Add("kodyPKV", typeof(object));
			table.Columns.Add("kodyObj", typeof(object));
			table.Columns.Add("data", typeof(object));

			System.Collections.ArrayList pkv = new System.Collections.ArrayList();
			naplnKody(ref pkv, tvNC.Nodes[0]);

			System.Collections.ArrayList obj = new System.Collections.ArrayList();
			// Lists only leaf stage codes: the k_vety of descendant stages that no row names as
			// k_predch. The list is empty for other element types.
			if (prvek.TypPrvku == TYP_UZLU.tuEtapa)
			{
				DataSet datasetN = (prvek as IEtapa).VratVsechnyNaslednikyTypu(TYP_UZLU.tuEtapa);
				if (datasetN != null && datasetN.Tables.Count > 0)
				{
					foreach(DataRow rowN in datasetN.Tables[0].Rows)
					{
						if (datasetN.Tables[0].Select(string.Format("k_predch = {0}", (int)rowN["kod"])).Length == 0) obj.Add((int)rowN["k_vety"]);
					}
				}
			}

			DataRow row = table.NewRow();
			row["datum"] = (DateTime)cbKDatu.Items[cbKDatu.SelectedIndex];
			row["kumulace"] = cbKumulace.Checked;
			row["kodyPKV"] = pkv;
			row["kodyObj"] = obj;
			row["data"] = dsControlling;
			table.Rows.Add(row);

			return table;
		}

		/// <summary>
		/// Besides both tables, printing needs at least one code from the tree and a chosen date.
		/// The node count check lets this run before the tree exists.
		/// </summary>
		public bool PovolTisk()
		{
			ArrayList pkv = new ArrayList();
			if (tvNC.Nodes.Count > 0) naplnKody(ref pkv, tvNC.Nodes[0]);
			return dsControlling!=null && dsControlling.Tables.Count>1 && pkv.Count>0 && cbKDatu.SelectedIndex >= 0;
		}

		public string TextChyby
		{
			get {return "strNejsouParametry";}
		}
		#endregion
	}
}

/*
 * Shows a dialog with a tree of objects built from DataRows, where each row's k_predch points to
 * its parent's k_kod, and records the object the user double-clicks. Each constructor loads rows
 * in its own way: from the main control's variant, from copied StrukturaIn and ObjektyZP tables,
 * or from an IVarianta. It then builds the tree and expands it fully, and BeforeCollapse cancels
 * every collapse so the tree stays open. A node whose Tag holds its row can be chosen; grey nodes
 * with a null Tag cannot. The choice is left in the public fields kod_objektu, popisobjektu,
 * nazevobjektu and TypUzlu, and NastavSelect can preselect a node by kod.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;

using AspeServer.Interface;

using AspeClient.Tools ;

namespace AspeClient.modulRealizace.Controls.Export
{
	public class TreeViewKombo : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>


		private System.Windows.Forms.TreeView treeView1;
		private modulRealizaceControl _hlavni;
		private System.Data.DataSet ds;
		private System.Windows.Forms.TreeNode NodeSelected;
		/// <summary>
		/// When true, only rows whose kod appears in dsObjekty's first table become selectable
		/// nodes.
		/// </summary>
		bool VyberJenObjektu = false ;
		DataSet dsObjekty = new DataSet() ;
		/// <summary>
		/// Copy mode: the root is the row with k_kod equal to kodKorene, and only leaf nodes can be
		/// chosen, returning k_kod instead of kod.
		/// </summary>
		bool KOpirovaniZP = false ;
		int kodKorene = -1 ;
		bool ConfigSucc = false ;
		ImageList imgList = new ImageList(); 
		/// <summary>
		/// Holds the kod of the last selected tagged node, or the kod to preselect through
		/// NastavSelect.
		/// </summary>
		public int kod_pro_select = -1 ;
		/// <summary>
		/// Stays -1 until a node is chosen by double-click.
		/// </summary>
		public int kod_objektu = -1 ;

		public string popisobjektu ;
		public string nazevobjektu ;
		private System.ComponentModel.Container components = null;

		public TreeViewKombo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Loads the variant's objects from the main control and builds an unfiltered tree, so
		/// every node under the root can be chosen.
		/// </summary>
		public TreeViewKombo( modulRealizaceControl hlavni )
			{
				InitializeComponent();

				//Zde se bude volat nachystani stromu
				_hlavni = hlavni ;
				ds = _hlavni.modulRealizace.VratObjektyVarianty (( (IRstrom)_hlavni.varianta ).KodVety );
				Vytvor_strom();
				treeView1.ExpandAll();
				
			}

		/// <summary>
		/// Also loads the object level list into dsObjekty; with urovenObjektu true, nodes missing
		/// from that list are grey and cannot be chosen.
		/// </summary>
		public TreeViewKombo( modulRealizaceControl hlavni ,bool urovenObjektu)
		{
			InitializeComponent();

			//Zde se bude volat nachystani stromu
			_hlavni = hlavni ;
			VyberJenObjektu = urovenObjektu;
			ds = _hlavni.modulRealizace.VratObjektyVarianty (( (IRstrom)_hlavni.varianta ).KodVety );
			dsObjekty = _hlavni.modulRealizace.VratPotrebnuUrovenObjektu(((IRstrom)_hlavni.varianta).KodRStrom);
			Vytvor_strom();
			treeView1.ExpandAll();

		}

		/// <summary>
		/// konstruktr využívající při kopírování ZP. Berme všecho z dataset, kterou obsahuje v 
		///		"StrukturaIn", "ObjektyZP"
		/// </summary>
		/// <param name="_ds"></param>
		/// <param name="_kodKoren"></param>
		public TreeViewKombo( DataSet _ds , int _kodKoren)
		{
			InitializeComponent();

			//Zde se bude volat nachystani stromu
			kodKorene = _kodKoren ;
			KOpirovaniZP = true ;
			ds = new DataSet();
			// Copies of the tables are used, so the tree's rows do not belong to the caller's
			// DataSet; _ds must contain both StrukturaIn and ObjektyZP.
			ds.Tables.Add( _ds.Tables["StrukturaIn"].Copy());
			dsObjekty.Tables.Add( _ds.Tables["ObjektyZP"].Copy() );
			Vytvor_strom();
			treeView1.ExpandAll();

		}

		/// <summary>
		/// Konstruktor pro párování importu (019, frmParovaniImportZBV): strom objektů varianty
		/// (VratObjStrukturu). zalozit: vybírá se uzel, pod kterým se objekt založí. S jenProZobrazeni
		/// strom jen ukáže řádky dtZobraz (znacka, nazev): první je kořen, ostatní jeho větve.
		/// </summary>
		public TreeViewKombo( IVarianta var, bool zalozit, bool jenProZobrazeni, DataTable dtZobraz)
		{
			InitializeComponent();

			if( jenProZobrazeni )
			{
				// The first row becomes the single root and every later row a direct child of it.
				// No node gets a Tag, so a double-click chooses nothing, and an empty dtZobraz
				// leaves the tree empty.
				TreeNode koren = null ;
				foreach (DataRow r in dtZobraz.Rows)
				{
					TreeNode tn = new TreeNode(r["znacka"].ToString().Trim() + "-" + r["nazev"].ToString().Trim());
					if( koren == null )
					{
						koren = tn ;
						treeView1.Nodes.Add(koren);
					}
					else
						koren.Nodes.Add(tn);
				}
			}
			else
			{
				ds = var.VratObjStrukturu();
				// The grey root shows the variant's znacka and has no Tag, so it cannot be chosen.
				TreeNode root = new TreeNode(var.VratVlastnost("znacka").ToString().Trim());
				root.ForeColor = Color.Gray ;
				treeView1.Nodes.Add(root);
				// Kořeny struktury jsou řádky, jejichž k_predch není k_kod žádného řádku.
				foreach (DataRow term in ds.Tables[0].Rows)
					if( ds.Tables[0].Select("k_kod = " + term["k_predch"]).Length == 0 )
					{
						TreeNode tnNew = new TreeNode(term["znacka"].ToString().Trim()+ "-" + term["nazev"].ToString().Trim());
						tnNew.Tag = term ;
						root.Nodes.Add(tnNew);
						VytvorPodvetve(tnNew,(int)term["k_kod"]);
					}
			}
			treeView1.ExpandAll();
		}

		/// <summary>Typ uzlu (k_typ_uzlu) vybraného objektu; -1 když není vybrán nebo ho struktura nemá.</summary>
		public int TypUzlu = -1 ;

		private void NactiVelikost()
			{
				
			}
		private void UlozVelikost()
			{
				
			}
		
		/// <summary>
		/// Builds the root and its children, then recurses below them through VytvorPodvetve. In
		/// copy mode, the root is the row whose k_kod equals kodKorene; that row must exist and
		/// becomes the root's Tag. Otherwise the root is the grey variant node without a Tag, and
		/// kodKorene is set to the variant's KodRStrom. The root's children are the rows whose
		/// k_predch equals kodKorene.
		/// </summary>
		private void Vytvor_strom()
			{
				TreeNode root;
			
				DataRow[] nalezeneuzly ; 
				if( KOpirovaniZP )
				{
					DataRow drKoren = (ds.Tables[0]).Select("k_kod=" + kodKorene )[0];
					root = new TreeNode(drKoren["znacka"].ToString().Trim());
					root.Tag = null ;
					root.ForeColor = Color.Gray ;
					root.ImageIndex = 1;
					root.Tag = drKoren;
					treeView1.Nodes.Add(root);
				}
				else
				{
					root = new TreeNode(((IRstrom)_hlavni.varianta).VratVlastnost("znacka").ToString().Trim());
					root.Tag = null ;
					root.ForeColor = Color.Gray ;
					root.SelectedImageIndex = 0 ;
					treeView1.Nodes.Add(root);
					kodKorene = ((IRstrom)_hlavni.varianta).KodRStrom ;
				}
				nalezeneuzly =(ds.Tables[0]).Select("k_predch = " + kodKorene);
				foreach (DataRow term in nalezeneuzly)
					{			
						TreeNode tnNew = new TreeNode(term["znacka"].ToString().Trim()+ "-" + term["nazev"].ToString().Trim());
						//Zde se urci jakej data se prirazej k tomu nodu
						if( VyberJenObjektu )
							{
							// With the filter on, a row counts as an object only if dsObjekty's
							// first table has a row with the same kod. Other rows are shown grey
							// but still get their subtree.
							if( dsObjekty.Tables[0].Select("kod=" + term["kod"]).Length != 0 )
								{
									tnNew.Tag = term ;
								}
							else
								{
									tnNew.Tag = null ;
									tnNew.ForeColor = Color.Gray ;
								}
							}
						else
							{
							tnNew.Tag = term ;
							}
						tnNew.ImageIndex = 1;
						
						tnNew.ImageIndex = 1;
						root.Nodes.Add(tnNew);
						VytvorPodvetve(tnNew,(int)term["k_kod"]);
					}

			}

		/// <summary>
		/// Only positive codes are looked up, starting under the first root node; if nothing
		/// matches, NodeSelected keeps its earlier value.
		/// </summary>
		private void NajdiAVyselektiVetevStromu()
		{
			if( kod_pro_select > 0 )
			{
				NajdivetevPodleKodu( treeView1.Nodes[0] );
				treeView1.SelectedNode = NodeSelected;
			}
		}
		public void NastavSelect( int kod_etapy)
		{
			kod_pro_select = kod_etapy;
			NajdiAVyselektiVetevStromu();
		}
		/// <summary>
		/// Depth-first search of the child nodes of tNodes for a tagged node whose kod equals
		/// kod_pro_select; untagged nodes are skipped but still searched below. The return leaves
		/// only the current level, so with duplicate codes a later match replaces an earlier one.
		/// </summary>
		private void NajdivetevPodleKodu( TreeNode tNodes )
		{
			foreach (TreeNode tn in tNodes.Nodes)
			{ 
				if( tn.Tag != null && Convert.ToInt32( ( (DataRow)tn.Tag)["kod"] ) == kod_pro_select )
				{ 
					NodeSelected = tn ;
					return ;
				}
				NajdivetevPodleKodu( tn );
			}
			
		}
		
		/// <summary>
		/// Adds every row whose k_predch equals the k_kod of the row in tn.Tag, recursively and
		/// without the dsObjekty filter; tn.Tag must hold a DataRow.
		/// </summary>
		private void VytvorPodvetve(TreeNode tn)
			{
				DataRow[] nalezeneuzly ; 
				nalezeneuzly =(ds.Tables[0]).Select("k_predch = " + ((DataRow)tn.Tag)["k_kod"]);
				foreach (DataRow term in nalezeneuzly)
					{			
						TreeNode tnNew = new TreeNode(term["znacka"].ToString().Trim()+ "-" + term["nazev"].ToString().Trim());
						tnNew.Tag = term;
						tnNew.ImageIndex = 1;
						tnNew.SelectedImageIndex = 1;
						tn.Nodes.Add(tnNew);
						VytvorPodvetve(tnNew);
					}
			}

		/// <summary>
		/// Recursive builder used by the constructors. k_kod is passed in because a grey node has
		/// no Tag to read it from. Recursion ends at rows with no children, so the k_predch links
		/// must not form a cycle.
		/// </summary>
		private void VytvorPodvetve(TreeNode tn,int k_kod)
		{
			DataRow[] nalezeneuzly ; 
			nalezeneuzly =(ds.Tables[0]).Select("k_predch = " + k_kod);
			foreach (DataRow term in nalezeneuzly)
			{			
				TreeNode tnNew = new TreeNode(term["znacka"].ToString().Trim()+ "-" + term["nazev"].ToString().Trim());
				if( VyberJenObjektu )
				{
					if( dsObjekty.Tables[0].Select("kod=" + term["kod"]).Length != 0)
					{
						tnNew.Tag = term ;
					}
					else
					{
						tnNew.Tag = null ;
						tnNew.ForeColor = Color.Gray ;
					}
				}
				else
				{
					tnNew.Tag = term ;
				}
				tnNew.ImageIndex = 1;
				tnNew.SelectedImageIndex = 1;
				tn.Nodes.Add(tnNew);
				VytvorPodvetve(tnNew,(int)term["k_kod"]);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Kód vygenerovaný pomocí Návrháře Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewKombo));
			this.treeView1 = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.ItemHeight = 16;
			this.treeView1.Name = "treeView1";
			this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
			this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			// 
			// TreeViewKombo
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.treeView1);
			this.MinimizeBox = false;
			this.Name = "TreeViewKombo";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TreeViewKombo_Closing);
			this.Click += new System.EventHandler(this.TreeViewKombo_Click);
			this.DoubleClick += new System.EventHandler(this.TreeViewKombo_DoubleClick);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void TreeViewKombo_Click(object sender, System.EventArgs e)
		{
		
		}

	
		private void TreeViewKombo_DoubleClick(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// A null Tag, as on grey or root nodes, does nothing. In copy mode only a leaf is
		/// accepted: its k_kod is stored and the form closes without setting DialogResult.
		/// Otherwise kod, znacka, nazev and, when the table has that column, k_typ_uzlu are stored,
		/// and the dialog ends with OK.
		/// </summary>
		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if( treeView1.SelectedNode.Tag !=  null)
			{
				if( KOpirovaniZP )
				{
					if( treeView1.SelectedNode.Nodes.Count == 0 )
					{
						kod_objektu = Convert.ToInt32(((DataRow)treeView1.SelectedNode.Tag)["k_kod"].ToString().Trim());
						popisobjektu = ((DataRow)treeView1.SelectedNode.Tag)["znacka"].ToString().Trim();
						nazevobjektu = ((DataRow)treeView1.SelectedNode.Tag)["nazev"].ToString().Trim();
						this.Close();
					}
				}
				else
				{
					kod_objektu = Convert.ToInt32(((DataRow)treeView1.SelectedNode.Tag)["kod"].ToString().Trim());
					popisobjektu = ((DataRow)treeView1.SelectedNode.Tag)["znacka"].ToString().Trim();
					nazevobjektu = ((DataRow)treeView1.SelectedNode.Tag)["nazev"].ToString().Trim();
					if( ((DataRow)treeView1.SelectedNode.Tag).Table.Columns.Contains("k_typ_uzlu") )
						TypUzlu = Convert.ToInt32(((DataRow)treeView1.SelectedNode.Tag)["k_typ_uzlu"]);
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			else
			{}
		}

		private void treeView1_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Zde se to zakázne ukazat z uzlu co se rozbalili
			e.Cancel = true;
		}

	
		private void TreeViewKombo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
			{

				// Only tagged nodes update kod_pro_select, so selecting a grey node keeps the
				// previous code.
				if( ( (TreeView)sender).SelectedNode.Tag != null )
					{
					kod_pro_select = Convert.ToInt32( ( (DataRow)((TreeView)sender).SelectedNode.Tag)["kod"].ToString().Trim() ) ;
					}
			}
		}
}

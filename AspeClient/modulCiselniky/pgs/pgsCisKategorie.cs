/*
 * Shows the category codebook (table c_kategorie) as a tree with an edit panel, on top of the
 * pgsCisBs page. StartModul and the refresh menu load all category rows into UrovneTreeView.
 * Selecting a node sets KodVety and loads that record into ucCisKategorie1. A new record lives as
 * a node with kod -1 until UpdateVety saves it and stores the returned kod in the node. Before a
 * user changes the selection, treeView1_BeforeSelect asks about unsaved edits unless
 * IgnoreSelectEventsFlag was set for a programmatic selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.CombaPKVaSR; 

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Kategorie.
	/// </summary>
	public class pgsCisKategorie : AspeClient.modulCiselniky.pgs.pgsCisBs
	{
		/// <summary>
		/// Kod of the synthetic top node that UrovneTreeView adds when StableRoot is set; it has no
		/// database row, so it cannot be deleted and selecting it hides the detail panel.
		/// </summary>
		private const int RootNodeId = -2;
		/// <summary>
		/// Kod of a node created in NovaVeta and not yet saved; UpdateVety replaces it with the
		/// real kod.
		/// </summary>
		private const int NewNodeId = -1; 

		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mItNovy;
		private System.Windows.Forms.MenuItem mItUlozit;
		private System.Windows.Forms.MenuItem mItSmazat;
		private System.Windows.Forms.MenuItem mItRefresh;

		private AspeClient.modulCiselniky.ucCis.ucCisKategorie ucCisKategorie1;
		private AspeClient.modulCiselniky.ucCis.UrovneTreeView treeView1;
		private System.Data.DataSet ds;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private Random rnd = new Random();

		public pgsCisKategorie()
		{
			InitializeComponent();

			// A non-null IDesignerHost means the page is open in the forms designer, so the
			// run-time setup is skipped there.
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				_ucBase = ucCisKategorie1;
				NavigationBtnVisible = false;

				this.mnItemNovyKopii.Enabled = false;
			}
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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisKategorie));
			this.ucCisKategorie1 = new AspeClient.modulCiselniky.ucCis.ucCisKategorie();
			this.treeView1 = new AspeClient.modulCiselniky.ucCis.UrovneTreeView();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.mItNovy = new System.Windows.Forms.MenuItem();
			this.mItUlozit = new System.Windows.Forms.MenuItem();
			this.mItSmazat = new System.Windows.Forms.MenuItem();
			this.mItRefresh = new System.Windows.Forms.MenuItem();
			this.tabControl1.SuspendLayout();
			this.tabPageUdaje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panel11
			// 
			this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
			// 
			// tabControl1
			// 
			this.tabControl1.HotTrack = true;
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			// 
			// tabPageUdaje
			// 
			this.tabPageUdaje.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tabPageUdaje.Controls.Add(this.treeView1);
			this.tabPageUdaje.Controls.Add(this.ucCisKategorie1);
			this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
			resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
			this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
			// 
			// tabPageSeznam
			// 
			this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
			resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
			this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
			// 
			// statusBar1
			// 
			this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
			// 
			// toolBarCisBs
			// 
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			// 
			// ucCisKategorie1
			// 
			resources.ApplyResources(this.ucCisKategorie1, "ucCisKategorie1");
			this.ucCisKategorie1.Name = "ucCisKategorie1";
			this.ucCisKategorie1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisKategorie1, ((bool)(resources.GetObject("ucCisKategorie1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisKategorie1, resources.GetString("ucCisKategorie1.ToolTipTitle"));
			this.ucCisKategorie1.AfterEditsValidation += new AspeClient.modulCiselniky.ucCis.ucCisKategorie.editsValidation(this.ucCisKategorie1_AfterEditsValidation);
			this.ucCisKategorie1.OnbtnIkonaClick += new AspeClient.modulCiselniky.ucCis.ucCisKategorie.btnIkonaClick(this.ucCisKategorie1_OnbtnIkonaClick);
			// 
			// treeView1
			// 
			this.treeView1.ContextMenu = this.contextMenu2;
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.IgnoreSelectEventsFlag = false;
			this.treeView1.ImgIndexes = null;
			this.treeView1.ItemHeight = 16;
			this.treeView1.Name = "treeView1";
			this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
			this.treeView1.StableRoot = true;
			this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mItNovy,
																						  this.mItUlozit,
																						  this.mItSmazat,
																						  this.mItRefresh});
			// 
			// mItNovy
			// 
			this.mItNovy.Index = 0;
			resources.ApplyResources(this.mItNovy, "mItNovy");
			this.mItNovy.Click += new System.EventHandler(this.mItNovy_Click);
			// 
			// mItUlozit
			// 
			this.mItUlozit.Index = 1;
			resources.ApplyResources(this.mItUlozit, "mItUlozit");
			this.mItUlozit.Click += new System.EventHandler(this.mItUlozit_Click);
			// 
			// mItSmazat
			// 
			this.mItSmazat.Index = 2;
			resources.ApplyResources(this.mItSmazat, "mItSmazat");
			this.mItSmazat.Click += new System.EventHandler(this.mItSmazat_Click);
			// 
			// mItRefresh
			// 
			this.mItRefresh.Index = 3;
			resources.ApplyResources(this.mItRefresh, "mItRefresh");
			this.mItRefresh.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// pgsCisKategorie
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "pgsCisKategorie";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.pgsCisKategorie_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageUdaje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void pgsCisKategorie_Load(object sender, System.EventArgs e)
		{
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				tabPageUdaje.Text = StringResource.GetString("strCategory2");
				tabControl1.TabPages.Remove(tabPageSeznam);
				PrepniNaTabPageUdaje();
			}
		}

		public override void StartModul()
		{
			modulCiselnik = Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikKategorie();
			base.StartModul();
			
			
			#region sql
			// Naslednik is the successor count, which VytvorPodvetve uses to decide whether a node
			// gets an expandable '*' placeholder.
			string sql = "select c1.kod,c1.znacka,c1.nazev,c1.k_predch,c1.k_ikona, " +
				"dbo.uf_PocetNaslednikuKategorie(c1.kod) " +
				"as Naslednik from  c_kategorie c1";
			#endregion
			DataSet data = modulCiselnik.ProvedPrikazVracejiciData(sql);

			
			treeView1.NaplnImageListZDb(modulCiselnik);
			treeView1.VytvorTreeView(data);

			// Nodes[0] is the stable root, because StableRoot is true in InitializeComponent. A
			// KodVety above zero reopens that record by expanding the path to it; otherwise the
			// root is selected and the detail panel is hidden.
			treeView1.Nodes[0].Expand();
			if (KodVety > 0)
				treeView1.NajdiAVyber(KodVety);
			else
				treeView1.SelectedNode = treeView1.Nodes[0];



			mItNovy.Enabled = U_Práva.NovaVeta;
			mnItemNovy.Enabled = U_Práva.NovaVeta;
			mnItemNovyKopii.Enabled = U_Práva.NovaVeta;
			mItSmazat.Enabled = U_Práva.Mazani;
			mItUlozit.Enabled = U_Práva.Zapis;
		}

		public override void StopModul()
		{
			base.StopModul ();
			Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKategorie();
		}

		protected override void NaplnTabulku()
		{}

		protected override void NovaVeta()
		{
			//pridam noveho potomka na konec childnodes uzlu dle ID =-1
			MyTreeNode ActiveTreeNode = (MyTreeNode) this.treeView1.SelectedNode;
			// Expanding once makes OnBeforeExpand replace the '*' placeholder with the real
			// children. Without it, the new node would sit beside the placeholder and be wiped on
			// the first expand, because expansion clears all children when the first one is '*'.
			if(!ActiveTreeNode.IsExpanded) 
			{
				ActiveTreeNode.Expand();
				ActiveTreeNode.Collapse();
			}
			
			object kodPredch;
			kodPredch = DBNull.Value;
			// Children of the stable root are top-level categories, so their parent is stored as
			// DBNull.
			if (ActiveTreeNode.kod != RootNodeId) kodPredch = ActiveTreeNode.kod;
				
			MyTreeNode newTreeNode = new MyTreeNode("*", "*", NewNodeId, kodPredch, (int) ETreeNodeImage.DefaultItem);
			ActiveTreeNode.Nodes.Add(newTreeNode);
			// Lets the programmatic selection below pass BeforeSelect without the unsaved-changes
			// prompt.
			treeView1.IgnoreSelectEventsFlag = true;
			treeView1.SelectedNode = newTreeNode;

			base.NovaVeta ();
			
			Veta["k_predch"] = kodPredch;
		}

		protected override void UpdateVety()
		{
			// For a new record, the returned kod is written into the selected node. From then on
			// it is a normal node that AfterSelect reads by kod. Existing records are saved by the
			// detail control alone.
			if (base.asNew)
			{
				//new item -> zapisVetu + nastav do tree kod vety
				int novykod = _ucBase.ZapisNovouVetu();
				((MyTreeNode)this.treeView1.SelectedNode).kod = novykod;
				tlbNovy.Enabled = U_Práva.NovaVeta;
				tlbUndo.Enabled = true;
				asNew = false;
			}
			else
			 _ucBase.UpdateVety();		
		}

		protected override void SmazVetu()
		{
			if (((MyTreeNode)this.treeView1.SelectedNode).kod == RootNodeId) return;
			if (!U_Práva.Mazani)
			{
				MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToDelete"));
				return;
			}
            
			// An unsaved record exists only as a node, so it is dropped without a prompt or
			// database call, and its parent is reselected with the prompt suppressed.
			if(asNew)//smazu novou vetu
			{
				tlbNovy.Enabled = U_Práva.NovaVeta;
				tlbUndo.Enabled = true;
				NavigationBtnEnabled = true;

				asNew = false;
				MyTreeNode oldSelectedNode = (MyTreeNode) treeView1.SelectedNode.Parent;
				treeView1.IgnoreSelectEventsFlag = true;
				treeView1.Nodes.Remove(treeView1.SelectedNode);
				if (oldSelectedNode != null) treeView1.SelectedNode = oldSelectedNode;
			}
			else
			{
				if(Veta == null)
					return;
				if(MessageBox.Show(StringResource.GetString("strReallyDeleteRecord_RN") + VratPopisVety(),
					StringResource.GetString("strRemovingRecord"), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question)
					== DialogResult.Yes)
				{
					try
					{
						// The node is removed only after the database delete returns; on an
						// exception it stays in the tree.
						_ucBase.SmazVetu();
						treeView1.Nodes.Remove(treeView1.SelectedNode);
					}
						//error could not delete from database
					catch(AspeSdilene.AspeException e)
					{
						if (e.ID == AspeSdilene.ErrorID.eWrongSqlSyntax)
						{
							if (e.Message.IndexOf("COLUMN REFERENCE") > 0)
								MessageBox.Show(StringResource.GetString("strReason_DataConsistenceWouldBeBroken"), StringResource.GetString("strErrorCannotDeleteRecord"));
							else
								MessageBox.Show(e.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
						}
						else if(e.ID == AspeSdilene.ErrorID.eErrorOnServer)
						{
							MessageBox.Show(e.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
						}
						else
							AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(e));
					}
				}
			}
		}
				
		/// <summary>
		/// Walks the subtree depth first and removes from ds's first table the row whose primary
		/// key equals each descendant's kod.
		/// </summary>
		private void DeleteRowsBySubNodes(MyTreeNode treeNode)
		{
			foreach (MyTreeNode tn in treeNode.Nodes)
			{
				ds.Tables[0].Rows.Remove(ds.Tables[0].Rows.Find(tn.kod));
				DeleteRowsBySubNodes(tn); 
			}
		}

		private void DeleteRowsInTable(MyTreeNode treeNode)
		{
			ds = modulCiselnik.VytvorDefaultniVetu();
			ds.Tables[0].Clear();

			DeleteRowsBySubNodes(treeNode);
			ds.Tables[0].Rows.Remove(ds.Tables[0].Rows.Find(treeNode.kod));
		}

        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            int kod = ((MyTreeNode)e.Node).kod;
            // A new node keeps the previous KodVety and reads nothing, since it has no row yet.
            // The root sets -1 and clears the form.
            switch (kod)
            {
                case RootNodeId:
                    {
                        ucCisKategorie1.Hide();
                        tlbDelete.Enabled = false; tlbUlozit.Enabled = false; tlbUndo.Enabled = false;
                        KodVety = -1;

                        ucCisKategorie1.PrectiDetail();
                        ucCisKategorie1.ClearForm();
                    }
                    break;
                case NewNodeId:
                    {
                        ucCisKategorie1.Show();
                        tlbDelete.Enabled = U_Práva.Mazani; tlbUlozit.Enabled = U_Práva.Zapis; tlbUndo.Enabled = true;
                    }
                    break;
                default:
                    {
                        ucCisKategorie1.Show();
                        tlbDelete.Enabled = U_Práva.Mazani; tlbUlozit.Enabled = U_Práva.Zapis; tlbUndo.Enabled = true;

                        KodVety = kod;

                        ucCisKategorie1.PrectiDetail();
                    }
                    break;
            }


        }

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{

			// A programmatic selection (action Unknown) after the flag was set skips the prompt
			// once. The flag is cleared so that the next change is checked again.
			if(treeView1.IgnoreSelectEventsFlag && e.Action == TreeViewAction.Unknown)
			{
				treeView1.IgnoreSelectEventsFlag = false;
				return;
			}

			if (this.treeView1.SelectedNode == null || ((MyTreeNode)this.treeView1.SelectedNode).kod == RootNodeId) return;
			//USER EXIT
			switch(UlozitNeulozeneYNC(sender))
			{
				//USER CHCE VETU ULOZIT
				case DialogResult.Yes:
					{
					//Ulož aktivní dataview
						ucCisKategorie1_AfterEditsValidation(null);
					//Ulož ucCisKategoriiImg
						ucCisKategorie1_OnbtnIkonaClick(null);
						break;
					}
					//USER CHCE VYHODIT NOVOU VETU
				case DialogResult.No:
					{
						// Discarding a never-saved node removes it and selects its parent. For an
						// existing record, only the node text and icon are refreshed.
						if (((MyTreeNode)this.treeView1.SelectedNode).kod == NewNodeId)
						{
							MyTreeNode oldSelectedNode = (MyTreeNode) treeView1.SelectedNode.Parent;
							treeView1.Nodes.Remove(treeView1.SelectedNode);
							if (oldSelectedNode != null) treeView1.SelectedNode = oldSelectedNode;
						}
						else
						{
							ucCisKategorie1_AfterEditsValidation(null);
							ucCisKategorie1_OnbtnIkonaClick(null);
						}
						tlbNovy.Enabled = U_Práva.NovaVeta;
						tlbUndo.Enabled = true;
						base.NavigationBtnEnabled = true;
						asNew = false;
						break;
					}
					//USER CHCE ZUSTAT TAM KDE JE
				case DialogResult.Cancel:
					{
						e.Cancel = true;
						break;
					}
			}	
		}

		private void SynchronizaceStromusUdaji()
		{
			// For example, znacka A1 and nazev Abc give the text "[A1] Abc".
			this.treeView1.SelectedNode.Text = string.Format("[{0}] {1}", this.ucCisKategorie1.editznacka.Text, this.ucCisKategorie1.editnazev.Text);
		}


		private void ucCisKategorie1_AfterEditsValidation(object zdroj)
		{
			SynchronizaceStromusUdaji();
		}

        private void ucCisKategorie1_OnbtnIkonaClick(object zdroj)
        {
            int ikona = ucCisKategorie1.KodIkony;
            treeView1.PridejIkonuDoTreeImagelistu(ikona);
        }

        private void menuItem10_Click(object sender, System.EventArgs e)
        {
            // Repeats the StartModul load with the same query and reselects KodVety; menu rights
            // are not recalculated.
            treeView1.NaplnImageListZDb(modulCiselnik);
            #region sql
            string sql = "select c1.kod,c1.znacka,c1.nazev,c1.k_predch,c1.k_ikona, " +
                "dbo.uf_PocetNaslednikuKategorie(c1.kod) " +
                "as Naslednik from  c_kategorie c1";
            #endregion
            DataSet data = modulCiselnik.ProvedPrikazVracejiciData(sql);
            treeView1.VytvorTreeView(data);

            treeView1.Nodes[0].Expand();
            if (KodVety > 0)
                treeView1.NajdiAVyber(KodVety);
            else
                treeView1.SelectedNode = treeView1.Nodes[0];
        }

		private void mItUlozit_Click(object sender, System.EventArgs e)
		{
			// Saving first gives a new record its kod before the node text is updated.
			this.UpdateVety();
			this.SynchronizaceStromusUdaji();
		}

		private void mItNovy_Click(object sender, System.EventArgs e)
		{
			this.NovaVeta();
		}

		private void mItSmazat_Click(object sender, System.EventArgs e)
		{
			this.SmazVetu();
		}

		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			this.SimulateDialogResult(sender);
		}


	}
}

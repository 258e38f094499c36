namespace AspeClient.modulSouhrnyRozpocet
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using AspeClient.Tools;

	/// <summary>
	/// Summary description for ucStromIR.
	/// </summary>
	public class ucStromIR : AspeBaseControl
	{
		/// <summary>
		/// Owner control set by Init; every loading and event method reads the variant code, tab
		/// control, rights and editor from it, so Init must run first.
		/// </summary>
		private modulSRControl _hlavni;
		/// <summary>
		/// Image lists for the investor, period and object trees in that order;
		/// NactiStrukturuStromIR adds one image to each, which nodes use as index 0.
		/// </summary>
		private ImageList imList0 = new ImageList();
		private ImageList imList1 = new ImageList();
		private ImageList imList2 = new ImageList();

		private Container components = null;
		public System.Collections.ArrayList selNode1; //vybrane investori pro zobrazeni
		public System.Collections.ArrayList selNode2; //vybrana obdobi pro zobrazeni
		public System.Collections.ArrayList selNode3; //vybrane objekty 
		private ContextMenu contextMenu1; //nastroje panel investora
		public DataTable investori; //seznam investoru
		public DataTable obdobi; //seznam obdobi
		public DataTable objekty; //seznam objektů
		/// <summary>
		/// When true, the period root may be selected on the first tab page; otherwise
		/// treeView2_BeforeSelect cancels that selection.
		/// </summary>
		public bool FIRST; //pro upravu cancelu po click eventu
		/// <summary>
		/// ROK, INVESTOR and OBJEKT hold the arguments of the last data load and are passed to
		/// SaveAktual before they are replaced.
		/// </summary>
		public int ROK; //rok pro zobrazení dat
		public int INVESTOR; //investor pro zobrazení dat
		public int OBJEKT; //objekt pro zobrazení dat
		private int predch_node = -1; //predchozi objekt
		public TreeViewMS.TreeViewMS treeView3;
		public TreeViewMS.TreeViewMS treeView2;
		public TreeViewMS.TreeViewMS treeView1;
		/// <summary>
		/// Public flag set while code lays out the control, so that UlozPoziciSplit does not save
		/// splitter positions the user did not choose.
		/// </summary>
		public bool Nacitase = true; //pro kontrolu posuvu spliteru jestli se pouze nacita bool
		/// <summary>
		/// 0 when the object root is selected, 1 for an object with children, 2 for a leaf object;
		/// compared with predchozi_stav to decide whether the editor structure must be rebuilt.
		/// </summary>
		public int uroven = -1; //na jakem stromu uzlu se nachazime
		private int predchozi_stav = -1; //pro kontrolu predchoziho stavu podle uroven
		public bool first1; //indikuje prvni nacteni stromu
		public bool first2; //indikuje prvni nacteni stromu
		/// <summary>
		/// Tab index at the last data load; starting at -1 makes the first load rebuild the editor
		/// structure.
		/// </summary>
		public int puv_stranka = -1; 
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private Splitter splitter1;
		private Splitter splitter2;
		private Panel panel5;
		private ContextMenu contextMenu2; //nastroje panel obdobi
		public int rok1;
		public int rok2;
		/// <summary>
		/// Private flag, separate from Nacitase, set during NactiStrukturuStromIR so that
		/// BeforeCheck handlers and ZjistiArgumentyAZobrazData do nothing while trees are filled.
		/// </summary>
		private bool nacitase;
		/// <summary>
		/// Set while the code itself checks or unchecks a root or its children, so the nested
		/// BeforeCheck and AfterCheck calls skip their cascading logic.
		/// </summary>
		private bool cheknaPodrizene;
		/// <summary>
		/// Set while several checkboxes are changed in a loop, so that each nested AfterCheck does
		/// not reload the data.
		/// </summary>
		public bool vnitrni;
		private int puvodni;

		public ucStromIR()
		{
			InitializeComponent();			
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromIR));
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.treeView3 = new TreeViewMS.TreeViewMS();
			this.treeView2 = new TreeViewMS.TreeViewMS();
			this.treeView1 = new TreeViewMS.TreeViewMS();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView3
			// 
			resources.ApplyResources(this.treeView3, "treeView3");
			this.treeView3.HideSelection = false;
			this.treeView3.ItemHeight = 16;
			this.treeView3.Name = "treeView3";
			this.treeView3.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeView3.SelectedNodes")));
			this.helpProvider.SetShowHelp(this.treeView3, ((bool)(resources.GetObject("treeView3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.treeView3, resources.GetString("treeView3.ToolTipTitle"));
			this.treeView3.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView3_BeforeSelect);
			this.treeView3.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView3_AfterSelect);
			this.treeView3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			// 
			// treeView2
			// 
			this.treeView2.CheckBoxes = true;
			resources.ApplyResources(this.treeView2, "treeView2");
			this.treeView2.HideSelection = false;
			this.treeView2.ItemHeight = 16;
			this.treeView2.Name = "treeView2";
			this.treeView2.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeView2.SelectedNodes")));
			this.helpProvider.SetShowHelp(this.treeView2, ((bool)(resources.GetObject("treeView2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.treeView2, resources.GetString("treeView2.ToolTipTitle"));
			this.treeView2.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeCheck);
			this.treeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterCheck);
			this.treeView2.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeCollapse);
			this.treeView2.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeSelect);
			this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
			this.treeView2.Click += new System.EventHandler(this.treeView2_Click);
			this.treeView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView2_MouseDown);
			// 
			// treeView1
			// 
			this.treeView1.CheckBoxes = true;
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.HideSelection = false;
			this.treeView1.ItemHeight = 16;
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeView1.SelectedNodes")));
			this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
			this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
			this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.treeView3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Controls.Add(this.splitter2);
			this.panel2.Controls.Add(this.panel3);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.treeView2);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
			// 
			// splitter2
			// 
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Name = "splitter2";
			this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
			this.splitter2.TabStop = false;
			this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
			this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter2_SplitterMoved);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.treeView1);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panel2);
			this.panel4.Controls.Add(this.splitter1);
			this.panel4.Controls.Add(this.panel1);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
			this.splitter1.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoving);
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// ucStromIR
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel4);
			this.Name = "ucStromIR";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.SizeChanged += new System.EventHandler(this.ucStromIR_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// initializuje tridu ucStromIR
		/// </summary>
		/// <param name="hlavni">trida modulSRControl</param>
		public void Init(modulSRControl hlavni)
		{
			// Both selection lists exist only after this call.
			_hlavni = hlavni;
			selNode1 = new ArrayList();
			selNode2 = new ArrayList();

		}
		
		/// <summary>
		/// Nacteni struktury objektu
		/// </summary>
		public void LoadObjecty()
		{
			// The tree is cleared and redrawn before the data call, so that the empty tree shows
			// while the query runs.
			treeView3.Nodes.Clear();
			treeView3.Refresh();
			this.Update();
			this.treeView3.ImageList = this.imList2;
			this.treeView3.Nodes.Add(modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty));
			objekty = modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty).Tables[0];
			// Helper column marking rows already placed in the tree; it starts false for every
			// row.
			objekty.Columns.Add("stav", typeof(bool));
			foreach(DataRow row in objekty.Rows)
			{
				row["stav"] = false;
			}

			if(objekty.Rows.Count > 0)
			{
				foreach(DataRow dtr in objekty.Rows)
				{
					// A row counts as top level when no row has a k_kod equal to its k_predch;
					// each such row goes under the root and its subtree is built by PridatObjekty.
					if((bool)dtr["stav"] == false && objekty.Select("k_kod=" + dtr["k_predch"]).Length == 0)
					{
						TreeNode nodes = new TreeNode((dtr["znacka"].ToString().Trim() + " - " + dtr["nazev"].ToString().Trim()), 0, 0);
						// The tag keeps k_kod; ZjistiArgumentyAZobrazData maps it back to the
						// row's kod column.
						nodes.Tag = (int)dtr["k_kod"];
						dtr["stav"] = true;
						nodes.ImageIndex = 0;
						treeView3.Nodes[0].Nodes.Add(nodes);
						PridatObjekty(nodes);
					}
				}
			}
			

			this.treeView3.Nodes[0].ExpandAll();
			treeView3.Refresh();
			this.Update();
			// Selecting the root raises AfterSelect, which leads into ZjistiArgumentyAZobrazData
			// unless the owner's UILOAD flag is set.
			treeView3.SelectedNode = treeView3.Nodes[0];
		}


		/// <summary>
		/// Builds the subtree depth first: every row whose k_predch equals the node's tag becomes a
		/// child, marked in stav, and is expanded recursively before its next sibling.
		/// </summary>
		private void PridatObjekty(TreeNode nodes)
		{
			DataRow[] rady = objekty.Select("k_predch=" + ((int)nodes.Tag).ToString());
			if(rady.Length > 0)
			{
				for(int i = 0; i<rady.Length; i++)
				{
					DataRow row = rady[i];
					TreeNode nods = new TreeNode((row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim()), 0, 0);
					nods.Tag = (int)row["k_kod"];
					row["stav"] = true;
					nods.ImageIndex = 0;
					nodes.Nodes.Add(nods);
					PridatObjekty(nods);
				}
			}
		}

		/// <summary>
		/// Nacteni investoru
		/// </summary>
		public void LoadInvestori()
		{	
			treeView1.Nodes.Clear();
			treeView1.Refresh();
			this.Update();
			treeView1.Nodes.Add(StringResource.GetString("strInvestors"));
	
			// With investors stored for the variant, each becomes a child labelled by znacka and
			// nazev and tagged with its kod.
			investori = modulSRControl.AktualniModulSR.VratInvestory(_hlavni._kodVarianty);
			if (investori.Rows.Count > 0)
			{
				foreach (DataRow dtr in investori.Rows)
				{
					TreeNode nodes = new TreeNode(dtr["znacka"].ToString().Trim() + " - " + dtr["nazev"].ToString().Trim());
					nodes.Tag = (int)dtr["kod"];
					treeView1.Nodes[0].Nodes.Add(nodes);
				}
			}
			else
			{				
				DataRow[] rady;
				rady = new DataRow[] {};		
				try
				{
					// Otherwise the distinct non-null k_investor values of the variant's objects
					// are gathered; any exception leaves the empty array and falls through to the
					// dialog.
					rady = modulSRControl.AktualniModulSR.VratInvestoryPodleObjektuVarianty(_hlavni._kodVarianty).Tables[0].Select("k_investor is not null");
				}
				catch{;}
				if(rady.Length > 0)
				{
					ArrayList arrList = new ArrayList();
					foreach(DataRow row in rady)
					{
						if(!arrList.Contains(row["k_investor"]))
							arrList.Add(row["k_investor"]);
					}
					// Stores the gathered investors for the variant and reloads, so the tree is
					// built from the first branch.
					modulSRControl.AktualniModulSR.ZmenInvestory(arrList, null, _hlavni._kodVarianty);
					LoadInvestori();
				}
				else
				{
					
					investori dlg = new investori();
					dlg.Init(_hlavni, investori);
					// The loop ends only when the investor root has children, which this method
					// does not add itself, or when the user answers OK and the exception leaves
					// the method; Cancel shows the dialog again.
					while (treeView1.Nodes[0].Nodes.Count == 0)
					{
						dlg.ShowDialog(this);
						if (treeView1.Nodes[0].Nodes.Count == 0)
						{
							if (MessageBox.Show(StringResource.VratString("strNeniZadanInvestor"), StringResource.VratString("strZadani"), MessageBoxButtons.OKCancel) == DialogResult.OK)
							{
								throw new NullReferenceException("zadani");
							}
						}
					}
					dlg.Dispose();
				}
			}

			treeView1.Nodes[0].ExpandAll();
			treeView1.Refresh();
			this.Update();

		}

		/// <summary>
		/// Writes both splitter positions to configuration under PrvniSplitSR and DruhySplitSR.
		/// </summary>
		private void UlozPoziciSplit()
		{
			if (Nacitase == false)
			{
				AspeClient.Tools.Konfigurace.ZapisKonfiguraci("PrvniSplitSR", splitter1.SplitPosition, true);
				AspeClient.Tools.Konfigurace.ZapisKonfiguraci("DruhySplitSR", splitter2.SplitPosition, true);
			}
		}

		/// <summary>
		/// nacitani konfigurace z tabulky splitru
		/// </summary>
		public void NactiPolohuSpliteru()
		{
			object strHodnota;
			try
			{
				// A failed read is treated as a missing value and the splitter keeps its current
				// position.
				strHodnota = AspeClient.Tools.Konfigurace.VratKonfiguraci("PrvniSplitSR", false);
			}
			catch { strHodnota = null; }
			if (strHodnota != null)
				splitter1.SplitPosition = Convert.ToInt32(strHodnota);
			try
			{
				strHodnota = AspeClient.Tools.Konfigurace.VratKonfiguraci("DruhySplitSR", false);
			}
			catch { strHodnota = null; }
			if (strHodnota != null)
				splitter2.SplitPosition = Convert.ToInt32(strHodnota);
				
		}		
	
		/// <summary>
		/// nacitani obdobi
		/// </summary>
		public void LoadObdobi()
		{
			treeView2.Nodes.Clear();
			treeView2.Refresh();
			this.Update();
			this.treeView2.ImageList = this.imList1;
			treeView2.Nodes.Add(StringResource.GetString("strPeriod")).ImageIndex = 0;
			obdobi = modulSRControl.AktualniModulSR.VratObdobi(_hlavni._kodVarianty);

			// Two rows are taken as the two ends of a range: for znacka values 12 and 10 the pair
			// is swapped and the children 10, 11 and 12 are added.
			if (obdobi.Rows.Count == 2)//sudný pocet = úrovně mezi dvěma roky a 2 roky
			{
				int prvni = System.Convert.ToInt32(obdobi.Rows[0]["znacka"]);
				int druhy = System.Convert.ToInt32(obdobi.Rows[1]["znacka"]);
				if(prvni > druhy)
				{
					int pom = prvni;
					prvni = druhy;
					druhy = pom;
				}
				for(int i = prvni; i <= druhy; i++)
				{					
					treeView2.Nodes[0].Nodes.Add(i.ToString()).ImageIndex = 0;
				}
			}
			else if(obdobi.Rows.Count == 1)
			{
				treeView2.Nodes[0].Nodes.Add(obdobi.Rows[0]["znacka"].ToString()).ImageIndex = 0;
			}
			else
			{
				// With no rows or more than two, the range is taken from the years of the zahajeni
				// and dokonceni values of the variant row in r_zakazky_var, ordered the same way,
				// and then stored back through ZmenObdobi; only this branch sets rok1 and rok2.
				string zpodm = string.Format("kod={0}", this._hlavni._kodVarianty);
				DateTime zahajeni = Convert.ToDateTime(SdileneFce.impHelper.VratHodnotu("zahajeni", "r_zakazky_var", zpodm));
				DateTime dokonceni = Convert.ToDateTime(SdileneFce.impHelper.VratHodnotu("dokonceni", "r_zakazky_var", zpodm));
				rok1 = zahajeni.Year;
				rok2 = dokonceni.Year;
				if (rok1 > rok2)
				{
					int reserveInt = rok1;
					rok1 = rok2;
					rok2 = reserveInt;
				}
				for(int i = rok1; i <= rok2; i++)
				{
					treeView2.Nodes[0].Nodes.Add(i.ToString()).ImageIndex = 0;
				}
				modulSRControl.AktualniModulSR.ZmenObdobi(this._hlavni._kodVarianty, rok1, rok2);
			}

			this.treeView2.Nodes[0].ExpandAll();
			
		}

		/// <summary>
		/// načítání struktury stromu v zobrazení sumráže
		/// </summary>
		public void NactiStrukturuStromIR()
		{
			// Keeps check handlers and data loading idle until all three trees are filled.
			this.nacitase = true;
			treeView1.ImageList = imList0;

			imList0.Images.Add(SdileneObjekty.VratImage("mz"));
			imList1.Images.Add(SdileneObjekty.VratImage("ok"));
			imList2.Images.Add(SdileneObjekty.VratImage("obj"));

			treeView1.Nodes.Clear();
			treeView2.Nodes.Clear();
			treeView3.Nodes.Clear();
			// Objects load first because LoadObjecty selects the object root, which every later
			// data load reads through treeView3.SelectedNode.
			LoadObjecty();
			LoadInvestori();
			LoadObdobi();

			contextMenu1.MenuItems.Add(StringResource.GetString("strChangeInv"), new System.EventHandler(this.menuItem1_Click));

			contextMenu2.MenuItems.Add(StringResource.GetString("strChangePer"), new System.EventHandler(this.menuItem2_Click));

			this.nacitase = false;
		}

		//kontextové menu v investorech
		protected void menuItem1_Click(object sender, System.EventArgs e) 
		{
			investori invForm = new investori();
			invForm.Init(_hlavni, investori);
			invForm.ShowDialog(this);
			LoadInvestori();

			if(_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
			{
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
				treeView1.SelectedNode.Checked = true;
			}
			else
			{
				foreach(TreeNode nd in treeView1.Nodes[0].Nodes)
				{
					nd.Checked = true;
				}
			}		

		}

		//kontextové menu v období
		protected void menuItem2_Click(object sender, System.EventArgs e) 
		{
			obdobi obdForm = new obdobi();
			// The dialog gets the first and last year currently listed, or 0 when the period tree
			// has no children.
			int prvniDatum = 0;
			int druheDatum = 0;
			if(this.treeView2.Nodes[0].Nodes != null && this.treeView2.Nodes[0].Nodes.Count > 0)
			{
				prvniDatum = Convert.ToInt32(this.treeView2.Nodes[0].Nodes[0].Text);
			}
			if(this.treeView2.Nodes[0].Nodes != null &&
				this.treeView2.Nodes[0].Nodes.Count > 0 &&
				this.treeView2.Nodes[0].Nodes[this.treeView2.Nodes[0].Nodes.Count - 1] != null)
			{
				druheDatum = Convert.ToInt32(this.treeView2.Nodes[0].Nodes[this.treeView2.Nodes[0].Nodes.Count - 1].Text);
			}
			obdForm.Init(_hlavni, prvniDatum, druheDatum);
			obdForm.ShowDialog(this);
			// After the dialog the tree is rebuilt and checked the same way as the investor tree
			// in menuItem1_Click.
			LoadObdobi();
			if(_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
			{
				treeView2.SelectedNode = treeView2.Nodes[0].Nodes[0];
				treeView2.SelectedNode.Checked = true;
			}
			else
			{
				foreach(TreeNode nd in treeView2.Nodes[0].Nodes)
				{
					nd.Checked = true;
				}
			}

		}

		private void treeView2_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// On the second tab page, selecting the period root checks every year, and each check
			// runs through BeforeCheck and AfterCheck.
			if(e.Node.Parent == null && _hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[1])
			{
				foreach(TreeNode nd in treeView2.Nodes[0].Nodes)
				{
					nd.Checked = true;
				}
			}
			if(_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0] && this.FIRST == false && e.Node == treeView2.Nodes[0])
			{
					e.Cancel = true;
			}
		}

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// On the second tab page, selecting the investor root checks every investor before the
			// root selection itself is cancelled.
			if(e.Node.Parent == null && _hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[1])
			{
				foreach(TreeNode nd in treeView1.Nodes[0].Nodes)
				{
					nd.Checked = true;
				}
			}
			// The investor root can never become the selected node.
			if(treeView1.Nodes[0] == e.Node)
			{
				(e as CancelEventArgs).Cancel = true;
				return;
			}
			if(_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0] && this.FIRST == false && e.Node == treeView1.Nodes[0])
			{
				e.Cancel = true;
			}
		}

		private void treeView3_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// UILOAD on the owner suppresses data loading while its UI is being built.
			if(_hlavni.UILOAD == false)
			{
				ZjistiArgumentyAZobrazData();
			}
						
		}

		private void treeView3_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Only the root and leaf objects can be selected; selecting an inner object with
			// children is cancelled.
			if(e.Node.Nodes.Count != 0 && e.Node.Parent != null)
			{
				e.Cancel = true;
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
					
		}		

		private void treeView2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}

		/// <summary>
		/// Lays out the trees in proportion to the height and then lets saved positions override
		/// it. Example with height 400: treeView3 and splitter1 get 170, treeView1 starts at 200
		/// with height 70 and splitter2 at 70, treeView2 starts at 270 with height 130 (400/4*3 is
		/// 300).
		/// </summary>
		private void ucStromIR_SizeChanged(object sender, System.EventArgs e)
		{
			Nacitase = true;
			treeView3.Location = new Point(0, Location.Y + 30);
			treeView3.Size = new Size(Size.Width, Size.Height/2- 30);
			splitter1.SplitPosition = Size.Height / 2 - 30;
			
			treeView1.Location = new Point(0, Size.Height/2);
			treeView1.Size = new Size(Size.Width, Size.Height / 4 - 30);
			splitter2.SplitPosition =  Size.Height / 4 - 30;
			
			treeView2.Location = new Point(0, Size.Height/4*3 - 30);
			treeView2.Size = new Size(Size.Width, Size.Height - (Size.Height/4*3 - 30));
			NactiPolohuSpliteru();
			Nacitase = false;
		}

		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The investor menu is shown only when the owner grants write rights.
			if(e.Button == MouseButtons.Right && _hlavni.PravoZapisu == true)
			{
				Point mousePos = new Point(e.X, e.Y);
				contextMenu1.Show(treeView1, mousePos);
			}
		}

		private void treeView2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Same rule for the period menu.
			if(e.Button == MouseButtons.Right && _hlavni.PravoZapisu == true)
			{
				Point mousePos = new Point(e.X, e.Y);
				contextMenu2.Show(treeView2, mousePos);
			}						
		}

		private void treeView2_Click(object sender, System.EventArgs e)
		{
		}



		//nastavuje zaskrtnuti pro dany aktualizovany row
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// A root check set by the code itself (cheknaPodrizene) skips all of this; data may
			// still be reloaded below.
			if (cheknaPodrizene == false)
			{
				if (e.Node.Checked == true)
				{					
					treeView1.SelectedNode = e.Node;				
					if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
					{						
						// On the first tab page a newly checked investor unchecks all others;
						// vnitrni keeps those unchecks from reloading data, and BeforeCheck allows
						// them because two investors are checked at that moment.
						this.vnitrni = true;
						foreach (TreeNode nd in treeView1.Nodes[0].Nodes)
						{
							if (nd != e.Node)
							{
								nd.Checked = false;
							}
						}
						this.vnitrni = false;
					}
					else
					{
						if (e.Node != treeView1.Nodes[0])
						{
							if (treeView1.Nodes[0].Checked == false)
							{
								// On other pages, checking an investor also checks the root;
								// cheknaPodrizene stops the root's BeforeCheck from checking every
								// child.
								this.cheknaPodrizene = true;
								treeView1.Nodes[0].Checked = true;
								this.cheknaPodrizene = false;
							}
						}
					}
				}
				else
				{
					if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[1])
					{
						// On the second page, unchecking the root unchecks all investors.
						if (e.Node == treeView1.Nodes[0])
						{
							this.vnitrni = true;
							foreach (TreeNode nd in treeView1.Nodes[0].Nodes)
							{
								
								nd.Checked = false;

							}
							this.vnitrni = false;
						}
					}
				}
				
			}

			// One reload for the user's change, unless this call was raised by one of the code's
			// own loops.
			if (_hlavni.UILOAD == false && this.vnitrni == false)
			{				
				ZjistiArgumentyAZobrazData();
			}

		}	

		private void treeView2_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Same rules as treeView1_AfterCheck, applied to the years.
			if (cheknaPodrizene == false)
			{
				if (e.Node.Checked == true)
				{
					treeView2.SelectedNode = e.Node;
					if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
					{
						this.vnitrni = true;
						foreach (TreeNode nd in treeView2.Nodes[0].Nodes)
						{
							if (nd != e.Node)
							{
								nd.Checked = false;
							}
						}
						this.vnitrni = false;
					}
					else
					{
						if (e.Node != treeView2.Nodes[0])
						{
							if (treeView2.Nodes[0].Checked == false)
							{
								this.cheknaPodrizene = true;
								treeView2.Nodes[0].Checked = true;
								this.cheknaPodrizene = false;
							}
						}
					}
				}
				else
				{
					// The second-page branch also requires that the tab control has more than one
					// page.
					if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.TabPages.Count > 1 && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[1])
					{
						if (e.Node == treeView2.Nodes[0])
						{
							this.vnitrni = true;
							foreach (TreeNode nd in treeView2.Nodes[0].Nodes)
							{

								nd.Checked = false;

							}
							this.vnitrni = false;
						}
					}
				}
				
			}
			if (_hlavni.UILOAD == false && this.vnitrni == false)
			{
				ZjistiArgumentyAZobrazData();
			}
		}

		private void treeView1_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

		}

		/// <summary>
		/// Both check trees always stay expanded.
		/// </summary>
		private void treeView1_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			(e as CancelEventArgs).Cancel = true;
		}

		private void treeView2_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			(e as CancelEventArgs).Cancel = true;
		}

		//kontroly treeView investoru
		private void treeView1_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// During loading every check change is allowed.
			if (this.nacitase == false)
			{
				if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
				{
					// On the first tab page the root cannot be unchecked, and an investor can be
					// unchecked only while at least two are checked; with one checked the count is
					// 1 and the change is cancelled, so one investor always stays checked.
					if (e.Node.Checked == true && treeView1.Nodes[0] == e.Node)
					{
						(e as CancelEventArgs).Cancel = true;
						return;
					}
					if (e.Node.Checked == true)
					{
						int i = 0;
						foreach (TreeNode nd in treeView1.Nodes[0].Nodes)
						{
							if (nd.Checked == true)
							{
								i += 1;
							}
						}
						if (i < 2)
						{
							(e as CancelEventArgs).Cancel = true;
							return;
						}
					}
				}
				else
				{
					// On other pages, checking the root checks all investors and unchecking it
					// unchecks them all; both flags keep the children's own handlers from
					// cascading or reloading.
					if (e.Node == treeView1.Nodes[0] && e.Node.Checked == false && this.cheknaPodrizene == false)
					{
						this.vnitrni = true;
						this.cheknaPodrizene = true;
						foreach (TreeNode nd in treeView1.Nodes[0].Nodes)
						{
							nd.Checked = true;
						}
						this.cheknaPodrizene = false;
						this.vnitrni = false;
					}
					if (e.Node == treeView1.Nodes[0] && e.Node.Checked == true && this.cheknaPodrizene == false)
					{
						this.vnitrni = true;
						this.cheknaPodrizene = true;
						
						foreach (TreeNode nd in treeView1.Nodes[0].Nodes)
						{
							nd.Checked = false;
						}
						this.vnitrni = false;
						this.cheknaPodrizene = false;
					}
				}

			}
		}

		/// <summary>
		/// Volá se při    AfterSelect nebo AfterCheck, zjišťuje argumenty pro zobrazení journálu a otevření ucZadavani
		/// </summary>
		public void ZjistiArgumentyAZobrazData()
		{
			// The editor stays hidden and the wait cursor is shown for the whole update; both are
			// restored at the end even when nothing is loaded.
			_hlavni.ucZadavani.Visible = false;
			Cursor aktualni = Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if (_hlavni.UILOAD == false && this.nacitase == false)
			{													
				// Pending edits are saved with the ROK, INVESTOR and OBJEKT of the previous load,
				// before these fields are replaced below.
				if (_hlavni.ucZadavani.AKTUALIZE_DB || _hlavni.ucZadavani.AKTUALIZE_VZ || _hlavni.ucZadavani.AKTUALIZE_SKUT)
				{
					_hlavni.ucZadavani.SaveAktual(ROK, INVESTOR, OBJEKT);		
				}
				selNode1 = new ArrayList();
				selNode2 = new ArrayList();

				if (treeView3.SelectedNode.Parent != null)
				{
					predchozi_stav = uroven;
					// The node tag holds k_kod; the matching row's kod becomes OBJEKT, and Select
					// throws if no row matches.
					OBJEKT = Convert.ToInt32(treeView3.SelectedNode.Tag);
					OBJEKT = (int)objekty.Select("k_kod=" + OBJEKT.ToString())[0]["kod"];
					if (treeView3.SelectedNode.Nodes.Count > 0)
					{
						uroven = 1;
					}
					else
					{
						uroven = 2;
						// The editor structure is rebuilt only when the level changed or the tab
						// page differs from the last load.
						if (predchozi_stav != uroven || _hlavni.TabControlHlavni.SelectedIndex != this.puv_stranka)
						{
							_hlavni.ucZadavani.SmazEditaciBunek();
							_hlavni.ucZadavani.NactiStrukturuSR();
							if (uroven == 0)
								_hlavni.ucZadavani.OtevriPolozky_Varianta();
							else
							{
								_hlavni.ucZadavani.Skryj_polozky_objektu();
							}
							predchozi_stav = uroven;
						}
					}
				}

				// The object root stands for the whole variant: OBJEKT 0 and level 0, which opens
				// the variant items in the editor.
				if (treeView3.SelectedNode.Parent == null)
				{
					predchozi_stav = uroven;
					uroven = 0;
					OBJEKT = 0;
					if (predchozi_stav != uroven || _hlavni.TabControlHlavni.SelectedIndex != this.puv_stranka)
					{
						_hlavni.ucZadavani.SmazEditaciBunek();
						_hlavni.ucZadavani.NactiStrukturuSR();
						if (uroven == 0)
							_hlavni.ucZadavani.OtevriPolozky_Varianta();
						else
						{
							_hlavni.ucZadavani.Skryj_polozky_objektu();
						}
						predchozi_stav = uroven;
					}
				}

				// selNode1 collects the tags of checked investors in tree order, and INVESTOR
				// becomes the first of them.
				foreach (TreeNode nm in treeView1.Nodes[0].Nodes)
				{
					if (nm.Checked == true)
					{
						selNode1.Add(nm.Tag);
						if (selNode1.Count != 0)
						{
							INVESTOR = (int)selNode1[0];
						}
					}
				}

				// selNode2 collects the texts of checked years, and ROK becomes the first one
				// parsed as an integer.
				foreach (TreeNode nm in treeView2.Nodes[0].Nodes)
				{
					if (nm.Checked == true)
					{
						selNode2.Add(nm.Text);
					}
					if (selNode2.Count != 0)
					{
						ROK = Convert.ToInt32(selNode2[0].ToString().Trim());
					}
				}

				// The second page loads data for every checked investor and year, even when a list
				// is empty.
				if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.TabPages.Count > 1 && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[1])
				{
					DataSet dtSet = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(this._hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], selNode1, selNode2, OBJEKT, false);
					_hlavni.ucZadavani.NactiNoveVzorce(this._hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], OBJEKT);
					_hlavni.ucZadavani.NactiDataSR(dtSet);
				}
				// The first page loads only when an investor and a year are checked, and passes
				// one-element lists with INVESTOR and ROK.
				if (selNode1.Count > 0 && selNode2.Count > 0 && _hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
				{
					ArrayList selI = new ArrayList();
					ArrayList selR = new ArrayList();
					selI.Add(INVESTOR);
					selR.Add(ROK);
					DataSet dtSet = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(this._hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], selI, selR, OBJEKT, true);
					_hlavni.ucZadavani.NactiNoveVzorce(this._hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], OBJEKT);
					_hlavni.ucZadavani.NactiDataSR(dtSet);
				}
				
				// Remembered so that a later tab switch triggers the structure rebuild above.
				this.puv_stranka = _hlavni.TabControlHlavni.SelectedIndex;
			}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				_hlavni.ucZadavani.Visible = true;
		}

		/// <summary>
		/// Same rules as treeView1_BeforeCheck, applied to the years: on the first page one year
		/// stays checked, and on other pages the root checks or unchecks all years.
		/// </summary>
		private void treeView2_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (nacitase == false)
			{

				if (_hlavni.TabControlHlavni.SelectedTab != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
				{
					if (e.Node.Checked == true && treeView2.Nodes[0] == e.Node)
					{
						(e as CancelEventArgs).Cancel = true;
						return;
					}
					if (e.Node.Checked == true)
					{
						int i = 0;
						foreach (TreeNode nd in treeView2.Nodes[0].Nodes)
						{
							if (nd.Checked == true)
							{
								i += 1;
							}
						}
						if (i < 2)
						{
							(e as CancelEventArgs).Cancel = true;
							return;
						}
					}
				}
				else
				{
					if (e.Node == treeView2.Nodes[0] && e.Node.Checked == false && this.cheknaPodrizene == false)
					{
						this.cheknaPodrizene = true;
						this.vnitrni = true;
						foreach (TreeNode nd in treeView2.Nodes[0].Nodes)
						{
							nd.Checked = true;
						}
						this.vnitrni = false;
						this.cheknaPodrizene = false;
					}
					if (e.Node == treeView2.Nodes[0] && e.Node.Checked == true && this.cheknaPodrizene == false)
					{
						this.vnitrni = true;
						this.cheknaPodrizene = true;

						foreach (TreeNode nd in treeView2.Nodes[0].Nodes)
						{
							nd.Checked = false;
						}
						this.vnitrni = false;
						this.cheknaPodrizene = false;
					}
				}
			}
		}

		private void splitter1_SplitterMoving(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// When the two splitter positions plus 150 exceed the control height, splitter2 is
			// reset to half of panel2's height. Example: height 400, positions 200 and 100 give
			// 450, so the reset applies.
			if((splitter2.SplitPosition + splitter1.SplitPosition + 150) > this.Height)
			{
				splitter2.SplitPosition = this.panel2.Size.Height/2;
			}
			// Saved only when Nacitase is false.
			UlozPoziciSplit();
		}

		private void splitter2_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// When the period tree is lower than 100 pixels, the event's SplitY is reduced by 200
			// before the positions are saved.
			if (treeView2.Size.Height < 100)
			{
				e.SplitY = e.SplitY - 200;
			}
			UlozPoziciSplit();
		}
	}
}

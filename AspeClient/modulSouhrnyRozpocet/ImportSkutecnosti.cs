/*
 * Runs a five-page wizard that loads oc_skutecnost rows for the current variant and lets the user
 * map each source k_psr code to a budget item. Rows that end up on the same item, year and partner
 * are merged, and the result is handed to AktualizujDBSR. Most of the work is in
 * wizardControl1_NextClick, which branches on the page being left; wizardControl1_SelectionChanged
 * sets button states and, in manual mode, fills the investor and period trees. In automatic mode
 * (radioButton1) every investor and every year in the variant's range is used; in manual mode only
 * the checked nodes of treeView2 and treeView3 are. InitInvestoriObdobi must be called before the
 * trees are filled, because LoadInvestori and LoadObdobi read its lists to precheck nodes.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
	public class ImportSkutecnosti : AspeClient.Tools.AspeBaseForm
	{
        /// <summary>
        /// Stores the lists used to precheck tree nodes. Investor entries are compared with the int
        /// kod held in each node Tag; period entries are compared with the year as either int or
        /// string.
        /// </summary>
        public void InitInvestoriObdobi(System.Collections.ArrayList investori, System.Collections.ArrayList obdobi)
		{
            ArrObdobi = obdobi;
            ArrInvestori = investori;
		}

        private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.SaveFileDialog saveXml;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.GroupBox groupBox1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TreeView treeView3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button6;
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		private System.Windows.Forms.RichTextBox richTextBox1;
	    /// <summary>
	    /// Owning control; supplies _kodVarianty, _invRozpocet and ivar, which every query in this
	    /// class uses.
	    /// </summary>
	    private modulSRControl hlavni;

	    private System.Collections.ArrayList ArrObdobi;

		private Crownwood.Magic.Controls.WizardPage wizardPage4;
		private System.Windows.Forms.Label label5;

		private Crownwood.Magic.Controls.WizardPage wizardPage5;
		private C1.Win.C1FlexGrid.C1FlexGrid FGPolozky;

	    private System.Collections.ArrayList ArrInvestori;

		private System.Windows.Forms.ImageList imageList;

	    private System.Windows.Forms.ImageList imList2 = new System.Windows.Forms.ImageList();
	    private System.Windows.Forms.ImageList imList0 = new System.Windows.Forms.ImageList();
	    private System.Windows.Forms.ImageList imList1 = new System.Windows.Forms.ImageList();
	    /// <summary>
	    /// Investor codes and years passed to VratSkutecnost1. They are rebuilt when leaving the
	    /// first page in automatic mode, where years are ints, or the second page in manual mode,
	    /// where years are node Text strings.
	    /// </summary>
	    private System.Collections.ArrayList investori = new System.Collections.ArrayList();
	    private System.Collections.ArrayList obdobi = new System.Collections.ArrayList();
	    /// <summary>
	    /// dsZdroje and dsPotreby hold the picker candidates, split by typ_psr 2 or not; dsPOl
	    /// holds one mapping row per distinct source code.
	    /// </summary>
	    private System.Data.DataSet dsZdroje = new System.Data.DataSet();
	    private System.Data.DataSet dsPotreby = new System.Data.DataSet();
	    private System.Data.DataSet dsPOl = new System.Data.DataSet();
	    private System.Data.DataTable dtObjekty;
	    private System.Data.DataTable dtInvestori;
	    private System.Data.DataTable dtObdobi;
	    /// <summary>
	    /// Loaded rows; once the mapping page is passed, their k_psr holds chosen item codes
	    /// instead of source codes.
	    /// </summary>
	    private System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// NextClick and LoadObdobi declare their own rok1 and rok2 locals, which hide these
        /// fields.
        /// </summary>
        private int rok1;
        private int rok2;
        /// <summary>
        /// While true, the check handlers of treeView2 and treeView3 do nothing, so the
        /// programmatic checks made while loading are neither refused nor counted.
        /// </summary>
        private bool Init = true;

        public ImportSkutecnosti(modulSRControl hlavni)
        {
            this.hlavni = hlavni;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		    // The IDesignerHost service exists only when the form is hosted by the designer, so
		    // the image list is attached only at run time.
		    if (GetService(typeof (System.ComponentModel.Design.IDesignerHost)) ==
		        null)
		    {
		        treeView1.ImageList = imageList;
		    }
            // The objects, investors and periods of the variant are read once here; later tree
            // loads and automatic mode reuse these tables.
            dtObjekty = modulSRControl.AktualniModulSR.VratObjektyVarianty(hlavni._kodVarianty).Tables[0];
            dtInvestori = modulSRControl.AktualniModulSR.VratInvestory(hlavni._kodVarianty);
            dtObdobi = modulSRControl.AktualniModulSR.VratObdobi(hlavni._kodVarianty);
        }

		/// <summary>
		/// Pouzity prostredky.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Pages are added in the order wizardPage1, wizardPage2, wizardPage5, wizardPage4,
		/// wizardPage3. SelectedIndex 0 is therefore the mode choice, 1 the trees, 2 the FGPolozky
		/// mapping grid, 3 the label5 page and 4 the richTextBox1 summary, and every index test in
		/// this class relies on that order.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSkutecnosti));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeView3 = new System.Windows.Forms.TreeView();
            this.button5 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.FGPolozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.label5 = new System.Windows.Forms.Label();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGPolozky)).BeginInit();
            this.wizardPage4.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::modulSouhrnyRozpocet.Properties.Resources.aspe_logo_66x66;
            this.wizardControl1.SelectedIndex = 0;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage5,
            this.wizardPage4,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // radioButton2
            // 
            this.radioButton2.Checked = true;
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.panel1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.treeView2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Controls.Add(this.treeView3);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button6);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // treeView2
            // 
            resources.ApplyResources(this.treeView2, "treeView2");
            this.treeView2.ItemHeight = 16;
            this.treeView2.Name = "treeView2";
            this.toolTip.SetToolTipTitle(this.treeView2, resources.GetString("treeView2.ToolTipTitle"));
            this.treeView2.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeCheck);
            this.treeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterCheck);
            this.treeView2.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeCollapse);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            // 
            // treeView3
            // 
            resources.ApplyResources(this.treeView3, "treeView3");
            this.treeView3.ItemHeight = 16;
            this.treeView3.Name = "treeView3";
            this.toolTip.SetToolTipTitle(this.treeView3, resources.GetString("treeView3.ToolTipTitle"));
            this.treeView3.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView3_BeforeCheck);
            this.treeView3.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView3_AfterCheck);
            this.treeView3.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView3_BeforeCollapse);
            this.treeView3.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView3_AfterSelect);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // wizardPage5
            // 
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            this.wizardPage5.Controls.Add(this.FGPolozky);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
            // 
            // FGPolozky
            // 
            this.FGPolozky.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.FGPolozky, "FGPolozky");
            this.FGPolozky.Name = "FGPolozky";
            this.FGPolozky.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.FGPolozky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGPolozky.Styles"));
            this.toolTip.SetToolTipTitle(this.FGPolozky, resources.GetString("FGPolozky.ToolTipTitle"));
            this.FGPolozky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGPolozky_CellButtonClick);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.label5);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.richTextBox1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // ImportSkutecnosti
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportSkutecnosti";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGPolozky)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Has no body, so the call after saving does nothing.
        /// </summary>
        private void NacistVsechnaData()
        { 
        }

		/// <summary>
		/// Runs before the wizard leaves the current page and can stop the move through e.Cancel.
		/// The page blocks are separate if statements tested against the live SelectedIndex, so a
		/// block that changes the index lets later blocks run in the same call. In automatic mode
		/// the first block moves to index 1 and the loading block runs straight away. The index 2
		/// block sits above the index 1 block so that, when loading skips to index 2, the mapping
		/// check does not run in that same call.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (wizardControl1.SelectedIndex == 0)
			{
				if (radioButton1.Checked)
				{
					// Automatic mode passes over the trees page and fills investori and obdobi
					// from the variant tables instead of from checked nodes.
					wizardControl1.SelectedIndex++;
				    investori = new System.Collections.ArrayList();
				    obdobi = new System.Collections.ArrayList();

                    foreach (System.Data.DataRow row in dtInvestori.Rows)
                    {
                        investori.Add(row["kod"]);
                    }
					
					// The two period rows bound an inclusive range in either order; znacka values
					// 5 and 3 give 3, 4, 5. With any other row count obdobi stays empty.
					if (dtObdobi.Rows.Count == 2)
					{
						int rok1 = System.Convert.ToInt32(dtObdobi.Rows[0]["znacka"]);
						int rok2 = System.Convert.ToInt32(dtObdobi.Rows[1]["znacka"]);
						if (rok1 <= rok2)
						{
							for (int n = rok1;n <= rok2;n++)
							{
                                obdobi.Add(n);
							}
							
						}
						else
						{
							for (int n = rok2;n <= rok1;n++)
							{
                                obdobi.Add(n);
							}
							
						}
					}
				}
				
			}
			
			if (wizardControl1.SelectedIndex == 2)
			{
				// Every source code needs a target before the mapping page can be left; otherwise
				// the message is shown and the move cancelled.
				if (dsPOl.Tables[0].Select("zapis is null").Length != 0)
				{
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouPrirazenyVsechnyPolozky"));
					e.Cancel = true;
					
					return ;
				}
				
				foreach (System.Data.DataRow row in ds.Tables[0].Rows)
				{
					if (!row.IsNull("k_psr"))
					{
						// Rewrites each source code to its chosen item code (zapis) by finding the
						// mapping row whose kod1 matches. Rows with a null k_psr keep null.
						row["k_psr"] = dsPOl.Tables[0].Select("kod1 = " + row["k_psr"])[0]["zapis"];
					}
				}
				System.Collections.ArrayList arrayVCislo;
				System.Data.DataSet dsNew;
				{
					// Rebuilds ds from a copy so that rows now sharing the same item, year and
					// partner become one row. The string key k_psr-rok-k_partner records which
					// combinations are already in ds, and a repeated key adds its amount to the
					// row already imported. Example: two source codes both mapped to item 7, with
					// the same rok and k_partner and amounts 100 and 50, give one row of 150.
					arrayVCislo = new System.Collections.ArrayList();
					dsNew = ds.Copy();
					ds.Tables[0].Rows.Clear();
					foreach (System.Data.DataRow row in dsNew.Tables[0].Rows)
					{
						// Rows with a null item code have no mapping and are not imported.
						if (row.IsNull("k_psr"))
						{
							continue;
						}
						if (arrayVCislo.Contains(row["k_psr"].ToString() + "-" + row["rok"].ToString() + "-" + row["k_partner"].ToString()))
						{
							System.Data.DataRow[] row2 = ds.Tables[0].Select("k_psr = " + row["k_psr"] + " and rok = " + row["rok"] + " and k_partner=" + row["k_partner"]);
							if (row2.Length != 0)
							{
								row2[0]["oc_skutecnost"] = System.Convert.ToDecimal(row2[0]["oc_skutecnost"]) + System.Convert.ToDecimal(row["oc_skutecnost"]);
							}
						}
						else
						{
							arrayVCislo.Add(row["k_psr"].ToString() + "-" + row["rok"].ToString() + "-" + row["k_partner"].ToString());
							ds.Tables[0].ImportRow(row);
						}
					}
				}
			}
			
			if (wizardControl1.SelectedIndex == 1)
			{
				// Manual mode reads the checked children of the two tree roots: investor node Tags
				// (int codes) and period node Texts (year strings).
				if (!radioButton1.Checked)
				{
					investori = new System.Collections.ArrayList();
					obdobi = new System.Collections.ArrayList();
					foreach (System.Windows.Forms.TreeNode node in treeView2.Nodes[0].Nodes)
					{
						if (node.Checked)
						{
							investori.Add(node.Tag);
						}
						
					}
					foreach (System.Windows.Forms.TreeNode node in treeView3.Nodes[0].Nodes)
					{
						if (node.Checked)
						{
							obdobi.Add(node.Text);
						}
						
					}
				}
				
				// Loads rows for the chosen investors and years against the first entry of
				// hlavni._invRozpocet.
				ds = modulSRControl.AktualniModulSR.VratSkutecnost1(hlavni._kodVarianty,(int) hlavni._invRozpocet[0], investori, obdobi);
				System.Data.DataSet dsPsr;
				System.Data.DataSet dsTypyZnamna;
				{
					// dsPsr holds every c_sr_typy row, which source codes are looked up in. The
					// queries below return the items of budget _invRozpocet[0] with typ_vypoctu 1,
					// or 0 with nepocitat_skutecnost 1: all of them for prefilling, then split by
					// typ_psr 2 or not for the picker.
					dsPsr = hlavni.ivar.ProvedPrikazVracejiciData("select * from c_sr_typy");
					{
						dsTypyZnamna = hlavni.ivar.ProvedPrikazVracejiciData("select a.kod as kod,b.kod as k_typ_sr, b.znacka as znacka , b.nazev as nazev,b.typ_psr as typ_psr from c_sr_pol a left join c_sr_typy b on a.k_typ_sr = b.kod where ((a.typ_vypoctu = 1) or((a.typ_vypoctu = 0)and(a.nepocitat_skutecnost = 1) )) and  k_sr = " + hlavni._invRozpocet[0]);
						dsZdroje = hlavni.ivar.ProvedPrikazVracejiciData("select a.kod as kod,b.kod as k_typ_sr, b.znacka as znacka , b.nazev as nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr = b.kod where ((a.typ_vypoctu = 1) or((a.typ_vypoctu = 0)and(a.nepocitat_skutecnost = 1) )) and (typ_psr = 2) and  k_sr = " + hlavni._invRozpocet[0]);
						dsPotreby = hlavni.ivar.ProvedPrikazVracejiciData("select a.kod as kod,b.kod as k_typ_sr, b.znacka as znacka , b.nazev as nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr = b.kod where ((a.typ_vypoctu = 1) or((a.typ_vypoctu = 0)and(a.nepocitat_skutecnost = 1) )) and (typ_psr <> 2) and  k_sr = " + hlavni._invRozpocet[0]);
						// Mapping table shown in FGPolozky. kod1 and nazev1 describe the source
						// type, kod2 and nazev2 the target type, zapis is the target item code,
						// and typ_psr selects the picker list.
						dsPOl.Tables.Add();
						dsPOl.Tables[0].Columns.Add("kod1",typeof(int));
						dsPOl.Tables[0].Columns.Add("nazev1",typeof(string));
						dsPOl.Tables[0].Columns.Add("kod2",typeof(int));
						dsPOl.Tables[0].Columns.Add("nazev2",typeof(string));
						dsPOl.Tables[0].Columns.Add("zapis",typeof(int));
						dsPOl.Tables[0].Columns.Add("typ_psr", typeof (int));
						System.Collections.ArrayList arrayList;
						{
							// Collects each distinct k_psr once; a DBNull value is collected too
							// but produces no mapping row.
							arrayList = new System.Collections.ArrayList();
							
							foreach (System.Data.DataRow row in ds.Tables[0].Rows)
							{
								if (!arrayList.Contains(row["k_psr"]))
								{
									arrayList.Add(row["k_psr"]);
								}
							}
							for (int i = 0;i < arrayList.Count;i++)
							{
								System.Data.DataRow row = dsPOl.Tables[0].NewRow();
								if (arrayList[i] != System.DBNull.Value)
								{
									System.Data.DataRow[] row1 = dsPsr.Tables[0].Select("kod = " + arrayList[i]);
									// A target is prefilled when a qualifying item's type has the
									// same trimmed znacka and the same typ_psr as the source type,
									// and the first match is used. Without a match, kod2, nazev2
									// and zapis stay DBNull and the user must pick a target in the
									// grid.
									System.Data.DataRow[] row2 = dsTypyZnamna.Tables[0].Select("znacka='" + row1[0]["znacka"].ToString().Trim()  + "' and typ_psr=" + row1[0]["typ_psr"]);
									if (row2.Length != 0)
									{
										row["kod1"] = arrayList[i];
										row["kod2"] = row2[0]["k_typ_sr"];
										row["nazev1"] = row1[0]["znacka"].ToString().Trim() + " - " + row1[0]["nazev"].ToString().Trim();
										
										row["nazev2"] = row2[0]["znacka"].ToString().Trim() + " - " + row2[0]["nazev"].ToString().Trim();
										row["zapis"] = row2[0]["kod"];
										row["typ_psr"] = row1[0]["typ_psr"];
									}
									else
									{
										row["kod1"] = arrayList[i];
										row["nazev1"] = (dsPsr.Tables[0].Select("kod=" + arrayList[i].ToString()))[0]["znacka"].ToString().Trim() + " - " + (dsPsr.Tables[0].Select("kod=" + arrayList[i].ToString()))[0]["nazev"].ToString().Trim();
										row["kod2"] = System.DBNull.Value;
										row["nazev2"] = System.DBNull.Value;
										row["zapis"] = System.DBNull.Value;
										row["typ_psr"] = row1[0]["typ_psr"];
									}
									
									dsPOl.Tables[0].Rows.Add(row);
								}
								
							}
							// With rows, only the two name columns are shown, and ComboList "..."
							// gives nazev2 a cell button that opens the picker. With no rows, the
							// mapping page is passed over by moving to index 2 here.
							if (dsPOl.Tables[0].Rows.Count > 0)
							{
							    FGPolozky.DataSource = dsPOl.Tables[0];
								FGPolozky.Cols["kod1"].Visible = false;
								FGPolozky.Cols["kod2"].Visible = false;
								FGPolozky.Cols["zapis"].Visible = false;
								FGPolozky.Cols["typ_psr"].Visible = false;
								FGPolozky.Cols["nazev1"].Caption = "";
								FGPolozky.Cols["nazev2"].Caption = "";
								FGPolozky.Cols["nazev2"].ComboList = "...";
								FGPolozky.Cols[0].Visible = false;
							}
							else
							{
								wizardControl1.SelectedIndex++;
							}
						}
					}
				}
				
			}
			
			// Splits the mapped rows into updates and inserts against values already stored for
			// the variant, matched by variant, partner, rok and k_psr. Exactly one match has its
			// oc_skutecnost overwritten in dsHodnoty. No match copies the row into newDs, a clone
			// of ds that includes the added oc column. Two or more matches change nothing. Both
			// sets then go to AktualizujDBSR with the table name r_sr_hodnoty_rozpis.
			if (wizardControl1.SelectedIndex == 3)
			{
				System.Data.DataSet dsHodnoty = modulSRControl.AktualniModulSR.VratJenHodnotyProUkladani(hlavni._kodVarianty);
				ds.Tables[0].Columns.Add("oc",typeof(decimal));
				System.Data.DataSet newDs = ds.Clone();
				foreach (System.Data.DataRow rowFromSource in ds.Tables[0].Rows)
				{
					string podminka = " k_varianta= " + hlavni._kodVarianty + " and k_partner = " + rowFromSource["k_partner"] + " and rok=" + rowFromSource["rok"] + " and k_psr=" + rowFromSource["k_psr"];
					System.Data.DataRow[] rowsInDestination = dsHodnoty.Tables[0].Select(podminka);
					if (rowsInDestination.Length == 1)
					{
						rowsInDestination[0]["oc_skutecnost"] = rowFromSource["oc_skutecnost"];
					}
					else if (rowsInDestination.Length == 0)
					{
						newDs.Tables[0].ImportRow(rowFromSource);
					}
				}
				modulSRControl.AktualniModulSR.AktualizujDBSR(dsHodnoty, newDs, "r_sr_hodnoty_rozpis");

				NacistVsechnaData();
			}
		}
		
		/// <summary>
		/// Sets the buttons for the page just shown. Back is disabled on all five pages, so the
		/// wizard only moves forward.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			if (wizardControl1.SelectedIndex == 0)
			{
				wizardControl1.FinishButton.Enabled = false;
				wizardControl1.BackButton.Enabled = false;
			}
			
			if (wizardControl1.SelectedIndex == 1)
			{
				if (!radioButton1.Checked)
				{
					// Init stays true while the trees are filled, so their check handlers neither
					// cancel nor react to the programmatic checks.
					Init = true;
					wizardControl1.FinishButton.Enabled = false;
					LoadObjecty();
					LoadInvestori();
					LoadObdobi();
					Init = false;
				}
				
				wizardControl1.BackButton.Enabled = false;
			}
			
			if (wizardControl1.SelectedIndex == 2)
			{
				wizardControl1.BackButton.Enabled = false;
				wizardControl1.FinishButton.Enabled = false;
			}
			
			if (wizardControl1.SelectedIndex == 3)
			{
				wizardControl1.BackButton.Enabled = false;
				wizardControl1.FinishButton.Enabled = false;
			}
			
			// The summary page allows only Finish; in manual mode it also lists the checked
			// investor and period node texts.
			if (wizardControl1.SelectedIndex == 4)
			{
				wizardControl1.FinishButton.Enabled = true;
				wizardControl1.BackButton.Enabled = false;
				wizardControl1.NextButton.Enabled = false;
				wizardControl1.CancelButton.Enabled = false;
				richTextBox1.Clear();
				richTextBox1.AppendText(StringResource.GetString("strImportSkutecnostiOK"));
				if (!radioButton1.Checked)
				{
					richTextBox1.AppendText(StringResource.GetString("strHodnotyImportovany"));
					foreach (System.Windows.Forms.TreeNode node in treeView2.Nodes[0].Nodes)
					{
						if (node.Checked)
						{
							richTextBox1.AppendText(node.Text + "\n");
						}
						
					}
					
					richTextBox1.AppendText("\n");
					richTextBox1.AppendText(StringResource.GetString("strZaRoky"));
					foreach (System.Windows.Forms.TreeNode node in treeView3.Nodes[0].Nodes)
					{
						if (node.Checked)
						{
							richTextBox1.AppendText(node.Text + "\n");
						}
						
					}
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Fills treeView1 with the variant's objects under a root named after the construction.
		/// Every row's stav is reset to false and set to true once placed. A row starts a top-level
		/// branch when no row has a k_kod equal to its k_predch, and PridatObjekty then adds its
		/// descendants depth first. Example: rows A (k_kod 1, k_predch 0), B (2, 1) and C (3, 2),
		/// with no k_kod 0, give root &gt; A &gt; B &gt; C.
		/// </summary>
		public void LoadObjecty()
		{
            // obrazky stromu
            imList2.Images.Add(AspeClient.Tools.SdileneObjekty.VratImage("obj"));

            treeView1.Nodes.Clear();
            treeView1.Refresh();
            Update();

            // Every node uses image index 0, the first image of imList2.
            treeView1.ImageList = imList2;
		    treeView1.Nodes.Add(modulSRControl.AktualniModulSR.VratNazevStavby(hlavni._kodVarianty));
            treeView1.Nodes[0].Checked = true;
		    if (!dtObjekty.Columns.Contains("stav"))
		    {
		        dtObjekty.Columns.Add("stav", typeof (bool));
		    }

		    foreach (System.Data.DataRow row in dtObjekty.Rows)
		    {
		        row["stav"] = false;
		    }

		    if (dtObjekty.Rows.Count > 0)
		    {
                foreach (System.Data.DataRow row in dtObjekty.Rows)
                {
                    if (!(bool)row["stav"] && (dtObjekty.Select("k_kod=" + row["k_predch"])).Length  == 0)
                    {
                        System.Windows.Forms.TreeNode n = new System.Windows.Forms.TreeNode(row["nazev"].ToString().Trim() + "-" + row["znacka"].ToString().Trim(), 0, 0);
                        n.Tag = (int)row["k_kod"];
                        n.Checked = true;
                        row["stav"] = true;
                        n.ImageIndex = 0;
                        treeView1.Nodes[0].Nodes.Add(n);
                        PridatObjekty(n);
                    }
                }
		    }
		    
            treeView1.Nodes[0].ExpandAll();
            treeView1.Refresh();
            Update();
            treeView1.SelectedNode = treeView1.Nodes[0];
		}

	    /// <summary>
	    /// For the node whose Tag is a k_kod, adds every row whose k_predch equals it, marks each
	    /// as placed through stav, and recurses into each added child.
	    /// </summary>
	    private void PridatObjekty(System.Windows.Forms.TreeNode nodes)
	    {
            System.Data.DataRow[] row = dtObjekty.Select("k_predch=" + ((int)nodes.Tag).ToString());
	        if (row.Length != 0)
	        {
	            for (int i = 0; i < row.Length; i++)
	            {
	                System.Data.DataRow row2 = row[i];
	                System.Windows.Forms.TreeNode n = new System.Windows.Forms.TreeNode(row2["nazev"].ToString().Trim() + "-" + row2["znacka"].ToString().Trim(), 0, 0);
	                n.Tag = (int) row2["k_kod"];
                    n.Checked = true;
	                row2["stav"] = true;
	                n.ImageIndex = 0;
	                nodes.Nodes.Add(n);
	                PridatObjekty(n);
	            }
	        }
	    }

	    /// <summary>
	    /// Rebuilds treeView2 as a gray, checked root with one child per investor. Each child's Tag
	    /// is the int kod, and the child is checked when ArrInvestori holds that code; the invert
	    /// button state is refreshed at the end.
	    /// </summary>
	    public void LoadInvestori()
	    {
	        treeView2.Nodes.Clear();
	        imList0.Images.Add(AspeClient.Tools.SdileneObjekty.VratImage("mz"));
            treeView2.ImageList = imList0;
            treeView2.Nodes.Add(StringResource.GetString("strInvestors"));
            treeView2.CheckBoxes = true;
            treeView2.Nodes[0].Checked = true;
	        treeView2.Nodes[0].ForeColor = System.Drawing.Color.Gray;

	        foreach (System.Data.DataRow row in dtInvestori.Rows)
	        {
	            System.Windows.Forms.TreeNode n = treeView2.Nodes[0].Nodes.Add(row["nazev"].ToString().Trim() + "-" + row["znacka"].ToString().Trim());
                n.Tag = (int)row["kod"];
                if (ArrInvestori.Contains(n.Tag))
                {
                    n.Checked = true;
                }
	        }

            treeView2.Nodes[0].ExpandAll();
            treeView2.Refresh();
            KOntrolaInverziInvestori();
	    }

        /// <summary>
        /// Rebuilds treeView3 from dtObdobi. Two rows give one node per year of the inclusive range
        /// in ascending order after the swap, each checked when ArrObdobi holds the year as string
        /// or int. One row gives a single node that is always checked. Any other row count leaves
        /// only the root.
        /// </summary>
        public void LoadObdobi()
        {
            treeView3.Nodes.Clear();
            treeView3.Refresh();
            imList1.Images.Add(AspeClient.Tools.SdileneObjekty.VratImage("ok"));
            treeView3.ImageList = imList1;
            treeView3.CheckBoxes = true;
	        System.Windows.Forms.TreeNode root = treeView3.Nodes.Add(StringResource.GetString("strPeriod"));
            treeView3.Nodes[0].Checked = true;
            treeView3.Nodes[0].ForeColor = System.Drawing.Color.Gray;
            root.ImageIndex = 0;
            
            if (dtObdobi.Rows.Count == 2)
            {
                int rok1 = System.Convert.ToInt32(dtObdobi.Rows[0]["znacka"]);
                int rok2 = System.Convert.ToInt32(dtObdobi.Rows[1]["znacka"]);
                if (rok1 > rok2)
                {
                    int pom = rok1;
                    rok1 = rok2;
                    rok2 = pom;
                }
                for (int i = rok1; i <= rok2; i++)
                {
                    System.Windows.Forms.TreeNode n = treeView3.Nodes[0].Nodes.Add(i.ToString());
                    if (ArrObdobi.Contains(i.ToString()) || ArrObdobi.Contains(i))
                    {
                        n.Checked = true;
                    }
                    n.ImageIndex = 0;
                }                
            }
            else if (dtObdobi.Rows.Count == 1)
            {
                System.Windows.Forms.TreeNode n = treeView3.Nodes[0].Nodes.Add(dtObdobi.Rows[0]["znacka"].ToString());
                n.Checked = true;
                n.ImageIndex = 0;
            }
            treeView3.Nodes[0].ExpandAll();
            KontrolaInverziObdobi();
        }

        private void VsechnyInvestori()
        {
            foreach (System.Windows.Forms.TreeNode node in treeView2.Nodes[0].Nodes)
            {
                node.Checked = true;
            }
        }

        private void VsechnyObdobi()
        {
            foreach (System.Windows.Forms.TreeNode node in treeView3.Nodes[0].Nodes)
            {
                node.Checked = true;
            }
        }

        /// <summary>
        /// Inverts the investor checks. Unchecked nodes are checked first and the formerly checked
        /// ones unchecked after, so every uncheck happens while at least two nodes are checked and
        /// treeView2_BeforeCheck never refuses it. When nothing was unchecked, inverting would
        /// leave no node checked, so the method returns without changes. Example: A checked with B
        /// and C unchecked becomes B and C checked with A unchecked.
        /// </summary>
        private void InverzeInvestori()
        {
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            int i = 0;
            foreach (System.Windows.Forms.TreeNode node in treeView2.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    arr.Add(node);
                }
                else
                {
                    i++;
                    node.Checked = true;
                }
            }
            if (i == 0)
            {
                return;
            }
            foreach (System.Windows.Forms.TreeNode node in arr)
            {
                node.Checked = false;
            }
        }

        /// <summary>
        /// Same inversion for the period nodes, with the same ordering and the same early return.
        /// </summary>
        private void InverzeObdobi()
        {
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            int i = 0;
            foreach (System.Windows.Forms.TreeNode node in treeView3.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    arr.Add(node);
                }
                else
                {
                    node.Checked = true;
                    i++;
                }
            }
            if (i == 0)
            {
                return;
            }
            foreach (System.Windows.Forms.TreeNode node in arr)
            {
                node.Checked = false;
            }
        }


        /// <summary>
        /// Once Init is false, the root cannot be toggled, and a child cannot be unchecked while it
        /// is the only checked one. e.Node.Checked still holds the state before the change, so a
        /// count of 1 with Checked true means the last checked node.
        /// </summary>
        private void treeView2_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (!Init)
            {
                if (e.Node == treeView2.Nodes[0])
                {
                    e.Cancel = true;
                }
				else
                {
	                int i = 0;
	                foreach (System.Windows.Forms.TreeNode t in treeView2.Nodes[0].Nodes)
	                {
		                if (t.Checked)
		                {
			                i++;
		                }
	                }
	                if (i == 1 && e.Node.Checked)
	                {
		                e.Cancel = true;
		                return;
	                }
                }
                
            }
        }

        /// <summary>
        /// Applies the same two rules to the period tree.
        /// </summary>
        private void treeView3_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (!Init)
            {
                if (e.Node == treeView3.Nodes[0])
                {
                    e.Cancel = true;
                }
			    else            
                {
	                int i = 0;
	                foreach (System.Windows.Forms.TreeNode t in treeView3.Nodes[0].Nodes)
	                {
		                if (t.Checked)
		                {
			                i++;
		                }
	                }
	                if (i == 1 && e.Node.Checked)
	                {
		                e.Cancel = true;
		                return;
	                }
                }
            }
        }

        private void treeView3_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Collapse is always cancelled, so both trees stay fully expanded.
        /// </summary>
        private void treeView2_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void treeView3_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void treeView3_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!Init)
            {
                KontrolaInverziObdobi();
            }
        }

        /// <summary>
        /// Disables the period invert button only when every period node is checked, where
        /// InverzeObdobi would change nothing. The state is set on every pass, so the last pass,
        /// with the full count, decides it; with no period nodes the button keeps its state.
        /// </summary>
        private void KontrolaInverziObdobi()
        {
            int i = 0;
            foreach (System.Windows.Forms.TreeNode node in treeView3.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    i++;
                }
                if (i == treeView3.Nodes[0].Nodes.Count)
                {
                    button4.Enabled = false;
                }
                else
                {
                    button4.Enabled = true;
                }
            }

        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            VsechnyInvestori();
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            InverzeInvestori();
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
	        VsechnyObdobi();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
	        InverzeObdobi();
        }


        private void treeView2_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!Init)
            {
                KOntrolaInverziInvestori();
            }
        }

        /// <summary>
        /// Same rule for button6 and the investor nodes.
        /// </summary>
        private void KOntrolaInverziInvestori()
        {
            int i = 0;
            foreach (System.Windows.Forms.TreeNode node in treeView2.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    i++;
                }
                if (i == treeView2.Nodes[0].Nodes.Count)
                {
                    button6.Enabled = false;
                }
                else
                {
                    button6.Enabled = true;
                }
            }

        }

        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strImportSkutecnostiPrerusen"));
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
	        // In automatic mode the trees page was never filled, so on the mapping page the index
	        // is stepped down once here.
	        if (wizardControl1.SelectedIndex == 2 && radioButton1.Checked)
	        {
		        wizardControl1.SelectedIndex--;
	        }
        }

		/// <summary>
		/// Opens the item picker for the clicked row: rows whose source typ_psr is 2 choose from
		/// dsZdroje, all others from dsPotreby. The picked kodPol is looked up in that set, and its
		/// k_typ_sr, name and kod are written to columns 3, 4 and 5. With the fixed column at 0,
		/// these are kod2, nazev2 and zapis in the order the columns were added. Filling zapis here
		/// is what lets NextClick pass its null check.
		/// </summary>
		private void FGPolozky_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
		    if (System.Convert.ToInt32(FGPolozky[e.Row, "typ_psr"]) == 2)
		    {
                vyber_polozek zdroj = new vyber_polozek(dsZdroje);
                zdroj.ShowDialog();
                System.Data.DataRow[] row = dsZdroje.Tables[0].Select("kod=" + zdroj.kodPol);
                FGPolozky[e.Row, 3] = row[0]["k_typ_sr"];
                FGPolozky[e.Row, 4] = row[0]["znacka"].ToString().Trim() + " - " + row[0]["nazev"].ToString().Trim();
                FGPolozky[e.Row, 5] = row[0]["kod"];
		    }
		    else
		    {
                vyber_polozek potreba = new vyber_polozek(dsPotreby);
                potreba.ShowDialog();
                System.Data.DataRow[] row = dsPotreby.Tables[0].Select("kod=" + potreba.kodPol);
                FGPolozky[e.Row, 3] = row[0]["k_typ_sr"];
                FGPolozky[e.Row, 4] = row[0]["znacka"].ToString().Trim() + " - " + row[0]["nazev"].ToString().Trim();
                FGPolozky[e.Row, 5] = row[0]["kod"];
		    }
		}
	}
}

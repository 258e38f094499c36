/*
 * A single-page wizard that lets the user tick objects of the current variant in a checkbox tree
 * and export them to a chosen file. At construction the tree is built from the variant's objects
 * table. The root is the construction name, and each object hangs under the object whose k_kod
 * equals its k_predch. On Finish the tree is flattened into a table of object codes and export
 * flags, the export call returns zip data, and its first entry is unpacked into the file. With the
 * XC4 flag, the written file then goes through a second packing call and is overwritten with that
 * result.
 */
using System;
using System.Drawing;
using Crownwood.Magic;
using Crownwood.Magic.Controls;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace AspeClient.modulSouhrnyRozpocet
{
	public class WizardExport : QuareNia.Tools.AldemexBaseForm
	{
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.Button SaveFileName;
		private System.Windows.Forms.TextBox FileName;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SaveFileDialog saveXml;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Parent module control; its _kodVarianty selects the variant whose objects are listed and
		/// exported, and its ivar performs the XC4 pass.
		/// </summary>
		modulSRControl hlavni;
		System.IO.IsolatedStorage.IsolatedStorageFile TmpFile;

		private string jmenoDocasSouboru;
		
		/// <summary>
		/// Set only by the two-argument constructor; when true, Finish runs TransformujSoubor on
		/// the written file.
		/// </summary>
		private bool XC4 = false;

		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Objects of the variant, with an added "stav" column marking rows already placed in the
		/// tree; it also maps a node's k_kod tag back to the row's kod for export.
		/// </summary>
		private System.Data.DataTable objekty;

		public WizardExport(modulSRControl hlavni)
		{
			this.hlavni = hlavni;

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
			// Under a designer host the data calls are skipped, so the form can be opened in the
			// designer without a live module.
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				this.treeView1.ImageList = this.imageList;

				this.Text = StringResource.GetString("strExportXML");

				this.nactiObjekty();
			}
		}

		public WizardExport(modulSRControl hlavni, bool xc4)
		{
			this.hlavni = hlavni;

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				if (xc4)
				{
					this.Text = StringResource.GetString("strExportXC4");
				}
				else
				{
					this.Text = StringResource.GetString("strExportXML");
				}
				
				this.treeView1.ImageList = this.imageList;

				this.nactiObjekty();
			}
			// Assigned outside the designer check, after the tree is loaded, so the flag is set in
			// both hosts.
			this.XC4 = xc4;
		}

		/// <summary>
		/// Rewrites the file in place: its bytes are taken as they are when they already start as a
		/// zip, otherwise they are zipped into one entry "tmpXML.xml". They then go to
		/// ExportVratZabalenaData, and a non-empty result replaces the file with its unpacked first
		/// entry. An empty result leaves the file untouched and still returns true; any exception
		/// returns false.
		/// </summary>
		private bool TransformujSoubor(string NazevSouboru)
		{
			byte[] Data = null;

			bool pripravenoKTransformaci = false;

			try
			{
				using (System.IO.FileStream fs =
					new System.IO.FileStream(NazevSouboru, System.IO.FileMode.Open,
					System.IO.FileAccess.Read, System.IO.FileShare.None))
				{
					System.IO.FileInfo fi = new System.IO.FileInfo(NazevSouboru);

					if (TestZip(fs))
					{
						Data = new byte[fi.Length];
						fs.Seek(0, SeekOrigin.Begin);
						fs.Read(Data, 0, Data.Length);
						fs.Close();
						pripravenoKTransformaci = true;
					}
					else
					{
						// zazipuj leaves its stream positioned at the end, so it is rewound before
						// the bytes are copied out.
						using (System.IO.MemoryStream msaspr = zazipuj(fs, "tmpXML"))
						{
							Data = new byte[msaspr.Length];
							msaspr.Seek(0, SeekOrigin.Begin);
							msaspr.Read(Data, 0, Data.Length);
							fs.Close();
							msaspr.Close();
							pripravenoKTransformaci = true;
						}
					}
				}

				if (pripravenoKTransformaci && Data != null)
				{
					string nazPoch;

					byte[] zabalene = hlavni.ivar.ExportVratZabalenaData(Data, NazevSouboru,
						AspeSdilene.Enums.TypExportu.XML,
						AspeSdilene.Enums.Transformace.Bez_transformace,
						out nazPoch);

					if (zabalene != null && zabalene.Length > 0)
					{
						System.IO.File.Delete(NazevSouboru);

						System.IO.MemoryStream ms2 = new System.IO.MemoryStream(zabalene);

						System.IO.FileStream fs2 = System.IO.File.Create(NazevSouboru);

						odzipuj(ms2, fs2);

						fs2.Close();
						ms2.Close();
					}

				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Copies the whole source stream, from its start, into a single zip entry in 2048-byte
		/// chunks at level 5. The entry name is nazev plus ".xml", e.g. "tmpXML" gives
		/// "tmpXML.xml", or "file1.xml" when nazev is null or empty. Finish completes the archive
		/// but leaves the memory stream open at its end.
		/// </summary>
		private System.IO.MemoryStream zazipuj(System.IO.Stream ms1, string nazev)
		{
			string nazevSouboru = "file1.xml";

			if (nazev != null && nazev != "")
			{
				nazevSouboru = nazev + ".xml";
			}

			int size = 2048;

			byte[] data = new byte[size];

			ms1.Seek(0, SeekOrigin.Begin);

			System.IO.MemoryStream ms = new System.IO.MemoryStream();

			ZipOutputStream s = new ZipOutputStream(ms);

			ZipEntry entry = new ZipEntry(nazevSouboru);

			s.PutNextEntry(entry);

			s.SetLevel(5);

			while (true)
			{
				size = ms1.Read(data, 0, data.Length);
				if (size <= 0) break;
				s.Write(data, 0, size);
			}

			s.Finish();

			return ms;
		}

		/// <summary>
		/// Fewer than five bytes means not a zip. Otherwise the first four bytes must be the zip
		/// local-header signature and the fifth must be 0x14, so zips carrying another value there
		/// are treated as plain XML. The stream is rewound in every case.
		/// </summary>
		private bool TestZip(System.IO.FileStream fs)
		{
			bool testovano = false;

			byte[] znacka = new byte[5];

			fs.Seek(0, SeekOrigin.Begin);

			if (fs.Read(znacka, 0, 5) == 5)
			{
				if (znacka[0] == 0x50 &&
					znacka[1] == 0x4B &&
					znacka[2] == 0x03 &&
					znacka[3] == 0x04 &&
					znacka[4] == 0x14)
				{
					testovano = true;
				}
			}

			fs.Seek(0, SeekOrigin.Begin);

			return testovano;
		}

		/// <summary>
		/// Only the first entry is unpacked; any further entries in the archive are ignored. The
		/// result is always true, and failures surface as exceptions.
		/// </summary>
		private bool odzipuj(System.IO.Stream ms1, System.IO.Stream ms2)
		{
			ms1.Seek(0, SeekOrigin.Begin);

			using(ZipInputStream ms = new ZipInputStream(ms1))
			{
				int size = 2048;

				byte[] data = new byte[2048];

				ms.GetNextEntry(); //musi tam byt, aby se preskocila hlavicka

				while (true)
				{
					size = ms.Read(data, 0, data.Length);

					if (size <= 0) break;
					
					ms2.Write(data, 0, size);
				}

				return true;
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

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardExport));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.SaveFileName = new System.Windows.Forms.Button();
            this.FileName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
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
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick_1);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.button4);
            this.wizardPage1.Controls.Add(this.button3);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.treeView1);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.SaveFileName);
            this.wizardPage1.Controls.Add(this.FileName);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // SaveFileName
            // 
            resources.ApplyResources(this.SaveFileName, "SaveFileName");
            this.SaveFileName.Name = "SaveFileName";
            this.toolTip.SetToolTipTitle(this.SaveFileName, resources.GetString("SaveFileName.ToolTipTitle"));
            this.SaveFileName.Click += new System.EventHandler(this.SaveFileName_Click);
            // 
            // FileName
            // 
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            this.toolTip.SetToolTipTitle(this.FileName, resources.GetString("FileName.ToolTipTitle"));
            this.FileName.TextChanged += new System.EventHandler(this.FileName_TextChanged);
            // 
            // WizardExport
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "WizardExport";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmExp_v8_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		
		/// <summary>
		/// Swaps in the caller's image list and rebuilds the whole tree, discarding the current
		/// check state.
		/// </summary>
		public void Init(ImageList imgList)
		{
			this.imageList = imgList;
			this.treeView1.ImageList = this.imageList;

			this.nactiObjekty();
		}

		/// <summary>
		/// Adds one row per descendant of nd, depth first. The tag holds k_kod, but the exported
		/// code is the matching row's kod, e.g. tag 17 finds the row with k_kod=17 and writes its
		/// kod.
		/// </summary>
		private void nactiObjektyDoDatasetu(TreeNode nd, DataSet ds)
		{
			foreach (TreeNode n1 in nd.Nodes)
			{
				DataRow nr = ds.Tables[0].NewRow();

				if (n1.Tag != null)
				{
					nr["kodobjektu"] = Convert.ToInt32(this.objekty.Select("k_kod=" + n1.Tag)[0]["kod"]);
				}
				else
				{
					nr["kodobjektu"] = n1.Tag;
				}
				nr["exportovat"] = n1.Checked;
				ds.Tables[0].Rows.Add(nr);

				if (nd.Nodes.Count != 0)
				{
					nactiObjektyDoDatasetu(n1, ds);
				}
			}
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Cancel closes with DialogResult.Cancel and exports nothing.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		private static void ValidaceDokumentUrcenimSchemat(string xml, string xsd)
		{
		}

		private static void lValReader_ValidationEventHandler(object sender, ValidationEventArgs e)
		{
		}


		private void button2_Click(object sender, System.EventArgs e)
		{

			
		}

		/// <summary>
		/// With one page only, Back and Next are hidden, and Finish stays disabled until
		/// FileName_TextChanged sees a non-empty name.
		/// </summary>
		private void frmExp_v8_Load(object sender, System.EventArgs e)
		{
			this.wizardControl1.ShowBackButton=WizardControl.Status.No;
			this.wizardControl1.ShowNextButton=WizardControl.Status.No;
			this.wizardControl1.FinishButton.Enabled=false;
		}

		#region NactiObjekty


		private void nactiObjekty()
		{
            modulSRControl.AktualniModulSR.VratObjektyVarianty(this.hlavni._kodVarianty);
			NactiObjekty();
		}

		/// <summary>
		/// Rows whose k_predch matches no k_kod in the table become top-level nodes, and
		/// PridatObjekty attaches their descendants recursively. Every node starts gray;
		/// PridatObjekty turns leaves black, so only objects with children stay gray. Afterwards
		/// every node is checked.
		/// </summary>
		private void NactiObjekty()
		{
		    treeView1.Nodes.Clear();
		    treeView1.Refresh();
            this.Update();

			treeView1.Nodes.Add(modulSRControl.AktualniModulSR.VratNazevStavby(hlavni._kodVarianty));

			objekty = modulSRControl.AktualniModulSR.VratObjektyVarianty(hlavni._kodVarianty).Tables[0];

			objekty.Columns.Add("stav",typeof(bool));

			foreach (DataRow dr in objekty.Rows)
			{
				dr["stav"]=false;
			}

			if (objekty.Rows.Count>0)
			{

                foreach (DataRow dr in objekty.Rows)
                {
                    // Example: rows (k_kod 1, k_predch 0) and (2, 1). No row has k_kod 0, so row 1
                    // becomes top-level and row 2 is added beneath it. Rows already marked stav by
                    // that recursion are skipped here.
                    if ((Boolean)dr["stav"] == true || objekty.Select("k_kod=" + dr["k_predch"]).Length != 0)
                    {
                        continue;
                    }
                    TreeNode tn = new TreeNode(dr["nazev"].ToString().Trim() + "-" + dr["znacka"].ToString().Trim(), 0, 0);
                    tn.Tag = (Int32)dr["k_kod"];
                    dr["stav"] = true;
                    tn.ImageIndex = 0;
                    tn.ForeColor = Color.Gray;
                    this.treeView1.Nodes[0].Nodes.Add(tn);
                    PridatObjekty(tn);
                }
			}
				
			treeView1.Nodes[0].ExpandAll();
			treeView1.Refresh();
			this.Update();

			treeView1.SelectedNode = treeView1.Nodes[0];

			this.nastavCheck(treeView1.Nodes[0],true,true);

			// Checking the root fires AfterCheck, but nastavCheck does not cascade from a
			// parentless node, so this only ticks the root box.
			treeView1.Nodes[0].Checked=true;
		}
  
		/// <summary>
		/// Adds every row whose k_predch equals this node's tag as a child, then recurses into each
		/// one. A node with no such rows is a leaf and is shown in black.
		/// </summary>
		private void PridatObjekty(TreeNode nodes)
		{
			DataRow[] drarrc = objekty.Select("k_predch=" + ((Int32) nodes.Tag).ToString());
			if (drarrc.Length == 0)
			{
				nodes.ForeColor = Color.Black;
				return;
			}
			for (int i = 0;i < drarrc.Length;i++)
			{
				System.Data.DataRow stbo = drarrc[i];
				TreeNode tn = new TreeNode(stbo["nazev"].ToString().Trim() + "-" + stbo["znacka"].ToString().Trim(), 0, 0);
				tn.ForeColor = Color.Gray;
				tn.Tag = (Int32) stbo["k_kod"];
				stbo["stav"] = true;

				tn.ImageIndex=0;
				nodes.Nodes.Add(tn);
				PridatObjekty(tn);
			}			
		}

		#endregion


		/// <summary>
		/// Check-all; button4 below is the matching uncheck-all, and each sets the root box last.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			foreach(TreeNode nd in treeView1.Nodes)
			{
				this.nastavCheck(nd,true,true);
			}
			treeView1.Nodes[0].Checked=true;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			foreach(TreeNode nd in treeView1.Nodes)
			{
				this.nastavCheck(nd,false,true);
			}
			treeView1.Nodes[0].Checked=false;
		}

		/// <summary>
		/// With vshechno true, every descendant of node gets the given state. With false, the same
		/// happens only below a non-root node, so a manual click on the root does not cascade. Each
		/// change fires AfterCheck again; the inequality test keeps nodes already in that state
		/// from re-firing.
		/// </summary>
		private void nastavCheck(TreeNode node,bool check,bool vshechno)
		{
			if (vshechno)
			{
				foreach (TreeNode nd in node.Nodes)
				{
					if(nd.Checked!=check)
						nd.Checked=check;

					nastavCheck(nd,check,vshechno);
				}
			}
			else
			{
				if (node.Parent!=null)
				{
					foreach (TreeNode nd in node.Nodes)
					{
						if(nd.Checked!=check)
							nd.Checked=check;

						nastavCheck(nd,check,vshechno);
					}
				}
			}
		}

		/// <summary>
		/// Carries the user's tick or untick down to the whole subtree of the clicked node.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.nastavCheck(e.Node,e.Node.Checked,false);
		}

		private void SaveFileName_Click(object sender, System.EventArgs e)
		{
			saveXml = new System.Windows.Forms.SaveFileDialog();

			// The file chosen here is copied into the text box, which Finish reads for the
			// export.
			saveXml.InitialDirectory = "s://";
			saveXml.Filter = "xml files (*.xml)|*.xml";
			saveXml.FilterIndex = 1;
			saveXml.RestoreDirectory = true;

			if(saveXml.ShowDialog() == DialogResult.OK)
			{
				this.FileName.Text = saveXml.FileName;
			}
		}

		/// <summary>
		/// Top-level tree nodes get a row each, with -1 for the untagged root, followed by all
		/// their descendants. Export runs only when some row is flagged and a file name exists.
		/// Because the root row counts, a ticked root with nothing else ticked still passes.
		/// </summary>
		private void wizardControl1_FinishClick_1(object sender, System.EventArgs e)
		{
			DataSet dsObjekt = new DataSet();

			DataTable table = dsObjekt.Tables.Add("objekty");

			table.Columns.Add("kodobjektu",typeof(Int32));
			table.Columns.Add("exportovat",typeof(bool));

			#region Naplneni DataSetu objekty
			foreach(TreeNode nd in treeView1.Nodes)
			{
				//tady naplnim tu tabulku
				DataRow rd = table.NewRow();
				if (nd.Tag!=null)
				{
					rd["kodobjektu"] = nd.Tag;
				}
				else
				{
					rd["kodobjektu"] = -1;
				}
				rd["exportovat"] = nd.Checked;
				table.Rows.Add(rd);

				nactiObjektyDoDatasetu(nd,dsObjekt);
			}
			#endregion


			#region Prevedeni dat do xml
			if (dsObjekt.Tables[0].Select("exportovat=" + 1).Length!=0 && this.FileName.Text != string.Empty)
			{
				try
				{
					string xmlFile = this.FileName.Text;

					// A copy of the table is passed, so the wizard's own dataset is not handed
					// over.
					byte[] data = modulSRControl.modulSR.ExportSRZvlast(this.hlavni._kodVarianty, dsObjekt.Tables[0].Copy());

					// Empty data writes no file, yet without XC4 the success message is still
					// shown.
					if (data != null && data.Length > 0)
					{
						System.IO.MemoryStream ms2 = new System.IO.MemoryStream(data);
                    
						System.IO.FileStream fs2 = System.IO.File.Create(xmlFile);

						this.odzipuj(ms2, fs2);
						
						fs2.Close();
						ms2.Close();
					}
				
					// TransformujSoubor catches its own errors and reports them as false, which is
					// turned into the failure message here.
					if (this.XC4)
					{
						if (!this.TransformujSoubor(xmlFile))
						{
							MessageBox.Show(StringResource.GetString("strExportNezdaren"));
							return;
						}
					}

					MessageBox.Show(StringResource.GetString("strExportProbehlUspesne"));
				}
				catch(Exception )
				{
					MessageBox.Show(StringResource.GetString("strExportNezdaren"));
					return;
				}

				this.DialogResult=DialogResult.OK;
				this.Close();
			}
			else 
			{
				MessageBox.Show(StringResource.VratString("strNejsouObjekty"));

				return;
			}
			#endregion 
		}

		/// <summary>
		/// Keeps Finish usable only while a file name is present, whether typed or chosen through
		/// the save dialog.
		/// </summary>
		private void FileName_TextChanged(object sender, System.EventArgs e)
		{
			if (this.FileName.Text == string.Empty)
			{
				this.wizardControl1.FinishButton.Enabled =false;
			}
			else
			{
				this.wizardControl1.FinishButton.Enabled = true;
			}
		}
	}
}

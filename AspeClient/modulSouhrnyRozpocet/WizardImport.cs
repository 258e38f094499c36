/*
 * Runs a six-page wizard that imports an XML file into the variant hlavni._kodVarianty. Page 0
 * loads the file: ZobrazOpenDialogImportXml zips the bytes if needed, or first converts the file
 * when XC4 is set, and calls ImportXml, which fills vetaDS and DSHodnoty. Page 1 maps imported
 * partners to existing investors. Page 2 chooses a target matrix (sr_vhod). Page 3 maps item types
 * through dtNahrada. Page 4 merges duplicate value rows and calls DokoncitImport, and page 5
 * prints its messages. NextClick validates and rewrites DSHodnoty before each move,
 * SelectionChanged sets up the page arrived at, and Back stays disabled on pages 0 to 4.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Crownwood.Magic.Controls;
using System.IO;
using System.IO.IsolatedStorage;
using AspeServer.Interface;


using ICSharpCode.SharpZipLib.Zip;


namespace AspeClient.modulSouhrnyRozpocet
{
	public class WizardImport : AspeClient.Tools.AspeBaseForm
	{
		private ArrayList investori_xml = new ArrayList();
		/// <summary>
		/// Investor mapping taken from InestoriXML.dsINV when leaving page 1; each row maps an
		/// imported partner code kod1 to a chosen code kod2.
		/// </summary>
		private DataSet dsPriradInvestora = new DataSet();

		/// <summary>
		/// Code of the target matrix, or -1 when none is chosen. It is set by KontrolaSR, the radio
		/// buttons and button1, and is used in the SQL filters and in DokoncitImport.
		/// </summary>
		private int sr_vhod = -1;
		private DataSet dsZobrazeniPrirazeni = new DataSet();
		/// <summary>
		/// Item-type mapping built by PrirazeniKamenu: typ_sr1/znacka1 is the source type and
		/// typ_sr2/znacka2 the target. A null typ_sr2 means the row is still unassigned.
		/// </summary>
		private DataTable dtNahrada = new DataTable();
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox FileName;
		private System.Windows.Forms.Button OpenFileName;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private System.Windows.Forms.Label label2;
		private investori_xml InestoriXML;
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		private modulSRControl hlavni;
		private Crownwood.Magic.Controls.WizardPage wizardPage4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox TBznacka_Var;
		private System.Windows.Forms.TextBox TBNazevVarianty;
		private Crownwood.Magic.Controls.WizardPage wizardPage5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Panel panel2;
		public System.Windows.Forms.TextBox textBox2;
		public System.Windows.Forms.TextBox textBox1;
		public System.Windows.Forms.Button button1;
		private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
		/// <summary>
		/// Path of the chosen file; when XC4 is set it is replaced by the temporary file name in
		/// isolated storage.
		/// </summary>
		private string NazevSouboru;
		/// <summary>
		/// Filled by ImportXml. Table 0 holds item types (kod, k_typ_sr, znacka) and the first row
		/// of table 3 supplies the proposed variant mark and name.
		/// </summary>
		private DataSet vetaDS;
		/// <summary>
		/// Filled by ImportXml. Table 0 holds value rows (k_psr, rok, k_etapa, k_partner,
		/// k_varianta, oc) and table 1 holds partners (kod). While it is null, Next stays disabled.
		/// </summary>
		private DataSet DSHodnoty;
		private Crownwood.Magic.Controls.WizardPage wizardPage6;
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// When true, the chosen file first goes through TransformujSoubor, and the rest of the
		/// import reads the converted copy.
		/// </summary>
		private bool XC4;
		/// <summary>
		/// Isolated store that holds the temporary file named by jmenoDocasSouboru; Hotovo deletes
		/// that file and clears both fields.
		/// </summary>
		private IsolatedStorageFile TmpFile;
		private string jmenoDocasSouboru;
		/// <summary>
		/// Lines returned by DokoncitImport and shown on the last page.
		/// </summary>
		private ArrayList Vysledek;
		/// <summary>
		/// Set by KontrolaSR: when the server finds a similar matrix, its code is kept here and
		/// offered when radioButton2 is checked.
		/// </summary>
		bool existuje_matrice = false;
		int kod_vhodny = 0;
		/// <summary>
		/// Item types (kod, znacka) of the target matrix, reloaded by PrirazeniKamenu and by the
		/// grid button.
		/// </summary>
		private DataSet dsVhodny = new DataSet();
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This constructor leaves XC4 false, so files are read directly.
		/// </summary>
		public WizardImport(modulSRControl hlavni)
		{
			this.hlavni = hlavni;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Temporary hack to disable buttons
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{
				wizardControl1.NextButton.Enabled = false;
				wizardControl1.FinishButton.Enabled = false;
			}

		}
		/// <summary>
		/// Same as the other constructor, but xc4 true routes the chosen file through
		/// TransformujSoubor first.
		/// </summary>
		public WizardImport(modulSRControl hlavni, bool xc4)
		{
			this.hlavni = hlavni;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Temporary hack to disable buttons
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{
				wizardControl1.NextButton.Enabled = false;
				wizardControl1.FinishButton.Enabled = false;
			}

			this.XC4 = xc4;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardImport));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.OpenFileName = new System.Windows.Forms.Button();
			this.FileName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TBznacka_Var = new System.Windows.Forms.TextBox();
			this.TBNazevVarianty = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.InestoriXML = new investori_xml();
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
			this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
			this.label4 = new System.Windows.Forms.Label();
			this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.wizardPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.wizardPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.wizardPage5.SuspendLayout();
			this.wizardPage6.SuspendLayout();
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
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5,
            this.wizardPage6});
			this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
			this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.OpenFileName);
			this.wizardPage1.Controls.Add(this.FileName);
			this.wizardPage1.Controls.Add(this.label1);
			this.wizardPage1.Controls.Add(this.groupBox1);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Name = "wizardPage1";
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// OpenFileName
			// 
			resources.ApplyResources(this.OpenFileName, "OpenFileName");
			this.OpenFileName.Name = "OpenFileName";
			this.toolTip.SetToolTipTitle(this.OpenFileName, resources.GetString("OpenFileName.ToolTipTitle"));
			this.OpenFileName.Click += new System.EventHandler(this.OpenFileName_Click);
			// 
			// FileName
			// 
			resources.ApplyResources(this.FileName, "FileName");
			this.FileName.Name = "FileName";
			this.toolTip.SetToolTipTitle(this.FileName, resources.GetString("FileName.ToolTipTitle"));
			this.FileName.TextChanged += new System.EventHandler(this.FileName_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.TBznacka_Var);
			this.groupBox1.Controls.Add(this.TBNazevVarianty);
			this.groupBox1.Controls.Add(this.label3);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// TBznacka_Var
			// 
			resources.ApplyResources(this.TBznacka_Var, "TBznacka_Var");
			this.TBznacka_Var.Name = "TBznacka_Var";
			this.toolTip.SetToolTipTitle(this.TBznacka_Var, resources.GetString("TBznacka_Var.ToolTipTitle"));
			// 
			// TBNazevVarianty
			// 
			resources.ApplyResources(this.TBNazevVarianty, "TBNazevVarianty");
			this.TBNazevVarianty.Name = "TBNazevVarianty";
			this.toolTip.SetToolTipTitle(this.TBNazevVarianty, resources.GetString("TBNazevVarianty.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// wizardPage2
			// 
			resources.ApplyResources(this.wizardPage2, "wizardPage2");
			this.wizardPage2.Controls.Add(this.InestoriXML);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.ImageIndex = 1;
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Selected = false;
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			// 
			// InestoriXML
			// 
			resources.ApplyResources(this.InestoriXML, "InestoriXML");
			this.InestoriXML.Name = "InestoriXML";
			this.toolTip.SetToolTipTitle(this.InestoriXML, resources.GetString("InestoriXML.ToolTipTitle"));
			// 
			// wizardPage3
			// 
			resources.ApplyResources(this.wizardPage3, "wizardPage3");
			this.wizardPage3.Controls.Add(this.groupBox2);
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Selected = false;
			this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel2);
			this.groupBox2.Controls.Add(this.radioButton2);
			this.groupBox2.Controls.Add(this.radioButton1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.textBox2);
			this.panel2.Controls.Add(this.textBox1);
			this.panel2.Controls.Add(this.button1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.SystemColors.InactiveCaption;
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.InactiveCaption;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Name = "radioButton1";
			this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// wizardPage4
			// 
			resources.ApplyResources(this.wizardPage4, "wizardPage4");
			this.wizardPage4.Controls.Add(this.dataGrid1);
			this.wizardPage4.FullPage = false;
			this.wizardPage4.Name = "wizardPage4";
			this.wizardPage4.Selected = false;
			this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.dataGrid1, "dataGrid1");
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
			this.toolTip.SetToolTipTitle(this.dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
			this.dataGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.dataGrid1_CellButtonClick);
			// 
			// wizardPage5
			// 
			resources.ApplyResources(this.wizardPage5, "wizardPage5");
			this.wizardPage5.Controls.Add(this.label4);
			this.wizardPage5.FullPage = false;
			this.wizardPage5.Name = "wizardPage5";
			this.wizardPage5.Selected = false;
			this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// wizardPage6
			// 
			resources.ApplyResources(this.wizardPage6, "wizardPage6");
			this.wizardPage6.Controls.Add(this.richTextBox1);
			this.wizardPage6.FullPage = false;
			this.wizardPage6.Name = "wizardPage6";
			this.wizardPage6.Selected = false;
			this.toolTip.SetToolTipTitle(this.wizardPage6, resources.GetString("wizardPage6.ToolTipTitle"));
			// 
			// richTextBox1
			// 
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.Name = "richTextBox1";
			this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
			// 
			// WizardImport
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.Name = "WizardImport";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.wizardPage2.ResumeLayout(false);
			this.wizardPage3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.wizardPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.wizardPage5.ResumeLayout(false);
			this.wizardPage6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Returns 0 once the file is loaded and the variant mark and name are prefilled. It
		/// returns -1 on dialog cancel, on a read or import error, or when table 3 of vetaDS is
		/// empty.
		/// </summary>
		public int ZobrazOpenDialogImportXml()
		{
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.InitialDirectory = "c://";
			openFileDialog.Filter = "xml files (*.xml)|*.xml";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;

			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				NazevSouboru = openFileDialog.FileName;
				FileName.Text = NazevSouboru;

				if (XC4)
				{
					// The return value is not checked; afterwards NazevSouboru names the temp
					// file, which is opened below through TmpFile.
					TransformujSoubor(NazevSouboru);
					NazevSouboru = jmenoDocasSouboru;
				}

				try
				{
					byte[] buff = null;
					FileStream fs = null;
					if (XC4)
					{
						fs = new IsolatedStorageFileStream(NazevSouboru, FileMode.Open, TmpFile);
					}
					else
					{
						fs = new FileStream(NazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None);
					}

					System.IO.FileInfo fileGetSize = new System.IO.FileInfo(NazevSouboru);


					// ImportXml always receives zip bytes: a file that already starts with the zip
					// header is sent as is, and any other file is packed into an in-memory zip
					// with one entry named tmpXML.xml.
					if (TestZip(fs))
					{
						buff = new byte[fileGetSize.Length];
						fs.Seek(0, SeekOrigin.Begin);
						fs.Read(buff, 0, buff.Length);

						fs.Close();
					}
					else
					{
						using (MemoryStream ms = zazipuj(fs, "tmpXML"))
						{
							buff = new byte[ms.Length];
							ms.Seek(0, SeekOrigin.Begin);
							ms.Read(buff, 0, buff.Length);

							fs.Close();
							ms.Close();
						}
					}
					
					// Setting FileName.Text above already ran FileName_TextChanged before this
					// call, so the Next state is set again here from the loaded data.
					modulSRControl.AktualniModulSR.ImportXml(buff, hlavni._kodVarianty, out vetaDS, out DSHodnoty);
					wizardControl1.NextButton.Enabled = DSHodnoty != null;
				}
				catch (System.NullReferenceException)
				{
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPuvodniStavbaJinouStrukturu"));
					return -1;
				}
				catch (System.Exception)
				{
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strChybaPriNacitaniSR"));
					return -1;
				}

				// vetaDS is only read after a successful import, because both failure paths return
				// earlier.
				if (vetaDS.Tables[3].Rows.Count != 0)
				{
					string znacka_var = System.Convert.ToString(vetaDS.Tables[3].Rows[0]["kodrozpoctu"]).Trim();
					string nazev_var = System.Convert.ToString(vetaDS.Tables[3].Rows[0]["nazevrozpoctu"]).Trim();

					TBznacka_Var.Text = znacka_var;
					TBNazevVarianty.Text = nazev_var;
					return 0;
				}
				else
				{
	                return -1;					
				}
			}
			else
			{
                return -1;
			}
		}

		private void wizardControl1_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// An empty path disables Next and Finish. Any other text enables Next only if data has
		/// already been loaded.
		/// </summary>
		private void FileName_TextChanged(object sender, System.EventArgs e)
		{
			if (FileName.Text == string.Empty)
			{
				wizardControl1.NextButton.Enabled = false;
				wizardControl1.FinishButton.Enabled = false;	
			}
			else
			{
				wizardControl1.NextButton.Enabled = DSHodnoty != null;
			}
		}

		private void OpenFileName_Click(object sender, System.EventArgs e)
		{
			this.ZobrazOpenDialogImportXml();
		}

		/// <summary>
		/// Runs after the page has changed. Each case sets the buttons for the page arrived at and
		/// fills it; Back is kept off on pages 0 to 4.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			switch (wizardControl1.SelectedIndex) /*Pro vyběr dalších akcí pokud klikne at to je další nebo zpět */
			{
				default: return;
				case 0: 
					{
						wizardControl1.NextButton.Enabled = false;
						wizardControl1.BackButton.Enabled = false;
						wizardControl1.FinishButton.Enabled = false;				
						return;
					}
				case 1:
				{
						wizardControl1.BackButton.Enabled = false;
						wizardControl1.NextButton.Enabled = true;
						wizardControl1.BackButton.Enabled = false;
						wizardControl1.FinishButton.Enabled = false;
						// Loads the current variant's investors next to the imported partners
						// (table 1 of DSHodnoty) for mapping on this page.
						DataTable dt = modulSRControl.AktualniModulSR.VratInvestory(hlavni._kodVarianty);
						InestoriXML.Init(dt, DSHodnoty.Tables[1], hlavni);
						return;
				}
				case 2:
				{
						wizardControl1.NextButton.Enabled = true;
						wizardControl1.FinishButton.Enabled = false;
						wizardControl1.BackButton.Enabled = false;
						// Preselects a radio button from the server's matrix suggestion; the radio
						// handlers then fill sr_vhod and the text boxes.
						KontrolaSR();
						return;
					}
				case 3:
				{
						wizardControl1.NextButton.Enabled = true;
						wizardControl1.FinishButton.Enabled = false;
						wizardControl1.BackButton.Enabled = false;
					return;
					}
				case 4: 
				{
						wizardControl1.NextButton.Enabled = true;
						wizardControl1.FinishButton.Enabled = false;
						wizardControl1.BackButton.Enabled = false;
						return;
				}
				case 5: 
				{
						// Shows each DokoncitImport message on its own line.
						this.richTextBox1.Clear();
						foreach (string s in Vysledek)
						{
							richTextBox1.AppendText(s);
							richTextBox1.AppendText("\n");
						}
						return;
					}
			}
		}

		/// <summary>
		/// Runs before the move, while SelectedIndex is still the page being left. The blocks are
		/// tested in order, so raising SelectedIndex in one block also runs the next block in the
		/// same call, and the wizard's own step then skips a page. Setting e.Cancel keeps the user
		/// on the current page.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (wizardControl1.SelectedIndex == 0) /*Pokud first*/
			{
				// With no imported partners, moving to page 1 here skips investor mapping. It also
				// fires SelectionChanged for page 1 with an empty partner table.
				if (DSHodnoty.Tables[1].Rows.Count == 0) /*Pokud nejsou v datasetu rowy*/
				{
					wizardControl1.SelectedIndex += 1;
				}
			}
			if (wizardControl1.SelectedIndex == 1)
			{
				// Every imported partner must have an assigned investor (kod2) before the codes in
				// DSHodnoty are rewritten.
				if (InestoriXML.dsINV.Tables[0].Select("kod2 is NULL").Length != 0)
				{
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPriradInvestora"));
					e.Cancel = true;
				}
				else
				{
					dsPriradInvestora = InestoriXML.dsINV;

					this.PriradDoHodnotPartneri();
				}
			}

			if (wizardControl1.SelectedIndex == 2)
			{

				// radioButton1 with no matrix skips the mapping page. Because the page-3 block
				// then runs at once on a dtNahrada without columns, its Select throws and the
				// empty catch lets the skip go through.
				if ((sr_vhod < 0) && (radioButton1.Checked == true))
				{
					wizardControl1.SelectedIndex += 1;
				}
				else
				{
					if ((sr_vhod < 0) && (radioButton1.Checked == false))
					{
						System.Windows.Forms.MessageBox.Show(StringResource.GetString("strProPokracovaniZvolitMatrici"));
						e.Cancel = true;
					}
					else
					{
						bool povod = true;

						// Value rows with a variant but no stage need items of typ_psr 1 in the
						// chosen matrix. Rows with a stage but no variant need typ_psr 0. Either
						// missing kind cancels the move.
						if (DSHodnoty.Tables[0].Select("k_varianta is not null and k_etapa is null").Length != 0)
						{
							string sqlNoveSr = @"select a.k_typ_sr as kod, b.znacka as znacka from c_sr_pol a left join c_sr_typy b on a.k_typ_sr = b.kod " +
								"where a.typ_vypoctu = 1 and a.k_sr = " + sr_vhod + " and (b.typ_psr = 1)";
							DataSet dsNoveSr = hlavni.ivar.ProvedPrikazVracejiciData(sqlNoveSr);

							if (dsNoveSr.Tables[0].Rows.Count == 0)
							{
								System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVybranySRNemaInvPolozky"));
								e.Cancel = true;
								povod = false;
							}
						}

						if (DSHodnoty.Tables[0].Select("k_varianta is null and k_etapa is not null").Length != 0)
						{
							string sqlNoveSr = @"select a.k_typ_sr as kod, b.znacka as znacka from c_sr_pol a left join c_sr_typy b on a.k_typ_sr = b.kod " +
								"where a.typ_vypoctu = 1 and a.k_sr = " + sr_vhod + " and b.typ_psr = 0";
							DataSet dsNoveSr = hlavni.ivar.ProvedPrikazVracejiciData(sqlNoveSr);

							if (dsNoveSr.Tables[0].Rows.Count == 0)
							{
								System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVybranySRNemaDodavPolozky"));
								e.Cancel = true;
								povod = false;
							}
						}

						if (povod == true)
						{
							// With value rows present, the mapping grid is built and a failure
							// keeps the user here; with no rows the mapping page is skipped.
							if (DSHodnoty.Tables[0].Rows.Count > 0)
							{
								if (this.PrirazeniKamenu() == false)
								{
									e.Cancel = true;
								}
							}
							else
							{
								wizardControl1.SelectedIndex += 1;
							}
						}
					}
				}
			}

			if (wizardControl1.SelectedIndex == 3)
			{
				try
				{
					// Every source type needs a target before the k_psr codes are rewritten. The
					// empty catch also covers the skip from page 2, when dtNahrada has no typ_sr2
					// column.
					if (dtNahrada.Select("typ_sr2 is null").Length != 0)
					{
						System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouPrirazenyVsechnyPolozky"));
						e.Cancel = true;
					}
					else
					{
						ZmenaKamenuHodnot();
					}
				}
				catch
				{
				}
			}

			if (wizardControl1.SelectedIndex == 4)
			{
				// Duplicates are merged first so that DokoncitImport receives one row per key;
				// sr_vhod may still be -1 here.
				KontrolaHodnotNaUnique();
				Vysledek = modulSRControl.AktualniModulSR.DokoncitImport(vetaDS, sr_vhod, hlavni._kodVarianty, DSHodnoty);
			}
		}

		/// <summary>
		/// Converts the chosen file on the client. The bytes, zipped if needed, are passed to
		/// IImportovacRozpA8, whose zipped XML result is unpacked into a new isolated-storage file
		/// named in jmenoDocasSouboru. It returns false on any error after removing the temp file,
		/// and the finally block always calls importovac.Hotovo.
		/// </summary>
		private bool TransformujSoubor(string NazevSouboru)
		{
			AspeServer.Interface.IImportovacRozpA8 importovac = AspeClient.modulAspe.GlobalObj.modulAspeI.VratImportovacRozpA8;

			byte[] buff = null;
			bool bOK = false;

			try
			{
				using (FileStream fs = new FileStream(NazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					FileInfo fileGetSize = new FileInfo(NazevSouboru);


					if (TestZip(fs))
					{
						buff = new byte[fileGetSize.Length];
						fs.Seek(0, SeekOrigin.Begin);
						fs.Read(buff, 0, buff.Length);

						fs.Close();

						bOK = true;
					}
					else
					{
						using(MemoryStream ms = zazipuj(fs, "tmpXML"))
						{
							buff = new byte[ms.Length];
							ms.Seek(0, SeekOrigin.Begin);
							ms.Read(buff, 0, buff.Length);

							fs.Close();
							ms.Close();

							bOK = true;
						}
					}
				}

				if (bOK && buff != null)
				{
					importovac = modulAspe.GlobalObj.modulAspeI.VratImportovacRozpA8;

					importovac.Init(buff);
					importovac.TransformaceDoXML(false);

					byte[] srVystup = importovac.VratZipovanyXML();

					// The timestamp goes down to ten-thousandths of a second, so repeated imports
					// get distinct names; hh is the 12-hour clock.
					jmenoDocasSouboru = "importR " + System.DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
					TmpFile = IsolatedStorageFile.GetUserStoreForDomain();
					using (IsolatedStorageFileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
					{
						// With no converter output the file is still created, but it is left
						// empty.
						if (srVystup != null && srVystup.Length > 0)
						{
							zipDekomprimuj(srVystup, fs);
						}
					}
				}
			}
			catch
			{
				Hotovo();
				return false;
			}
			finally
			{
				try
				{
					importovac.Hotovo();
				}
				catch { }
			}

			return true;
		}

		/// <summary>
		/// Deletes the temporary file and clears TmpFile and its name; any error is ignored.
		/// </summary>
		private void Hotovo()
		{
			try
			{
				if (TmpFile != null && jmenoDocasSouboru.Length > 0)
				{
					TmpFile.DeleteFile(jmenoDocasSouboru);
					TmpFile = null;
					jmenoDocasSouboru = string.Empty;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Packs the whole stream, read from its start in 2048-byte chunks, into one entry
		/// compressed at level 5. For nazev "tmpXML" the entry is tmpXML.xml. Finish completes the
		/// archive without closing ms2, which is returned positioned at its end, so callers seek to
		/// 0 before reading.
		/// </summary>
		private MemoryStream zazipuj(Stream ms1, string nazev)
		{
			string nazevSouboruUvnitr = "file1.xml";

			if (nazev != null || nazev != "")
			{
				nazevSouboruUvnitr = nazev + ".xml";
			}
			int buffsize = 2048;
			byte[] buff = new byte[buffsize];

			ms1.Seek(0, SeekOrigin.Begin);

			MemoryStream ms2 = new MemoryStream();
			ZipOutputStream zipstr = new ZipOutputStream(ms2);
			ZipEntry ZipEnt = new ZipEntry(nazevSouboruUvnitr);
			zipstr.PutNextEntry(ZipEnt);
			zipstr.SetLevel(5);
			while (true)
			{
				buffsize = ms1.Read(buff, 0, buff.Length);
				if (buffsize <= 0)
				{
					break;
				}
				zipstr.Write(buff, 0, buffsize);
			}
			zipstr.Finish();

			return ms2;
		}

		/// <summary>
		/// Unpacks zip_buff into a new timestamped file in isolated storage and points NazevSouboru
		/// at it. An empty buffer leaves an empty file.
		/// </summary>
		private void srXML(byte[] zip_buff)
		{
			this.jmenoDocasSouboru = "importZ" + System.DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
			TmpFile = IsolatedStorageFile.GetUserStoreForDomain();
			using (IsolatedStorageFileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
			{
				if (zip_buff != null && zip_buff.Length > 0)
				{
					this.zipDekomprimuj(zip_buff, fs);
					fs.Close();
					zip_buff = null;
				}
			}
			this.NazevSouboru = this.jmenoDocasSouboru;

		}

		/// <summary>
		/// Copies only the first entry of the archive into ms2, in 2048-byte chunks and at ms2's
		/// current position.
		/// </summary>
		private void zipDekomprimuj(byte[] buff, FileStream ms2)
		{
			MemoryStream ms = new MemoryStream(buff);

			ms.Seek(0, SeekOrigin.Begin);
			using (ZipInputStream myZipInputStream = new ZipInputStream(ms))
			{
				int size = 2048;
				byte[] data = new byte[2048];

				ZipEntry theEntry = myZipInputStream.GetNextEntry();

				while (true)
				{
					size = myZipInputStream.Read(data, 0, data.Length);
					if (size <= 0)
					{
						break;
					}
					ms2.Write(data, 0, size);
				}
			}
		}

		/// <summary>
		/// Treats the file as a zip only when its first four bytes are the zip local header
		/// signature and the fifth is 0x14. Other files, including shorter ones, get packed again
		/// by the callers. The stream is rewound in both cases.
		/// </summary>
		private bool TestZip(FileStream fs)
		{
			/*test na ZIP*/
			bool je_zip = false;
			byte[] buffer = new byte[5];
			fs.Seek(0, SeekOrigin.Begin);
			if ((5 == fs.Read(buffer, 0, 5)) &&
			   ((buffer[0] == 0x50) && (buffer[1] == 0x4b) && (buffer[2] == 0x03) && (buffer[3] == 0x04) && (buffer[4] == 0x14)))
			{
				je_zip = true;
			}
			fs.Seek(0, SeekOrigin.Begin);
			return je_zip;
			/*Konec testu na ZIP*/
		}

		/// <summary>
		/// Rebuilds table 0 of DSHodnoty so that each combination of rok, k_partner, k_psr and
		/// k_etapa (or a null stage) appears once, with oc summed. Example: two rows with rok 2020,
		/// partner 5, psr 7, no stage and oc 100 and 50 become one row with oc 150. Keys are placed
		/// unquoted in the filters, so they must be numeric.
		/// </summary>
		private void KontrolaHodnotNaUnique()
		{
			ArrayList roky = new ArrayList();
			ArrayList partn = new ArrayList();
			ArrayList etapy = new ArrayList();
			ArrayList psrs = new ArrayList();

			// The copy ds1 is the source for the merge; table 0 is cleared and refilled from it.
			DataSet ds1 = DSHodnoty.Copy();
			DSHodnoty.Tables[0].Clear();

			foreach (DataRow r in ds1.Tables[0].Rows)
			{
				if (!roky.Contains(r["rok"]))
				{
					roky.Add(r["rok"]);
				}

				if (r["k_etapa"] != System.DBNull.Value)
				{
					if (!etapy.Contains(r["k_etapa"]))
					{
						etapy.Add(r["k_etapa"]);
					}
				}


				if (!partn.Contains(r["k_partner"]))
				{
					partn.Add(r["k_partner"]);
				}

				if (!psrs.Contains(r["k_psr"]))
				{
					psrs.Add(r["k_psr"]);
				}
			}
			for (int i = 0; i < roky.Count; i++)/*pro kazdy rok*/
			{
				for (int j = 0; j < partn.Count; j++) /*pro kazden partnera v datech*/
				{
					for (int g = 0; g < psrs.Count; g++) /*pro kazdy psr*/
					{
						for (int k = 0; k < etapy.Count; k++)/*pro kazdou etapu*/
						{
							DataRow[] dr = ds1.Tables[0].Select("k_psr = " + psrs[g] + " and rok = " + roky[i] + " and k_etapa = " + etapy[k] + " and k_partner = " + partn[j]);
							if (dr.Length == 1)
							{
								DSHodnoty.Tables[0].ImportRow(dr[0]);
							}
							else if (dr.Length > 1)
							{
								// The merged row keeps all other columns of the first match; its
								// oc is summed in the copy before it is imported.
								DataRow neww = dr[0];
								for (int p = 1; p < dr.Length; p++)
								{
									neww["oc"] = (decimal)neww["oc"] + (decimal)dr[p]["oc"];
								}
								DSHodnoty.Tables[0].ImportRow(neww);
							}
						}

						DataRow[] dr2 = ds1.Tables[0].Select("k_etapa is null and k_partner = " + partn[j] + " and rok = " + roky[i] + " and k_psr = " + psrs[g]);
						if (dr2.Length == 1)
						{
							DSHodnoty.Tables[0].ImportRow(dr2[0]);
						}
						else if (dr2.Length > 1)
						{
							DataRow neww2 = dr2[0];
							for (int p = 1; p < dr2.Length; p++)
							{
								neww2["oc"] = (decimal)neww2["oc"] + (decimal)dr2[p]["oc"];
							}
							DSHodnoty.Tables[0].ImportRow(neww2);
						}
					}
				}
			}
		}

		/// <summary>
		/// For each mapping row, finds the imported type with k_typ_sr equal to typ_sr1, takes its
		/// kod, and moves every value row with that k_psr to typ_sr2. This switches k_psr from
		/// imported codes to the target matrix's codes.
		/// </summary>
		private void ZmenaKamenuHodnot()
		{
			foreach (DataRow r in dtNahrada.Rows)
			{
				DataRow ds = vetaDS.Tables[0].Select("k_typ_sr = " + r["typ_sr1"] + "")[0];
				DataRow[] ds1 = DSHodnoty.Tables[0].Select("k_psr = " + ds["kod"] + "");
				if (ds1.Length != 0)
				{
					foreach (DataRow rr in ds1)
					{
						rr["k_psr"] = r["typ_sr2"];
					}
				}
			}
		}

		/// <summary>
		/// Returns false, with a message, when matrix sr_vhod has no items. Otherwise it adds one
		/// dtNahrada row per distinct k_psr in the values. A row whose type code also exists in the
		/// matrix is prefilled with that code, and the others stay null for the user to choose.
		/// </summary>
		private bool PrirazeniKamenu()
		{
			string sqlNoveSr = @"select a.k_typ_sr as kod, b.znacka as znacka from c_sr_pol a,c_sr_typy b " +
				"where a.k_typ_sr = b.kod and a.typ_vypoctu = 1 and a.k_sr = " + sr_vhod;
			dsVhodny = hlavni.ivar.ProvedPrikazVracejiciData(sqlNoveSr);
			if (dsVhodny.Tables[0].Rows.Count > 0)
			{
				dtNahrada.Columns.Add("typ_sr1", typeof(System.Int32));
				dtNahrada.Columns.Add("znacka1", typeof(System.String));
				dtNahrada.Columns.Add("typ_sr2", typeof(System.Int32));
				dtNahrada.Columns.Add("znacka2", typeof(System.String));

				ArrayList typySR = new ArrayList();

				foreach (DataRow r in DSHodnoty.Tables[0].Rows)
				{
					if (!typySR.Contains(r["k_psr"]))
					{
						typySR.Add(r["k_psr"]);
					}
				}

				foreach (object o in typySR)
				{
					DataRow nr = dtNahrada.NewRow();

					// k_psr values refer to kod in vetaDS table 0, whose k_typ_sr is the
					// comparable type code.
					nr["typ_sr1"] = vetaDS.Tables[0].Select("kod = " + o + "")[0]["k_typ_sr"];
					nr["znacka1"] = vetaDS.Tables[0].Select("kod = " + o + "")[0]["znacka"];

					DataRow[] ds2 = dsVhodny.Tables[0].Select("kod = " + nr["typ_sr1"] + "");

					if (ds2.Length != 0)
					{
						nr["typ_sr2"] = ds2[0]["kod"];
						nr["znacka2"] = ds2[0]["znacka"];
					}
					else
					{
						nr["typ_sr2"] = System.DBNull.Value;
						nr["znacka2"] = System.DBNull.Value;
					}
					dtNahrada.Rows.Add(nr);
				}
				// Bound columns follow the fixed column 0: typ_sr1, znacka1, typ_sr2 and znacka2
				// at 1 to 4. The appended column 5 becomes the "..." button handled by
				// dataGrid1_CellButtonClick.
				dataGrid1.DataSource = dtNahrada;
				((C1.Win.C1FlexGrid.RowCol)dataGrid1.Cols["typ_sr1"]).Visible = false;
				((C1.Win.C1FlexGrid.RowCol)dataGrid1.Cols["typ_sr2"]).Visible = false;
				dataGrid1.Cols.Add();
				((C1.Win.C1FlexGrid.RowCol)dataGrid1.Cols[5]).ComboList = "...";
				dataGrid1.Cols[5].Width = 25;
				((C1.Win.C1FlexGrid.RowCol)dataGrid1.Cols[5]).AllowResizing = false;
				((C1.Win.C1FlexGrid.RowCol)dataGrid1.Cols[0]).Visible = false;
				dataGrid1.Cols["znacka1"].Caption = StringResource.GetString("ZXML");
				dataGrid1.Cols["znacka1"].Width = 100;
				dataGrid1.Cols["znacka2"].Width = 100;
				dataGrid1.Cols["znacka2"].Caption = StringResource.GetString("strXMLDo");

			}
			else
			{
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVeVybranemSRNejsouPolozkyKPrirazeni"));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rewrites the imported partner code kod1 to the chosen kod2, both in table 1 and in
		/// k_partner of table 0. AcceptChanges then commits the edits as the new baseline.
		/// </summary>
		private void PriradDoHodnotPartneri()
		{
			foreach (DataRow r in dsPriradInvestora.Tables[0].Rows)
			{
				DataRow[] ds1 = DSHodnoty.Tables[1].Select("kod=" + r["kod1"] + "");
				foreach (DataRow r1 in ds1)
				{
					r1["kod"] = r["kod2"];
				}

				DataRow[] ds = DSHodnoty.Tables[0].Select("k_partner=" + r["kod1"] + "");

				foreach (DataRow r1 in ds)
				{
					r1["k_partner"] = r["kod2"];
				}
			}
			DSHodnoty.AcceptChanges();
		}

		/// <summary>
		/// An int from VratKodPodobneMatrice marks a similar matrix and checks radioButton2, whose
		/// handler copies the code into sr_vhod. Any other result clears sr_vhod and checks
		/// radioButton1.
		/// </summary>
		public void KontrolaSR()
		{
			object a1 = modulSRControl.AktualniModulSR.VratKodPodobneMatrice(vetaDS);
			if (a1 is int)
			{
				this.existuje_matrice = true;
				this.kod_vhodny = (int)a1;
				this.radioButton2.Checked = true;
			}
			else
			{
				this.existuje_matrice = false;
				this.sr_vhod = -1;
				this.radioButton1.Checked = true;
			}
		}

		/// <summary>
		/// OK opens the matrix list and returns the selected code, preselecting the first item of
		/// hlavni._invRozpocet when present. On Cancel a Yes/No follows: Yes returns 0, and No asks
		/// again by recursing.
		/// </summary>
		public int ZobrazCiselnik_seznamMatic_import()
		{
			int kod = 0;
			AspeClient.modulCiselniky.frmCisSR seznam_materic = new AspeClient.modulCiselniky.frmCisSR();
			seznam_materic.pgsCisSR1.SetCheckableGrid = true;
			seznam_materic.pgsCisSR1.ZobrazeniInvDod = AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.pouzePodnebeInvestory;
			if (hlavni._invRozpocet != null)
			{
				seznam_materic.pgsCisSR1.KodVety = (int)hlavni._invRozpocet[0];
			}
			if (System.Windows.Forms.MessageBox.Show(hlavni.ucZadavani, StringResource.GetString("strSuitableGB"), "Aspe", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				seznam_materic.ShowDialog();
				kod = seznam_materic.pgsCisSR1.KodVety;
				seznam_materic.Dispose();
			}
			else
			{
				if (System.Windows.Forms.MessageBox.Show(hlavni.ucZadavani, StringResource.GetString("strUndo"), "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					return 0;
				}
				else
				{
					kod = ZobrazCiselnik_seznamMatic_import();
				}
			}

			return kod;
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			this.Close();
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Setting DialogResult on a modally shown form closes it.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Opens the matrix list with the current sr_vhod preselected, then keeps the new selection
		/// and shows its mark and name.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			AspeClient.modulCiselniky.frmCisSR seznam_materic = new AspeClient.modulCiselniky.frmCisSR();
			seznam_materic.pgsCisSR1.SetCheckableGrid = true;
			seznam_materic.pgsCisSR1.ZobrazeniInvDod = AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.pouzePodnebeInvestory;
			seznam_materic.pgsCisSR1.KodVety = sr_vhod;
			seznam_materic.ShowDialog();
			sr_vhod = seznam_materic.pgsCisSR1.KodVety;
			textBox1.Text = seznam_materic.pgsCisSR1.Veta["znacka"].ToString().Trim();
			textBox2.Text = seznam_materic.pgsCisSR1.Veta["nazev"].ToString().Trim();
		}

		/// <summary>
		/// Fires on both check and uncheck. Unchecking does the same as radioButton2 being checked,
		/// so the state is the same whichever handler runs last.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton1.Checked == true)
			{
				sr_vhod = -1;
				textBox1.Text = string.Empty;
				textBox2.Text = string.Empty;
				button1.Enabled = false;
				textBox1.Enabled = false;
				textBox1.Enabled = false;
			}
			else
			{
				if (this.existuje_matrice)
				{
					sr_vhod = this.kod_vhodny;
					button1.Enabled = true;
					textBox1.Enabled = true;
					textBox1.Enabled = true;

					// Loads the suggested matrix's mark and name for display.
					DataRow dr = hlavni.ivar.ProvedPrikazVracejiciData("select * from c_sr_seznam where kod = " + this.kod_vhodny).Tables[0].Rows[0];
					textBox1.Text = dr["znacka"].ToString().Trim();
					textBox2.Text = dr["nazev"].ToString().Trim();
				}
				else
				{
					button1.Enabled = true;
					textBox1.Enabled = true;
					textBox1.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Column 5 is the button column. The list offers only target items whose typ_psr matches
		/// the row's source type. The grid is bound to dtNahrada, so the chosen code fills the
		/// typ_sr2 that the page-3 check reads.
		/// </summary>
		private void dataGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (e.Col == 5)
			{
				object selO = hlavni.ivar.ProvedPrikazVracejiciData("select typ_psr from c_sr_typy where kod = " + this.dataGrid1[e.Row, "typ_sr1"]).Tables[0].Rows[0]["typ_psr"];
				string sqlNoveSr = @"select a.k_typ_sr as kod, b.znacka as znacka from c_sr_pol a left join c_sr_typy b on a.k_typ_sr = b.kod " +
					"where a.typ_vypoctu = 1 and a.k_sr = " + sr_vhod + " and b.typ_psr = " + selO;
				dsVhodny = hlavni.ivar.ProvedPrikazVracejiciData(sqlNoveSr);

				vyber_polozek vpp = new vyber_polozek(dsVhodny);
				vpp.ShowDialog();

				this.dataGrid1[e.Row, "typ_sr2"] = vpp.kodPol;
				this.dataGrid1[e.Row, "znacka2"] = dsVhodny.Tables[0].Select("kod = " + vpp.kodPol)[0]["znacka"];
			
			}
		}

		/// <summary>
		/// Mirrors radioButton1_CheckedChanged: checked offers the suggested matrix, and unchecked
		/// clears sr_vhod and the text boxes.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton2.Checked == false)
			{
				sr_vhod = -1;
				textBox1.Text = string.Empty;
				textBox2.Text = string.Empty;
				button1.Enabled = false;
				textBox1.Enabled = false;
				textBox1.Enabled = false;
			}
			else
			{
				if (this.existuje_matrice)
				{
					sr_vhod = this.kod_vhodny;
					button1.Enabled = true;
					textBox1.Enabled = true;
					textBox1.Enabled = true;

					DataRow dr = hlavni.ivar.ProvedPrikazVracejiciData("select * from c_sr_seznam where kod = " + this.kod_vhodny).Tables[0].Rows[0];
					textBox1.Text = dr["znacka"].ToString().Trim();
					textBox2.Text = dr["nazev"].ToString().Trim();
				}
				else
				{
					button1.Enabled = true;
					textBox1.Enabled = true;
					textBox1.Enabled = true;
				}
			}
		}
	}
}

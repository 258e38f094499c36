/*
 * Imports material and subcontract records from a delimited text file, compares them with the rows
 * already in the database and saves the differences. The constructor loads the existing rows into
 * two tables, tags each row with Status "X" and binds the tables to the two grids. Choosing a file
 * reads it line by line through ZadaniData. ZadaniData marks matched database rows "P", adds "V"
 * rows for unknown codes and adds "N" rows carrying the file's values for known codes. After
 * reading, the grids colour rows by status and four check boxes hide or show each status. Saving
 * deletes the "X" and "P" rows, inserts the added rows and any new category rows through the
 * import helper, then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using AspeServer.Interface;

namespace AspeClient.Rozpocet.SAP
{
	///
	/// 
	/// Object : Import dat z SAPu 
	/// Create date : 7.8.2006
	///  
	/// 
	public class InsertData : AspeClient.Tools.AspeBaseForm
	{
        // UI elements:
        private System.Windows.Forms.Button ulozeni;
		private System.Windows.Forms.OpenFileDialog openFile;

		/// <summary>
		/// Loaded material, subcontract and category rows. The first two tables get an extra Status
		/// column that drives colouring, filtering and which rows are saved.
		/// </summary>
		private System.Data.DataTable HmotyTable;
		private System.Data.DataTable SubdodTable;
		private System.Data.DataTable STridyTable;

		/// <summary>
		/// Path of the chosen file. Non-null means a file was read, which blocks a second load and
		/// allows saving.
		/// </summary>
		private string JmenoSouboru;
		private System.Data.SqlClient.SqlCommand SQLData;
		private System.Data.DataSet dsHmoty;
		private System.Data.DataSet dsSTridy;
		private System.Data.DataSet dsSubdod;
		
        private System.Windows.Forms.Button storno;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.Container components;

		private IImportHelper impHelper;

		public C1.Win.C1FlexGrid.C1FlexGrid SMyGrid;
		private System.Windows.Forms.Label Hmoty;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button Nbutton;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		public C1.Win.C1FlexGrid.C1FlexGrid HMyGrid;
		/// <summary>
		/// Set once a file has been read. Until then, cell colouring and the filter check boxes do
		/// nothing.
		/// </summary>
		private bool Styly = false;
	
		/// <summary>
		/// Field separator, replaced by the choice in the separator dialog before each read.
		/// </summary>
		private char Rozdelovac = '|';

		/// <summary>
		/// Result of the category group lookup in CteniSouboru. When it is null, all category
		/// handling is skipped.
		/// </summary>
		private object Typ = null;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
		/// <summary>
		/// Typ cast to int, written into k_predch of each new category row.
		/// </summary>
		private int KodTridy;


		public InsertData()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            #region Databind pro design mod
            // Runs only when no IDesignerHost service is present, so the designer can open the
            // form without loading any data.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                impHelper = modulRozpocetControl.AktualniModulRozpocet.VratImportHelper;
                try
                {
                    // Existing rows with kod greater than zero. These are the rows that every file
                    // line is matched against.
                    dsHmoty = impHelper.VratDataTabulky("v_hmoty_sap", new string[] { "kod", "znacka", "nazev", "razitko", "mj" }, "kod>0");
                    dsSubdod = impHelper.VratDataTabulky("v_subdodavky_sap", new string[] { "kod", "znacka", "nazev", "razitko", "mj" }, "kod>0");


                    SubdodTable = dsSubdod.Tables[0];
                    HmotyTable = dsHmoty.Tables[0];

                    // Status is local to this form. X means loaded and not found in the file, P
                    // means loaded and found, V means a new code from the file, and N means file
                    // values for a found code. The column is removed again before saving.
                    SubdodTable.Columns.Add("Status", typeof(System.String));
                    HmotyTable.Columns.Add("Status", typeof(System.String));

                    C1.Win.C1FlexGrid.CellStyle styl1 = SMyGrid.Styles.Add("ZamenS");
                    styl1.BackColor = Color.LemonChiffon;
                    styl1.ForeColor = Color.Black;
                    styl1.Font = new Font(SMyGrid.Font, FontStyle.Bold);

                    C1.Win.C1FlexGrid.CellStyle styl2 = SMyGrid.Styles.Add("ZamenN");
                    styl2.BackColor = Color.Yellow;
                    styl2.ForeColor = Color.Black;
                    styl2.Font = new Font(SMyGrid.Font, FontStyle.Bold);

                    C1.Win.C1FlexGrid.CellStyle styl3 = SMyGrid.Styles.Add("Nove");
                    styl3.BackColor = Color.LightGreen;
                    styl3.ForeColor = Color.Black;
                    styl3.Font = new Font(SMyGrid.Font, FontStyle.Bold);

                    C1.Win.C1FlexGrid.CellStyle styl4 = SMyGrid.Styles.Add("Vymazat");
                    styl4.BackColor = Color.MistyRose;
                    styl4.ForeColor = Color.Black;
                    styl4.Font = new Font(SMyGrid.Font, FontStyle.Bold);

                    // Owner drawing lets the OwnerDrawCell handlers apply one of the four styles
                    // above to each row.
                    SMyGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;

                    C1.Win.C1FlexGrid.CellStyle styl5 = HMyGrid.Styles.Add("ZamenS");
                    styl5.BackColor = Color.LemonChiffon;
                    styl5.ForeColor = Color.Black;
                    styl5.Font = new Font(HMyGrid.Font, FontStyle.Bold);

                    C1.Win.C1FlexGrid.CellStyle styl6 = HMyGrid.Styles.Add("ZamenN");
                    styl6.BackColor = Color.Yellow;
                    styl6.ForeColor = Color.Black;
                    styl6.Font = new Font(HMyGrid.Font, FontStyle.Bold);

                    C1.Win.C1FlexGrid.CellStyle styl7 = HMyGrid.Styles.Add("Nove");
                    styl7.BackColor = Color.LightGreen;
                    styl7.ForeColor = Color.Black;
                    styl7.Font = new Font(HMyGrid.Font, FontStyle.Bold);

                    C1.Win.C1FlexGrid.CellStyle styl8 = HMyGrid.Styles.Add("Vymazat");
                    styl8.BackColor = Color.MistyRose;
                    styl8.ForeColor = Color.Black;
                    styl8.Font = new Font(HMyGrid.Font, FontStyle.Bold);

                    HMyGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;

                    // Every loaded row starts as X, meaning it will be deleted unless a file line
                    // matches it.
                    foreach (System.Data.DataRow dr in SubdodTable.Rows)
                    {
                        dr["Status"] = "X";
                    }
                    foreach (System.Data.DataRow dr in HmotyTable.Rows)
                    {
                        dr["Status"] = "X";
                    }

                    SMyGrid.DataSource = SubdodTable;
                    SMyGrid.Cols["kod"].Visible = false;
                    SMyGrid.Cols.DefaultSize = 10;             //aby se pripocitavala i sirka obrazku sipky
                    SMyGrid.Cols["znacka"].Width = 150;
                    SMyGrid.Cols["nazev"].Width = 290;
                    SMyGrid.Cols["mj"].Width = 70;
                    SMyGrid.Cols["Status"].Visible = false;

                    HMyGrid.DataSource = HmotyTable;
                    HMyGrid.Cols["kod"].Visible = false;
                    HMyGrid.Cols.DefaultSize = 10;             //aby se pripocitavala i sirka obrazku sipky
                    HMyGrid.Cols["znacka"].Width = 150;
                    HMyGrid.Cols["nazev"].Width = 290;
                    HMyGrid.Cols["mj"].Width = 70;
                    HMyGrid.Cols["Status"].Visible = false;
                }
                catch (Exception er)
                {
                    MessageBox.Show(StringResource.VratString("strChybaPripojeni") + er.Message.ToString());
                }
            }
            #endregion
        }

        /// 
        /// Clean up any resources being used.
        /// 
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
		#region Windows Form Designer generated code
		/// 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertData));
			this.ulozeni = new System.Windows.Forms.Button();
			this.openFile = new System.Windows.Forms.OpenFileDialog();
			this.SQLData = new System.Data.SqlClient.SqlCommand();
			this.storno = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Nbutton = new System.Windows.Forms.Button();
			this.SMyGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.HMyGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.Hmoty = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SMyGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HMyGrid)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// ulozeni
			// 
			resources.ApplyResources(this.ulozeni, "ulozeni");
			this.ulozeni.Name = "ulozeni";
			this.helpProvider.SetShowHelp(this.ulozeni, ((bool)(resources.GetObject("ulozeni.ShowHelp"))));
			this.ulozeni.Click += new System.EventHandler(this.ulozeni_Click);
			// 
			// openFile
			// 
			resources.ApplyResources(this.openFile, "openFile");
			this.openFile.RestoreDirectory = true;
			// 
			// storno
			// 
			resources.ApplyResources(this.storno, "storno");
			this.storno.Name = "storno";
			this.helpProvider.SetShowHelp(this.storno, ((bool)(resources.GetObject("storno.ShowHelp"))));
			this.storno.Click += new System.EventHandler(this.storno_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel1.Controls.Add(this.checkBox4);
			this.panel1.Controls.Add(this.checkBox3);
			this.panel1.Controls.Add(this.checkBox2);
			this.panel1.Controls.Add(this.checkBox1);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			// 
			// checkBox4
			// 
			this.checkBox4.Checked = true;
			this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox4, "checkBox4");
			this.checkBox4.Name = "checkBox4";
			this.helpProvider.SetShowHelp(this.checkBox4, ((bool)(resources.GetObject("checkBox4.ShowHelp"))));
			this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
			// 
			// checkBox3
			// 
			this.checkBox3.Checked = true;
			this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox3, "checkBox3");
			this.checkBox3.Name = "checkBox3";
			this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox2, "checkBox2");
			this.checkBox2.Name = "checkBox2";
			this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.PaleGreen;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Yellow;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.LemonChiffon;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.MistyRose;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Nbutton);
			this.groupBox1.Controls.Add(this.storno);
			this.groupBox1.Controls.Add(this.ulozeni);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.TabStop = false;
			// 
			// Nbutton
			// 
			resources.ApplyResources(this.Nbutton, "Nbutton");
			this.Nbutton.Name = "Nbutton";
			this.helpProvider.SetShowHelp(this.Nbutton, ((bool)(resources.GetObject("Nbutton.ShowHelp"))));
			this.Nbutton.Click += new System.EventHandler(this.nacitani_Click);
			// 
			// SMyGrid
			// 
			this.SMyGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
			this.SMyGrid.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.SMyGrid, "SMyGrid");
			this.SMyGrid.Name = "SMyGrid";
			this.helpProvider.SetShowHelp(this.SMyGrid, ((bool)(resources.GetObject("SMyGrid.ShowHelp"))));
			this.SMyGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("SMyGrid.Styles"));
			this.SMyGrid.SubtotalPosition = C1.Win.C1FlexGrid.SubtotalPositionEnum.AboveData;
			this.SMyGrid.Tree.LineColor = System.Drawing.Color.DarkGreen;
			this.SMyGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.SMyGrid_OwnerDrawCell);
			// 
			// HMyGrid
			// 
			this.HMyGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
			this.HMyGrid.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.HMyGrid, "HMyGrid");
			this.HMyGrid.DragMode = C1.Win.C1FlexGrid.DragModeEnum.Manual;
			this.HMyGrid.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
			this.HMyGrid.Name = "HMyGrid";
			this.helpProvider.SetShowHelp(this.HMyGrid, ((bool)(resources.GetObject("HMyGrid.ShowHelp"))));
			this.HMyGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("HMyGrid.Styles"));
			this.HMyGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.HMyGrid_OwnerDrawCell);
			// 
			// Hmoty
			// 
			this.Hmoty.BackColor = System.Drawing.SystemColors.Desktop;
			resources.ApplyResources(this.Hmoty, "Hmoty");
			this.Hmoty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Hmoty.Name = "Hmoty";
			this.helpProvider.SetShowHelp(this.Hmoty, ((bool)(resources.GetObject("Hmoty.ShowHelp"))));
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.Desktop;
			resources.ApplyResources(this.label3, "label3");
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.SMyGrid);
			this.panel2.Controls.Add(this.label3);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.HMyGrid);
			this.panel3.Controls.Add(this.Hmoty);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panel3);
			this.panel4.Controls.Add(this.splitter1);
			this.panel4.Controls.Add(this.panel2);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			// 
			// InsertData
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox1);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.Name = "InsertData";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SMyGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HMyGrid)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//--------------------------------------------------------METODY------------------------------------

		[STAThread]
		private void nacitani_Click(object sender, System.EventArgs e)
		{
			// Only one file can be read per form instance; a second click just shows a message.
			if( JmenoSouboru != null) 
			{
				MessageBox.Show( StringResource.VratString("strSouborNacteny") );
			} 
			else 
			{
				if (openFile.ShowDialog() == DialogResult.OK) 
				{
					JmenoSouboru = openFile.FileName;
					CteniSouboru();
				}
			}
		}

		private void CteniSouboru()
		{
			// Looks up the category group with typ_zatrideni=9 and loads its child categories, so
			// ZadaniData can add any that are missing. If no group is found, the import still runs
			// but creates no categories.
			Typ = impHelper.VratHodnotu("k_kategorie", "c_typy_zatrideni", "typ_zatrideni=9");

			if(Typ != null) 
			{
				dsSTridy = impHelper.VratDataTabulky("c_kategorie", new string[] {"kod","k_predch","znacka","nazev","razitko"}, "k_predch=" + Typ.ToString() );
				STridyTable = dsSTridy.Tables[0];
				KodTridy = (int)Typ;
			} 
			else 
			{
				MessageBox.Show( StringResource.VratString("strBezZatirdeni") );
			}
			string Radek;
			StreamReader file;
			try
			{
				file = new StreamReader(JmenoSouboru, System.Text.Encoding.Default);
			}
			catch (Exception er)
			{
				// Clearing the name after a failed open lets the user pick another file.
				JmenoSouboru = null;
				MessageBox.Show(er.Message.ToString());
				return;
			}

			try 
			{
				// The separator is chosen before any line is parsed. The dialog and the whole read
				// loop share one try, so any exception there shows the separator error and closes
				// the form.
				MyDialogBox form = new MyDialogBox();		
				form.ShowDialog();
				Rozdelovac = form.rozdelovac;
				
				while ((Radek = file.ReadLine()) != null)
				{
					Radek = Radek.Trim();
					// Blank lines and lines that begin with the separator are skipped.
					if( (Radek != "") && (Radek[0] != Rozdelovac)) 
					{
						ZadaniData(Radek);
					}
				}
			} catch (Exception)
			{
				MessageBox.Show( StringResource.VratString("strChybaRozdelovace") + Rozdelovac.ToString() + "' ! "); this.Close();
			}
			
			file.Close();

			// Filters and colouring are switched on only now. Sorting runs once, after all file
			// rows have been added to the loaded ones.
			panel1.Enabled = true;
			Styly = true;
			SMyGrid.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending,2);
			HMyGrid.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending,2);
		}

		//Metoda podle zadaneho Typu a Rozdelovace vkladani data do subdodavek a hmot
		private void ZadaniData(string Polozky)
		{
            string Znacka = string.Empty;
			string Nazev = string.Empty;
			string MJ = string.Empty;

			System.Data.DataRow rowS, rowT;
			
			int i = 1;
			int j = 0;

			// The fourth character picks the target table: 'F' means subcontracts (and possibly a
			// new category), anything else means materials. A line shorter than four characters
			// throws here, and the caller's catch reports it.
			if (Polozky[3] == 'F') 
			{
				//cteni Znacky
				while( j < Polozky.Length && Polozky[j]!= Rozdelovac )
				{
					// The code keeps at most 20 characters; any extra characters before the
					// separator are skipped. Example with '|': "ABCF1234|Beton|m3" gives code
					// "ABCF1234", name "Beton" and unit "m3".
					if (i<=20)
					{
						Znacka += Polozky[j];
						j++;
						i++;
					}
					else
					{
						j++;
					}
				}

                //cteni Nazvu

				j++;
				// The increment steps over the separator that ended the code.
				i = 1;

				while( j < Polozky.Length && Polozky[j]!= Rozdelovac )
				{
					// The name keeps at most 100 characters in the same way.
					if (i<=100)
					{
						Nazev += Polozky[j];
						j++;
						i++;
					}
					else
					{
						j++;
					}
				}

                //cteni MJ

				j++;
				i = 1;

				// The unit takes up to 10 characters from the rest of the line and does not stop
				// at a separator, so any later fields would run into it.
				while( j < Polozky.Length && i < 11 )
				{
					MJ += Polozky[j];
					i++;
					j++;
				}

				//Foreach prochazi dataset 'SubdodTable'
				//a hleda s nalezenou daty shodu

				i = 0;

				// Each row with the same trimmed code moves from X to P. Afterwards i is 0 for no
				// match, 1 if only P rows matched, and 2 if a row already added from the file
				// matched.
				foreach (System.Data.DataRow dr in SubdodTable.Rows)
				{
					if (dr["ZNACKA"].ToString().Trim() == Znacka.Trim()) 
					{
						if ( (string)dr["Status"] == "X" ) 
						{
							dr["Status"] = "P";
						}
						// Example of the count: a code held by one database row gives i = 1 and
						// adds an "N" row. A code added as "V" by an earlier line gives i = 2 and
						// is skipped. A code held by two database rows still gives i = 1 and adds
						// one "N" row.
						if ((string)dr["Status"] == "P")
						{
							if (i == 0)
							{
								i = 1;
							}
						}
						else
						{
							i = 2;
						}
					}
				}

				//nenalezl-li stejna data, kazdou vlazi ve foreach do tabulky zvlast

				if(i < 2)
				{
					// When i is 0 a V row is added. When i is 1 an N row with the file values is
					// added beside the P row. When i is 2 an earlier line already added this code,
					// so this line adds nothing.
					rowS = SubdodTable.NewRow();
					rowS["ZNACKA"] = Znacka.Trim();
					rowS["NAZEV"] = Nazev.Trim();
					rowS["MJ"] = MJ.Trim();
					if(i == 0) 
					{
						rowS["Status"] = "V";
					} else 
					{
						rowS["Status"] = "N";
					}

					SubdodTable.Rows.Add(rowS);
				}

				// Category rows are handled only for subcontract lines, and only when a category
				// group was found.
				if(Typ != null) 
				{
					i = 0;
					foreach (System.Data.DataRow dr in STridyTable.Rows)
					{
						// The category code is characters 3 to 6 of the item code, so "ABCF1234"
						// gives "F123". A code shorter than seven characters throws. The check i
						// == 0 only records that a match exists.
						if (dr["znacka"].ToString().Trim() == Znacka.Substring(3, 4) && i == 0) 
						{
							i++;
						}
					}

					if(i == 0) 
					{
						// Added rows are searched again by later lines, so each category code is
						// created once. Its name is set to the full item code.
						rowT = STridyTable.NewRow();
						rowT["k_predch"] = KodTridy;
						rowT["znacka"] = Znacka.Substring(3, 4);
						rowT["nazev"] = Znacka;
						STridyTable.Rows.Add(rowT);
					}
				}

			} else 
			{
				//cteni Znacky
				j=0;
				i = 1;

				while( j < Polozky.Length && Polozky[j]!= Rozdelovac)
				{
					if (i<=20)
					{
						Znacka += Polozky[j];
						j++;
						i++;
					}
					else
					{
						j++;
					}
				}

                //cteni Nazvu

				j++;
				i = 1;

				while( j < Polozky.Length && Polozky[j]!= Rozdelovac )
				{
					if (i<=100)
					{
						Nazev += Polozky[j];
						j++;
						i++;
					}
					else
					{
						j++;
					}
				}

                //cteni MJ

				j++;
				i = 1;

				while( j < Polozky.Length && i < 11 )
				{
					MJ += Polozky[j];
					i++;
					j++;
				}

				//Foreach prochazi dataset 'HmotyTable'
				//a hleda s nalezenou daty shodu

				i = 0;

				// Same parsing, matching and row-adding rules as the subcontract branch, applied
				// to the material table, with no category handling.
				foreach (System.Data.DataRow dr in HmotyTable.Rows)
				{
					if (dr["Znacka"].ToString().Trim() == Znacka.Trim()) 
					{
						if ( (string)dr["Status"] == "X" ) 
						{
							dr["Status"] = "P";
						}
						if ((string)dr["Status"] == "P")
						{
							if (i == 0)
							{
								i = 1;
							}
						}
						else
						{
							i = 2;
						}
					}
				}

				//nenalezl-li stejna data, kazdou vlazi ve foreach do tabulky zvlast

				if(i < 2)
				{
					rowS = HmotyTable.NewRow();
					rowS["ZNACKA"] = Znacka.Trim();
					rowS["NAZEV"] = Nazev.Trim();
					rowS["MJ"] = MJ.Trim();
					if(i == 0) 
					{
						rowS["Status"] = "V";
					} else 
					{
						rowS["Status"] = "N";
					}

					HmotyTable.Rows.Add(rowS);
				}
			}
		}

		private void ulozeni_Click(object sender, System.EventArgs e)
		{
			if(JmenoSouboru == null)
			{
				MessageBox.Show( StringResource.VratString("strNeniSoubor") );
			} else
			{
				// Unbinding both grids first means they no longer draw from these tables while
				// rows are deleted and the Status column is removed.
				HMyGrid.DataSource = null;
				SMyGrid.DataSource = null;

				System.Data.DataSet ZalozSub, SmazSub;

				// P rows are deleted too, so a found item is stored as a delete of the old row
				// plus an insert of its N row. V and N rows stay as added rows.
				foreach (System.Data.DataRow dr in HmotyTable.Rows)
				{
					if ((string)dr["Status"] == "X" || (string)dr["Status"] == "P") 
					{
						dr.Delete();
					}
				}
				// Status is dropped before GetChanges, so the change sets passed to the helper
				// carry only the loaded columns.
				HmotyTable.Columns.Remove("Status");

				//smazat
				SmazSub = dsHmoty.GetChanges(DataRowState.Deleted);
				if(SmazSub != null) {
					// The fields of a deleted row cannot be read. RejectChanges on this copy turns
					// its rows back into readable rows before they are passed to SmazVety.
					SmazSub.RejectChanges();
					impHelper.SmazVety(SmazSub);
				}

				try 
				{
					// Deletes are sent before inserts. If inserting materials fails, the form
					// closes before subcontracts or categories are saved.
					ZalozSub = dsHmoty.GetChanges(DataRowState.Added);
					//zalozeni
					if(ZalozSub != null) 
					{
						impHelper.ZalozNovouVetu( ZalozSub, true );
					}
				} catch (Exception er) 
				{
					MessageBox.Show( StringResource.VratString("strChybaDatabaze") + er.Message.ToString() );
					this.Close();
					return;
				}

				// Same steps for subcontracts, except that an insert failure here is not caught in
				// this method.
				foreach (System.Data.DataRow dr in SubdodTable.Rows)
				{
					if ((string)dr["Status"] == "X" || (string)dr["Status"] == "P") 
					{
						dr.Delete();
					}
				}
				SubdodTable.Columns.Remove("Status");

				//smazat
				SmazSub = dsSubdod.GetChanges(DataRowState.Deleted);
				if(SmazSub != null) 
				{
					SmazSub.RejectChanges();
					impHelper.SmazVety(SmazSub);
				}

				ZalozSub = dsSubdod.GetChanges(DataRowState.Added);
				//zalozeni
				if(ZalozSub != null) 
				{
					impHelper.ZalozNovouVetu( ZalozSub, true );
				}

				// New category rows can exist only when a category group was found while reading.
				if( Typ != null) 
				{
					ZalozSub = dsSTridy.GetChanges(DataRowState.Added);
					if(ZalozSub != null) 
					{
						impHelper.ZalozNovouVetu( ZalozSub, true );
					}
				}

				MessageBox.Show( StringResource.VratString( StringResource.VratString("strImportOK") ) );
				this.Close();
			}
		}

		private void storno_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region FlexGridy

		//SPOLECNE
		private void SMyGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
			// The row's Status picks the style: X uses Vymazat, V uses Nove, P uses ZamenS and N
			// uses ZamenN.
			if(Styly) 
			{
				// Fixed header rows and columns keep their default style.
				if (e.Row < SMyGrid.Rows.Fixed || e.Col < SMyGrid.Cols.Fixed) return;
				try 
				{
					// DataSource is null once saving has started, at which point the Status column
					// no longer exists.
					if(SMyGrid.DataSource != null)
					{
						if((string)SMyGrid[e.Row,"Status"] == "X") 
						{
							e.Style = SMyGrid.Styles["Vymazat"];
						}
						if((string)SMyGrid[e.Row,"Status"] == "V") 
						{
							e.Style = SMyGrid.Styles["Nove"];
						}
						if((string)SMyGrid[e.Row,"Status"] == "P") 
						{
							e.Style = SMyGrid.Styles["ZamenS"];
						}
						if((string)SMyGrid[e.Row,"Status"] == "N") 
						{
							e.Style = SMyGrid.Styles["ZamenN"];
						}
					}
				} catch (Exception er)
				{
					MessageBox.Show(er.Message.ToString());
				}
			}
		}

		//SPOLECNE
		private void HMyGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
			if(Styly) 
			{
				if (e.Row < HMyGrid.Rows.Fixed || e.Col < HMyGrid.Cols.Fixed) return;
				try 
				{
					if(HMyGrid.DataSource != null)
					{
						if((string)HMyGrid[e.Row,"Status"] == "X") 
						{
							e.Style = HMyGrid.Styles["Vymazat"];
						}
						if((string)HMyGrid[e.Row,"Status"] == "V") 
						{
							e.Style = HMyGrid.Styles["Nove"];
						}
						if((string)HMyGrid[e.Row,"Status"] == "P") 
						{
							e.Style = HMyGrid.Styles["ZamenS"];
						}
						if((string)HMyGrid[e.Row,"Status"] == "N") 
						{
							e.Style = HMyGrid.Styles["ZamenN"];
						}
					}
				} catch (Exception er)
				{
					MessageBox.Show(er.Message.ToString());
				}
			}
		}
		#endregion

		#region Filtr
		/// <summary>
		/// Each box shows or hides one status in both grids: box 1 is X, box 2 is P, box 3 is V and
		/// box 4 is N.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Styly) 
			{
				try 
				{
					ZmenaFiltra(checkBox1.Checked, "X");
				} catch (Exception er)
				{
					MessageBox.Show(er.Message.ToString());

				}
			}
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Styly) 
			{
				try 
				{
					ZmenaFiltra(checkBox2.Checked, "P");
				} catch (Exception er)
				{
					MessageBox.Show(er.Message.ToString());
				}
			}
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Styly) 
			{
				try 
				{
					ZmenaFiltra(checkBox3.Checked, "V");
				} catch (Exception er)
				{
					MessageBox.Show(er.Message.ToString());
				}
			}
		}

		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Styly) 
			{
				try 
				{
					ZmenaFiltra(checkBox4.Checked, "N");
				} catch (Exception er)
				{
					MessageBox.Show(er.Message.ToString());
				}
			}
		}

		private void ZmenaFiltra(bool stav, string status)
		{
			// Starts at row 1 to skip the header row. Only rows with the given status change
			// visibility; all other rows keep their current state.
			for (int i = 1; i < SMyGrid.Rows.Count; i++)
			{
				if((string)SMyGrid[i,"Status"] == status) 
				{
					SMyGrid.Rows[i].Visible = stav;
				}
			}

			for (int i = 1; i < HMyGrid.Rows.Count; i++)
			{
				if((string)HMyGrid[i,"Status"] == status) 
				{
					HMyGrid.Rows[i].Visible = stav;
				}
			}
		}

	#endregion Filtr
		
		/// <summary>
		/// Modal prompt for the separator character, which CteniSouboru reads through rozdelovac
		/// after the dialog closes.
		/// </summary>
		private class MyDialogBox : Tools.AspeBaseForm
		{
			protected System.Windows.Forms.ComboBox comboBox1;

			public MyDialogBox() 
			{
				this.Text = StringResource.GetString("strVyber");
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				// There are no title-bar buttons. OK is the accept button, so pressing Enter also
				// closes the dialog.
				this.ControlBox = false;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.CenterParent;
				this.Location = Form.ActiveForm.Location + SystemInformation.CaptionButtonSize + SystemInformation.FrameBorderSize;
				this.Size = new Size(250, 150);

				Label label1 = new Label();
				Button button1 = new Button();
				comboBox1 = new System.Windows.Forms.ComboBox();

				label1.Parent = this;
				label1.Location = new Point(16, 8);
				label1.Name = "label1";
				label1.Size = new Size(152, 30);
				label1.TabIndex = 0;
				label1.Text = StringResource.GetString("strZadejteSymbolKRozdeleniVety");

				button1.Parent = this;
				button1.Location = new Point(80, 64);
				button1.Name = "button1";
				button1.Size = new Size(112, 32);
				button1.TabIndex = 2;
				button1.Text = StringResource.GetString("strOK");
				button1.DialogResult = DialogResult.OK;
				this.AcceptButton = button1;

				comboBox1.Parent = this;
				// The combo box also accepts typed text, so any character can be entered besides
				// these choices.
				comboBox1.Items.AddRange(new object[] {"|", ";", ",", "-", "!", "'"});
				comboBox1.Location = new Point(176, 8);
				comboBox1.Name = "comboBox1";
				comboBox1.Size = new Size(56, 21);
				comboBox1.TabIndex = 3;
				comboBox1.Text = "|";
			}

			public char rozdelovac
			{
				get
				{
					// Only the first character is used. Empty text throws, and CteniSouboru
					// catches that and reports it as a separator error.
					return comboBox1.Text[0];
				}
			}
		}
    }
}

/*
 * Runs a two-page wizard that exports a chosen root data base to a file. On load, the first page
 * lists the root data bases from the server module and preselects the one whose code was passed
 * in, and picking a row sets kodDZ. Next loads that data base's CU list into the second page,
 * where the user picks the output file and either the current CU or one from the combo. Finish
 * passes the path, codes and timer1 to a new DzImportExport, and timer1_Tick polls it until it
 * stops running, then hides the form. kodDZ and predchoziKod together decide whether the CU list
 * must be reloaded after Back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeSdilene;

namespace AspeClient.DatoveZakladny
{
	/// <summary>
	/// Formular wizzardu pro export datove zakladny
	/// </summary>
	public class fXMLExport : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Rows of Tables[0] are added to listBox1 in the same order, so
		/// listBox1_SelectedIndexChanged reads the row at the list index; the table
		/// "d_str_dz_jazyk" supplies localized names.
		/// </summary>
		private System.Data.DataSet DZDataSet;
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.ComponentModel.IContainer components;
		private Crownwood.Magic.Controls.WizardPage wpCU;
		private System.Windows.Forms.Label label1;
		private AspeClient.SdileneCtrls.TextBoxs.LookTextBox textBox1;
		private System.Data.DataSet dsJaz;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labInfo;
		private System.Windows.Forms.Timer timer1;
		//controly pro volbu exportu aktualni ci vybrane CU
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
		private System.Windows.Forms.RadioButton rdbAktCU;
		private System.Windows.Forms.RadioButton rdbCU;
		private AspeClient.SdileneCtrls.ASPEdbCombo cmbCU;

		/// <summary>
		/// Null until the first Finish click, which the Closing handler checks before asking about
		/// a running export.
		/// </summary>
		private DzImportExport export;
		AspeServer.Interface.ImodulDatoveZakladny modulDZ;
		/// <summary>
		/// Stays -1 until a row with a non-negative integer code is selected; it is read by
		/// NextClick and passed to Export.
		/// </summary>
		private int kodDZ;//kod zvolene datove zakladny
		/// <summary>
		/// Example: select code 5, so kodDZ is 5 and predchoziKod is -1, and Next loads the CU
		/// list; Back stores 5, so a later Next with the same base skips the reload.
		/// </summary>
		private int predchoziKod;//kod datove zakladny pri navratu na prvni stranku
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
		/// <summary>
		/// Code of the data base to preselect on Load; it keeps -1 in the designer, so no row
		/// matches there.
		/// </summary>
		private int _aktDZ = -1;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_dsJaz"></param>
		/// <param name="kodDZ"></param>
		public fXMLExport( System.Data.DataSet _dsJaz,int kodDZ)
		{
			InitializeComponent();

			wizardControl1.TabControl.Dock = DockStyle.Fill;
			//zamezeni editace cesty k souboru
			textBox1.likeTextBox.ReadOnly = true;

			// An IDesignerHost service exists only when the form is hosted in the designer, so
			// runtime state is set only outside it.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				// The passed code is used only for preselection; the actual choice comes from the
				// list.
				_aktDZ = kodDZ;
			dsJaz = _dsJaz;//jazykove verze 
			this.kodDZ = -1;//zvolena datova zakladna je v defaultnim stavu, nastavi se vyberem na prvni strance
			predchoziKod = -1;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fXMLExport));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.labInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.wpCU = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.cmbCU = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.rdbCU = new System.Windows.Forms.RadioButton();
            this.rdbAktCU = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.LookTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.wpCU.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wpCU});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.aspePanel1);
            this.wizardPage1.Controls.Add(this.labInfo);
            this.wizardPage1.Controls.Add(this.progressBar1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.listBox1);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(16, 16);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            this.helpProvider.SetShowHelp(this.listBox1, ((bool)(resources.GetObject("listBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.listBox1, resources.GetString("listBox1.ToolTipTitle"));
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // labInfo
            // 
            resources.ApplyResources(this.labInfo, "labInfo");
            this.labInfo.Name = "labInfo";
            this.helpProvider.SetShowHelp(this.labInfo, ((bool)(resources.GetObject("labInfo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labInfo, resources.GetString("labInfo.ToolTipTitle"));
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.helpProvider.SetShowHelp(this.progressBar1, ((bool)(resources.GetObject("progressBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.progressBar1, resources.GetString("progressBar1.ToolTipTitle"));
            // 
            // wpCU
            // 
            resources.ApplyResources(this.wpCU, "wpCU");
            this.wpCU.Controls.Add(this.groupBox1);
            this.wpCU.Controls.Add(this.label1);
            this.wpCU.Controls.Add(this.textBox1);
            this.wpCU.FullPage = false;
            this.wpCU.Name = "wpCU";
            this.wpCU.Selected = false;
            this.helpProvider.SetShowHelp(this.wpCU, ((bool)(resources.GetObject("wpCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wpCU, resources.GetString("wpCU.ToolTipTitle"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.cmbCU);
            this.groupBox1.Controls.Add(this.rdbCU);
            this.groupBox1.Controls.Add(this.rdbAktCU);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 15);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // cmbCU
            // 
            resources.ApplyResources(this.cmbCU, "cmbCU");
            this.cmbCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCU.FormattingEnabled = true;
            this.cmbCU.Name = "cmbCU";
            this.helpProvider.SetShowHelp(this.cmbCU, ((bool)(resources.GetObject("cmbCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbCU, resources.GetString("cmbCU.ToolTipTitle"));
            // 
            // rdbCU
            // 
            resources.ApplyResources(this.rdbCU, "rdbCU");
            this.rdbCU.Name = "rdbCU";
            this.helpProvider.SetShowHelp(this.rdbCU, ((bool)(resources.GetObject("rdbCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rdbCU, resources.GetString("rdbCU.ToolTipTitle"));
            this.rdbCU.UseVisualStyleBackColor = true;
            this.rdbCU.CheckedChanged += new System.EventHandler(this.rdbAktCU_CheckedChanged);
            // 
            // rdbAktCU
            // 
            resources.ApplyResources(this.rdbAktCU, "rdbAktCU");
            this.rdbAktCU.Checked = true;
            this.rdbAktCU.Name = "rdbAktCU";
            this.helpProvider.SetShowHelp(this.rdbAktCU, ((bool)(resources.GetObject("rdbAktCU.ShowHelp"))));
            this.rdbAktCU.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbAktCU, resources.GetString("rdbAktCU.ToolTipTitle"));
            this.rdbAktCU.UseVisualStyleBackColor = true;
            this.rdbAktCU.CheckedChanged += new System.EventHandler(this.rdbAktCU_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.Name = "textBox1";
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            this.textBox1.OnThreeDotButtonClick += new AspeClient.SdileneCtrls.TextBoxs.LookTextBox.ThreeDotButtonClick(this.textBox1_OnThreeDotButtonClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.DefaultExt = "zip";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.FilterIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // fXMLExport
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "fXMLExport";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fXMLExport_Closing);
            this.Load += new System.EventHandler(this.fXMLExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.wpCU.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// odchyceni udalosti Cancel tlacitka -> zavreni wizzardu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void wizardControl1_CancelClick( object sender, EventArgs e )
		{
			// Close raises the Closing event, which asks for confirmation if an export is still
			// running.
			Close();
		}
		
		/// <summary>
		/// odchyceni udalosti tlacitka zacatek -> spusteni exportu	
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[Modify("XQ", "5.11.2004", TypUpravy.Uprava, Popis = "")]
		private void wizardControl1_FinishClick( object sender, EventArgs e )
		{
			// A new instance is created on every click, even when no data base is selected or the
			// overwrite prompt is declined, replacing any previous one.
			export = new DzImportExport(1,dsJaz,this);
			if( listBox1.SelectedIndex >= 0 )
			{
				//pokud zadany soubor existuje zeptej se na export nad nim
				if (!System.IO.File.Exists(textBox1.likeTextBox.Text)
									||
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strFileAlreadyExists"),StringResource.GetString("strDataBases"),
					                                     MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					// Returns to page one, which holds labInfo and progressBar1, so the progress
					// is visible.
					wizardControl1.SelectedIndex = 0;
					
					// The buttons and inputs below are disabled so the selection and file path
					// cannot change while the export runs.
					wizardControl1.FinishButton.Enabled = false;
					wizardControl1.NextButton.Enabled = false;
					labInfo.Visible = true;
					progressBar1.Visible = true;
					labInfo.Text = StringResource.GetString( "strExportInitialization" );
					labInfo.Refresh();
					listBox1.Enabled = false;
					textBox1.likeTextBox.Enabled = false;
					textBox1.buttonVyber.Enabled = false;
					label1.Enabled = false;
					aspePanel1.Enabled = false;
					// kodCU stays null for "current CU"; with rdbCU it takes the combo value,
					// which is -1 if the inserted top row is chosen.
					Object kodCU = null;
					//zjistime, zda chce exportovat jen aktualni CU, nebo ne
					if(rdbCU.Checked)
					{
						kodCU = cmbCU.VybranaHodnota;//kod CU zvolene v comboboxu
					}
					// timer1 is handed over with the export, and its ticks drive timer1_Tick's
					// polling and final handling.
					export.Export( textBox1.likeTextBox.Text, kodDZ,kodCU,modulDZ,timer1 );
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDataBaseNotSelected"));
			}
			
		}

		/// <summary>
		/// odchyceni udalosti pro nacteni stranky - naplneni DZ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fXMLExport_Load( object sender, System.EventArgs e )
		{
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                //vypis korenovych datovych zakladen
                DZDataSet = modulDZ.VratKorenoveZakladny(AspeServer.Interface.PRAVA_VARIANTY.VARIANTY_PRO_OZNACENI, true);
                listBox1.Items.Clear();
                int prejdi = -1;//index aktualni datove zakladny v seznamu
                if (DZDataSet != null && DZDataSet.Tables.Count > 0)
                {
                    foreach (DataRow dr in DZDataSet.Tables[0].Rows)
                    {
                        //nazev v jazykove verzi, jinak vychozi nazev
                        string zakladna = "";
                        // Prefers the name for language 1; for kod 12 the filter is "k_str_dz = 12
                        // and k_jazyk = 1", and with no match the base's own name is used.
                        DataRow[] ftherow = DZDataSet.Tables["d_str_dz_jazyk"].Select(string.Format("k_str_dz = {0} and k_jazyk = {1}", dr["kod"], 1));
                        if (ftherow.Length > 0)
                        {
                            zakladna = ftherow[0]["nazev"].ToString().Trim();
                        }
                        else
                        {
                            zakladna = dr["nazev"].ToString().Trim();
                        }
                        listBox1.Items.Add(string.Format("{0}-{1}",dr["znacka"].ToString().Trim(),zakladna));//znacka a nazev datove zakladny
                        // Remembers the list index of the row whose code equals the preselected
                        // one; if several match, the last one wins.
                        if ((int)dr["kod"] == _aktDZ)
                            prejdi = listBox1.Items.Count - 1;
                    }
                    if (prejdi >= 0)
                    {
                        // Setting SelectedIndex raises listBox1_SelectedIndexChanged, which sets
                        // kodDZ and the Next button.
                        listBox1.SelectedIndex = prejdi;
                    }
                }
            }

			// Called directly with null arguments so the button states for the current page are
			// set once loading ends, in the designer too.
			wizardControl1_SelectionChanged(null, null);
		}

		/// <summary>
		/// odchyceni udalosti timeru -> zjisteni stavu, status, chyby a finalizace exportu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer1_Tick( object sender, System.EventArgs e )
		{
			// While running, the status text is refreshed and the bar cycles; with Maximum 100, a
			// Value of 99 wraps to 0.
			if( export.BeziThread() )
			{
				labInfo.Text = export.DejInfo();
				progressBar1.Value = (progressBar1.Value + 1) % progressBar1.Maximum;
			}
			else
			{
				export.ZpracujLog("exportDZ");
				// The timer is stopped before any message box appears, because a modal box keeps
				// processing messages and further ticks would otherwise repeat this branch.
				timer1.Enabled = false;
				string chyba = export.TextChyby();
				// An empty error text means the export ended without error; only then is the data
				// written out by DokonciExport.
				if( chyba== "" )
				{//export byl bez chyby	
					labInfo.Text = StringResource.GetString( "strSavingDataToFile" );
					labInfo.Refresh();
					export.DokonciExport();
					
					labInfo.Visible = false;
					progressBar1.Visible = false;

					MessageBox.Show( StringResource.GetString( "strDataExportWasSuccessful" ), StringResource.GetString( "strDataBases" ) );
				}
				else
				{						
					// The error text is wrapped in an exception and passed to the shared error
					// handler instead of being shown here.
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(null, new ThreadExceptionEventArgs(new Exception(chyba)));
				}
				//formular je schovan a ne zavren, aby bylo mozne vypsat podrobny vysledek exportu
				Hide();
			}
		}

		/// <summary>
		/// odchyceni udalosti close -> ukonceni exportu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fXMLExport_Closing( object sender, CancelEventArgs e )
		{
			// Closing is blocked only while an export runs; before the first Finish, or after it
			// ends, the form closes freely.
			if( export!=null && export.BeziThread() )
			{//probiha export -> ukoncime vlakno a timer
				if( System.Windows.Forms.MessageBox.Show( StringResource.GetString( "strInterruptDataExport" ), StringResource.GetString( "strDataBases" ), System.Windows.Forms.MessageBoxButtons.YesNo ) == DialogResult.Yes )
				{
					// The timer is stopped together with the abort so no later tick queries the
					// aborted export.
					export.AbortThread();
					timer1.Enabled = false;
				}
				else
				{//pokud neni potvrzeno, nezavira se
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// zobrazeni message boxu s titulkem Export
		/// </summary>
		/// <param name="text"></param>
		/// <param name="btns"></param>
		/// <returns></returns>
		[Modify("XQ", "27.10.2004", TypUpravy.VytvoreniTridy)]
		public DialogResult ZobrazMsg( string text, MessageBoxButtons btns )
		{
			// Public, and it returns the button the user pressed, so callers outside the form can
			// ask yes/no questions under the "Export" title.
			return System.Windows.Forms.MessageBox.Show( text, "Export", btns );
		}

		/// <summary>
		/// nacteni seznamu CU pro druhou stranku wizzardu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void wizardControl1_NextClick( object sender, CancelEventArgs e )
		{
            if (predchoziKod != kodDZ)//seznam se nacita pouze pokud se zmenila datova zakladna v prvnim panelu
            {
                DataSet ds = modulDZ.VratDalsiCU(kodDZ);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // A row with hodnota -1 is put at the top of the combo as the "current CU"
                    // choice.
                    DataRow dr = ds.Tables[0].NewRow();
                    dr["hodnota"] = -1;
                    dr["popis"] = StringResource.GetString("strAktuaniCU");
                    ds.Tables[0].Rows.InsertAt(dr, 0);
                    //pokud je tlacitko nepovoleno povol ho
                    if (!rdbCU.Enabled)
                    {
                        rdbCU.Enabled = true;
                    }

                    // rdbCU is re-enabled above, but cmbCU becomes enabled again only through
                    // rdbAktCU_CheckedChanged once rdbCU is checked.
                    cmbCU.FillCombo(ds.Tables[0]);
                }
                else
                {
                    // With no CU data, the only possible choice is the current CU, so the other
                    // option and the combo are disabled.
                    rdbAktCU.Checked = true;
                    rdbCU.Enabled = false;
                    cmbCU.Enabled = false;
                }
            }
		}
		
		/// <summary>
		/// odchyceni udalosti zmena stranky wizzardu -> povoleni, popripade zakazani tlacitek
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void wizardControl1_SelectionChanged( object sender, EventArgs e )
		{
			// Indexes follow the order the pages were added: 0 is the data base list and 1 is the
			// file and CU page.
			switch( wizardControl1.SelectedIndex )
			{
				case 0: //1. stranka wizzardu
					wizardControl1.FinishButton.Enabled = false;
					if( listBox1.SelectedIndex >= 0 )
					{
						wizardControl1.NextButton.Enabled = true;
					}
					else
					{
						wizardControl1.NextButton.Enabled = false;
					}
					wizardControl1.BackButton.Enabled = false;
					wizardControl1.CancelButton.Enabled = true;
					break;
				case 1: //2. stranka wizzardu
					// Finish is allowed only once an output path has been chosen.
					if(textBox1.likeTextBox.Text =="")
					{
						wizardControl1.FinishButton.Enabled = false;
					}
					else
					{
						wizardControl1.FinishButton.Enabled = true;
					}
					wizardControl1.NextButton.Enabled = false;
					wizardControl1.BackButton.Enabled = true;//moznost navratu a zmeny datove zakladny
					wizardControl1.CancelButton.Enabled = true;
					break;
			}
		}
		
		/// <summary>
		/// Odchyceni udalosti indexu v listboxu -> povoleni tlacitka dalsi
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listBox1_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			if( listBox1.SelectedIndex >= 0 ) 
			{
				// Relies on the list order matching the row order of Tables[0] as filled in Load.
				object zaporne = DZDataSet.Tables[0].Rows[listBox1.SelectedIndex]["kod"]; //test jestli je zaporne

				// A negative or non-integer code resets kodDZ to -1 and keeps Next disabled.
				if (zaporne is int && (int)zaporne >=0)
				{
					kodDZ = (int)zaporne;
					wizardControl1.NextButton.Enabled = true;
				}
				else
				{
					kodDZ = -1;
					wizardControl1.NextButton.Enabled = false;
				}
			}
		}

		#region udalosti GroupBoxu
		/// <summary>
		/// Uprava pro odchyceni udalosti v group boxu s radio buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rdbAktCU_CheckedChanged( object sender, EventArgs e )
		{
			// Both radio buttons share this handler, so the combo is enabled exactly when rdbAktCU
			// is unchecked, whichever button changed.
			if( rdbAktCU.Checked == true )
			{
				cmbCU.Enabled = false;
			}
			else
			{
				cmbCU.Enabled = true;
			}
		}
		#endregion

		/// <summary>
		/// pri tlacitku dozadu se prechazi zpet na prvni stranku
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void wizardControl1_BackClick( object sender, CancelEventArgs e )
		{
			predchoziKod = kodDZ;	//uschova predchozi datove zakladny pro kontrolu
		}

		/// <summary>
		/// vyber souboru pro export
		/// </summary>
		/// <param name="sender"></param>
		private void textBox1_OnThreeDotButtonClick( object sender )
		{
			// CheckFileExists is false, so a new file name can be entered; overwriting an existing
			// file is confirmed later in Finish.
			if( openFileDialog1.ShowDialog() == DialogResult.OK )
			{
				textBox1.likeTextBox.Text = openFileDialog1.FileName;		
			}	
			// Runs even when the dialog is cancelled, so a path chosen earlier keeps Finish
			// enabled.
			if(textBox1.likeTextBox.Text =="")
			{
				wizardControl1.FinishButton.Enabled = false;
			}
			else
			{
				wizardControl1.FinishButton.Enabled = true;
			}
		}
	}
}

/*
 * Shows a two-page wizard that exports one invoice to an ISDOC XML file. On load, it asks for the
 * target path and fills the grid with invoices from varianta.VratFaExport, with the constructor's
 * invoice ticked. The AfterEdit handler keeps at most one row ticked. Finish runs Export, which
 * fetches the ticked invoice through modulRealizace, checks required fields, makes invoice numbers
 * unique and writes the Invoice root. ExporTFA then calls the party, line, tax, total and payment
 * writers in a fixed order. Those writers share ds, dsPartnery and drDodavatel, so the call order
 * matters. The zip helpers round-trip a file through the server as zipped bytes.
 */
namespace AspeClient.modulRealizace.Controls.Export
{
	using System;
	using System.Collections;
	using System.ComponentModel.Design;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;

	using ICSharpCode.SharpZipLib.Zip;

	using AspeClient.SdileneCtrls.TextBoxs;
	using AspeClient.Tools;
	using static AspeClient.Tools.SdileneObjekty;
	using AspeClient.modulAspe;

	using AspeSdilene.Enums;
	using AspeServer.Interface;

	using Aldemex.Dms.Shared;
	using System.Xml;

	using modulRealizace.Controls.Export;
	using System.Text;

	/// <summary>
	/// Export FA do XML
	/// </summary>
	public class ExportFISDOC : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Holds the supplier row written last by ExportDodavatele. It is never cleared, so it
		/// keeps its value across invoices and across repeated exports on the same form instance.
		/// </summary>
		private System.Data.DataRow drDodavatel;

		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private System.Windows.Forms.TextBox tBNazevSouboru;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonSoubor;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Replaced on each Export run by the server data for the ticked invoices. ExporTFA reads
		/// its "faktury" table, and Export may rename invoice numbers in that table before writing.
		/// </summary>
		private System.Data.DataSet ds = new System.Data.DataSet();

		/// <summary>
		/// Only the three-argument constructor sets this and modulRealizace; the load handler and
		/// every writer call through them.
		/// </summary>
		private AspeServer.Interface.IVarianta varianta;
		private AspeServer.Interface.ImodulRealizace modulRealizace;
		/// <summary>
		/// Code of the invoice that starts ticked in the grid. With the default -1, only a row
		/// whose kod is -1 would start ticked.
		/// </summary>
		private int kodFA = -1;
		private string _temp_folder;
		private string _temp_file;
		private bool nacitase;
		/// <summary>
		/// NActiData sets this to false and copies it into SpolecneFunkce._SeSdruzenymyFA before
		/// the grid is styled.
		/// </summary>
		private bool ExportSeSpolecnymyFA = false;
		/// <summary>
		/// Computed in NActiData from the global and per-variant flags. It decides whether the
		/// typ_teldarel_faze_ZP column is shown with its enum captions.
		/// </summary>
		private bool TELDAREL_EU_fondy;
		/// <summary>
		/// Each picker handler replaces this with a new dialog, so FileName always belongs to the
		/// last dialog shown.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveXml;

		private int processStep;
		private string processStatus;
		private bool hotovo = false;
		/// <summary>
		/// Path of the XML that Export wrote. btnSaveXML_Click copies from it, and it stays null
		/// until an export has run.
		/// </summary>
		private string file;
		/// <summary>
		/// Inserted as the first argument of the strImportLog format when VytvorReport builds the
		/// report text.
		/// </summary>
		private string vysledok;
		/// <summary>
		/// Each entry is a string array read by VytvorReport at indexes 0 to 4 (id, time, severity,
		/// level, text), so every entry needs at least five items.
		/// </summary>
		private System.Collections.ArrayList detail;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button btnSaveXML;
		
		/// <summary>
		/// After NActiData this is the same DataTable instance as tb and the grid source, so
		/// setSelection writes straight into the grid data.
		/// </summary>
		System.Data.DataTable tbF = new System.Data.DataTable();
		private System.IO.IsolatedStorage.IsolatedStorageFile TmpFile;
		private System.ComponentModel.Container components;
		private string jmenoDocasSouboru;
		private AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox ucAutoLookSoubor;
		private object provadi = System.DBNull.Value;
		private System.Xml.XmlTextWriter xmlWriter;

		private int typ_obdobi_cerpani;
		private System.Data.DataSet dsPartnery = new System.Data.DataSet();
		private System.Data.DataSet dsObdobi = new System.Data.DataSet();
		private SpolecneFunkceExportFaZP SpolecneFunkce = new SpolecneFunkceExportFaZP();
		/// <summary>
		/// Count of ticked rows. NActiData adds one per pre-ticked row, and AfterEdit adds or
		/// removes one per change.
		/// </summary>
		private int pocet;
		/// <summary>
		/// When false, Export and ExportDodavatele treat a supplier-type firm's invoices as its
		/// own, with supplier code -100. When true, NActiData also shows the typ_sdruzeni column.
		/// </summary>
		private bool sdruzeni;
		/// <summary>
		/// Grid source, copied from the first table of VratFaExport so that edits to the tick
		/// column do not touch the server data set.
		/// </summary>
		System.Data.DataTable tb;




		/// <summary>
		/// Parameterless constructor. It leaves varianta and modulRealizace null and kodFA at -1.
		/// </summary>
		public ExportFISDOC()
		{
			InitializeComponent();

			((Panel)this.wizardControl1.TabControl.TabPages[0]).Dock = DockStyle.Fill;
			((Panel)this.wizardControl1.TabControl.TabPages[0]).Padding = new Padding(16);
			((Panel)this.wizardControl1.TabControl.TabPages[1]).Dock = DockStyle.Fill;
			((Panel)this.wizardControl1.TabControl.TabPages[1]).Padding = new Padding(16);

		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="varianta"></param>
		/// <param name="modulRealizace"></param>
		public ExportFISDOC(AspeServer.Interface.IVarianta varianta, AspeServer.Interface.ImodulRealizace modulRealizace, int _kodFA)
		{
			// Must run first, because the following lines cast and style tab pages of
			// wizardControl1, which only exists once this has run.
			InitializeComponent();

			((Panel)this.wizardControl1.TabControl.TabPages[0]).Dock = DockStyle.Fill;
			((Panel)this.wizardControl1.TabControl.TabPages[0]).Padding = new Padding(16);
			((Panel)this.wizardControl1.TabControl.TabPages[1]).Dock = DockStyle.Fill;
			((Panel)this.wizardControl1.TabControl.TabPages[1]).Padding = new Padding(16);

			this.Cursor = Cursors.Default;

			// Replaces the instance made by the field initializer, so each form starts with a
			// fresh helper.
			SpolecneFunkce = new SpolecneFunkceExportFaZP();

			this.varianta = varianta;
			this.modulRealizace = modulRealizace;
			ExportSeSpolecnymyFA = false;
			// Used only in NActiData, which ticks the grid row whose kod equals this value.
			kodFA = _kodFA;

		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Form.Dispose" />
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the child controls are disposed by the
			// base Form through its Controls collection.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda potrebna k podpore Designeru;
		/// neupravovat obsah te to metody v editoru kódu
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportFISDOC));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ucAutoLookSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
			this.buttonSoubor = new System.Windows.Forms.Button();
			this.tBNazevSouboru = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.btnSaveXML = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = ((System.Drawing.Image)(AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1));
			this.wizardControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
																								   this.wizardPage1,
																								   this.wizardPage2});
			this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.c1FlexGrid1);
			this.wizardPage1.Controls.Add(this.panel2);
			this.wizardPage1.Controls.Add(this.panel1);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Name = "wizardPage1";
			this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// c1FlexGrid1
			// 
			this.c1FlexGrid1.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
			this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGrid1.CausesValidation = false;
			resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
			this.c1FlexGrid1.ExtendLastCol = true;
			this.c1FlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
			this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
			this.c1FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
			this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ucAutoLookSoubor);
			this.panel1.Controls.Add(this.buttonSoubor);
			this.panel1.Controls.Add(this.tBNazevSouboru);
			this.panel1.Controls.Add(this.label1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// ucAutoLookSoubor
			// 
			this.ucAutoLookSoubor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.ucAutoLookSoubor.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("ucAutoLookSoubor.ButtonIcon")));
			resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
			this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
			this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
			this.ucAutoLookSoubor.ButtonClick += new System.EventHandler(this.ucAutoLookSoubor_ButtonClick);
			// 
			// buttonSoubor
			// 
			resources.ApplyResources(this.buttonSoubor, "buttonSoubor");
			this.buttonSoubor.Name = "buttonSoubor";
			this.helpProvider.SetShowHelp(this.buttonSoubor, ((bool)(resources.GetObject("buttonSoubor.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.buttonSoubor, resources.GetString("buttonSoubor.ToolTipTitle"));
			this.buttonSoubor.Click += new System.EventHandler(this.button1_Click);
			// 
			// tBNazevSouboru
			// 
			resources.ApplyResources(this.tBNazevSouboru, "tBNazevSouboru");
			this.tBNazevSouboru.Name = "tBNazevSouboru";
			this.helpProvider.SetShowHelp(this.tBNazevSouboru, ((bool)(resources.GetObject("tBNazevSouboru.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tBNazevSouboru, resources.GetString("tBNazevSouboru.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// wizardPage2
			// 
			resources.ApplyResources(this.wizardPage2, "wizardPage2");
			this.wizardPage2.Controls.Add(this.btnSaveXML);
			this.wizardPage2.Controls.Add(this.richTextBox1);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			// 
			// btnSaveXML
			// 
			resources.ApplyResources(this.btnSaveXML, "btnSaveXML");
			this.btnSaveXML.Name = "btnSaveXML";
			this.helpProvider.SetShowHelp(this.btnSaveXML, ((bool)(resources.GetObject("btnSaveXML.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.btnSaveXML, resources.GetString("btnSaveXML.ToolTipTitle"));
			this.btnSaveXML.UseVisualStyleBackColor = true;
			this.btnSaveXML.Click += new System.EventHandler(this.btnSaveXML_Click);
			// 
			// richTextBox1
			// 
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.Name = "richTextBox1";
			this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
			// 
			// ExportFISDOC
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ExportFISDOC";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.wizardPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Opening the wizard asks for the target file at once, then loads the invoice list.
		/// </summary>
		private void wizardControl1_Load(object sender, System.EventArgs e)
		{
#pragma warning disable 219
			IDesignerHost h = (IDesignerHost)this.GetService(typeof(IDesignerHost));
#pragma warning restore 219
			// Called with null arguments; button1_Click does not use them.
			button1_Click(null, null);
			// Runs after the path dialog whether it was accepted or cancelled. On cancel the path
			// box stays empty, and Finish then refuses to export.
			NActiData();
		}

		/// <summary>
		/// Asks for the target ISDOC path and, on OK, copies it into both path text boxes. It uses
		/// the same drive check as ucAutoLookSoubor_ButtonClick but leaves the Finish button state
		/// unchanged.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Collects the root names of local fixed drives, such as "C:\", which the PELDARIATS
			// check compares against the chosen path.
			DriveInfo [] s = DriveInfo.GetDrives();
			ArrayList zoznamZak = new ArrayList();
			foreach (DriveInfo d in s)
			{
				if (d.DriveType == System.IO.DriveType.Fixed)
				{
					zoznamZak.Add(d.ToString());
				}
			}
			// Local result of the dialog; it hides the field of the same name inside this method.
			DialogResult vysledok;
			saveXml = new SaveFileDialog();
			saveXml.InitialDirectory = "s://";
			saveXml.Filter = "ISDOC files (*.ISDOC)|*.ISDOC";
			saveXml.FilterIndex = 1;
			// Makes the dialog restore the process's current directory after it closes, so later
			// relative paths are not affected by where the user browsed.
			saveXml.RestoreDirectory = true;
			vysledok = saveXml.ShowDialog();
			if (ModulASPESpravce.PELDARIATS)
			{

				bool rozsirenie = false;
				// Repeats until a path passes the drive check or the user cancels, since cancel
				// leaves vysledok not OK.
				while (rozsirenie == false && vysledok == DialogResult.OK)
				{
					rozsirenie = true;
					foreach (object d in zoznamZak)
					{
						// StartsWith here is case-sensitive, so the path must begin with the drive
						// name exactly as DriveInfo spells it, for example "C:\". A UNC path such
						// as "\\server\share" never matches any drive and is accepted.
						if (saveXml.FileName.StartsWith(d.ToString()))
						{
							MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
							rozsirenie = false;
							break;
						}
					}
					if (rozsirenie == false)
					{
						vysledok = saveXml.ShowDialog();
					}

				}
			}
			// Only an accepted dialog updates the boxes; cancelling keeps whatever path was there
			// before.
			if(vysledok == DialogResult.OK)
			{
				tBNazevSouboru.Text = saveXml.FileName;
				ucAutoLookSoubor.AspeTextBox.Text = saveXml.FileName;
			}
			

		}





		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			// This wizard has only pages 0 and 1, so index 2 is never reached from its own pages.
			if (wizardControl1.SelectedIndex == 2)
			{
				this.Close();
				return;

			}

			// Only an empty string is rejected here; a path of spaces passes and is trimmed to
			// empty by Export before the writer opens it.
			if (this.ucAutoLookSoubor.AspeTextBox.Text.Equals(String.Empty))
			{
				MessageBox.Show(StringResource.GetString("strNeniZadanaCestaExportu"), StringResource.GetString("strASPE"));
				return;
			}
			// The form closes whether or not the export succeeds; on failure the messages shown
			// come from Export.
			if (Export())
			{
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strExportProbehlUspesne"),StringResource.GetString("strASPE") );
				this.Close();
				return;
			}
			else
			{
				this.Close();
				return;
			}


		}





		/// <summary>
		/// Builds the text for the second wizard page: the localised header with vysledok, followed
		/// by one block per detail entry. The whole text is then put into richTextBox1.
		/// </summary>
		void VytvorReport()
		{
			// strImportLog is used as a format string whose {0} receives vysledok; with vysledok
			// null, the placeholder becomes empty.
			string importLog = string.Format(StringResource.GetString("strImportLog"),vysledok);

			if (detail != null)
			{
				// Each pass rebuilds the whole text with string.Format, adding the severity label,
				// id, time, level and message of one entry.
				for (int i = 0; i < detail.Count; i++)
				{
					string[] det = (string[])detail[i];
					importLog = string.Format("{0}{1}\t id='{2}'\t čas= '{3}'\t level = '{4}': \n\t{5}\n\n", importLog, spracujInfo(det[2]), det[0], det[1], det[3], det[4]);
				}

			} //end if  (detail!=null)

			// Replaces any earlier report, so selecting page two again rebuilds the text from the
			// current detail list.
			richTextBox1.Text = importLog;

		}

		/// <summary>
		/// Maps the lowercase severities "info", "warning" and "error" to localised labels; any
		/// other text is returned unchanged. For example, "Error" with a capital letter comes back
		/// as "Error".
		/// </summary>
		private string spracujInfo(string str)
		{
			string vystup = "";
			switch (str)
			{
				case "info":
					vystup = StringResource.GetString("strInformace");
					break;
				case "warning":
					vystup = StringResource.GetString("strWarning");
					break;
				case "error":
					vystup = StringResource.GetString("strError");
					break;
				default:
					vystup = str;
					break;
			}
			return vystup;

		}

		/// <summary>
		/// Zabalí soubor, nechá jej na serveru transformovat a výsledek rozbalí zpět do souboru
		/// </summary>
		private bool TransformujSoubor(string NazevSouboru)
		{

			string vysledek = string.Empty;
			// Receives the zipped bytes that are sent to the server, either the file itself when
			// it is already a zip or a zip made from it.
			byte[] obsah = null;
			// Set once obsah is filled on either branch; the server call runs only when this is
			// true.
			bool r = false;
			try
			{
				// FileShare.None keeps other processes from opening the file while it is read and
				// zipped.
				using (FileStream fs = new FileStream(NazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					FileInfo FSInfo = new FileInfo(NazevSouboru);

					//test je-li spis zazipovany a pokud ano tak rovnou ho odzipuje
					if (TestZip(fs))
					{
						// Sized to the whole file length because an already zipped file is sent
						// exactly as it is.
						obsah = new byte[FSInfo.Length];

						fs.Seek(0, SeekOrigin.Begin);
						fs.Read(obsah, 0, obsah.Length);
						// The stream is closed here and again by the using block; the second close
						// does nothing.
						fs.Close();
						r = true;
					}
					else//normalni postup, spis zazipuji
					{
						// The file content is wrapped as a single zip entry named "tmpXML.xml".
						using (MemoryStream tmpMemoryStream = zazipuj(fs, "tmpXML"))
						{
							obsah = new byte[tmpMemoryStream.Length];

							// zazipuj leaves the stream at its end, so it is rewound before the
							// bytes are copied out.
							tmpMemoryStream.Seek(0, SeekOrigin.Begin);
							tmpMemoryStream.Read(obsah, 0, obsah.Length);

							fs.Close();
							tmpMemoryStream.Close();
							r = true;
						}
					}

				}

				// Receives the server's check messages through the out parameter; it stays empty
				// when the server call is skipped.
				string vystup = string.Empty;
				if (r && obsah != null)
				{
					// The server receives the zipped bytes and returns zipped output; vystup
					// carries the server's check messages, and an empty vystup is treated as a
					// passed check.
					byte[] vysledekFile = this.varianta.ExportVratZabalenaData(obsah, ucAutoLookSoubor.AspeTextBox.Text, TypExportu.EMBEDDED_FILE, Transformace.RCSorter_v_6_2_zip, out vystup);

					// A null or empty reply leaves the original file untouched on disk, and only
					// the message below is shown.
					if (vysledekFile != null && vysledekFile.Length > 0)
					{
						//nahraje si transformovany spis do docasnyho souboru a nasledne jej odzazipuje do cile
						File.Delete(NazevSouboru);
						// The reply is wrapped without copying so odzipuj can read it as a zip.
						MemoryStream tmpMemoryStream = new MemoryStream(vysledekFile);
						// Recreates the file under the same name, so the transformed content
						// replaces the exported XML.
						FileStream fsTemp = File.Create(NazevSouboru);
						// Only the first entry of the returned archive is written out; any further
						// entries are ignored.
						odzipuj(tmpMemoryStream, fsTemp);
						// Closed after odzipuj finishes, since odzipuj only writes and does not
						// own this stream.
						fsTemp.Close();
						tmpMemoryStream.Close();
					}
				}

				// Messages are shown only when no exception occurred; the check text comes from
				// the server, not from local validation.
				if (string.IsNullOrEmpty(vystup))
				{
					string vysl = Environment.NewLine + StringResource.GetString("strExportKontrolaOK");
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strExportProbehlUspesne") + vysl, StringResource.GetString("strASPE"));
				}
				else
				{
					string vysl = Environment.NewLine + Environment.NewLine + vystup;
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strExportKontrolaErr") + vysl, StringResource.GetString("strASPE"));
				}
			}
			catch
			{
				// Any failure (a missing file, a server error or a bad archive) returns false
				// without a message to the user.
				return false;
			}
			// True means no exception was thrown, even when the server returned no data and the
			// file was left unchanged.
			return true;
		}

		/// <summary>
		/// komprimuje docasny soubor
		/// </summary>
		/// <param name="ms1"></param>
		/// <param name="nazev"></param>
		/// <returns></returns>
		private MemoryStream zazipuj(Stream ms1, string nazev)
		{

			string navratovyNazev = "file1.xml";
			// This condition is true for every value of nazev, so the entry name is always nazev +
			// ".xml"; a null nazev gives ".xml".
			if (nazev != null || nazev != "")
			{
				navratovyNazev = nazev + ".xml";
			}

			// Copy buffer size. After the first read, the variable holds the byte count of the
			// last read.
			int size = 2048;
			byte[] data = new byte[size];
			// Rewinds the input so the whole file is zipped even after TestZip or another reader
			// has moved the position.
			ms1.Seek(0, SeekOrigin.Begin);

			// The caller owns this stream and must close it; TransformujSoubor does so through its
			// using block.
			MemoryStream ms2 = new MemoryStream();
			// The zip stream is finished but never closed, because closing it would, by the
			// library default, also close ms2 before the caller reads it.
			ZipOutputStream s = new ZipOutputStream((Stream)ms2);
			// Each call produces an archive with exactly one entry, named from nazev.
			ZipEntry entry = new ZipEntry(navratovyNazev);
			s.PutNextEntry(entry);
			s.SetLevel(5);

			while (true)
			{
				// Copies blocks of up to 2048 bytes until Read returns 0 at the end of the input.
				// For example, a 5000-byte file is written as 2048, 2048 and 904.
				size = ms1.Read(data, 0, data.Length);
				if (size > 0)
				{
					s.Write(data, 0, size);
				}
				else
				{
					break;
				}
			}

			// Finish writes the zip directory but leaves ms2 open; ms2 is positioned at its end,
			// so the caller must seek to 0 before reading.
			s.Finish();

			return ms2;
		}

		/// <summary>
		/// Checks whether the open file is already a zip by reading its first five bytes, and
		/// leaves the stream at position 0 for the caller.
		/// </summary>
		bool TestZip(FileStream fs)
		{

			bool r = false;
			// Five bytes are read: the four-byte local header signature plus the byte that follows
			// it.
			byte[] obsah = new byte[5];
			fs.Seek(0, SeekOrigin.Begin);
			// A file shorter than five bytes gives a count below 5 and is treated as not zipped.
			// This local count hides the field of the same name.
			int pocet = fs.Read(obsah, 0, 5);
			// A ZIP local file header starts with the bytes 'P','K',3,4; the fifth byte is also
			// checked, so a ZIP whose fifth byte differs is zipped again instead of sent as is.
			if (pocet == 5 && obsah[0] == (int)'P' && obsah[1] == (int)'K' && obsah[2] == 3 && obsah[3] == 4 && obsah[4] == 0x14)
			{
				r = true;
			}
			// The stream is rewound on both paths, so the caller can read or zip the file from the
			// start.
			fs.Seek(0, SeekOrigin.Begin);

			return r;
		}

		/// <summary>
		/// Copies the first zip entry of ms1 into ms2 in 2048-byte blocks; ms1 is rewound first.
		/// Disposing the ZipInputStream also closes ms1.
		/// </summary>
		private bool odzipuj(Stream ms1, Stream ms2)
		{

			// The ZipInputStream reads from the current position, so the archive must be rewound
			// before the entry header is parsed.
			ms1.Seek(0, SeekOrigin.Begin);
			using (ZipInputStream s = new ZipInputStream(ms1))
			{
				int size = 2048;
				byte[] data = new byte[2048];

				// Moves to the first entry; its metadata is ignored, and only its data is copied.
				s.GetNextEntry();
				while (true)
				{
					size = s.Read(data, 0, data.Length);
					if (size > 0)
					{
						ms2.Write(data, 0, size);
					}
					else
					{
						break;
					}
				}
				// Returns true whenever no exception was thrown; a read failure propagates to the
				// caller instead.
				return true;
			}

		}


		/// <summary>
		/// Collects the ticked invoice codes, loads their data from the server, stops with a
		/// message on missing required fields, makes duplicate numbers unique and writes the ISDOC
		/// file. Returns true only when the file was written.
		/// </summary>
		private bool Export()
		{

			// Becomes false when nothing is ticked or any invoice fails the required-field check;
			// in both cases no file is written.
			bool bezChyby = true;
			// The filter list is passed to the server empty; only the code list carries the
			// selection.
			ArrayList zoznamId = new ArrayList(c1FlexGrid1.Rows.Count);
			ArrayList zoznamFiltr = new ArrayList(c1FlexGrid1.Rows.Count);



			// Row 0 of the grid is the header, so data rows start at 1; only cells holding a real
			// bool true count as ticked.
			for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
			{

				// Cells that are DBNull or hold a non-bool value are skipped instead of converted.
				if (c1FlexGrid1[i, "vyber"] is bool)
				{
					if ((bool)c1FlexGrid1[i, "vyber"])
					{
						// The kod cell value is passed to the server as stored, without converting
						// it to int.
						zoznamId.Add(c1FlexGrid1[i, "kod"]);
					}
				}
			}
			if (zoznamId.Count > 0)
			{
				// The returned set must contain a "faktury" table with the columns that the checks
				// and writers below read.
				ds = modulRealizace.VratDataProExportF8(varianta, zoznamId, zoznamFiltr, false);

				// Trimmed invoice numbers already used in this export. Each number goes in once,
				// after any renaming.
				ArrayList ArFaktury = new ArrayList();
				ArrayList ArPolozky = new ArrayList();

				// Counter appended to duplicate numbers. It only grows during one Export call, so
				// every suffix is new.
				int indexPom = 0;
				// When the client firm is a supplier and the export is not joint, every invoice
				// gets supplier code -100; ExportDodavatele then builds a partner row with that
				// code from the top organisational unit.
				foreach (DataRow dr in ds.Tables["faktury"].Rows)
				{
					if (ModulASPESpravce.TypFirmy == TYP_FIRMY.DODAVATEL && sdruzeni == false)
					{
						dr["k_dodavatel"] = -100;
					}

				}
				// AcceptChanges clears the row state, so these in-memory overrides are not seen as
				// edits to be saved.
				ds.AcceptChanges();

				// Runs after the supplier override, so the -100 code already counts as a set
				// supplier in the null check.
				foreach (DataRow r in ds.Tables["faktury"].Rows)
				{
					// An invoice missing a supplier, investor or any of the three dates blocks the
					// whole export; the loop still goes on so every bad invoice shows its own
					// message.
					if (r["k_dodavatel"] == System.DBNull.Value ||
						 r["k_investor"] == System.DBNull.Value ||
						 r["vystaveni"] == System.DBNull.Value ||
						 r["zdan_obd"] == System.DBNull.Value ||
						 r["splatnost"] == System.DBNull.Value)
					{
						MessageBox.Show("Zkontrolujte správnost vyplnění: \n- dodavatel \n- investor \n- datum vystavení \n- datum zdanitelného plnění \n- datum splatnosti. \nExport není možný.");
						bezChyby = false;
					}
					else
					{

						// Duplicate invoice numbers are made unique before writing. A number of
						// exactly 15 characters is replaced by "F_" plus a counter; any other gets
						// the counter appended. Example: two invoices "FA1" give "FA1" and "FA10".
						if (ArFaktury.Contains(r["znacka"].ToString().Trim()))
						{
							// Repeats until the changed number is unused. For example, if "F_0" is
							// also taken, the next pass appends the counter instead and gives
							// "F_01".
							while (ArFaktury.Contains(r["znacka"].ToString().Trim()))
							{
								// A number of exactly 15 characters is replaced rather than
								// extended, so the new value does not get any longer.
								if (r["znacka"].ToString().Trim().Length == 15)
								{
									r["znacka"] = "F_" + indexPom.ToString().Trim();
									// The counter is shared across all invoices of this export, so
									// suffixes never repeat within one run.
									indexPom++;
								}
								else
								{
									r["znacka"] = r["znacka"].ToString().Trim() + indexPom.ToString().Trim();
									indexPom++;
								}
							}
							// The new number is recorded so later invoices with the same original
							// number also get a new one.
							ArFaktury.Add(r["znacka"].ToString().Trim());
						}
						else
						{
							ArFaktury.Add(r["znacka"].ToString().Trim());
						}
					}

				}


				indexPom = 0;
				// With any invalid invoice, nothing is written, and a file left at the path by an
				// earlier export stays as it was.
				if (bezChyby)
				{
					// The writer overwrites any existing file at the chosen path. Nothing disposes
					// it if ExporTFA throws, so the file can stay open and incomplete.
					file = ucAutoLookSoubor.AspeTextBox.Text.Trim();
					// An Encoding.UTF8 writer puts a UTF-8 byte order mark at the start of the
					// file, and the declaration names utf-8 as the encoding.
					xmlWriter = new XmlTextWriter(file, System.Text.Encoding.UTF8);
					xmlWriter.Formatting = Formatting.Indented;

					// Writes the XML declaration before the root. The writer only allows it as the
					// first output.
					xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("Invoice");
					// The namespace is written as an attribute, so it is declared on the root, and
					// child elements written without a prefix inherit it.
					xmlWriter.WriteAttributeString("xmlns", "http://isdoc.cz/namespace/2013");
					// The document version attribute is fixed and does not depend on the invoice
					// data.
					xmlWriter.WriteAttributeString("version", "6.0.1");
					// Writes the children of the Invoice root; it reads ds and dsPartnery and sets
					// drDodavatel along the way.
					ExporTFA(xmlWriter);
					xmlWriter.WriteEndElement();

					xmlWriter.Flush();
					xmlWriter.Close();


				}

			}
			else
			{
				// Shown when no row is ticked; the server is not called in that case.
				MessageBox.Show(StringResource.GetString("strNejsouFakturyProExport"), StringResource.GetString("strASPE"));

				bezChyby = false;
			}
			// FinishClick closes the form whatever this returns; true only adds the success
			// message.
			return bezChyby;



		}


		/// <summary>
		/// Formats a date value as yyyy-MM-dd for ISDOC elements; null and DBNull give an empty
		/// string.
		/// </summary>
		private string StringToDatum(object datum)
		{
			// Convert.ToDateTime reads a string value with the current culture, so a text date
			// must match the user's culture or it throws.
			if (datum != null && datum != System.DBNull.Value)
			{
				// Dates are written as yyyy-MM-dd with zero padding. Example: 5 March 2024 gives
				// "2024-03-05". Null or DBNull gives an empty string.
				return Convert.ToDateTime(datum).Year.ToString().PadLeft(4, '0') + "-" + Convert.ToDateTime(datum).Month.ToString().PadLeft(2, '0') + "-" + (Convert.ToDateTime(datum).Day.ToString().PadLeft(2, '0'));
			}
			return string.Empty;
		}



		/// <summary>
		/// Writes the ISDOC body for each row of the "faktury" table in a fixed element order.
		/// Supplier parties are written before PaymentMeans so ExportPlatby can read drDodavatel,
		/// and the partner list is reloaded first. Convert.ToBoolean on a null zalohova_f throws,
		/// so the server must fill that column.
		/// </summary>
		private void ExporTFA(XmlTextWriter xmlWriter)
		{
			// Reloaded on every export, so a -100 supplier row added by an earlier run is dropped
			// and rebuilt if needed.
			dsPartnery = SpolecneFunkce.VratPartneri(varianta);
			// Each selected invoice writes its elements straight into the single Invoice root;
			// with more than one row the file would repeat the same elements. The grid handler
			// allows only one tick.
			foreach (DataRow dr in ds.Tables["faktury"].Rows)
			{
				// An advance invoice is written as document type 4, any other invoice as type 1.
				if (Convert.ToBoolean(dr["zalohova_f"]))
					xmlWriter.WriteElementString("DocumentType", "4");
				else
					xmlWriter.WriteElementString("DocumentType", "1");
				// The number may have been changed by the duplicate handling in Export, so it can
				// differ from the value stored on the server.
				xmlWriter.WriteElementString("ID", dr["znacka"].ToString());
				// A fresh GUID is made on every export, so exporting the same invoice twice gives
				// two different UUIDs.
				xmlWriter.WriteElementString("UUID", Guid.NewGuid().ToString());
				// Export has already rejected invoices without vystaveni, zdan_obd or splatnost,
				// so these dates are never written empty.
				xmlWriter.WriteElementString("IssueDate",StringToDatum(dr["vystaveni"]));

				xmlWriter.WriteElementString("TaxPointDate", StringToDatum(dr["zdan_obd"]));

				// Every exported invoice is marked as VAT applicable, whatever the partner's VAT
				// status.
				xmlWriter.WriteElementString("VATApplicable", "true");

				// Written as an empty element, not left out.
				xmlWriter.WriteElementString("ElectronicPossibilityAgreementReference", "");

				//LocalCurrencyCode
				DataSet ds2 = varianta.ProvedPrikazVracejiciData("select top 1  znacka from g_param inner join c_meny on k_mena = c_meny.kod");
				// The local currency code is fixed; it does not depend on the currency stored in
				// the database.
				xmlWriter.WriteElementString("LocalCurrencyCode", "CZK");

				// Both exchange rates are fixed at 1 because amounts are written in the local
				// currency.
				xmlWriter.WriteElementString("CurrRate", "1");
				xmlWriter.WriteElementString("RefCurrRate", "1");

				// The element is always written; the check inside only decides whether a Party
				// goes in it, and Export has already required a supplier.
				xmlWriter.WriteStartElement("AccountingSupplierParty");
				if (dr["k_dodavatel"] != System.DBNull.Value)
					ExportDodavatele(xmlWriter, dr);
				xmlWriter.WriteEndElement();

				// Uses the partner list without adding a -100 row itself; it relies on
				// ExportDodavatele having added that row just before.
				xmlWriter.WriteStartElement("SellerSupplierParty");
				if (dr["k_dodavatel"] != System.DBNull.Value)
					ExportDodavateleAdresa(xmlWriter, dr);
				xmlWriter.WriteEndElement();

				// The customer party is the investor, looked up by k_investor in the same partner
				// list.
				xmlWriter.WriteStartElement("AccountingCustomerParty");
				if (dr["k_investor"] != System.DBNull.Value)
					ExportInvestor(xmlWriter, dr);
				xmlWriter.WriteEndElement();

				// Writes the same investor fields again under the buyer element.
				xmlWriter.WriteStartElement("BuyerCustomerParty");
				if (dr["k_investor"] != System.DBNull.Value)
					ExportInvestorAdresa(xmlWriter, dr);
				xmlWriter.WriteEndElement();

				// Written even when no partner matches; the element is then empty.
				xmlWriter.WriteStartElement("Delivery");
				ExportMistaDodani(xmlWriter, dr);
				xmlWriter.WriteEndElement();

				// Gives each VAT rate one line, with the rate number as the line ID, in the order
				// 3, 2, 1.
				xmlWriter.WriteStartElement("InvoiceLines");
				// Rate lines are written in order 3, 2, 1, and always all three, even when a
				// rate's base and tax are zero.
				ExportujSazbyJakoPolozky(xmlWriter, dr, 3);
				ExportujSazbyJakoPolozky(xmlWriter, dr, 2);
				ExportujSazbyJakoPolozky(xmlWriter, dr, 1);
				xmlWriter.WriteEndElement();

				// Subtotals come in the same 3, 2, 1 order as the lines, followed by one overall
				// TaxAmount.
				xmlWriter.WriteStartElement("TaxTotal");
				ExportujSazby(xmlWriter, dr, 3);
				ExportujSazby(xmlWriter, dr, 2);
				ExportujSazby(xmlWriter, dr, 1);
				
				// The total tax is the sum of the three rate taxes minus the advance tax. Example:
				// dph1 21, dph2 0, dph3 15, dph_zaloha 10 gives 26.
				xmlWriter.WriteElementString("TaxAmount", (GlobalObj.VratJakoDecimalIDBnull(dr["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(dr["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(dr["dph3"]) - GlobalObj.VratJakoDecimalIDBnull(dr["dph_zaloha"])).ToString().Replace(',', '.'));

				// Closes TaxTotal after the overall amount, so the subtotals and total share one
				// parent.
				xmlWriter.WriteEndElement();

				// Invoice totals come after the taxes, as the order of elements in the file is
				// fixed here.
				xmlWriter.WriteStartElement("LegalMonetaryTotal");
				ExportCelkem(xmlWriter, dr);
				xmlWriter.WriteEndElement();

				// Must follow AccountingSupplierParty because ExportPlatby reads the supplier row
				// that ExportDodavatele stored.
				xmlWriter.WriteStartElement("PaymentMeans");
				ExportPlatby(xmlWriter, dr);
				xmlWriter.WriteEndElement();
				
			}



		}



		/// <summary>
		/// Writes the invoice totals from the three bases and taxes, the advance already claimed
		/// and the remaining amount, each as decimal text with a dot.
		/// </summary>
		private void ExportCelkem(XmlTextWriter xmlWriter, DataRow drFA)
		{
			// All amounts use decimal.ToString with the current culture, and a comma is then
			// swapped for a dot so the XML gets a dot decimal separator. A culture that uses a
			// space or dot as thousands separator would still leak it.
			decimal zaklad = GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]);
			// Example: bases 100, 0, 50 and taxes 21, 0, 7.5 give zaklad 150, celkemDPH 28.5 and
			// celkem 178.5.
			decimal celkem = zaklad + GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"]);
			decimal celkemDPH = GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"]);


			xmlWriter.WriteElementString("TaxExclusiveAmount", zaklad.ToString().Replace(',', '.'));
			xmlWriter.WriteElementString("TaxInclusiveAmount", celkem.ToString().Replace(',', '.'));
			// The tax-exclusive advance is the zaloha column; a null value is read as 0 by the
			// helper.
			xmlWriter.WriteElementString("AlreadyClaimedTaxExclusiveAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]).ToString().Replace(',', '.'));
			// The tax-inclusive advance adds the advance tax. For example, zaloha 100 and
			// dph_zaloha 21 give 121.
			xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
			// The differences subtract the advance from the invoice totals. Example: zaklad 150
			// with zaloha 100 gives 50; celkem 178.5 with zaloha 100 and dph_zaloha 21 gives 57.5.
			xmlWriter.WriteElementString("DifferenceTaxExclusiveAmount", (zaklad - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"])).ToString().Replace(',', '.'));
			xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (celkem - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
			// Rounding and paid deposits are fixed at 0; the advance is reported only through the
			// AlreadyClaimed elements.
			xmlWriter.WriteElementString("PayableRoundingAmount", "0"); 
			xmlWriter.WriteElementString("PaidDepositsAmount", "0");
			// The payable amount is the stored zbyva value as text, not a value computed from the
			// totals above, so it may differ from DifferenceTaxInclusiveAmount.
			xmlWriter.WriteElementString("PayableAmount", drFA["zbyva"].ToString().Replace(',', '.'));
		}

		/// <summary>
		/// Writes one Payment with the remaining amount, the due date, the supplier's bank details
		/// when known, and the payment symbols.
		/// </summary>
		private void ExportPlatby(XmlTextWriter xmlWriter, DataRow drFA)
		{
			xmlWriter.WriteStartElement("Payment");

			// A null zbyva gives an empty element here, since it is not read through the decimal
			// helper.
			xmlWriter.WriteElementString("PaidAmount", drFA["zbyva"].ToString().Replace(',', '.'));
			// The payment means code is fixed and does not depend on the invoice.
			xmlWriter.WriteElementString("PaymentMeansCode", "42");

			xmlWriter.WriteStartElement("Details");
			// splatnost is guaranteed set by the check in Export, so the due date is never empty.
			xmlWriter.WriteElementString("PaymentDueDate", StringToDatum(drFA["splatnost"]));
			// drDodavatel is set by ExportDodavatele, which runs earlier for the same invoice;
			// with no matching supplier it keeps the previous invoice's row, or stays null on the
			// first one and bank details are left out.
			if (drDodavatel != null)
			{
				xmlWriter.WriteElementString("ID", drDodavatel["znacka_uctu"].ToString().TrimEnd());
				xmlWriter.WriteElementString("BankCode",drDodavatel["kod_banky"].ToString().TrimEnd());
				xmlWriter.WriteElementString("Name",drDodavatel["nazev_banky"].ToString().TrimEnd());
				xmlWriter.WriteElementString("IBAN",drDodavatel["iban"].ToString().TrimEnd());
				xmlWriter.WriteElementString("BIC", drDodavatel["bic_swift"].ToString().TrimEnd());
			}

			// TrimEnd removes trailing spaces from the symbols; a null column gives an empty
			// element.
			xmlWriter.WriteElementString("VariableSymbol", drFA["var_symbol"].ToString().TrimEnd());
			xmlWriter.WriteElementString("ConstantSymbol", drFA["KS"].ToString().TrimEnd());
			xmlWriter.WriteElementString("SpecificSymbol", drFA["SS"].ToString().TrimEnd());
			
			xmlWriter.WriteEndElement();

			xmlWriter.WriteEndElement();
		}
		/// <summary>
		/// Writes one InvoiceLine per VAT rate with quantity 1, so the unit price equals the line
		/// base. The ID is the rate number 1 to 3.
		/// </summary>
		private void ExportujSazbyJakoPolozky(XmlTextWriter xmlWriter, DataRow drFA, int sazba)
		{
			// Each call writes exactly one InvoiceLine; a sazba outside 1 to 3 gives a line with
			// only ID and InvoicedQuantity.
			xmlWriter.WriteStartElement("InvoiceLine");

			// The rate number doubles as the line ID, so the lines carry IDs 3, 2 and 1 in the
			// order ExporTFA calls this.
			xmlWriter.WriteElementString("ID", sazba.ToString());
			// Written as "1" because the integer 1 has no decimal part in any culture.
			xmlWriter.WriteElementString("InvoicedQuantity", 1.ToString());

			// Example: zaklad1 100 and dph1 21 give LineExtensionAmount 100,
			// LineExtensionAmountTaxInclusive 121, LineExtensionTaxAmount 21, UnitPrice 100 and
			// UnitPriceTaxInclusive 121.
			if (sazba == 1)
			{
				xmlWriter.WriteElementString("LineExtensionAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]).ToString().Replace(',','.'));
				xmlWriter.WriteElementString("LineExtensionAmountTaxInclusive", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"])).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("LineExtensionTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]).ToString().Replace(',', '.'));

				xmlWriter.WriteElementString("UnitPrice", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("UnitPriceTaxInclusive", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"])).ToString().Replace(',', '.'));

				xmlWriter.WriteStartElement("ClassifiedTaxCategory");
				// The rate percentage comes from sazba1 on the invoice row; a null value is
				// written as 0.
				xmlWriter.WriteElementString("Percent", GlobalObj.VratJakoDecimalIDBnull(drFA["sazba1"]).ToString().Replace(',', '.'));
				// The VAT calculation method is fixed at "0" for every line.
				xmlWriter.WriteElementString("VATCalculationMethod", "0");
				xmlWriter.WriteEndElement();
			}

			// Same layout as rate 1, using the zaklad2, dph2 and sazba2 columns.
			if (sazba == 2)
			{
				xmlWriter.WriteElementString("LineExtensionAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("LineExtensionAmountTaxInclusive", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"])).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("LineExtensionTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"]).ToString().Replace(',', '.'));

				xmlWriter.WriteElementString("UnitPrice", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("UnitPriceTaxInclusive", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"])).ToString().Replace(',', '.'));

				xmlWriter.WriteStartElement("ClassifiedTaxCategory");
				xmlWriter.WriteElementString("Percent", GlobalObj.VratJakoDecimalIDBnull(drFA["sazba2"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("VATCalculationMethod", "0");
				xmlWriter.WriteEndElement();
			}

			// Same layout as rate 1, using the zaklad3, dph3 and sazba3 columns.
			if (sazba == 3)
			{
				xmlWriter.WriteElementString("LineExtensionAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("LineExtensionAmountTaxInclusive", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"])).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("LineExtensionTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"]).ToString().Replace(',', '.'));

				xmlWriter.WriteElementString("UnitPrice", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("UnitPriceTaxInclusive", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"])).ToString().Replace(',', '.'));

				xmlWriter.WriteStartElement("ClassifiedTaxCategory");
				xmlWriter.WriteElementString("Percent", GlobalObj.VratJakoDecimalIDBnull(drFA["sazba3"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("VATCalculationMethod", "0");
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes the tax subtotal for one rate. The advance is applied only to the rate where
		/// typ_sazby_zaloha minus 1 equals sazba; the other rates report zero already claimed.
		/// </summary>
		private void ExportujSazby(XmlTextWriter xmlWriter, DataRow drFA, int sazba)
		{

			// One TaxSubTotal per call, always written, even for a rate whose base and tax are
			// zero.
			xmlWriter.WriteStartElement("TaxSubTotal");

			if (sazba == 1)
			{
				// Example with the advance on this rate: zaklad1 100, dph1 21, zaloha 40,
				// dph_zaloha 8.4 give AlreadyClaimedTaxInclusiveAmount 48.4,
				// DifferenceTaxableAmount 60, DifferenceTaxAmount 12.6 and
				// DifferenceTaxInclusiveAmount 72.6.
				xmlWriter.WriteElementString("TaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("TaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]).ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("TaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"])).ToString().Replace(',', '.'));

				// typ_sazby_zaloha is offset by one against the rate number. Example:
				// typ_sazby_zaloha 2 attaches the advance to rate 1; 0 or null (read as 0)
				// attaches it to no rate.
				if (sazba == GlobalObj.VratJakoIntIDBnull(drFA["typ_sazby_zaloha"])-1)
				{
					xmlWriter.WriteElementString("AlreadyClaimedTaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxableAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
				}
				else
				{
					// Without the advance, the differences equal the full rate amounts, for
					// example 100, 21 and 121.
					xmlWriter.WriteElementString("AlreadyClaimedTaxableAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph1"])).ToString().Replace(',', '.'));
				}

				// The rate percentage closes each subtotal, after the amounts.
				xmlWriter.WriteStartElement("TaxCategory");
				xmlWriter.WriteElementString("Percent", GlobalObj.VratJakoDecimalIDBnull(drFA["sazba1"]).ToString().Replace(',', '.'));
				xmlWriter.WriteEndElement();
			}

			// Rate 2 follows the same advance rule; typ_sazby_zaloha 3 places the advance here.
			if (sazba == 2)
			{
				// Rates 2 and 3 write TaxableAmount and TaxAmount from the raw column text, while
				// rate 1 goes through VratJakoDecimalIDBnull, so a null here gives an empty
				// element instead of 0.
				xmlWriter.WriteElementString("TaxableAmount", drFA["zaklad2"].ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("TaxAmount", drFA["dph2"].ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("TaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"])).ToString().Replace(',', '.'));

				// Matches when typ_sazby_zaloha is 3. The advance amounts are then subtracted from
				// zaklad2 and dph2.
				if (sazba == GlobalObj.VratJakoIntIDBnull(drFA["typ_sazby_zaloha"]) - 1)
				{
					xmlWriter.WriteElementString("AlreadyClaimedTaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxableAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
				}
				else
				{
					xmlWriter.WriteElementString("AlreadyClaimedTaxableAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph2"])).ToString().Replace(',', '.'));
				}

				xmlWriter.WriteStartElement("TaxCategory");
				xmlWriter.WriteElementString("Percent", GlobalObj.VratJakoDecimalIDBnull(drFA["sazba2"]).ToString().Replace(',', '.'));
				xmlWriter.WriteEndElement();
			}

			// Rate 3 follows the same advance rule; typ_sazby_zaloha 4 places the advance here.
			if (sazba == 3)
			{
				xmlWriter.WriteElementString("TaxableAmount", drFA["zaklad3"].ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("TaxAmount", drFA["dph3"].ToString().Replace(',', '.'));
				xmlWriter.WriteElementString("TaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"])).ToString().Replace(',', '.'));

				// Matches when typ_sazby_zaloha is 4. Any other value writes zero already claimed
				// for this rate.
				if (sazba == GlobalObj.VratJakoIntIDBnull(drFA["typ_sazby_zaloha"]) - 1)
				{
					xmlWriter.WriteElementString("AlreadyClaimedTaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxableAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"]) - GlobalObj.VratJakoDecimalIDBnull(drFA["dph_zaloha"])).ToString().Replace(',', '.'));
				}
				else
				{
					xmlWriter.WriteElementString("AlreadyClaimedTaxableAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("AlreadyClaimedTaxInclusiveAmount", (0).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxableAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxAmount", GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"]).ToString().Replace(',', '.'));
					xmlWriter.WriteElementString("DifferenceTaxInclusiveAmount", (GlobalObj.VratJakoDecimalIDBnull(drFA["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(drFA["dph3"])).ToString().Replace(',', '.'));
				}

				xmlWriter.WriteStartElement("TaxCategory");
				xmlWriter.WriteElementString("Percent", GlobalObj.VratJakoDecimalIDBnull(drFA["sazba3"]).ToString().Replace(',', '.'));
				xmlWriter.WriteEndElement();
			}
			// Closes TaxSubTotal, which was opened before the sazba checks, so it is closed for
			// every value of sazba.
			xmlWriter.WriteEndElement();
		}
		
		/// <summary>
		/// Fills Delivery from the investor's partner row. k_investor is already known to be set,
		/// because Export stops on a null investor.
		/// </summary>
		private void ExportMistaDodani(XmlTextWriter xmlWriter, DataRow drFA)
		{
			// The delivery party is the investor, looked up by code in the partner list; with no
			// match the Delivery element stays empty.
			foreach (DataRow row in dsPartnery.Tables[0].Select("kod = " + drFA["k_investor"].ToString()))
			{
				// One Party is written per matching partner row, so several rows with the same kod
				// would give several Party elements.
				xmlWriter.WriteStartElement("Party");

				xmlWriter.WriteStartElement("PartyIdentification");
				// Unlike the other party writers, these values are not trimmed, so trailing spaces
				// from the partner row stay in the XML.
				xmlWriter.WriteElementString("UserID", row["znacka"].ToString());
				// The catalog identification flag is fixed at "0" for every party.
				xmlWriter.WriteElementString("CatalogFirmIdentification", "0");
				xmlWriter.WriteElementString("ID", row["ico"].ToString());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyName");
				xmlWriter.WriteElementString("Name", row["nazev"].ToString());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PostalAddress");
				xmlWriter.WriteElementString("StreetName", row["ulice"].ToString());
				// Building numbers are always written empty; the street text carries the whole
				// street line.
				xmlWriter.WriteElementString("BuildingNumber", string.Empty);
				xmlWriter.WriteElementString("CityName", row["mesto"].ToString());
				xmlWriter.WriteElementString("PostalZone", row["psc"].ToString());
				xmlWriter.WriteStartElement("Country");
				// Country code and name are fixed for every party address.
				xmlWriter.WriteElementString("IdentificationCode", "CZ");
				xmlWriter.WriteElementString("Name", "Česká republika");
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				// The tax ID is taken from dic as is; TaxScheme is set from pl_dph as described
				// below.
				xmlWriter.WriteStartElement("PartyTaxScheme");
				xmlWriter.WriteElementString("CompanyID", row["dic"].ToString());
				string s = row["pl_dph"].ToString();
				// Only the text "1" in pl_dph marks a VAT payer; a bool column read as "True"
				// gives an empty TaxScheme.
				xmlWriter.WriteElementString("TaxScheme",  s == "1" ? "VAT" : "");
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("Contact");
				// The contact name is written empty; only telephone and e-mail come from the
				// partner row.
				xmlWriter.WriteElementString("Name", "");
				xmlWriter.WriteElementString("Telephone", row["telefon"].ToString());
				xmlWriter.WriteElementString("ElectronicMail",  row["e_mail"].ToString());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();


			}


		}

		/// <summary>
		/// Writes the investor under BuyerCustomerParty with the same fields as ExportInvestor:
		/// identification, name, address, tax scheme, register and contact.
		/// </summary>
		private void ExportInvestorAdresa(XmlTextWriter xmlWriter, DataRow drFA)
		{
			// The filter is built by concatenating the code text, so the investor code must be
			// numeric for the expression to parse.
			foreach (DataRow row in dsPartnery.Tables[0].Select("kod = " + drFA["k_investor"].ToString()))
			{
				xmlWriter.WriteStartElement("Party");

				xmlWriter.WriteStartElement("PartyIdentification");
				xmlWriter.WriteElementString("UserID", row["znacka"].ToString().TrimEnd());
				xmlWriter.WriteElementString("CatalogFirmIdentification", "0");
				xmlWriter.WriteElementString("ID", row["ico"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyName");
				xmlWriter.WriteElementString("Name", row["nazev"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PostalAddress");
				xmlWriter.WriteElementString("StreetName", row["ulice"].ToString().TrimEnd());
				xmlWriter.WriteElementString("BuildingNumber", string.Empty);
				xmlWriter.WriteElementString("CityName",  row["mesto"].ToString().TrimEnd());
				xmlWriter.WriteElementString("PostalZone",  row["psc"].ToString().TrimEnd());
				xmlWriter.WriteStartElement("Country");
				xmlWriter.WriteElementString("IdentificationCode", "CZ");
				xmlWriter.WriteElementString("Name", "Česká republika");
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyTaxScheme");
				xmlWriter.WriteElementString("CompanyID", row["dic"].ToString().TrimEnd());
				string s = row["pl_dph"].ToString();
				xmlWriter.WriteElementString("TaxScheme",  s == "1" ? "VAT" : "");
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("RegisterIdentification");
				// Only the register place comes from the partner row; the file reference is empty.
				xmlWriter.WriteElementString("RegisterKeptAt", row["registr1"].ToString().TrimEnd());
				xmlWriter.WriteElementString("RegisterFileRef", "");
				// The register date is always today, not a date stored for the partner.
				xmlWriter.WriteElementString("RegisterDate", StringToDatum(DateTime.Today));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("Contact");
				xmlWriter.WriteElementString("Name", "");
				xmlWriter.WriteElementString("Telephone", row["telefon"].ToString().TrimEnd());
				xmlWriter.WriteElementString("ElectronicMail",  row["e_mail"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();

			}


		}

		/// <summary>
		/// Writes the supplier under SellerSupplierParty with the same fields as ExportDodavatele.
		/// It neither builds the -100 row nor sets drDodavatel.
		/// </summary>
		private void ExportDodavateleAdresa(XmlTextWriter xmlWriter, DataRow drFA)
		{
			// Finds the -100 row only because ExportDodavatele added it to dsPartnery earlier for
			// the same invoice.
			foreach (DataRow row in dsPartnery.Tables[0].Select("kod = " + drFA["k_dodavatel"].ToString()))
			{
				xmlWriter.WriteStartElement("Party");

				xmlWriter.WriteStartElement("PartyIdentification");
				xmlWriter.WriteElementString("UserID", row["znacka"].ToString().TrimEnd());
				xmlWriter.WriteElementString("CatalogFirmIdentification", "0");
				xmlWriter.WriteElementString("ID", row["ico"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyName");
				xmlWriter.WriteElementString("Name", row["nazev"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PostalAddress");
				xmlWriter.WriteElementString("StreetName", row["ulice"].ToString().TrimEnd());
				xmlWriter.WriteElementString("BuildingNumber", string.Empty);
				xmlWriter.WriteElementString("CityName",  row["mesto"].ToString().TrimEnd());
				xmlWriter.WriteElementString("PostalZone", row["psc"].ToString().TrimEnd());
				xmlWriter.WriteStartElement("Country");
				xmlWriter.WriteElementString("IdentificationCode", "CZ");
				xmlWriter.WriteElementString("Name", "Česká republika");
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyTaxScheme");
				xmlWriter.WriteElementString("CompanyID",  row["dic"].ToString().TrimEnd());
			
				string s = row["pl_dph"].ToString();
				xmlWriter.WriteElementString("TaxScheme",  s == "1" ? "VAT" : "");
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("RegisterIdentification");
				xmlWriter.WriteElementString("RegisterKeptAt",  row["registr1"].ToString().TrimEnd());
				xmlWriter.WriteElementString("RegisterFileRef", "");
				xmlWriter.WriteElementString("RegisterDate",   StringToDatum(DateTime.Today));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("Contact");
				xmlWriter.WriteElementString("Name", "");
				xmlWriter.WriteElementString("Telephone",   row["telefon"].ToString().TrimEnd());
				xmlWriter.WriteElementString("ElectronicMail",  row["e_mail"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();
				
			}
		}

		/// <summary>
		/// Writes the supplier under AccountingSupplierParty and records the row for ExportPlatby.
		/// A supplier-type firm's own data is turned into a partner row when needed.
		/// </summary>
		private void ExportDodavatele(XmlTextWriter xmlWriter, DataRow drFA)
		{
			// A supplier not found in the partner list is made up only for a non-joint export by a
			// supplier-type firm: a row with code -100 is built from the top-level organisational
			// unit and added to dsPartnery.
			DataRow[] dodavatel = dsPartnery.Tables[0].Select("kod = " + drFA["k_dodavatel"].ToString());
			// All three conditions must hold. In a joint export, or for another firm type, an
			// unknown supplier code writes no Party.
			if (dodavatel.Length == 0)
				if (!sdruzeni)
					if (ModulASPESpravce.TypFirmy == TYP_FIRMY.DODAVATEL)
					{
						// Takes the first organisational unit without a parent. If the query
						// returns no rows, reading Rows[0] throws and the export stops.
						DataSet ds = varianta.ProvedPrikazVracejiciData("select top 1 * from c_utvary where k_predch is null");
						DataRow dr = dsPartnery.Tables[0].NewRow();
						// Uses the same -100 code that Export put into k_dodavatel, so the lookups
						// by that code find this row.
						dr["kod"] = -100;
						dr["znacka"] = ds.Tables[0].Rows[0]["znacka"];
						dr["nazev"] = ds.Tables[0].Rows[0]["nazev"];
						dr["ico"] = ds.Tables[0].Rows[0]["ico"];
						dr["dic"] = ds.Tables[0].Rows[0]["dic"];
						dr["ulice"] = ds.Tables[0].Rows[0]["ulice"];
						dr["mesto"] = ds.Tables[0].Rows[0]["mesto"];
						dr["psc"] = ds.Tables[0].Rows[0]["psc"];
						// The VAT payer flag comes from the global setting, not from the unit row.
						dr["pl_dph"] = ModulASPESpravce.Platce_DPH;
						dr["telefon"] = ds.Tables[0].Rows[0]["telefon"];
						dr["registr1"] = ds.Tables[0].Rows[0]["registr1"];
						// The unit table calls the e-mail column "email", while the partner table
						// calls it "e_mail".
						dr["e_mail"] = ds.Tables[0].Rows[0]["email"];
						// Adding the row changes dsPartnery itself, so the address writer and any
						// later invoice see it.
						dsPartnery.Tables[0].Rows.Add(dr);
						// The new row stays in dsPartnery, so later invoices with code -100 find
						// it by the plain Select and are not added again.
						dodavatel = dsPartnery.Tables[0].Select("kod = -100");
					}
			// With no match, no Party is written and drDodavatel keeps its earlier value.
			foreach (System.Data.DataRow row in dodavatel)
			{
				// The last matched supplier row is kept for the bank details in ExportPlatby.
				drDodavatel = row;
				xmlWriter.WriteStartElement("Party");

				xmlWriter.WriteStartElement("PartyIdentification");
				xmlWriter.WriteElementString("UserID", row["znacka"].ToString().TrimEnd());
				xmlWriter.WriteElementString("CatalogFirmIdentification", "0");
				xmlWriter.WriteElementString("ID", row["ico"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyName");
				xmlWriter.WriteElementString("Name", row["nazev"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PostalAddress");
				xmlWriter.WriteElementString("StreetName", row["ulice"].ToString().TrimEnd());
				xmlWriter.WriteElementString("BuildingNumber", string.Empty);
				xmlWriter.WriteElementString("CityName", row["mesto"].ToString().TrimEnd());
				xmlWriter.WriteElementString("PostalZone", row["psc"].ToString().TrimEnd());
				xmlWriter.WriteStartElement("Country");
				xmlWriter.WriteElementString("IdentificationCode", "CZ");
				xmlWriter.WriteElementString("Name", "Česká republika");
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyTaxScheme");
				xmlWriter.WriteElementString("CompanyID",  row["dic"].ToString().TrimEnd());
				string s = row["pl_dph"].ToString();
				xmlWriter.WriteElementString("TaxScheme", s == "1" ? "VAT" : "");
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("RegisterIdentification");
				xmlWriter.WriteElementString("RegisterKeptAt",  row["registr1"].ToString().TrimEnd());
				xmlWriter.WriteElementString("RegisterFileRef", "");
				xmlWriter.WriteElementString("RegisterDate", StringToDatum(DateTime.Today));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("Contact");
				xmlWriter.WriteElementString("Name", "");
				xmlWriter.WriteElementString("Telephone", row["telefon"].ToString().TrimEnd());
				xmlWriter.WriteElementString("ElectronicMail", row["e_mail"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();
			}

		}

		private void ExportInvestor(XmlTextWriter xmlWriter, DataRow drFA)
		{
			foreach (DataRow row in dsPartnery.Tables[0].Select("kod = " + drFA["k_investor"].ToString()))
			{
				xmlWriter.WriteStartElement("Party");

				xmlWriter.WriteStartElement("PartyIdentification");
				xmlWriter.WriteElementString("UserID", row["znacka"].ToString().TrimEnd());
				xmlWriter.WriteElementString("CatalogFirmIdentification", "0");
				xmlWriter.WriteElementString("ID", row["ico"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyName");
				xmlWriter.WriteElementString("Name", row["nazev"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PostalAddress");
				xmlWriter.WriteElementString("StreetName", row["ulice"].ToString().TrimEnd());
				xmlWriter.WriteElementString("BuildingNumber", string.Empty);
				xmlWriter.WriteElementString("CityName", row["mesto"].ToString().TrimEnd());
				xmlWriter.WriteElementString("PostalZone",row["psc"].ToString().TrimEnd());
				xmlWriter.WriteStartElement("Country");
				xmlWriter.WriteElementString("IdentificationCode", "CZ");
				xmlWriter.WriteElementString("Name", "Česká republika");
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("PartyTaxScheme");
				xmlWriter.WriteElementString("CompanyID", row["dic"].ToString().TrimEnd());
				string s = row["pl_dph"].ToString();
				xmlWriter.WriteElementString("TaxScheme",  s == "1" ? "VAT" : "");
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("RegisterIdentification");
				xmlWriter.WriteElementString("RegisterKeptAt", row["registr1"].ToString().TrimEnd());
				xmlWriter.WriteElementString("RegisterFileRef", "");
				xmlWriter.WriteElementString("RegisterDate", StringToDatum(DateTime.Today));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement("Contact");
				xmlWriter.WriteElementString("Name", "");
				xmlWriter.WriteElementString("Telephone", row["telefon"].ToString().TrimEnd());
				xmlWriter.WriteElementString("ElectronicMail", row["e_mail"].ToString().TrimEnd());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();
			}
		}



		/// <summary>
		/// Closes the wizard without exporting; an already written file stays on disk.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			this.Close();
			return;
		}

		/// <summary>
		/// Sets the tick on every grid row without changing pocet, so the one-tick rule in
		/// AfterEdit then starts from a stale count.
		/// </summary>
		private void setSelection(bool state)
		{
			// tbF is the grid source, so the new ticks appear in the grid.
			foreach (object o in tbF.Rows)
			{
				((System.Data.DataRow)o)["vyber"] = state;
			}
		}

		#region Funkce

		/// <summary>
		/// Loads the invoice list into the grid, ticks the constructor's invoice and sets column
		/// maps, captions, visibility and widths. The TELDAREL and sdruzeni flags decide which
		/// extra columns are shown.
		/// </summary>
		private void NActiData()
		{
			// Both the form flag and the helper's copy are reset, so the styling block at the end
			// is skipped.
			ExportSeSpolecnymyFA = false;
			SpolecneFunkce._SeSdruzenymyFA = ExportSeSpolecnymyFA;

			try
			{
				// Back and Next are hidden, so the first page leads only to Finish or Cancel.
				this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				// The wizard title shows the variant description from the server.
				this.wizardControl1.Title = this.varianta.VratPopisDoStromu();

				tb = new DataTable();

				// The first table holds the invoice rows; the "Hodnoty" table must have at least
				// one row with the TELDAREL columns.
				DataSet Data = varianta.VratFaExport(false);

			// Both values are read from the first row of "Hodnoty"; a missing row throws inside
			// the try, and only the cursor reset in finally runs.
			object teldarel_eu_f = Data.Tables["Hodnoty"].Rows[0]["teldarel_EUfondy"];
			object teldarel_param = Data.Tables["Hodnoty"].Rows[0]["teldarel_parametry"];
				// EU fund handling is on when either the global TELDAREL flag or the variant's
				// teldarel_parametry is true, and teldarel_EUfondy is also true; a non-bool value counts as
				// false.
				this.TELDAREL_EU_fondy = (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || (teldarel_param is bool ?
					System.Convert.ToBoolean(teldarel_param) : false)) && (teldarel_eu_f is bool ? Convert.ToBoolean(teldarel_eu_f) : false);

				// The helper receives the variant before any of its calls that need it.
				SpolecneFunkce._varianta = varianta;
				//základní data
				tb = Data.Tables[0].Copy();
				// Only the invoice passed to the constructor starts ticked, and pocet counts it,
				// so the one-tick rule in AfterEdit starts from a correct count.
				foreach (DataRow row in tb.Rows)
				{
					// Convert.ToInt32 throws on a null kod, so every invoice row must carry a
					// code.
					if (Convert.ToInt32(row["kod"]) == kodFA)
					{
						row["vyber"] = true;
						// pocet is never reset here, so the count adds to any earlier value of the
						// field.
						pocet++;
					}
					else
					{
						row["vyber"] = false;
					}
				}
				//nastavím tabulku do flexgridu
				c1FlexGrid1.SetDataBinding(tb, "");
				// tbF and tb now refer to the same table.
				tbF = tb;

				// The keys are bytes, so the map shows text only when prenes_DPH holds byte
				// values. For example, a byte 2 shows the strPrenesDPH text, while an int 2 shows
				// the raw number.
				Hashtable htFn = new Hashtable(3);
				htFn.Add((byte)0, StringResource.GetString("strNeupl"));
				htFn.Add((byte)1, StringResource.GetString("strPlPrijemce"));
				htFn.Add((byte)2, StringResource.GetString("strPrenesDPH"));
				// The column is shown read-only with the mapped captions.
				c1FlexGrid1.Cols["prenes_DPH"].DataMap = htFn;
				c1FlexGrid1.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
				c1FlexGrid1.Cols["prenes_DPH"].AllowEditing = false;
				c1FlexGrid1.Cols["prenes_DPH"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

				// When the flag is off, the phase column is hidden instead of mapped.
				if (TELDAREL_EU_fondy)
				{
					// Fetches the enum values and captions for the phase column of the invoice
					// table.
					DataTable tbLocal = ModulASPESpravce.VratSeznamVyctovychTypu("f_faktury", "typ_teldarel_faze_ZP");
					Hashtable htF = new Hashtable(0);
					if (tbLocal != null && tbLocal.Rows.Count > 0)
					{
						htF = new Hashtable(tbLocal.Rows.Count);
						// Rows are taken in poradi order; Hashtable.Add throws on a duplicate
						// hodnota.
						foreach (DataRow drv in tbLocal.Select("", "poradi"))
						{
							// The cast needs the hodnota column to hold Int32 values; any other
							// numeric type throws an InvalidCastException.
							htF.Add((Int32)drv["hodnota"], drv["popis"].ToString().Trim());
						}
					}
					c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].DataMap = htF;
					c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeFA");
					c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
					c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
					c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Visible = true;

				}
				else
				{
					// The column is only hidden, so it stays in the grid source.
					c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Visible = false;
				}

				// The join-type column is shown only for joint exports, with two fixed captions
				// for the int keys 0 and 1.
				if (sdruzeni)
				{
					Hashtable htF = new Hashtable(2);
					htF.Add(0, "technické objekty");
					htF.Add(1, "objekty dělené procentem");
					c1FlexGrid1.Cols["typ_sdruzeni"].DataMap = htF;
					
					c1FlexGrid1.Cols["typ_sdruzeni"].Visible = true;
					c1FlexGrid1.Cols["typ_sdruzeni"].AllowEditing = false;
					c1FlexGrid1.Cols["typ_sdruzeni"].Caption = "Typ sdružení";

					
				}
				else
				{
					c1FlexGrid1.Cols["typ_sdruzeni"].Visible = false;
				}

				// The key columns stay in the table for Export, which reads kod from the grid, but
				// are hidden from the user.
				c1FlexGrid1.Cols["kod"].Visible = false;
				c1FlexGrid1.Cols["k_fa_Sdruzeni"].Visible = false;

				c1FlexGrid1.Cols["fa_sdruzeni"].Visible = false;


				// The tick column has no caption and is kept narrow below.
				c1FlexGrid1.Cols["vyber"].Caption = "";
				c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strInvoice");
				c1FlexGrid1.Cols["znacka_p"].Caption = StringResource.GetString("strObjd");

				c1FlexGrid1.Cols["mesic"].Caption = StringResource.GetString("strmesicVelk");
				c1FlexGrid1.Cols["rok"].Caption = StringResource.GetString("strRokVelk");
				//poszbivam sirku tabulky v ramci moznosti obrazove plochy
				c1FlexGrid1.Cols["vyber"].Width = 20;
				c1FlexGrid1.Cols["znacka"].Width = 170;
				c1FlexGrid1.Cols["znacka_p"].Width = 170;
				c1FlexGrid1.Cols["mesic"].Width = 68;
				c1FlexGrid1.Cols["rok"].Width = 68;



				#region nastavení vstupů do pouze pro čtení pokud se transformují již započtené fa nebo fa mající jinou fázi
				// ExportSeSpolecnymyFA is set to false at the top of this method, so this styling
				// block does not run here.
				if (ExportSeSpolecnymyFA)
				{
					for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
					{
						// Grid rows are offset by one from table rows because grid row 0 is the
						// header.
						if (tb.Rows[i - 1]["vyber"] == System.DBNull.Value)
						{
							C1.Win.C1FlexGrid.CellStyle Sh = c1FlexGrid1.Styles.Add("My");
							Sh.DefinedElements = (C1.Win.C1FlexGrid.StyleElementFlags)((ushort)(0xFFFF));
							Sh.Display = C1.Win.C1FlexGrid.DisplayEnum.None;
							Sh.DataType = Type.GetType("String");
							Sh.Format = "";
							Sh.ComboList = "";
							Sh.BackColor = System.Drawing.Color.LightGray;

							Sh.ForeColor = System.Drawing.Color.LightGray;
							Sh.ImageMap = null;

							c1FlexGrid1.SetCellStyle(i, c1FlexGrid1.Cols["vyber"].Index, Sh);
						}
					}
				}
				#endregion

			}
			finally
			{
				// The cursor is reset even when loading throws.
				this.Cursor = Cursors.Default;
			}


		}
		#endregion

		/// <summary>
		/// Builds the report each time the second page is selected and renames Finish to the
		/// localised close text.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, EventArgs e)
		{
			if (wizardControl1.SelectedIndex == 1)
			{
				VytvorReport();
				// Only the button text changes; the FinishClick handler still runs the same
				// checks.
				wizardControl1.FinishButton.Text = StringResource.GetString("strZavrit1");
			}
		}

		/// <summary>
		/// Copies the written XML to another chosen path, overwriting any existing file there. This
		/// dialog has no drive check.
		/// </summary>
		private void btnSaveXML_Click(object sender, EventArgs e)
		{
			saveXml = new SaveFileDialog();
			// Uses the same ISDOC filter and start folder as the target-path dialogs.
			saveXml.InitialDirectory = "s://";
			saveXml.Filter = "ISDOC files (*.ISDOC)|*.ISDOC";
			saveXml.FilterIndex = 1;
			saveXml.RestoreDirectory = true;

			if (saveXml.ShowDialog() == DialogResult.OK)
			{
				bool result = true;
				try
				{
					// With no export yet, file is null and File.Copy throws, which the catch below
					// reports.
					File.Copy(file, saveXml.FileName, true);
				}
				catch (Exception exc)
				{
					// Any copy error is shown with its message, and the success message is
					// skipped.
					result = false;
					MessageBox.Show(String.Format("{0}: \n\n{1}", StringResource.GetString("strFileSavingError"), exc.Message), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				if (result)
				{
					MessageBox.Show(StringResource.GetString("strFileSavingOK"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Asks for the target path from the button beside the path box. This is the same dialog
		/// and drive check as button1_Click.
		/// </summary>
		private void ucAutoLookSoubor_ButtonClick(object sender, EventArgs e)
		{
			// Collects fixed drive roots such as "C:\" for the check below.
			DriveInfo[] s = DriveInfo.GetDrives();
			ArrayList zoznamZak = new ArrayList();
			foreach (DriveInfo d in s)
			{
				if (d.DriveType == System.IO.DriveType.Fixed)
				{
					zoznamZak.Add(d.ToString());
				}
			}
			DialogResult vysledok;
			saveXml = new SaveFileDialog();
			saveXml.InitialDirectory = "s://";
			saveXml.Filter = "ISDOC files (*.ISDOC)|*.ISDOC";
			saveXml.FilterIndex = 1;
			saveXml.RestoreDirectory = true;
			vysledok = saveXml.ShowDialog();
			// With PELDARIATS set, a path that starts with a local fixed drive is rejected and the
			// dialog is shown again until a different path is chosen or the user cancels.
			if (ModulASPESpravce.PELDARIATS)
			{

				bool rozsirenie = false;
				while (rozsirenie == false && vysledok == DialogResult.OK)
				{
					rozsirenie = true;
					foreach (object d in zoznamZak)
					{
						if (saveXml.FileName.StartsWith(d.ToString()))
						{
							MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
							rozsirenie = false;
							break;
						}
					}
					if (rozsirenie == false)
					{
						vysledok = saveXml.ShowDialog();
					}

				}
			}
			if (vysledok == DialogResult.OK)
			{
				tBNazevSouboru.Text = saveXml.FileName;
				ucAutoLookSoubor.AspeTextBox.Text = saveXml.FileName;
				// Only this handler enables Finish; the Load-time call goes through button1_Click,
				// which fills the path without enabling it.
				this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
			}

		}

		private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
		}

		/// <summary>
		/// Keeps pocet equal to the number of ticked rows and lets only one row stay ticked.
		/// </summary>
		private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Edits in other columns do not touch the counter.
			if (e.Col == c1FlexGrid1.Cols["vyber"].Index)
			{

				// The cell already holds the new value, so true means the row was just ticked.
				if (Convert.ToBoolean(c1FlexGrid1[e.Row, e.Col]))
				{
					pocet++;
				}
				else
				{
					pocet--;
				}
				// Only one invoice may be ticked at a time: a second tick is undone and the
				// counter goes back, so pocet stays at most 1.
				if (pocet > 1)
				{
					// Example: the constructor's invoice is ticked (pocet 1); ticking a second row
					// makes pocet 2, so that tick is undone and pocet returns to 1. Unticking the
					// first row lets another be ticked.
					c1FlexGrid1[e.Row, e.Col] = false;
					pocet--;
					e.Cancel = true;


				}
			}
		}
	}
}

/*
 * Exports monthly quantities from protocols into Excel copies, one per stage, through a modal
 * dialog. The ShowDialog(IVarianta) overload stores the variant and fills the investor list. OK
 * checks the inputs and then runs the export. The export queries two result sets through the
 * variant and loads each stage's template workbook from the chosen folder. It clears column 7,
 * writes quantities into the rows matching item code and order number, and saves the copy into a
 * year-month subfolder. Messages collect in one list that is written as export.log in that
 * subfolder and can be shown to the user.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulCiselniky;
using AspeClient.modulRealizace.Akce.Cerpani;

using GemBox.Spreadsheet;

using AspeServer.Interface;

#endregion

namespace AspeClient.modulRealizace.Controls.Export {

	/// <summary>
	/// Summary description for frmExportZPKROSS.
	/// </summary>
	public class frmExportZPKROSS : AspeBaseForm {

		#region Data

		/// <summary>
		/// Every query in this form runs through this variant, so it must be set by the
		/// ShowDialog(IVarianta) overload before any query runs.
		/// </summary>
		private IVarianta _var;

		/// <summary>
		/// Holds boxed investor codes in the same order as cbInvestor.Items, so provedExport turns
		/// the selected index into a code with one lookup.
		/// </summary>
		private System.Collections.ArrayList alInv;

		private AspeClient.modulAspe.BackOperationThread bThread;

		#endregion

		#region Components

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Label lblObdobi;
		private System.Windows.Forms.Label lblInvestor;
		private System.Windows.Forms.Label lblAdresar;
		private System.Windows.Forms.FolderBrowserDialog fbdExport;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Only the month and year of the value choose the export period. The day is ignored.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpObdobi;

		private System.Windows.Forms.ComboBox cbInvestor;
		/// <summary>
		/// The text of its likeTextBox is the source folder that holds the stage templates. The
		/// month subfolder is created under it.
		/// </summary>
		private ucAutoLookUpTextBox ucAutoLookSoubor;

		#endregion

		#region Constructor & Destructor

		public frmExportZPKROSS() {

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		#endregion

		#region Public methods

		/// <summary>
		/// Use this overload rather than the inherited ShowDialog, because the investor combo is
		/// filled from the variant before the form opens.
		/// </summary>
		public DialogResult ShowDialog(IVarianta IVar) {
			// _var is assigned first because naplComboInvestoru queries through it.
			_var = IVar;
			this.naplComboInvestoru();
			return base.ShowDialog();
		}


		/// <summary>
		/// Fills cbInvestor and alInv in step, so a combo index is also the index of that
		/// investor's code in alInv. The investor of the contract comes first. Investors from the
		/// protocols under the tree node follow, skipping codes already listed.
		/// </summary>
		private void naplComboInvestoru() {
			int k_inv = -1;
			this.alInv = new ArrayList();
			this.cbInvestor.Items.Clear();
			string sql = @"select distinct p.kod, p.znacka, p.nazev from r_zakazky z
							inner join r_zakazky_var v on v.k_zakazka = z.kod and v.kod = {0}
							inner join c_partneri p on p.kod = z.k_investor";

			// Gets the investor of the contract that the variant with code KodVety belongs to.
			DataSet ds = this._var.ProvedPrikazVracejiciData(string.Format(sql, this._var.KodVety));

			// Only the first row is taken from this query.
			if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
				// The cast assumes the kod column comes back as int.
				k_inv = (int)ds.Tables[0].Rows[0]["kod"];
				this.cbInvestor.Items.Add(ds.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim());
				this.alInv.Add(k_inv);
			}

			sql = @"select distinct p.kod, p.znacka, p.nazev from z_zjist_prot z
					inner join uf_nasledniky({0}, 12) n on n.k_vety = z.k_etapa
					inner join c_partneri p on p.kod = z.k_investor";

			// Lists investors of protocols whose stage is among the rows that uf_nasledniky
			// returns for the tree node KodRStrom.
			ds = this._var.ProvedPrikazVracejiciData(string.Format(sql, this._var.KodRStrom));

			if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
				foreach(DataRow dr in ds.Tables[0].Rows) {
					int inv_kod = (int)dr["kod"];
					// ArrayList.Contains compares boxed ints by value, so the contract investor or
					// a repeated code is listed only once.
					if(!this.alInv.Contains(inv_kod)) {
						this.cbInvestor.Items.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
						this.alInv.Add(inv_kod);
					}
				}
			}

			// When both queries return nothing, the combo stays empty with no selection, and
			// kontrolaVstupu then rejects OK.
			if(this.cbInvestor.Items.Count > 0) this.cbInvestor.SelectedIndex = 0;
		}

		/// <summary>
		/// Checks the investor first, then the folder, so only the first problem is reported. The
		/// period is not checked.
		/// </summary>
		private bool kontrolaVstupu() {
			bool bRet = true;

			if(this.cbInvestor.SelectedIndex < 0) {
				MessageBox.Show(StringResource.GetString("strNeniInvestor"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				bRet = false;
			}

			if(bRet) {
				// The folder must exist because the templates are read from it and the output
				// folder is built beneath it.
				if(this.ucAutoLookSoubor.likeTextBox.Text.Length == 0 || !Directory.Exists(this.ucAutoLookSoubor.likeTextBox.Text)) {
					MessageBox.Show(StringResource.GetString("strNeniAdresar"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					bRet = false;
				}
			}

			return bRet;
		}

		private void provedExport() {
			ArrayList alError = new ArrayList();
			// This header is the list's only entry at the start, and the finally block relies on
			// that to detect errors by count.
			alError.Add(string.Format(StringResource.GetString("strKross"), DateTime.Today.ToString("D")));

			string mesic = ((DateTime)dtpObdobi.Value).Month.ToString();
			string rok = ((DateTime)dtpObdobi.Value).Year.ToString();
			// SelectedIndex is not negative here, because btnOK_Click runs kontrolaVstupu first.
			int k_inv = (int)this.alInv[this.cbInvestor.SelectedIndex];
			// Pads the month to two digits, e.g. September 2014 gives "09", so copies go to
			// folder\201409.
			while(mesic.Length < 2) {
				mesic = "0" + mesic;
			}
			string sourcePath = this.ucAutoLookSoubor.likeTextBox.Text;
			string destPath = sourcePath + @"\" + rok + mesic;

			this.Cursor = Cursors.WaitCursor;
			try {

				// Table 0 lists the stages and table 1 lists the item quantities for the month,
				// year and investor.
				DataSet ds = this.getData(mesic, rok, k_inv);
				// Both result sets must be present and non-empty. Otherwise nothing is exported
				// and only the no-data line is logged.
				if(ds != null && ds.Tables.Count == 2 && ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0) {

					// The license is set before any ExcelFile is created.
					SpreadsheetInfo.SetLicense("XXXX-XXXX-XXXX-XXXX");

					foreach(DataRow dr in ds.Tables[0].Rows) {

						// The trimmed stage code names both the template sourcePath\etapa.xls and
						// its saved copy.
						string etapa = dr["etapa"].ToString().Trim();

						string filename = sourcePath + @"\" + etapa;

						decimal mnozstviCelkem = 0;

						ExcelFile ef = new ExcelFile();
						ExcelWorksheet ews;
						try {
							if(File.Exists(filename + ".xls")) {
								// PreserveAll is passed so that the saved copy keeps the
								// template's content, not only the cells this code writes.
								ef.LoadXls(filename + ".xls", XlsOptions.PreserveAll);
							}
							else {
								alError.Add(string.Format(StringResource.GetString("strNbylNAlSoubor"), etapa + ".xls"));
								// A missing template is logged and that stage is skipped, while
								// the other stages go on.
								continue;
							}
						}
						catch(IOException) {
							// Only an IOException skips just this stage. Any other exception goes
							// to the outer catch and stops the whole export.
							alError.Add(string.Format(StringResource.GetString("StrNepodareOtv"), etapa + ".xls"));
							continue;
						}

						// Only the first worksheet is filled.
						ews = ef.Worksheets[0];

						// Clears the old quantities first, so items without a record this month
						// come out empty rather than keeping earlier values.
						this.clearData(ews);

						// First and last day of the chosen month, e.g. "1.9.2014" and "30.9.2014".
						ews.Cells[1, 7].Value = "1." + ((DateTime)dtpObdobi.Value).Month + "." + ((DateTime)dtpObdobi.Value).Year;
						// Cell indices are zero-based. The end date uses DaysInMonth, so February
						// 2014 gives 28 and the cell reads "28.2.2014".
						ews.Cells[1, 9].Value = DateTime.DaysInMonth(((DateTime)dtpObdobi.Value).Year, ((DateTime)dtpObdobi.Value).Month) + "." + ((DateTime)dtpObdobi.Value).Month + "." + ((DateTime)dtpObdobi.Value).Year;

						// Selects this stage's item rows from table 1, using the untrimmed stage
						// value as the filter.
						DataRow[] drarr = ds.Tables[1].Select(string.Format("etapa = '{0}'", dr["etapa"].ToString()));
						foreach(DataRow row in drarr) {
							// The casts assume por_cislo is int and that mnozstvi and joc are
							// decimal.
							int index = this.getLineIndex(ews, row["znacka"].ToString().Trim(), (int)row["por_cislo"]);
							mnozstviCelkem += (decimal)row["mnozstvi"] * (decimal)row["joc"];
							// getLineIndex returns -1 when no row matches. Its search starts at
							// row 6, so any match is above 0.
							if(index > 0) {
								// The quantity is written as text from ToString, not as a number.
								ews.Cells[index, 7].Value = row["mnozstvi"].ToString();
							}
							else {
								alError.Add(string.Format(StringResource.GetString("strNanalZn"), (etapa + ".xls"), (int)row["por_cislo"], row["znacka"].ToString().Trim()));
							}
						}

						// <-- ukládání
						if(!Directory.Exists(destPath)) Directory.CreateDirectory(destPath);
						// Saving overwrites a copy left by an earlier run for the same month.
						try {
							// The copy is saved under the month folder, so the template in
							// sourcePath stays unchanged.
							ef.SaveXls(destPath + @"\" + etapa + ".xls");
						}
						catch(IOException) {
							// A failed save is logged and the loop moves on to the next stage.
							alError.Add(string.Format(StringResource.GetString("strNepodUloz"), etapa + ".xls"));
						}
						
					}
				}
				else {
					alError.Add(StringResource.GetString("strNenactData"));
				}
				
			}
			catch(Exception ex) {
				// Adds a blank line and a heading so the exception text stands apart in the log.
				// The finally block still writes the log.
				alError.Add(string.Empty);
				alError.Add(StringResource.GetString("strERR"));
				alError.Add(ex.Message);
				// The exception is rethrown after logging, so the caller still sees it, and the
				// finally block runs before it leaves.
				throw ex;
			}
			finally {
				// The first entry is always the header line, so any further entry means something
				// went wrong.
				bool bIsError = alError.Count > 1;
				// For example, a run that only holds the header has Count 1, so it counts as clean
				// and gets the success line.
				if(!bIsError) alError.Add(StringResource.GetString("strExportBezCHYB"));

				// Writes into the month folder, creating it if needed, even when no data was found
				// or an exception occurred.
				this.ulozLog(alError, destPath);

				if(bIsError) {
					// Choosing Yes joins the log entries with newlines and shows them in frmLog as
					// a modal child.
					DialogResult res = MessageBox.Show(StringResource.GetString("strchyb") + Environment.NewLine + Environment.NewLine + StringResource.GetString("strZobrZazn"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(res == DialogResult.Yes) {
						string log = string.Empty;
						foreach(string str in alError) log += str + Environment.NewLine;
						using(frmLog f = new frmLog(log, StringResource.GetString("strZazn"))) {
							f.ShowDialog(this);
						}
					}
				}

				this.Cursor = Cursors.Default;
				// Closes the dialog with OK whether or not errors were logged.
				this.DialogResult = DialogResult.OK;
			}
		}
		#endregion

		#region Service methods

		/// <summary>
		/// The list always carries at least the header when called from provedExport, so the file
		/// is always written.
		/// </summary>
		private void ulozLog(ArrayList alLog, string path) {
			if(alLog.Count > 0) {
				if(!Directory.Exists(path)) Directory.CreateDirectory(path);
				// The log for the month is overwritten on each run.
				using(StreamWriter sw = new StreamWriter(path + @"\export.log")) {
					foreach(string iter in alLog) sw.WriteLine(iter.ToString());
				}
			}
		}

		/// <summary>
		/// Both statements run in one batch and come back as two tables. Table 0 lists every stage
		/// with any protocol under the tree node, whatever the month. So a stage with no items this
		/// month still gets a copy, with its column 7 cleared. mesic is compared as text, so the
		/// "09" padding must match the stored form.
		/// </summary>
		private DataSet getData(string mesic, string rok, int k_inv) {
			string sql = @"select distinct e.znacka as etapa from r_etapy_var e
								inner join uf_nasledniky({0}, 12) n on n.k_vety = e.kod
								inner join z_zjist_prot z on z.k_etapa = e.kod
								order by etapa

							select e.znacka as etapa, rp.por_cislo, rp.znacka, zp.mnozstvi, rp.joc from r_etapy_var e
								inner join uf_nasledniky({0}, 12) n on n.k_vety = e.kod
								inner join z_zjist_prot z on z.k_etapa = e.kod
								inner join z_polozky zp on zp.k_zjist_protokol = z.kod
								inner join r_polozky rp on rp.kod = zp.k_polozka
								where z.mesic = '{1}' and z.rok = '{2}' and z.k_investor = {3}
								order by etapa, por_cislo";

			return this._var.ProvedPrikazVracejiciData(string.Format(sql, this._var.KodRStrom, mesic, rok, k_inv));
		}

		/// <summary>
		/// The check here is looser than in getLineIndex. Any two text cells qualify, so rows that
		/// getLineIndex would never match can still be cleared.
		/// </summary>
		private void clearData(ExcelWorksheet ews) {

			// Rows before 6 count as the header. Column 7 is cleared only where columns 0 and 3
			// both hold text.
			for(int ri = 6; ri < ews.Rows.Count; ri++) {
				if((ews.Cells[ri, 0].Value is string) && (ews.Cells[ri, 3].Value is string))
					ews.Cells[ri, 7].Value = null;
			}
		}

		private int getLineIndex(ExcelWorksheet ews, string znacka, int por_cislo) {
			int ret = -1;

			// The scan is linear from the top, and the first row that matches wins.
			for(int ri = 6; ri < ews.Rows.Count; ri++) {
				int porCislo = -1;
				object val0 = ews.Cells[ri, 0].Value;
				object val3 = ews.Cells[ri, 3].Value;
				// Column 0 must hold the order number as text that parses as an integer. Any other
				// text skips the row. A non-text cell leaves porCislo at -1, so it matches no real
				// number.
				if(val0 is string && !int.TryParse(val0 as string, out porCislo)) continue;
				if(val3 == null) continue;
				// The code in column 3 must equal znacka exactly. The cell text is not trimmed.
				if(val3.ToString().Equals(znacka) && porCislo == por_cislo) {
					ret = ri;
					break;
				}
			}

			return ret;
		}

		#endregion

		#region Event handlers

		private void btnAdresar_Click(object sender, System.EventArgs e) {
			if(this.fbdExport.ShowDialog() == DialogResult.OK) this.ucAutoLookSoubor.likeTextBox.Text = this.fbdExport.SelectedPath;
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// When a check fails, a warning has already been shown and the dialog stays open for
			// correction.
			if(kontrolaVstupu()) {
				this.provedExport();
			}
		}

		#endregion

		/// <summary>
		/// A chosen folder replaces whatever was typed. Cancel leaves the text as it was.
		/// </summary>
		private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender) {
			if(this.fbdExport.ShowDialog() == DialogResult.OK) this.ucAutoLookSoubor.likeTextBox.Text = this.fbdExport.SelectedPath;
		}

		#region Clean up

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		private System.ComponentModel.IContainer components = null;


		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportZPKROSS));
			this.dtpObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblObdobi = new System.Windows.Forms.Label();
			this.lblInvestor = new System.Windows.Forms.Label();
			this.lblAdresar = new System.Windows.Forms.Label();
			this.fbdExport = new System.Windows.Forms.FolderBrowserDialog();
			this.btnOK = new System.Windows.Forms.Button();
			this.cbInvestor = new System.Windows.Forms.ComboBox();
			this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpObdobi)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// dtpObdobi
			// 
			resources.ApplyResources(this.dtpObdobi, "dtpObdobi");
			this.dtpObdobi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dtpObdobi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dtpObdobi.Checked = true;
			this.dtpObdobi.CustomFormat = null;
			this.errorProvider.SetError(this.dtpObdobi, resources.GetString("dtpObdobi.Error"));
			this.helpProvider.SetHelpKeyword(this.dtpObdobi, resources.GetString("dtpObdobi.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.dtpObdobi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtpObdobi.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.dtpObdobi, resources.GetString("dtpObdobi.HelpString"));
			this.errorProvider.SetIconAlignment(this.dtpObdobi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtpObdobi.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.dtpObdobi, ((int)(resources.GetObject("dtpObdobi.IconPadding"))));
			this.dtpObdobi.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpObdobi.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtpObdobi.Name = "dtpObdobi";
			this.dtpObdobi.NullValue = " ";
			this.dtpObdobi.ReadOnly = false;
			this.toolTip.SetToolTip(this.dtpObdobi, resources.GetString("dtpObdobi.ToolTip"));
			this.toolTip.SetToolTipTitle(this.dtpObdobi, resources.GetString("dtpObdobi.ToolTipTitle"));
			this.dtpObdobi.Value = new System.DateTime(2014, 9, 2, 9, 23, 2, 481);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
			this.helpProvider.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCancel.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
			this.errorProvider.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
			this.btnCancel.Name = "btnCancel";
			this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btnCancel, resources.GetString("btnCancel.ToolTipTitle"));
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblObdobi
			// 
			resources.ApplyResources(this.lblObdobi, "lblObdobi");
			this.errorProvider.SetError(this.lblObdobi, resources.GetString("lblObdobi.Error"));
			this.helpProvider.SetHelpKeyword(this.lblObdobi, resources.GetString("lblObdobi.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lblObdobi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblObdobi.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lblObdobi, resources.GetString("lblObdobi.HelpString"));
			this.errorProvider.SetIconAlignment(this.lblObdobi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblObdobi.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblObdobi, ((int)(resources.GetObject("lblObdobi.IconPadding"))));
			this.lblObdobi.Name = "lblObdobi";
			this.toolTip.SetToolTip(this.lblObdobi, resources.GetString("lblObdobi.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lblObdobi, resources.GetString("lblObdobi.ToolTipTitle"));
			// 
			// lblInvestor
			// 
			resources.ApplyResources(this.lblInvestor, "lblInvestor");
			this.errorProvider.SetError(this.lblInvestor, resources.GetString("lblInvestor.Error"));
			this.helpProvider.SetHelpKeyword(this.lblInvestor, resources.GetString("lblInvestor.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lblInvestor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblInvestor.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lblInvestor, resources.GetString("lblInvestor.HelpString"));
			this.errorProvider.SetIconAlignment(this.lblInvestor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblInvestor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblInvestor, ((int)(resources.GetObject("lblInvestor.IconPadding"))));
			this.lblInvestor.Name = "lblInvestor";
			this.toolTip.SetToolTip(this.lblInvestor, resources.GetString("lblInvestor.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lblInvestor, resources.GetString("lblInvestor.ToolTipTitle"));
			// 
			// lblAdresar
			// 
			resources.ApplyResources(this.lblAdresar, "lblAdresar");
			this.errorProvider.SetError(this.lblAdresar, resources.GetString("lblAdresar.Error"));
			this.helpProvider.SetHelpKeyword(this.lblAdresar, resources.GetString("lblAdresar.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lblAdresar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblAdresar.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lblAdresar, resources.GetString("lblAdresar.HelpString"));
			this.errorProvider.SetIconAlignment(this.lblAdresar, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblAdresar.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblAdresar, ((int)(resources.GetObject("lblAdresar.IconPadding"))));
			this.lblAdresar.Name = "lblAdresar";
			this.toolTip.SetToolTip(this.lblAdresar, resources.GetString("lblAdresar.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lblAdresar, resources.GetString("lblAdresar.ToolTipTitle"));
			// 
			// fbdExport
			// 
			resources.ApplyResources(this.fbdExport, "fbdExport");
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.errorProvider.SetError(this.btnOK, resources.GetString("btnOK.Error"));
			this.helpProvider.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
			this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
			this.btnOK.Name = "btnOK";
			this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// cbInvestor
			// 
			resources.ApplyResources(this.cbInvestor, "cbInvestor");
			this.cbInvestor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider.SetError(this.cbInvestor, resources.GetString("cbInvestor.Error"));
			this.cbInvestor.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cbInvestor, resources.GetString("cbInvestor.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cbInvestor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbInvestor.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cbInvestor, resources.GetString("cbInvestor.HelpString"));
			this.errorProvider.SetIconAlignment(this.cbInvestor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbInvestor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cbInvestor, ((int)(resources.GetObject("cbInvestor.IconPadding"))));
			this.cbInvestor.Name = "cbInvestor";
			this.toolTip.SetToolTip(this.cbInvestor, resources.GetString("cbInvestor.ToolTip"));
			this.toolTip.SetToolTipTitle(this.cbInvestor, resources.GetString("cbInvestor.ToolTipTitle"));
			// 
			// ucAutoLookSoubor
			// 
			resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
			this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.errorProvider.SetError(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.Error"));
			this.ucAutoLookSoubor.ExpressionFilter = null;
			this.ucAutoLookSoubor.FirstBoxWidth = 0;
			this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.helpProvider.SetHelpKeyword(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucAutoLookSoubor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookSoubor.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucAutoLookSoubor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookSoubor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucAutoLookSoubor, ((int)(resources.GetObject("ucAutoLookSoubor.IconPadding"))));
			this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
			this.ucAutoLookSoubor.ReadOnly = false;
			this.ucAutoLookSoubor.SecondTextBoxVisible = true;
			this.ucAutoLookSoubor.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
			this.toolTip.SetToolTip(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTip"));
			this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
			this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Slozky;
			this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
			// 
			// frmExportZPKROSS
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.ucAutoLookSoubor);
			this.Controls.Add(this.cbInvestor);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblAdresar);
			this.Controls.Add(this.lblInvestor);
			this.Controls.Add(this.lblObdobi);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.dtpObdobi);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportZPKROSS";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpObdobi)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}

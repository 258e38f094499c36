/*
 * Imports material offers for a chosen supplier from the first sheet of an Excel workbook into the
 * current variant. The single wizard page collects a file path and a supplier, and ProvedKontroly
 * enables Finish only when both are set. Choosing a supplier that already has an offer for this
 * variant clears that choice. Finish starts a background thread through ObecnyThread that runs
 * Importuj, while DoSomeWork on the thread pool refreshes a modal progress window from
 * hlaska_progressu until th_end turns true. Importuj reads sheet rows into a table shaped like the
 * usp_ExportNabidekMaterialu result and passes them to ImportujNabidku, and akceProbehlaOK and
 * spatnyFormat then decide the closing message.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using Excel = Microsoft.Office.Interop.Excel;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.PS;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Progress;
using System.Collections.Generic;
using System.Globalization;

namespace AspeClient.modulNabidky.ImportNabidek
{
	/// <summary>
	/// Summary description for ImportNabidekMaterialu.
	/// </summary>
	public class ImportNabidekMaterialu : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox aspeButtonTextboxFilePath;
		/// <summary>
		/// Number of cells read per sheet row, starting at column A; each index from 0 to 6 needs a
		/// matching case in the column switch in Importuj.
		/// </summary>
		const int SLOUPCU = 7;
		/// <summary>
		/// promenna pro widzard kontrol
		/// </summary>
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		/// <summary>
		/// prommene pro thready
		/// </summary>
		private bool th_end;
		/// <summary>
		/// Variant the offer is imported into; it supplies the database calls, the KodRStrom that
		/// shapes the import table and the KodVety used for the duplicate check.
		/// </summary>
		private AspeServer.Interface.IVarianta _var;
		/// <summary>
		/// Text shown in the progress window; the import thread writes it and DoSomeWork reads it
		/// every 500 ms.
		/// </summary>
		private string hlaska_progressu;
		private Crownwood.Magic.Controls.WizardControl wc;
		private Label label2;
		private ucAutoLookUpTextBox ucAutoLookUp_Dodavatel;
		/// <summary>
		/// Holds one table, dtSpoj, which OtevriExcel rebuilds on each call.
		/// </summary>
		private System.Data.DataSet dsData;
		private System.Data.DataTable dtSpoj;
		/// <summary>
		/// Excel instance held during an import; UkoncovaniExcelu quits it and sets it to null, and
		/// Dispose quits any instance still held.
		/// </summary>
		private Excel.ApplicationClass excel;
		private Excel.Sheets sheet;
		private Excel.Workbook workbook;
		/// <summary>
		/// uchová list
		/// </summary>
		private Excel.Worksheet ws;
		/// <summary>
		/// Import thread; while it is alive, another Finish click starts nothing.
		/// </summary>
		private Thread thImport;
		/// <summary>
		/// Set only when Importuj caught no exception; wc_FinishClick closes the form only when
		/// this is true.
		/// </summary>
		bool akceProbehlaOK = false;

		/// <summary>
		/// Set when the sheet yields no rows, so a run without errors can still be reported as
		/// unsuccessful.
		/// </summary>
		bool spatnyFormat = false;

		private IContainer components;

		public ImportNabidekMaterialu(AspeServer.Interface.IVarianta var)
		{
            InitializeComponent();

            // When a designer host service is present, no variant is kept, so designer views never
            // reach _var.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _var = var;
            }

        }

		private void MyInit()
		{
			aspeButtonTextboxFilePath.Text = "";
			// The wizard has a single page, so only Finish and Cancel are shown.
			wc.ShowBackButton = wc.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			wc.NextButton.Text = StringResource.VratString("modulDatoveZakladny", "strNext");
			wc.BackButton.Text = StringResource.VratString("modulDatoveZakladny", "strBack");
			wc.CancelButton.Text = StringResource.VratString("modulDatoveZakladny", "strCancel");
			wc.FinishButton.Text = StringResource.VratString("modulDatoveZakladny", "strFinish");
			// Runs the checks once so that Finish starts disabled while the path is empty.
			ProvedKontroly();
		}

		#region auto-gen code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Quits a leftover Excel instance whether or not disposing is true.
			if (excel != null)
			{
				excel.Quit();
			}
			if ( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNabidekMaterialu));
            this.wc = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.aspeButtonTextboxFilePath = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookUp_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wc
            // 
            resources.ApplyResources(this.wc, "wc");
            this.wc.Name = "wc";
            this.wc.Picture = global::AspeClient.modulNabidky.Properties.Resources.aspe_logo_66x66_1;
            this.wc.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wc, ((bool)(resources.GetObject("wc.ShowHelp"))));
            this.wc.Tag = "";
            this.toolTip.SetToolTipTitle(this.wc, resources.GetString("wc.ToolTipTitle"));
            this.wc.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wc.CancelClick += new System.EventHandler(this.wc_CancelClick);
            this.wc.FinishClick += new System.EventHandler(this.wc_FinishClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.aspeButtonTextboxFilePath);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.ucAutoLookUp_Dodavatel);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // aspeButtonTextboxFilePath
            // 
            this.aspeButtonTextboxFilePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.aspeButtonTextboxFilePath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.aspeButtonTextboxFilePath.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("aspeButtonTextboxFilePath.ButtonIcon")));
            resources.ApplyResources(this.aspeButtonTextboxFilePath, "aspeButtonTextboxFilePath");
            this.aspeButtonTextboxFilePath.Name = "aspeButtonTextboxFilePath";
            this.toolTip.SetToolTipTitle(this.aspeButtonTextboxFilePath, resources.GetString("aspeButtonTextboxFilePath.ToolTipTitle"));
            this.aspeButtonTextboxFilePath.ButtonClick += new System.EventHandler(this.aspeButtonTextboxFilePath_ButtonClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucAutoLookUp_Dodavatel
            // 
            this.ucAutoLookUp_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Dodavatel.ExpressionFilter = "";
            this.ucAutoLookUp_Dodavatel.FirstBoxWidth = 96;
            resources.ApplyResources(this.ucAutoLookUp_Dodavatel, "ucAutoLookUp_Dodavatel");
            this.ucAutoLookUp_Dodavatel.Name = "ucAutoLookUp_Dodavatel";
            this.ucAutoLookUp_Dodavatel.ReadOnly = false;
            this.ucAutoLookUp_Dodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Dodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Dodavatel, ((bool)(resources.GetObject("ucAutoLookUp_Dodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Dodavatel, resources.GetString("ucAutoLookUp_Dodavatel.ToolTipTitle"));
            this.ucAutoLookUp_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.RST;
            this.ucAutoLookUp_Dodavatel.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_Dodavatel_OnMHDVyberUdaje);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.DefaultExt = "xls";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.FilterIndex = 0;
            // 
            // ImportNabidekMaterialu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wc);
            this.Name = "ImportNabidekMaterialu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.ImportNabidekMaterialu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Finish is enabled only when the supplier lookup holds a code that is neither null nor
        /// DBNull and the path is not blank; the path is checked only after the supplier passes.
        /// </summary>
        private void ProvedKontroly()
		{
			bool kontrolaOk = true;
			// hloubkova kontrola dokoncovaci operace
			if (ucAutoLookUp_Dodavatel.likeTextBox.KodX == null || ucAutoLookUp_Dodavatel.likeTextBox.KodX == System.DBNull.Value)
			{
				kontrolaOk = false;
			}
			else 
			{
				if (aspeButtonTextboxFilePath.Text.Trim() == "")
				{
					kontrolaOk = false;
				}
			}
			wc.FinishButton.Enabled = kontrolaOk;
		}
		/// <summary>
		/// otevre stahnuty excel
		/// </summary>
		void OtevriExcel()
		{
			string filePath;
			filePath = aspeButtonTextboxFilePath.Text;

			// Reuses the held Excel instance if there is one; otherwise a new one is started.
			if (excel == null)
				excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
			workbook = excel.Workbooks.Open(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
				Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			sheet = workbook.Worksheets;
			ws = (Excel.Worksheet)sheet[1]; // first sheet
			// Only the schema of the procedure's result is used: Clone copies the columns without
			// rows, and "vyber" is then removed so the table holds just the imported columns.
			DataSet ds = _var.ProvedPrikazVracejiciData(
				" exec usp_ExportNabidekMaterialu " + _var.KodRStrom  );
			
			dtSpoj = ds.Tables[0].Clone();
			dsData = new DataSet();
			dsData.Tables.Add(dtSpoj);
			dsData.Tables[0].Columns.Remove("vyber");
			ZjistiKdeJsouData();
			return;
		}

		private void ZjistiKdeJsouData()
		{
			return;
		}

		private decimal stringToDecimal(string cislo)
		{
			if (cislo != "")
			{
				var menic = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

				if (menic == ",")
				{
					cislo = cislo.Replace(".", ",");
				}
				else if (menic == ".")
				{
					cislo = cislo.Replace(",", ".");
				}

				return Convert.ToDecimal(cislo);
			}
			return 0;
		}
		/// <summary>
		/// ostry importuj
		/// </summary>
		private void Importuj()
		{
			string chyba = "";
			if (File.Exists(aspeButtonTextboxFilePath.Text))
			{
				string s_funcActual = "";
				// od ktereho radku je spoj
				int radek = 7;
				// Reading starts at sheet row 7, and radek also names the failing row in a
				// FormatException message.
				try
				{	
					OtevriExcel();
					hlaska_progressu = StringResource.VratString("modulDatoveZakladny", "strReadFromExcel");
					dsData.Clear();
					int pocetCyklu = 0;
					// Rows are read until seven blank rows come in a row. pocetCyklu counts the
					// first six blanks up to 6, and the seventh blank finds it above 5 and breaks.
					// Any row with a value in column A resets the count.
					while (true)
					{
						// Value2 of the whole row comes back as a two-dimensional array indexed
						// from 1; VratObjectArray flattens it so that obj[0] is column A.
						System.Array my_values = (System.Array)ws.get_Range(ws.Cells[radek, 1], ws.Cells[radek, 1]).EntireRow.Cells.Value2;
						object[] obj = VratObjectArray(my_values);
						if (obj[0] != null && obj[0].ToString() != "")
						{
							pocetCyklu = 0;
							DataRow nr = dsData.Tables[0].NewRow();
							for (int s = 0; s < SLOUPCU; s++)
							{

								// Maps the cell index to the target column: A znacka, B nazev, C
								// varianta, D mj, E pkv, F mnozstvi, G cena. s_funcActual is also
								// kept for the error message.
								switch (s)
								{
									case 0:
										s_funcActual = "znacka";
										break;
									case 1:
										s_funcActual = "nazev";
										break;
									case 2:
										s_funcActual = "varianta";
										break;
									case 3:
										s_funcActual = "mj";
										break;
									case 4:
										s_funcActual = "pkv";
										break;
									case 5:
										s_funcActual = "mnozstvi";
										break;
									case 6:
										s_funcActual = "cena";
										break;
									default:
										continue;
								}

								Type t = nr.Table.Columns[s_funcActual].DataType;
								object temp = obj[s];
								// Empty cells leave the column unset; other values are converted
								// to the column's type by Matika.ConvertujAUprav.
								if (temp != null)
								{
									object value = Matika.ConvertujAUprav(temp, t);
									nr[s_funcActual] = value;
								}

							}
							dsData.Tables[0].Rows.Add(nr);
						}
						else
						{
							if (pocetCyklu > 5)
							{
								break;
							}
							else 
							{
								pocetCyklu++;
							}
						}						
						
						radek++;
					}
					// An empty result is not sent to the server; instead spatnyFormat is set, and
					// wc_FinishClick reports it as unsuccessful.
					if (dsData.Tables[0].Rows.Count > 0)
					{
						hlaska_progressu = StringResource.VratString("modulDatoveZakladny", "strWriteToDB");
						//zapis
						_var.ImportujNabidku(dsData, Convert.ToInt32(ucAutoLookUp_Dodavatel.likeTextBox.KodX));
					}
					else
					{
						spatnyFormat = true;
					}
				}
				catch (FormatException sEx)
				{
					// For a conversion failure, the message names the sheet row and the target
					// column being read, for example Excel Row: 12 Column: cena.
					chyba = sEx.ToString() == "" ? StringResource.VratString("modulDatoveZakladny", "strUndeclareError") : "Excel Row: " + radek + " Column: " + s_funcActual + "\n\n" + sEx.ToString();
				}
				catch (Exception ex)
				{
					chyba = ex.ToString() == "" ? StringResource.VratString("modulDatoveZakladny", "strUndeclareError") : ex.ToString();
				}
				finally
				{
					// Excel is shut down on every path, error or not, before the result is
					// published.
					UkoncovaniExcelu();

					// The result is stored before th_end releases the progress loop: wc_FinishClick
					// reads it as soon as the progress window closes, which can happen while the
					// Invoke below is still waiting for the UI thread.
					if (chyba == "")
					{
						akceProbehlaOK = true;
					}
					th_end = true;
					// A form closed meanwhile has no handle to marshal to.
					if (this.IsHandleCreated)
					{
						this.Invoke((MethodInvoker)delegate
						{
							this.Cursor = Cursors.Default;
							if (chyba != "")
								MessageBox.Show(this, StringResource.VratString("modulDatoveZakladny", "strErrorImport") + "\n\n" + chyba, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						});
					}
				}
			}
			else
			{
				// A missing file is reported on the UI thread, and the path is then cleared.
				this.Invoke((MethodInvoker)delegate
				{
					MessageBox.Show(this, StringResource.GetString("strFileNotFound"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					aspeButtonTextboxFilePath.Text = "";
				});
			}
		}


		/// <summary>
		/// Starts the import on a new thread and blocks in the modal progress window until
		/// DoSomeWork ends it; wc_FinishClick reads the result only after this method returns.
		/// </summary>
		private void ImportujToVThreadu()
		{
			if (thImport != null && thImport.IsAlive)
				return;
			// The logon context is read here on the UI thread and handed to ObecnyThread, so that
			// ProvedImport can set it again on the worker thread before any server call.
			object _GlobalContext = CallContext.GetData("ASPE");  //LOGON kontext
			// Reset before either thread starts, so the progress loop does not exit at once
			// because of a previous run.
			th_end = false;
			ObecnyThread th = new ObecnyThread(_GlobalContext);
			th.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedImport);
			th.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
			Thread thPozadi = new Thread(new ThreadStart(th.Starter));
			thImport = thPozadi;
			thPozadi.Start();

			ProgressWindow wnd = new ProgressWindow();
			hlaska_progressu = StringResource.VratString("modulDatoveZakladny", "strPreparationDateToImport");
			wnd.InfiniteMode = true;
			ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), wnd);
			wnd.ShowDialog(this);
		}

		private void OperaceHotova(object status)
		{
			// Completion callback from ObecnyThread; it releases the progress loop.
			th_end = true;
		}

		/// <summary>
		/// progress bar
		/// </summary>
		/// <param name="status"></param>
		private void DoSomeWork(object status)
		{
			// Runs on a thread-pool thread and updates the text every 500 ms until the user aborts
			// or th_end is set; the finally block calls End on every exit, including exceptions.
			IProgressCallback pc = status as IProgressCallback;
			try
			{
				pc.Begin();
				while (true)
				{
					pc.SetText(hlaska_progressu);
					if (pc.IsAborting)
						return;
					if (th_end)
						return;
					Thread.Sleep(500);
				}
			}
			catch
			{
				return;
			}
			finally
			{
				if (pc != null)
					pc.End();
			}
		}

		/// <summary>
		/// Entry point on the import thread: it restores the ASPE call context before Importuj
		/// makes server calls.
		/// </summary>
		private void ProvedImport(object context, object status)
		{
			th_end = false;
			CallContext.SetData("ASPE", context);
			Importuj();
		}

		/// <summary>
		/// Copies row 1 of a 1-based two-dimensional array into a 0-based array; for example,
		/// values.GetValue(1, 3) lands in theArray[2]. Using Length as the column count holds only
		/// for single-row input like the array Importuj passes.
		/// </summary>
		private object[] VratObjectArray(System.Array values)
		{
			object[] theArray = new object[values.Length];
			for (int i = 1; i <= values.Length; i++)
			{
				theArray[i - 1] = values.GetValue(1, i);
			}
			return theArray;
		}

		private void ImportNabidekMaterialu_Load(object sender, EventArgs e)
		{

			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				MyInit();
			}
		}

		private void wc_CancelClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// ImportujToVThreadu blocks in ShowDialog, so this check runs only after the progress
		/// window closes. After an error, the form stays open because Importuj has already shown
		/// the error. Otherwise the form shows success, or the unsuccessful message when no rows
		/// were read, and then closes.
		/// </summary>
		private void wc_FinishClick(object sender, EventArgs e)
		{
			ImportujToVThreadu();
			if (this.akceProbehlaOK && th_end)
			{
				if (!spatnyFormat)
				{
					MessageBox.Show(StringResource.VratString("modulDatoveZakladny", "strDataImportWasSuccessful"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}
				else 
				{
					MessageBox.Show(StringResource.VratString("modulDatoveZakladny", "strDataImportWasNotSuccessful"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}
			}
		}

		private void ZmenaCU(object sender, EventArgs e)
		{
			ProvedKontroly();
		}

		/// <summary>
		/// Rejects a supplier that already has a row in n_zakazky_var for this variant's KodVety.
		/// Clearing KodX makes the ProvedKontroly call below disable Finish.
		/// </summary>
		private void ucAutoLookUp_Dodavatel_OnMHDVyberUdaje(object zdroj, bool Changed)
		{
			//kontrola zda vyrdana nabidka s timto var a dodavatelem jiz neexistuje
			if ((ucAutoLookUp_Dodavatel.likeTextBox.KodX != null) && (ucAutoLookUp_Dodavatel.likeTextBox.KodX != System.DBNull.Value))
			{				
				string sqlQuery = "select * from n_zakazky_var where k_varianta =" + _var.KodVety + " AND k_dodavatel = " + Convert.ToInt32(ucAutoLookUp_Dodavatel.likeTextBox.KodX).ToString();
				DataSet dataSet = _var.ProvedPrikazVracejiciData(sqlQuery);

				if(dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
					//exists
					MessageBox.Show(this, StringResource.GetString("strNabidkaExistuje"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					ucAutoLookUp_Dodavatel.likeTextBox.KodX = DBNull.Value;
                }
			}

			ProvedKontroly();
		}

		/// <summary>
		/// DisplayAlerts is turned off so that Quit does not stop on a save prompt. Nulling the
		/// fields makes the next OtevriExcel start a new instance and keeps Dispose from quitting
		/// again.
		/// </summary>
		private void UkoncovaniExcelu()
		{
			if (excel != null)
			{ 
				excel.DisplayAlerts = false;
				excel.Quit();
				ws = null;
				sheet = null;
				workbook = null;
				excel = null;
			}          
		}

		/// <summary>
		/// Takes the path only when the dialog returns OK, then rechecks whether Finish can be
		/// enabled.
		/// </summary>
		private void aspeButtonTextboxFilePath_ButtonClick(object sender, EventArgs e)
		{
			if (System.Windows.Forms.DialogResult.OK == openFileDialog1.ShowDialog())
			{
				aspeButtonTextboxFilePath.Text = openFileDialog1.FileName;
				ProvedKontroly();
			}
		}


	}
}

/*
 * Builds a risk-analysis workbook in Excel from rows loaded for the selected items, using a
 * template embedded in the assembly. On click, the form loads the data into dt and writes the
 * template to the temp folder. It then opens the template in the Excel instance held by the excel
 * field and injects VBA macros. For each distinct znacka_pr it copies sheet "38", fills the copy's
 * header and five blocks of detail rows, and adds summary rows that link to that copy. The call
 * order matters: VytvorJednotliveListy fills SeznamListu, which VlozDataDoExcelu walks, and every
 * excel.Run needs the macros already added.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using AspeServer;
using Excel = Microsoft.Office.Interop.Excel;
using VBIDE = Microsoft.Vbe.Interop;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.in_ex
{
	/// <summary>
	/// Na uživatlem zvoleném místě vytváří seznam vstupních parametrů v MSExcel pro analýzu rizik.
	/// </summary>
	public class frmRizikovaKomiseExpExcel : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBzaPolSeznamu;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBzaCelouStavbu;
		/// <summary>
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// ds holds the server result; dt is a copy of its first table that the sheet-building
		/// methods read.
		/// </summary>
		DataSet ds = new DataSet();
		DataTable dt = new DataTable();
        /// <summary>
        /// Initialising this field starts Excel as soon as the form is constructed, before the
        /// button is clicked.
        /// </summary>
        Excel.ApplicationClass excel = new Excel.ApplicationClass(); 
		/// <summary>
		/// Sheet names created so far, in creation order; it both prevents duplicate sheets and
		/// drives VlozDataDoExcelu.
		/// </summary>
		ArrayList SeznamListu = new ArrayList();
		ArrayList ArrPolozky = null;

		/// <summary>
		/// Vytvoří formulář pro export.
		/// </summary>
		/// <param name="Polozky">Pole hodnot IDS</param>
		public frmRizikovaKomiseExpExcel(ArrayList Polozky)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Skipped in the designer so the radio buttons keep their designed state there.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				ArrPolozky = Polozky;
				// With no item list, only the whole-build option can be chosen.
				if (ArrPolozky != null && ArrPolozky.Count > 0)
				{
					ArrPolozky = Polozky;
					rBzaPolSeznamu.Enabled = true;
					rBzaPolSeznamu.Checked = true;
				}
				else
				{
					rBzaPolSeznamu.Enabled = false;
					rBzaCelouStavbu.Checked = true;
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRizikovaKomiseExpExcel));
			this.button1 = new System.Windows.Forms.Button();
			this.panel = new System.Windows.Forms.Panel();
			this.rBzaPolSeznamu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rBzaCelouStavbu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.rBzaPolSeznamu);
			this.panel.Controls.Add(this.rBzaCelouStavbu);
			resources.ApplyResources(this.panel, "panel");
			this.panel.Name = "panel";
			this.helpProvider.SetShowHelp(this.panel, ((bool)(resources.GetObject("panel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel, resources.GetString("panel.ToolTipTitle"));
			// 
			// rBzaPolSeznamu
			// 
			resources.ApplyResources(this.rBzaPolSeznamu, "rBzaPolSeznamu");
			this.rBzaPolSeznamu.Name = "rBzaPolSeznamu";
			this.rBzaPolSeznamu.TabStop = true;
			this.rBzaPolSeznamu.Tag = "X";
			this.toolTip.SetToolTipTitle(this.rBzaPolSeznamu, resources.GetString("rBzaPolSeznamu.ToolTipTitle"));
			this.rBzaPolSeznamu.UseVisualStyleBackColor = true;
			// 
			// rBzaCelouStavbu
			// 
			resources.ApplyResources(this.rBzaCelouStavbu, "rBzaCelouStavbu");
			this.rBzaCelouStavbu.Name = "rBzaCelouStavbu";
			this.rBzaCelouStavbu.TabStop = true;
			this.rBzaCelouStavbu.Tag = "X";
			this.toolTip.SetToolTipTitle(this.rBzaCelouStavbu, resources.GetString("rBzaCelouStavbu.ToolTipTitle"));
			this.rBzaCelouStavbu.UseVisualStyleBackColor = true;
			// 
			// frmRizikovaKomiseExpExcel
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel);
			this.Controls.Add(this.button1);
			this.Name = "frmRizikovaKomiseExpExcel";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Do Pole dt se uloží hodnoty pro export do Excelu
		/// </summary>
		private void NactiDataset()
		{
			// ArrPolozky is passed as given (possibly null) whichever radio button is checked.
			ds = AktualniV.Varianta.IVar.VratRizikovaKomise(AktualniV.Varianta.IVar.KodRStrom, ArrPolozky);
			dt = ds.Tables[0].Copy();
		}

		/// <summary>
		/// Otevře šablonu v Excelu a importuje do ní makra
		/// </summary>
		private bool OtevriExcelNahrajMakra()
		{
			try
			{
				//Šablona se uloží do dočasného souboru.
				Assembly myAssembly = this.GetType().Assembly;
				Stream myStream = myAssembly.GetManifestResourceStream("AspeClient.Rozpocet.in_ex.RizikovaKomise.xlt");

				// Only the folder of the temp name is kept; the template goes there under a fixed
				// name, and FileMode.Create overwrites any earlier copy.
				string TempFile = System.IO.Path.GetTempFileName();
				TempFile = System.IO.Path.GetDirectoryName(TempFile) + "\\" + "RizikovaKomise.xlt";

				FileStream fStream = new FileStream(TempFile, FileMode.Create);
				byte[] myBytes = new byte[myStream.Length + 1];
				int read = myStream.Read(myBytes, 0, myBytes.Length);
				
				fStream.Write(myBytes, 0, read);
				myStream.Close();
				fStream.Flush();
				fStream.Close();

				//Co se má vložit do Excelu
				VBIDE.VBComponent VBC;
				// Opens the copied template and adds a standard module to its VBA project; Excel
				// must allow programmatic access to the VBA project, otherwise this throws and the
				// catch reports it.
				VBC = ((VBIDE._VBComponents)((VBIDE.VBProject)((Excel._Workbook)excel.Workbooks.Open(TempFile,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,
					Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing)).VBProject).VBComponents).Add(VBIDE.vbext_ComponentType.vbext_ct_StdModule);

				#region Vložení maker
				// PridatRadek(n) inserts a row at n and pastes row n-1 into it, so formats and
				// formulas of the row above carry down.
				string maker = "Sub PridatRadek(radek as Integer)" +
					"\r\n" + "Dim s as String" +
					"\r\n" + "s = Format(radek) + " + "\":\"" + " + Format(radek)" +
					"\r\n" + " Rows(s).Select" +
					"\r\n" + " Selection.Insert Shift:=xlDown" +
					"\r\n" + " Rows(Format(radek - 1) + " + "\":\"" + " + Format(radek - 1)).Select" +
					"\r\n" + " Selection.Copy" +
					"\r\n" + " Rows(Format(radek) + " + "\":\"" + " + Format(radek)).Select" +
					"\r\n" + " ActiveSheet.Paste" +
					"\r\n" + " End Sub";
				
				string maker1 =  "Sub OdstranRadek(radek as Integer)" +
					"\r\n" + "Dim s as String" + 
					"\r\n" + "s = Format(radek) + " + "\":\"" + " + Format(radek)" +
					"\r\n" + " Rows(s).Select" +
					"\r\n" + " Selection.EntireRow.Delete" +
					"\r\n" + " End Sub";

				// Excel names the copy "38 (2)", which is then renamed; the copy stays the active
				// sheet, so excel.Cells writes that follow land on it.
				string maker2 = "Sub PridejList38(jmeno as String)" +
					"\r\n" + "Sheets(" + '"' + "38" + '"' + ").Select" +
					"\r\n" + "Sheets(" + '"' + "38" + '"' + ").Copy After:=Sheets(2)" +
					"\r\n" + "Sheets(" + '"' + "38 (2)" + '"' + ").Select" +
					"\r\n" + "Sheets(" + '"' + "38 (2)" + '"' + ").Name = jmeno" +
					"\r\n" + " End Sub";

				string maker3 = "Sub SelectList(jmeno as String)" +
					"\r\n" + "Sheets(jmeno).Select" +
					"\r\n" + " End Sub";

				// Alerts are turned off so the delete does not wait for a confirmation dialog.
				string maker4 = "Sub SmazVzory" +
					"\r\n" + "Sheets(" + '"' + "38" + '"' +").Select" +
					"\r\n" + "Application.DisplayAlerts = False" +
					"\r\n" + "ActiveWindow.SelectedSheets.Delete" +
					"\r\n" + "Application.DisplayAlerts = True" +
					"\r\n" + "End Sub";

			    VBC.CodeModule.AddFromString(maker);
				VBC.CodeModule.AddFromString(maker1);
				VBC.CodeModule.AddFromString(maker2);
				VBC.CodeModule.AddFromString(maker3);
				VBC.CodeModule.AddFromString(maker4);
				
				#endregion
			}
			catch (Exception ex)
			{
				// On any failure the caller quits Excel and closes the form.
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNelzeOtevritExcel") + "\n\r" + ex.Message.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// V sešitu se vytvoří jednotlivé listy tak, aby se mohly náležitě vyplnit daty.
		/// </summary>
		private void VytvorJednotliveListy()
		{
			decimal mnozstvi_pr = 0;
			decimal produktivita = 0;
			foreach (DataRow row in dt.Select())
			{
				mnozstvi_pr = 0;
				produktivita = 0;
				// TryParse leaves 0 when the text is not a number, so bad or missing values become
				// 0.
				if ((row["mnozstvi_pr"] != null) && (row["mnozstvi_pr"] != DBNull.Value))
				{
					decimal.TryParse(row["mnozstvi_pr"].ToString().Trim(), out mnozstvi_pr);
				}
				if ((row["produktivita"] != null) && (row["produktivita"] != DBNull.Value))
				{
					decimal.TryParse(row["produktivita"].ToString().Trim(), out produktivita);
				}
				string jmeno = "3.8 " + row["znacka_pr"].ToString();
				jmeno = jmeno.Trim();
				// Only the first row of each znacka_pr fills the header cells; later rows with the
				// same name are skipped here.
				if (!SeznamListu.Contains(jmeno))
				{
					SeznamListu.Add(jmeno);
                    excel.Run("PridejList38", jmeno);
					excel.Cells[2, 1] = row["nazev_pr"].ToString();
					excel.Cells[2, 5] = mnozstvi_pr;
					excel.Cells[2, 7] = row["mj"].ToString().Trim();
					excel.Cells[4, 5] = produktivita;
				}
			}
		}

		/// <summary>
		/// Vložení dat do Excelu.
		/// </summary>
		private void VlozDataDoExcelu()
		{
			int j = 0;
			decimal mnozstvi_den = 0;
			decimal jc = 0;

			foreach (string l in SeznamListu)
			{
				// Activates the sheet so excel.Cells and PridatRadek act on it.
				excel.Run("SelectList", l);
				// k..k4 count rows added to the five blocks; each block starts below the previous
				// ones, so its base row is shifted by all earlier counts.
				int k = 0;
				int k1 = 0;
				int k2 = 0;
				int k3 = 0;
				int k4 = 0;

				foreach (DataRow row in dt.Select())
				{
					if (("3.8 " + row["znacka_pr"].ToString()).Trim() == l)
					{
						mnozstvi_den = 0;
						jc = 0;
						if ((row["mnozstvi_den"] != null) && (row["mnozstvi_den"] != DBNull.Value))
						{
							decimal.TryParse(row["mnozstvi_den"].ToString().Trim(), out mnozstvi_den);
						}
						if ((row["jc"] != null) && (row["jc"] != DBNull.Value))
						{
							decimal.TryParse(row["jc"].ToString().Trim(), out jc);
						}

						string pkv = (string)row["pkv"];
						// The first two characters of pkv select the block a row goes to; rows
						// with other codes are not written.
						string pom = pkv.Remove(2, pkv.Length - 2);
						if (pom == "8M")
						{
							// Inserting at 9+k copies row 8+k down and the data goes into 8+k.
							// With k=0 the data is written to row 8 and row 9 becomes a fresh
							// copy; the next row inserts at 10 and writes to row 9.
							excel.Run("PridatRadek", 9 + k);
							excel.Cells[8 + k, 1] = (row["nazev_potr"] != DBNull.Value) ? System.Convert.ToString(row["nazev_potr"]) : string.Empty;
							excel.Cells[8 + k, 2] = mnozstvi_den;
							excel.Cells[8 + k, 3] = jc;
							k++;
						}

						if (pom == "8S")
						{
							excel.Run("PridatRadek", 12 + k + k1);
                            excel.Cells[11 + k + k1, 1] = (row["nazev_potr"] != DBNull.Value) ? System.Convert.ToString(row["nazev_potr"]) : string.Empty;
							excel.Cells[11 + k + k1, 2] = mnozstvi_den;
							excel.Cells[11 + k + k1, 3] = jc;
							k1++;
						}

						if (pom == "8D")
						{
							excel.Run("PridatRadek", 15 + k + k1 + k2);
							excel.Cells[14 + k + k1 + k2, 1] = (row["nazev_potr"] != DBNull.Value) ? System.Convert.ToString(row["nazev_potr"]) : string.Empty;
							excel.Cells[14 + k + k1 + k2, 2] = mnozstvi_den;
							excel.Cells[14 + k + k1 + k2, 3] = jc;
							k2++;
						}

						if (pom == "8H")
						{
							excel.Run("PridatRadek", 18 + k + k1 + k2 + k3);
                            excel.Cells[17 + k + k1 + k2 + k3, 1] = (row["nazev_potr"] != DBNull.Value) ? System.Convert.ToString(row["nazev_potr"]) : string.Empty;
							excel.Cells[17 + k + k1 + k2 + k3, 2] = mnozstvi_den;
							excel.Cells[17 + k + k1 + k2 + k3, 3] = jc;
							k3++;
						}

						if ((pom == "8O") || (pom == "8C"))
						{
							excel.Run("PridatRadek", 21 + k + k1 + k2 + k3 + k4);
                            excel.Cells[20 + k + k1 + k2 + k3 + k4, 1] = (row["nazev_potr"] != DBNull.Value) ? System.Convert.ToString(row["nazev_potr"]) : string.Empty;
							excel.Cells[20 + k + k1 + k2 + k3 + k4, 2] = mnozstvi_den;
							excel.Cells[20 + k + k1 + k2 + k3 + k4, 3] = jc;
							k4++;
						}
					}
				}
				// Summary row j on the item-list sheet links to the header cells and the block
				// result cells of sheet l.
				excel.Run("SelectList", "3.4 " + StringResource.GetString("strSeznamPolozek"));

				excel.Run("PridatRadek", 9 + j);
				excel.Cells[8 + j, 1] = j + 1;
				excel.Cells[8 + j, 3] = "='" + l + "'!$A$2";
				excel.Cells[8 + j, 4] = "='" + l + "'!$G$2";
				excel.Cells[8 + j, 5] = "='" + l + "'!$E$2";
				// Column F of row 10+k is the template's row 10 pushed down by the k rows inserted
				// in the first block; for example, with k=3 the formula reads F13.
				excel.Cells[8 + j, 7] = "='" + l + "'!$F$" + (10 + k).ToString();
				excel.Cells[8 + j, 8] = "='" + l + "'!$F$" + (13 + k + k1).ToString();
				excel.Cells[8 + j, 9] = "='" + l + "'!$F$" + (16 + k + k1 + k2).ToString();
				// The fourth block's result goes to column 6 and the first block's to column 7, so
				// columns are not in block order.
				excel.Cells[8 + j, 6] = "='" + l + "'!$F$" + (19 + k + k1 + k2 + k3).ToString();
				excel.Cells[8 + j, 10] = "='" + l + "'!$F$" + (22 + k + k1 + k2 + k3 + k4).ToString();
				excel.Run("SelectList", "3.4 " + StringResource.GetString("strSDS"));

				// The other summary sheet only gets a copied row per sheet; its cells are not
				// written here.
				excel.Run("PridatRadek", 9 + j);
				j++;
			}
			excel.Run("SelectList", "3.4 " + StringResource.GetString("strSDS"));
			// Each loop left one spare copied row at 8+j on both summary sheets, and it is deleted
			// here; with no sheets j is 0 and row 8 itself is removed.
			excel.Run("OdstranRadek", 8 + j);
			excel.Run("SelectList", "3.4 " + StringResource.GetString("strSeznamPolozek"));
			excel.Run("OdstranRadek", 8 + j);
		}

		/// <summary>
		/// OnClick
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			NactiDataset();

			if (!OtevriExcelNahrajMakra())
			{
                // Excel is quit without saving and the COM reference is released even when opening
                // fails, so the Excel process is not held by this form.
                excel.DisplayAlerts = false;
                // DisplayAlerts is off so Quit does not prompt to save the unsaved template.
                excel.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
				excel = null;
				GC.Collect();
				this.Close();
				return;
			}

			VytvorJednotliveListy();

			VlozDataDoExcelu();

			// Removes the template sheet "38" only after every copy has been made and filled.
			excel.Run("SmazVzory");

			// Excel stays open for the user; only this form's COM reference is released.
			excel.Visible = true;
            System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
			excel = null;
			GC.Collect();

			this.Close();
		}
	}
}

/*
 * Builds a tender workbook in Excel from the dataset a budget variant returns: a price list sheet,
 * a per-object sheet and a recapitulation sheet, linked by formulas. The constructor asks whether
 * VAT columns are wanted, loads the dataset and lists items with zero quantity in Log. It then
 * starts a worker thread that carries the captured call context and shows a modal progress window,
 * whose pool-thread work calls ZobrazExcelTender. The hotovo flag, set by the worker's callbacks,
 * ends that work loop. Each sheet stores the addresses of its key cells in columns added to the
 * DataSet, so the next sheet can reference them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Threading;

using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;

namespace AspeClient.Rozpocet.SPR
{
	/// <summary>
	/// Summary description for Excel.
	/// </summary>
	public class Tender : QuareNia.Tools.AldemexBaseForm
	{
		/// <summary>
		/// Designer container; Dispose releases it only when it is non-null and disposal was
		/// explicit.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Variant given to the constructor; it is also passed as the IPrvek whose tender dataset
		/// is loaded.
		/// </summary>
		private AspeServer.Interface.IVarianta var;
		/// <summary>
		/// Maps a 1-based column number to its letter: index 9 gives "I" and index 11 gives "K".
		/// Index 0 is a placeholder so that indices match Excel column numbers, and only columns A
		/// to Z (1 to 26) can be addressed.
		/// </summary>
		private string[] chr_sloupec;

		/// <summary>
		/// Set by the worker thread's callbacks and polled by DoSomeWork; once it is true,
		/// DoSomeWork stops after its current pass.
		/// </summary>
		bool hotovo;

		/// <summary>
		/// True when the user answered Yes to the VAT prompt; it decides whether VAT columns and
		/// VAT formulas are written.
		/// </summary>
		bool fx_dph;

		/// <summary>
		/// Tender dataset loaded once in the constructor and read by DoSomeWork; ZobrazExcelTender
		/// adds columns to its tables while it builds the sheets.
		/// </summary>
		DataSet ds_tender;

		AspeServer.Interface.IPrvek prvek;

		/// <summary>
		/// Text list of items with zero quantity, one line per item, built in the constructor; if
		/// building it throws, it holds only the exception message.
		/// </summary>
		public string Log;

		/// <summary>
		/// The prompt, the dataset load and the zero-quantity log all run before any thread starts,
		/// and ShowDialog at the end keeps the constructor from returning while the progress window
		/// is open.
		/// </summary>
		public Tender(AspeServer.Interface.IVarianta varianta)
		{
			this.chr_sloupec =  new String[] {"0", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"};
			Log = "";

			InitializeComponent();
			
			var = varianta;

			// Yes sets fx_dph and No clears it; the answer applies to every sheet built later.
			if(MessageBox.Show(StringResource.GetString("strTENDERvypocetSDPH"), "Aldemex", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
			{
				fx_dph = true;
			}
			else
			{
				fx_dph = false;
			}

			prvek = var; 
			ds_tender = var.VratDatasetProTender(prvek, false);

			try
			{
				// Items with mnozstvi = 0, sorted by mark and then name, go into Log; the object
				// and structural part of each item are looked up by their codes.
				DataRow[] row_nulove_mn = ds_tender.Tables["Polozky"].Select("mnozstvi = 0", "znacka, nazev");

				if (row_nulove_mn.Length > 0)
				{					
					DataRow[] row;
					string text_objekt = "";
					string text_sd = "";
					string text_pol_znacka = "";
					string text_pol_nazev = "";
					string text_pol_mj = "";

					Log += "Zoznam položiek s nulovým množstvom:" + "\r\n\r\n";
					Log += "Formát zápisu: Stavba / Objekt / St. diel / Položka, MJ" + "\r\n\r\n";
					
					// Each line reads "contract / object / part / item - name, unit", and the
					// contract mark comes from the first Zakazka row.
					foreach (DataRow row_pol in row_nulove_mn)
					{
						Log += "\t" + ds_tender.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " / ";

						// The object label prefers the mark, then the name, then a fixed not-found
						// text. If no object row has the code, row[0] throws and the catch below
						// replaces Log with the message.
						row = ds_tender.Tables["Objekty"].Select(String.Format("kod = {0}", row_pol["k_objekt"]));						
						if (row[0]["znacka"] != System.DBNull.Value)
						{
							text_objekt = row[0]["znacka"].ToString().Trim();
						}
						else if (row[0]["nazev"] != System.DBNull.Value)
						{
							text_objekt = row[0]["nazev"].ToString().Trim();
						}
						else 
						{
							text_objekt = "Nenájdená značka ani názov objektu";
						}

						Log += text_objekt + " / ";


						// The structural part, looked up by k_stav_dil, uses the same fallback
						// order: mark, then name, then a fixed text.
						row = ds_tender.Tables["StavebniDily"].Select(String.Format("kod = {0}", row_pol["k_stav_dil"]));						
						if (row[0]["znacka"] != System.DBNull.Value)
						{
							text_sd = row[0]["znacka"].ToString().Trim();
						}
						else if (row[0]["nazev"] != System.DBNull.Value)
						{
							text_sd = row[0]["nazev"].ToString().Trim();
						}
						else 
						{
							text_sd = "Nenájdená značka ani názov KP (st. dielu)";
						}

						Log += text_sd + " / ";


						// Item fields that are DBNull stay empty, because all the texts are reset
						// at the end of each pass.
						if (row_pol["znacka"] != System.DBNull.Value)
						{
							text_pol_znacka = row_pol["znacka"].ToString().Trim();
						}

						if (row_pol["nazev"] != System.DBNull.Value)
						{
							text_pol_nazev = row_pol["nazev"].ToString().Trim();
						}

						if (row_pol["mj"] != System.DBNull.Value)
						{
							text_pol_mj = row_pol["mj"].ToString().Trim();
						}

						Log += text_pol_znacka + " - " + text_pol_nazev + ", " + text_pol_mj + "\r\n";
						
						// Reset so that a null field in the next item does not show this item's
						// value.
						text_objekt = "";
						text_sd = "";
						text_pol_znacka = "";
						text_pol_nazev = "";
						text_pol_mj = "";
					}
				}
			}
			catch(Exception ex)
			{
				// The message replaces everything collected so far, not just the failing line.
				Log = ex.Message;
			}

			// The ALDEMEX call context is captured on this thread and handed to the worker so
			// calls made there see the same context.
			object context = CallContext.GetData("ALDEMEX");
            
			// Cleared before the worker starts, so DoSomeWork runs at least one pass.
			hotovo = false;

			// The worker receives the captured context; ZobrazData puts it back on the thread that
			// raises OnOperaceProved, and both callbacks set hotovo.
			ObecnyThread obecnyThread = new ObecnyThread(context);
			obecnyThread.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.ZobrazData);
			obecnyThread.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);
			new Thread(obecnyThread.Starter).Start();

			//Progress window
			ProgressWindow bw = new ProgressWindow();
			// Infinite mode is used because no item count is known in advance; DoSomeWork receives
			// the window as its IProgressCallback on a pool thread.
			bw.ShowInTaskbar = false;
			bw.InfiniteMode = true;
      bw.Text = "Aldemex";
			ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), bw);
			// Modal, so the constructor waits here while the pool thread builds the workbook.
			bw.ShowDialog();
		}

		/// <summary>
		/// Handler for the worker's OnOperaceProved: stores the context in the named call-context
		/// slot of the calling thread and only then marks the work as done.
		/// </summary>
		private void ZobrazData(Object context, Object status)
		{
			hotovo = false;
						
			CallContext.SetData("ALDEMEX", context);
			
			hotovo = true;
		}

		/// <summary>
		/// Handler for the worker's OnOperaceHotova; it only sets the flag that DoSomeWork polls.
		/// </summary>
		private void OperaceHotova(Object status)
		{
			hotovo = true;
		}

		/// <summary>
		/// Pool-thread body. It builds the workbook, then stops if hotovo is true; otherwise it
		/// waits 500 ms and builds again. Abort and interrupt exceptions end it quietly, and the
		/// finally block calls End on the window on every exit path.
		/// </summary>
		private void DoSomeWork(Object status)
		{
			IProgressCallback bw = status as IProgressCallback;
			try
			{
				bw.Begin();
				bw.SetText(@"Prebieha načítanie dát a generovanie excelu Tender...");
				while (true)
				{
					// Abort is checked before each build, not during one.
					if (bw.IsAborting)
						return;

					ZobrazExcelTender(ds_tender, fx_dph);
                    
					if(hotovo == true)
						return;
                                        
					Thread.Sleep(500);
				}
			}
		     
			catch (ThreadAbortException)
			{
				return; 
			}
			catch (ThreadInterruptedException)
			{
				return;
			}
			finally
			{
				if (bw != null)
					bw.End();
			}
		}

		/// <summary>
		/// Builds and shows the workbook from ds. The sheets are filled in the order price list,
		/// objects, recap, because each later sheet's formulas point at cell addresses the earlier
		/// one stored in ds. Any exception quits Excel without prompts and shows the error, and the
		/// thread culture is restored in every case.
		/// </summary>
		private void ZobrazExcelTender(DataSet ds, bool f_dph)
		{
			Excel.ApplicationClass xlApp = null;

			Excel.Workbook xlWorkBook = null;
			Excel.Worksheet xlSupisPrac = null;
			Excel.Worksheet xlCasti = null;
			Excel.Worksheet xlRecapitulace = null;

			//Jazyk sestav je def v SR
			//a slov. i cz. aplikace používají des. tečku
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;

			try
			{
				//vytvoreni excelu
				xlApp = new Excel.ApplicationClass();
				xlWorkBook = xlApp.Application.Workbooks.Add(true); 

				// Screen updating stays off while cells are written; it is turned back on just
				// before the workbook is shown.
				xlApp.ScreenUpdating = false;

				// The thread culture is switched to the culture of Excel's UI language for all
				// later interop calls; the finally block restores the saved culture.
				System.Globalization.CultureInfo ci_env = new System.Globalization.CultureInfo(xlApp.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));
				System.Threading.Thread.CurrentThread.CurrentCulture = ci_env;

				// Named styles are added to the new workbook and applied later by these exact
				// names, so renaming one here means renaming each of its uses.
				Excel.Style nstyl = xlApp.Workbooks[1].Styles.Add("Background_Yellow", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Size = 8;
				nstyl.Font.Name = "Arial";
				nstyl.Interior.Color = ColorTranslator.ToOle(Color.Yellow);

				nstyl = xlApp.Workbooks[1].Styles.Add("Font_Ariel_Small", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Name = "Arial";
				nstyl.Font.Size = 8;

				nstyl = xlApp.Workbooks[1].Styles.Add("Font_Ariel_Normal", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Name = "Ariel";
				nstyl.Font.Size = 9;


				nstyl = xlApp.Workbooks[1].Styles.Add("Font_Ariel_Small_Bold", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Name = "Arial";
				nstyl.Font.Size = 8;
				nstyl.Font.Bold = true;


				nstyl = xlApp.Workbooks[1].Styles.Add("Font_Ariel_Normal_Bold_BG_Gray", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Name = "Ariel";
				nstyl.Font.Size = 9;
				nstyl.Font.Bold = true;
				nstyl.Interior.Color = ColorTranslator.ToOle(Color.LightGray);

				nstyl = xlApp.Workbooks[1].Styles.Add("Font_Ariel_Small_Bold_BG_Gray", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Name = "Ariel";
				nstyl.Font.Size = 8;
				nstyl.Font.Bold = true;
				nstyl.Interior.Color = ColorTranslator.ToOle(Color.LightGray);


				nstyl = xlApp.Workbooks[1].Styles.Add("Font_Ariel_Normal_Bold", System.Type.Missing);
				nstyl.Font.Color = ColorTranslator.ToOle(Color.Black);
				nstyl.Font.Name = "Ariel";
				nstyl.Font.Size = 9;
				nstyl.Font.Bold = true;

				string subtitle = "";

				// Footer subtitle from the investor: empty when mark and name are both blank, the
				// non-blank one when only one is set, otherwise "mark - name", e.g. "INV1 - Town".
				if (ds.Tables["Investor"].Rows[0]["znacka"].ToString().Trim() == "" && ds.Tables["Investor"].Rows[0]["nazev"].ToString().Trim() == "")
				{
					subtitle = "";
				}
				else if (ds.Tables["Investor"].Rows[0]["znacka"].ToString().Trim() == "")
				{
					subtitle = ds.Tables["Investor"].Rows[0]["nazev"].ToString().Trim();
				}
				else if (ds.Tables["Investor"].Rows[0]["nazev"].ToString().Trim() == "")
				{
					subtitle = ds.Tables["Investor"].Rows[0]["znacka"].ToString().Trim();
				}
				else
				{
					subtitle = ds.Tables["Investor"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Investor"].Rows[0]["nazev"].ToString().Trim();
				}

				Excel.Range range;
				bool logo;

				#region listovani- Supis prac
				
				// The first worksheet becomes the price list: one row per limitka row, grouped by
				// limitka_SD, with unit prices in column I.
				xlSupisPrac = (Excel.Worksheet)xlWorkBook.Worksheets[1];
				xlSupisPrac.Name = "Súpis prác";

				// ActiveWindow shows the sheet being filled, so the gridline and freeze settings
				// apply to that sheet.
				Excel.Window window = xlApp.ActiveWindow;

				//vypnuti zobrazeni mrizek
				window.DisplayGridlines = false;

				//zmrazeni panelu
				range = xlSupisPrac.get_Range("B4", "B4");
				// FreezePanes splits at the selected cell, so selecting B4 keeps rows 1–3 and
				// column A in view.
				range.Select();
				window.FreezePanes = true;

				xlSupisPrac.Cells[3,2] = "Klasifikácia produkcie";
				// In header row 3, C and D are merged for the item number, and column H stays
				// empty as a narrow spacer.
				range = xlSupisPrac.get_Range(chr_sloupec[3] + "3", chr_sloupec[4] + "3");  
				range.Cells.MergeCells = true;
				
				
				xlSupisPrac.Cells[3,3] = "Čislo položky";
				xlSupisPrac.Cells[3,5] = "Názov položky";
				xlSupisPrac.Cells[3,6] = "M.j.";
				xlSupisPrac.Cells[3,7] = "Množstvo";
				xlSupisPrac.Cells[3,9] = "Jednotková cena";
				// With VAT, column J holds the VAT and column K the price including VAT.
				if (f_dph)
				{
					xlSupisPrac.Cells[3,10] = "DPH 20%";
					xlSupisPrac.Cells[3,11] = "Jedn. cena s DPH";
				}

				
				range = xlSupisPrac.get_Range(chr_sloupec[2] + "3", chr_sloupec[7] + "3"); 
				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold_BG_Gray"];
				range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
				if (f_dph)
				{
					range = xlSupisPrac.get_Range(chr_sloupec[9] + "3", chr_sloupec[11] + "3"); 
					range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold_BG_Gray"];
					range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
					range = xlSupisPrac.get_Range(chr_sloupec[9] + "3", chr_sloupec[11] + "3"); 
					range.Cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				}
				else
				{
					range = xlSupisPrac.get_Range(chr_sloupec[9] + "3", chr_sloupec[9] + "3"); 
					range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold_BG_Gray"];
					range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
					range = xlSupisPrac.get_Range(chr_sloupec[9] + "3", chr_sloupec[9] + "3"); 
					range.Cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				}
				
				// rousky and stena both start at row 4 and always move together, one row per item;
				// zacatek keeps the first data row for the ranges after the loop.
				int rousky = 4;
				int stena = 4;
				int zacatek = stena;

				// Will hold, for each limitka row, the sheet-qualified address of its unit price
				// cell, e.g. "'Súpis prác'!I7", which the objects sheet links to.
				ds.Tables["limitka"].Columns.Add("pozice_xls", typeof(System.String));

				int pocatek;
				int num_sloupec;
				int bil_index;
				DataRow[] row;

				// Each limitka_SD row starts a block: its label goes in column B of the block's
				// first row, followed by its limitka rows sorted by mark.
				for (int i = 0; i < ds.Tables["limitka_SD"].Rows.Count; i++)
				{
					pocatek = rousky;

					num_sloupec = 2;

					xlSupisPrac.Cells[rousky, 2] = ds.Tables["limitka_SD"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["limitka_SD"].Rows[i]["nazev"].ToString().Trim();

					row = ds.Tables["limitka"].Select(string.Format("k_lim_sd = {0}", (int)ds.Tables["limitka_SD"].Rows[i]["kod_lim_sd"]), "znacka");

					if(row.Length > 0)
					{
						//naplneni dat pro Supis prac
						for (int k = 0; k < row.Length; k++)
						{
							// The leading apostrophe makes Excel store the marks as text, so a
							// mark such as 010 keeps its leading zero.
							xlSupisPrac.Cells[stena, 3] = "'" + ds.Tables["limitka_SD"].Rows[i]["znacka"].ToString().Trim() + "  ";
							xlSupisPrac.Cells[stena, 4] = "'" + row[k]["znacka"];
							xlSupisPrac.Cells[stena, 5] = row[k]["nazev"];
							xlSupisPrac.Cells[stena, 6] = row[k]["mj"];
							xlSupisPrac.Cells[stena, 7] = row[k]["mnozstvi"];
							// joc goes to column I, the yellow column that stays unlocked after
							// protection.
							xlSupisPrac.Cells[stena, 9] = row[k]["joc"];
					
							if (f_dph)
							{
								// VAT is 20% of the price, cut down to 2 decimals: a price of
								// 10.37 in I7 gives 2.074, stored as 2.07, and K adds it to I.
								xlSupisPrac.Cells[stena, 10] = "=ROUNDDOWN(" + chr_sloupec[9] + stena.ToString() + "*0.20,2)";
								xlSupisPrac.Cells[stena, 11] = "=" + chr_sloupec[9] + stena.ToString() + "+" + chr_sloupec[10] + stena.ToString();								
							}
							
							row[k]["pozice_xls"] = "'" + xlSupisPrac.Name + "'!" + chr_sloupec[9] + stena.ToString();
							
							stena = stena + 1;
							rousky = rousky + 1;
						}
					}


					// After the last block both counters stand one past the last item row, so they
					// are stepped back, and from here on stena is the last data row. For earlier
					// blocks the frame ranges below run down to stena, the row where the next
					// block begins.
					if ((i + 1) == ds.Tables["limitka_SD"].Rows.Count) 
					{
						stena = stena - 1;
						rousky = rousky - 1;
					}

					// bil_index is the bottom row used by this block's frame and border ranges.
					bil_index = stena;
					num_sloupec = 7;

					//sipast ramecek
					range = xlSupisPrac.get_Range(chr_sloupec[2] + pocatek.ToString(), chr_sloupec[2] + bil_index.ToString());
                    range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
					range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black)); 
				
					num_sloupec = 3;

					//obrube vodorovne cary
					range = xlSupisPrac.get_Range(chr_sloupec[num_sloupec] + pocatek.ToString(), chr_sloupec[num_sloupec + 4] + bil_index.ToString());
					range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
					range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;				

					if(f_dph)
					{
						num_sloupec = 9;
						range = xlSupisPrac.get_Range(chr_sloupec[num_sloupec] + pocatek.ToString(), chr_sloupec[11] + bil_index.ToString());
						range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
						range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;				
					}
					else
					{
						num_sloupec = 7;
						range = xlSupisPrac.get_Range(chr_sloupec[num_sloupec] + pocatek.ToString(), chr_sloupec[num_sloupec + 2] + bil_index.ToString());
						range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
						range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;				
					}					
				}

				//zamezi orezavani sloupcu s mnozstvim
				string mocnina = "0.";
				// Quantity format with as many decimals as pocet_des_mist: 3 pads "0." to length
				// 5, giving "0.000", while 0 leaves "0.".
				range = xlSupisPrac.get_Range(chr_sloupec[7] + zacatek.ToString(), chr_sloupec[7] + stena.ToString());
				range.Cells.NumberFormat = mocnina.PadRight(Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mist"]) + 2, '0');

				//nastaveni sirky na optimalni sirku
				range = xlSupisPrac.get_Range(chr_sloupec[2] + (zacatek - 1).ToString(), chr_sloupec[7] + stena.ToString());
				range.Columns.AutoFit();

				range = xlSupisPrac.get_Range(chr_sloupec[9] + zacatek.ToString(), chr_sloupec[9] + stena.ToString());
				range.Style = xlApp.Workbooks[1].Styles["Background_Yellow"];
				range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
				range.Locked = false;

				range = xlSupisPrac.get_Range(chr_sloupec[9] + zacatek.ToString(), chr_sloupec[11] + stena.ToString());
				range.Cells.NumberFormat = "### ### ### ##0.00";

				//sirka sloupce, zalomeni dat
				range = xlSupisPrac.get_Range(chr_sloupec[2] + zacatek, chr_sloupec[2] + stena.ToString());
				range.ColumnWidth = 30;
				range.WrapText = true;

				range = xlSupisPrac.get_Range(chr_sloupec[5] + zacatek, chr_sloupec[5] + stena.ToString());
				range.ColumnWidth = 50;
				range.WrapText = true;

				// A width set through a single row-1 cell applies to the whole column.
				range = xlSupisPrac.get_Range(chr_sloupec[9] + "1", chr_sloupec[9] + "1");
				range.ColumnWidth = 16.50;

				range = xlSupisPrac.get_Range(chr_sloupec[10] + "1", chr_sloupec[10] + "1");
				range.ColumnWidth = 16.50;

				range = xlSupisPrac.get_Range(chr_sloupec[11] + "1", chr_sloupec[11] + "1");
				range.ColumnWidth = 16.50;

                //info sirka
				range = xlSupisPrac.get_Range(chr_sloupec[8] + "1", chr_sloupec[8] + "1");
				// Column H is a narrow spacer (0.5) and column A a thin frame (1.5).
				range.ColumnWidth = 0.5;

				//ramecek
				range = xlSupisPrac.get_Range(chr_sloupec[1] + "1", chr_sloupec[1] + "1");
				range.ColumnWidth = 1.5;

				//info- logo
				logo = false;
				// The logo flag is set only when the investor's soubor path names an existing
				// file, and it only decides whether the center footer starts with the &G picture
				// code.
				if((ds.Tables["Investor"].Rows[0]["soubor"] != DBNull.Value) && (System.IO.File.Exists(ds.Tables["Investor"].Rows[0]["soubor"].ToString().Trim())))
				{
					ds.Tables["Investor"].Rows[0]["soubor"].ToString().Trim();					
					logo = true;
				}

				xlSupisPrac.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
				xlSupisPrac.PageSetup.CenterHeader = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
				xlSupisPrac.PageSetup.LeftFooter = "Popis ............................";
				xlSupisPrac.PageSetup.RightHeader = xlSupisPrac.Name.ToString().Trim();
				// &P and &N are Excel's codes for the page number and the page count.
				xlSupisPrac.PageSetup.RightFooter = "Strana &P / &N";
				if(logo == true)
					xlSupisPrac.PageSetup.CenterFooter = "&G  " + subtitle;
				else
					xlSupisPrac.PageSetup.CenterFooter = subtitle;
				// With zoom off, FitToPagesWide = 1 and FitToPagesTall = false, each sheet prints
				// one page wide and as many pages tall as needed, and rows 1–3 repeat on every
				// page.
				xlSupisPrac.PageSetup.Zoom = false;
				xlSupisPrac.PageSetup.FitToPagesTall = false;
				xlSupisPrac.PageSetup.FitToPagesWide = 1;
				xlSupisPrac.PageSetup.PrintTitleRows = "$1:$3";
				//okraje v naslou 
				xlSupisPrac.PageSetup.LeftMargin = (double)30;
				xlSupisPrac.PageSetup.RightMargin = (double)30;
				xlSupisPrac.PageSetup.TopMargin = xlSupisPrac.PageSetup.RightMargin;
				xlSupisPrac.PageSetup.BottomMargin = xlSupisPrac.PageSetup.RightMargin + 15;
				xlSupisPrac.PageSetup.HeaderMargin = xlSupisPrac.PageSetup.RightMargin - 10;
				xlSupisPrac.PageSetup.FooterMargin = xlSupisPrac.PageSetup.RightMargin - 10;


				#endregion

				#region listovani- Casti staveb

				// Added after the price list; Worksheets.Add activates the new sheet, so the
				// ActiveWindow read below shows it.
				xlCasti = (Excel.Worksheet)xlWorkBook.Worksheets.Add(System.Type.Missing, xlSupisPrac, System.Type.Missing, System.Type.Missing);
				xlCasti.Name = "Časti stavby";

				window = xlApp.ActiveWindow;
				//vypnuti zobrazeni mrizek
				window.DisplayGridlines = false;
				//zmrazeni panelu
				range = xlCasti.get_Range("B4", "B4");
				range.Select();
				window.FreezePanes = true;

				// rousek_new and radek_pma move together from row 4, and pocatek_pma keeps the
				// first data row for the grand total.
				int rousek_new = 4;//zacatek pro sum limitek
				int pocatek_pma = rousek_new;
				int radek_pma = pocatek_pma;

				ds.Tables["Objekty"].Columns.Add("pozice_xls", typeof(System.String));
				ds.Tables["Objekty"].Columns.Add("pozice_xls2", typeof(System.String));

				xlCasti.Cells[radek_pma - 1, 2] = "Časť stavby";
				range = xlCasti.get_Range(chr_sloupec[3] + (radek_pma - 1).ToString(), chr_sloupec[4] + (radek_pma - 1).ToString()); 
				range.Cells.MergeCells = true;

				xlCasti.Cells[radek_pma - 1, 3] = "Čislo položky";
				xlCasti.Cells[radek_pma - 1, 5] = "Názov položky";
				xlCasti.Cells[radek_pma - 1, 6] = "M.j.";
				xlCasti.Cells[radek_pma - 1, 7] = "Množstvo";
				xlCasti.Cells[radek_pma - 1, 8] = "Jednotková cena";
				xlCasti.Cells[radek_pma - 1, 9] = "Cena bez DPH";

				//sipka u DPH varianty
				if(f_dph == true)
				{
					xlCasti.Cells[radek_pma - 1, 10] = "DPH 20%";

					range = xlCasti.get_Range(chr_sloupec[2] + (radek_pma - 1).ToString(), chr_sloupec[10] + (radek_pma - 1).ToString()); 
					range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold_BG_Gray"];
					range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
					range = xlCasti.get_Range(chr_sloupec[8] + (radek_pma - 1).ToString(), chr_sloupec[10] + (radek_pma - 1).ToString());
					range.Cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				}
				else
				{
					range = xlCasti.get_Range(chr_sloupec[2] + (radek_pma - 1).ToString(), chr_sloupec[9] + (radek_pma - 1).ToString()); 
					range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold_BG_Gray"];
					range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
					range = xlCasti.get_Range(chr_sloupec[8] + (radek_pma - 1).ToString(), chr_sloupec[9] + (radek_pma - 1).ToString()); 
					range.Cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				}

				// Copies each part's mark onto its items through k_lim_sd, so items can be sorted
				// by part mark and then item mark below.
				ds.Tables["Polozky"].Columns.Add("znackaSD", typeof(System.String));
				for (int k = 0; k < ds.Tables["limitka_SD"].Rows.Count; k++)
				{
					row = ds.Tables["Polozky"].Select(String.Format("k_lim_sd = {0}", (int)ds.Tables["limitka_SD"].Rows[k]["kod_lim_sd"]));

					for (int l = 0; l < row.Length; l++)
					{
						row[l]["znackaSD"] = ds.Tables["limitka_SD"].Rows[k]["znacka"].ToString().Trim();
					}
				}
	

				// Objects are taken in mark order; each object with items gets a block of item
				// rows followed by a subtotal row.
				DataRow[] row1 = ds.Tables["Objekty"].Select("", "znacka");

				for (int i = 0; i < row1.Length; i++)
				{					
					//zaznaceni objektu
					xlCasti.Cells[rousek_new, 2] = row1[i]["znacka"].ToString().Trim() + " - " + row1[i]["nazev"].ToString().Trim();

					//selekce polozek plus slouceni
					row = ds.Tables["Polozky"].Select(String.Format("k_objekt = {0}", row1[i]["kod"]), "znackaSD, znacka");
					
					pocatek = radek_pma;
					num_sloupec = 2;

					if (row.Length > 0)
					{

						//naplneni dat pro objekty
						for (int k = 0; k < row.Length; k++)
						{
							// An item is written only if its k_limitka matches a limitka row;
							// column H then holds a formula pointing at that row's price cell on
							// the price list, so a price typed there flows through to this sheet.
							DataRow[] row_vyhledani = ds.Tables["limitka"].Select(String.Format("kod_limitka = {0}", row[k]["k_limitka"]));
							if(row_vyhledani.Length > 0)
							{
								xlCasti.Cells[radek_pma, 3] = "'" + row[k]["znackaSD"].ToString().Trim() + "  ";
								xlCasti.Cells[radek_pma, 4] = "'" + row[k]["znacka"].ToString().Trim();
								xlCasti.Cells[radek_pma, 5] = row[k]["nazev"].ToString().Trim();
								xlCasti.Cells[radek_pma, 6] = row[k]["mj"].ToString().Trim();
								xlCasti.Cells[radek_pma, 7] = row[k]["mnozstvi"];
								xlCasti.Cells[radek_pma, 8] = "=" + row_vyhledani[0]["pozice_xls"].ToString().Trim();
								// The line price is quantity times unit price: G5 = 2 and H5 = 10
								// give I5 = 20.
								xlCasti.Cells[radek_pma, 9] = "=" + chr_sloupec[7] + radek_pma.ToString() + "*" + chr_sloupec[8] + radek_pma.ToString();

								if(f_dph == true)
								{
									xlCasti.Cells[radek_pma, 10] = "=ROUNDDOWN(" + chr_sloupec[9] + radek_pma.ToString() + "*0.20,2)";
								}

								// Column K marks rows for the SUMIF totals, 1 for item rows and 3
								// for object subtotals; the column is hidden later by width 0.
								xlCasti.Cells[radek_pma, 11] = "1"; //radky pro vypocty rozhozeni

								rousek_new = rousek_new + 1;
								radek_pma = radek_pma + 1;
							}
						}
					
						// Subtotal row: B–H are merged for the caption, and I (and J with VAT) sum
						// only the rows marked 1 within this object's block.
						range = xlCasti.get_Range(chr_sloupec[2] + rousek_new.ToString(), chr_sloupec[8] + rousek_new.ToString());
						range.MergeCells = true;
						xlCasti.Cells[rousek_new, 2] = "Celkom za " + row1[i]["znacka"].ToString() + " - " + row1[i]["nazev"].ToString();
						
						//nalezeni vysledku
						xlCasti.Cells[rousek_new, 9] = "=SUMIF(" + chr_sloupec[11] + (pocatek).ToString() + ":" + chr_sloupec[11] + (radek_pma-1).ToString() + ",1," + chr_sloupec[9] + (pocatek).ToString() + ":" + chr_sloupec[9] + (radek_pma-1).ToString() + ")";
						if (f_dph == true)
						{
							xlCasti.Cells[rousek_new, 10] = "=SUMIF(" + chr_sloupec[11] + (pocatek).ToString() + ":" + chr_sloupec[11] + (radek_pma-1).ToString() + ",1," + chr_sloupec[10] + (pocatek).ToString() + ":" + chr_sloupec[10] + (radek_pma-1).ToString() + ")";						
						}

						xlCasti.Cells[rousek_new, 11] = "3"; //radky pro vypocty rozhozeni
						// The subtotal addresses are saved for the recap sheet, e.g. "'Časti
						// stavby'!I7".
						row1[i]["pozice_xls"] = "'" + xlCasti.Name + "'!" + chr_sloupec[9] + rousek_new.ToString();
						row1[i]["pozice_xls2"] = "'" + xlCasti.Name + "'!" + chr_sloupec[10] + rousek_new.ToString();
						
						rousek_new = rousek_new + 1;
						radek_pma = radek_pma + 1;

						// Both counters now stand one past the subtotal row, so bil_index-2 is the
						// last item row and bil_index-1 the subtotal. For example, items in rows
						// 4–6 put the subtotal in row 7 and bil_index at 8.
						bil_index = radek_pma;
						num_sloupec = 9;

						//sipast ramecek
						range = xlCasti.get_Range(chr_sloupec[2] + pocatek.ToString(), chr_sloupec[2] + (bil_index-2).ToString());
						range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
						range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black)); 

						//obrube vodorovne cary
						if(f_dph == true)
						{
							range = xlCasti.get_Range(chr_sloupec[3] + pocatek.ToString(), chr_sloupec[10] + (bil_index-2).ToString());
							range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
							range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;				
						}
						else
						{
							range = xlCasti.get_Range(chr_sloupec[3] + pocatek.ToString(), chr_sloupec[9] + (bil_index-2).ToString());
							range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
							range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;				
						}	
						
						//zamezi orezavani sloupcu s mnozstvim
						range = xlCasti.get_Range(chr_sloupec[7] + pocatek.ToString(), chr_sloupec[7] + (bil_index-2).ToString());
						range.Cells.NumberFormat = mocnina.PadRight(Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mist"]) + 2, '0');

						//suma ramecek
						range = xlCasti.get_Range(chr_sloupec[2] + (bil_index-1).ToString(), chr_sloupec[8] + (bil_index-1).ToString()); 
						range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
						range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black)); 
               
						//suma prazdny se sipkou
						range = xlCasti.get_Range(chr_sloupec[9] + (bil_index-1).ToString(), chr_sloupec[10] + (bil_index-1).ToString()); 
						if (f_dph == true)
						{
							range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
							range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
						}
						else
						{
							range = xlCasti.get_Range(chr_sloupec[9] + (bil_index-1).ToString(), chr_sloupec[9] + (bil_index-1).ToString()); 
							range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small"];
							range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
						}

						//nastaveni sirky na optimalni sirku
						range = xlCasti.get_Range(chr_sloupec[2] + (pocatek_pma - 1).ToString(), chr_sloupec[7] + bil_index.ToString());
						range.Columns.AutoFit();

						//sirka sloupce, zalomeni dat
						range = xlCasti.get_Range(chr_sloupec[2] + pocatek.ToString(), chr_sloupec[2] + (bil_index-2).ToString());
						range.ColumnWidth = 30;
						range.WrapText = true;
						range = xlCasti.get_Range(chr_sloupec[5] + pocatek.ToString(), chr_sloupec[5] + (bil_index-2).ToString());
						range.ColumnWidth = 50;
						range.WrapText = true;
					}
				}	
				
                // Tvorba souctoveho radku
				range = xlCasti.get_Range(chr_sloupec[2] + rousek_new.ToString(), chr_sloupec[7] + rousek_new.ToString());
				range.MergeCells = true;
				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold"];
				range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black)); 

				xlCasti.Cells[rousek_new, 2] = "Celkový súčet";

				// Marker 1 selects item rows, so H totals the unit prices of all items. Marker 3
				// selects subtotal rows, so I (and J with VAT) total the object subtotals without
				// counting items twice: subtotals of 100 and 50 give 150.
				xlCasti.Cells[rousek_new, 8] = "=SUMIF(" + chr_sloupec[11] + pocatek_pma.ToString() + ":" + chr_sloupec[11] + (rousek_new-1).ToString() + ",1," + chr_sloupec[8] + pocatek_pma.ToString() + ":" + chr_sloupec[8] + (rousek_new-1).ToString() + ")";
				xlCasti.Cells[rousek_new, 9] = "=SUMIF(" + chr_sloupec[11] + pocatek_pma.ToString() + ":" + chr_sloupec[11] + (rousek_new-1).ToString() + ",3," + chr_sloupec[9] + pocatek_pma.ToString() + ":" + chr_sloupec[9] + (rousek_new-1).ToString() + ")";

				// The styled total range covers H–I, or H–J with VAT.
				range = xlCasti.get_Range(chr_sloupec[8] + rousek_new.ToString(), chr_sloupec[9] + rousek_new.ToString());
                
				if(f_dph == true)
				{
					xlCasti.Cells[rousek_new, 10] = "=SUMIF(" + chr_sloupec[11] + pocatek_pma.ToString() + ":" + chr_sloupec[11] + (rousek_new-1).ToString() + ",3," + chr_sloupec[10] + pocatek_pma.ToString() + ":" + chr_sloupec[10] + (rousek_new-1).ToString() + ")";
					range = xlCasti.get_Range(chr_sloupec[8] + rousek_new.ToString(), chr_sloupec[10] + rousek_new.ToString());
				}

				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Small_Bold"];
				range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                
				// This money format runs after the per-object quantity format and also covers
				// column G, from row zacatek down to the total row.
				range = xlCasti.get_Range(chr_sloupec[7] + zacatek.ToString(), chr_sloupec[10] + rousek_new.ToString());
				range.Cells.NumberFormat = "### ### ### ##0.00";
                
				//info sirka
				range = xlCasti.get_Range(chr_sloupec[1] + "1", chr_sloupec[1] + "1");
				range.ColumnWidth = 1.5;
				range = xlCasti.get_Range(chr_sloupec[8] + "1", chr_sloupec[8] + "1");
				range.ColumnWidth = 16.50;
				range = xlCasti.get_Range(chr_sloupec[9] + "1", chr_sloupec[9] + "1");
				range.ColumnWidth = 16.50;
				range = xlCasti.get_Range(chr_sloupec[10] + "1", chr_sloupec[10] + "1");
				range.ColumnWidth = 16.50;
				range = xlCasti.get_Range(chr_sloupec[11] + "1", chr_sloupec[11] + "1");
				// Width 0 hides the K marker column.
				range.ColumnWidth = 0;

				//info- logo
				logo = false;
				if((ds.Tables["Investor"].Rows[0]["soubor"] != DBNull.Value) && (System.IO.File.Exists(ds.Tables["Investor"].Rows[0]["soubor"].ToString().Trim())))
				{
					ds.Tables["Investor"].Rows[0]["soubor"].ToString().Trim();					
					logo = true;
				}

				xlCasti.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
				xlCasti.PageSetup.CenterHeader = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
				xlCasti.PageSetup.LeftFooter = "Popis ............................";
				xlCasti.PageSetup.RightHeader = xlCasti.Name.ToString().Trim();
				xlCasti.PageSetup.RightFooter = "Strana &P / &N";
				if(logo == true)
					xlCasti.PageSetup.CenterFooter = "&G  " + subtitle;
				else
					xlCasti.PageSetup.CenterFooter = subtitle;
				xlCasti.PageSetup.Zoom = false;
				xlCasti.PageSetup.FitToPagesTall = false;
				xlCasti.PageSetup.FitToPagesWide = 1;
				xlCasti.PageSetup.PrintTitleRows = "$1:$3";
				//okraje v naslou 
				xlCasti.PageSetup.LeftMargin = (double)30;
				xlCasti.PageSetup.RightMargin = (double)30;
				xlCasti.PageSetup.TopMargin = (double)30;
				xlCasti.PageSetup.BottomMargin = xlCasti.PageSetup.TopMargin + 15;
				xlCasti.PageSetup.HeaderMargin = xlCasti.PageSetup.TopMargin - 10;
				xlCasti.PageSetup.FooterMargin = xlCasti.PageSetup.TopMargin - 10;

				#endregion

				#region listovani- Rekapitulace

				// Added before the price list, so the sheet order becomes recap, price list,
				// objects.
				xlRecapitulace = (Excel.Worksheet)xlWorkBook.Worksheets.Add(xlSupisPrac, System.Type.Missing, System.Type.Missing, System.Type.Missing);
				xlRecapitulace.Name = "Rekapitulácia stavby";

				window = xlApp.ActiveWindow;
				//vypnuti zobrazeni mrizek
				window.DisplayGridlines = false;
				//zmrazeni panelu
				range = xlRecapitulace.get_Range("B4", "B4");
				range.Select();
				window.FreezePanes = true;

				rousek_new = 4;
				pocatek_pma = rousek_new;

				xlRecapitulace.Cells[pocatek_pma-1, 2] = "Číslo časti stavby";
				xlRecapitulace.Cells[pocatek_pma-1, 3] = "Klasifikácia stavieb";
				xlRecapitulace.Cells[pocatek_pma-1, 4] = "Názov časti stavby";
				xlRecapitulace.Cells[pocatek_pma-1, 5] = "Cena bez DPH";
				xlRecapitulace.Cells[pocatek_pma-1, 6] = "DPH 20%";
				xlRecapitulace.Cells[pocatek_pma-1, 7] = "Cena s DPH";

				range = xlRecapitulace.get_Range(chr_sloupec[2] + "3", chr_sloupec[7] + "3"); 
				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Normal_Bold_BG_Gray"];
				range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
				range = xlRecapitulace.get_Range(chr_sloupec[5] + "3", chr_sloupec[7] + "3"); 
				range.Cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

				// One row per object in mark order; column E links to the object's subtotal on the
				// objects sheet, or is 0 when the object has no items.
				row1 = ds.Tables["Objekty"].Select("", "znacka");

				for (int i = 0; i < row1.Length; i++)
				{
					row = ds.Tables["Polozky"].Select(String.Format("k_objekt = {0}", row1[i]["kod"]));

					xlRecapitulace.Cells[rousek_new, 2] = "'" + row1[i]["znacka"].ToString().Trim() + "    ";
					xlRecapitulace.Cells[rousek_new, 3] = row1[i]["jkso_znacka"].ToString().Trim() + "    ";
					xlRecapitulace.Cells[rousek_new, 4] = row1[i]["nazev"].ToString().Trim() + "    ";

					if(row.Length > 0)
					{
						xlRecapitulace.Cells[rousek_new, 5] = "=" + row1[i]["pozice_xls"].ToString().Trim();
					}
					else
					{
						xlRecapitulace.Cells[rousek_new, 5] = "=0";
					}

					// With VAT, F links to the object's VAT subtotal; without it, F computes 20%
					// of E rounded down to 2 decimals.
					if(f_dph == true)
					{
						if(row.Length > 0)
						{
							xlRecapitulace.Cells[rousek_new, 6] = "=" + row1[i]["pozice_xls2"].ToString().Trim();
						}
						else
						{
							xlRecapitulace.Cells[rousek_new, 6] = "=0";
						}
					}
					else
					{
						xlRecapitulace.Cells[rousek_new, 6] = "=ROUNDDOWN(" + chr_sloupec[5] + rousek_new.ToString() + "*0.20,2)";
					}

					xlRecapitulace.Cells[rousek_new, 7] = "=" + chr_sloupec[5] + rousek_new.ToString() + "+" + chr_sloupec[6] + rousek_new.ToString();
					// Hidden column H marks each object row with 1, so only these rows feed the
					// totals below.
					xlRecapitulace.Cells[rousek_new, 8] = 1;//radky pro vypocty rozhozeni

					rousek_new = rousek_new + 1;
				}
                
				range = xlRecapitulace.get_Range(chr_sloupec[2] + rousek_new.ToString(), chr_sloupec[4] + rousek_new.ToString());
				range.MergeCells = true;
				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Normal_Bold"];
				range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black)); 

				xlRecapitulace.Cells[rousek_new, 2] = "Celkový súčet";

				// E, F and G are each totaled over the rows marked 1 in H.
				xlRecapitulace.Cells[rousek_new, 5] = "=SUMIF(" + chr_sloupec[8] + pocatek_pma.ToString() + ":" + chr_sloupec[8] + (rousek_new-1).ToString() + ",1," + chr_sloupec[5] + pocatek_pma.ToString() + ":" + chr_sloupec[5] + (rousek_new-1).ToString() + ")";
				xlRecapitulace.Cells[rousek_new, 6] = "=SUMIF(" + chr_sloupec[8] + pocatek_pma.ToString() + ":" + chr_sloupec[8] + (rousek_new-1).ToString() + ",1," + chr_sloupec[6] + pocatek_pma.ToString() + ":" + chr_sloupec[6] + (rousek_new-1).ToString() + ")";
				xlRecapitulace.Cells[rousek_new, 7] = "=SUMIF(" + chr_sloupec[8] + pocatek_pma.ToString() + ":" + chr_sloupec[8] + (rousek_new-1).ToString() + ",1," + chr_sloupec[7] + pocatek_pma.ToString() + ":" + chr_sloupec[7] + (rousek_new-1).ToString() + ")";

				range = xlRecapitulace.get_Range(chr_sloupec[5] + rousek_new.ToString(), chr_sloupec[7] + rousek_new.ToString());
				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Normal_Bold"];
				range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;


				range = xlRecapitulace.get_Range(chr_sloupec[2] + pocatek_pma.ToString(), chr_sloupec[7] + (rousek_new-1).ToString());
				range.Style = xlApp.Workbooks[1].Styles["Font_Ariel_Normal"];
				range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

				range = xlRecapitulace.get_Range(chr_sloupec[5] + pocatek_pma.ToString(), chr_sloupec[7] + rousek_new.ToString());
				range.Cells.NumberFormat = "### ### ### ##0.00";

				//info sirka
				range = xlRecapitulace.get_Range(chr_sloupec[5] + "1", chr_sloupec[5] + "1");
				range.ColumnWidth = 16.50;
				range = xlRecapitulace.get_Range(chr_sloupec[6] + "1", chr_sloupec[6] + "1");
				range.ColumnWidth = 16.50;
				range = xlRecapitulace.get_Range(chr_sloupec[7] + "1", chr_sloupec[7] + "1");
				range.ColumnWidth = 16.50;
				range = xlRecapitulace.get_Range(chr_sloupec[8] + "1", chr_sloupec[8] + "1");
				// Width 0 hides the marker column on the whole sheet.
				range.EntireColumn.ColumnWidth = 0;

				//spolecne pole
				range = xlRecapitulace.get_Range(chr_sloupec[2] + (pocatek_pma-1).ToString(), chr_sloupec[4] + (rousek_new -1).ToString());
				range.Columns.AutoFit();

				//ramecek
				range = xlRecapitulace.get_Range(chr_sloupec[1] + "1", chr_sloupec[1] + "1");
				range.ColumnWidth = 1.5;

				//info- logo
				logo = false;
				if((ds.Tables["Investor"].Rows[0]["soubor"] != DBNull.Value) && (System.IO.File.Exists(ds.Tables["Investor"].Rows[0]["soubor"].ToString().Trim())))
				{
					ds.Tables["Investor"].Rows[0]["soubor"].ToString().Trim();
					logo = true;
				}

				xlRecapitulace.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
				xlRecapitulace.PageSetup.CenterHeader = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
				xlRecapitulace.PageSetup.LeftFooter = "Popis ............................";
				xlRecapitulace.PageSetup.RightHeader = xlRecapitulace.Name.ToString().Trim();
				xlRecapitulace.PageSetup.RightFooter = "Strana &P / &N";

				if(logo == true)
					xlRecapitulace.PageSetup.CenterFooter = "&G  " + subtitle;
				else
					xlRecapitulace.PageSetup.CenterFooter = subtitle;

				xlRecapitulace.PageSetup.Zoom = false;
				xlRecapitulace.PageSetup.FitToPagesTall = false;
				xlRecapitulace.PageSetup.FitToPagesWide = 1;
				xlRecapitulace.PageSetup.CenterHorizontally = true;//vycentruje horizontalne na sirku strany
				xlRecapitulace.PageSetup.CenterVertically = false;
				xlRecapitulace.PageSetup.PrintTitleRows = "$1:$3";
				//okraje v naslou 
				xlRecapitulace.PageSetup.LeftMargin = (double)30;
				xlRecapitulace.PageSetup.RightMargin = (double)30;
				xlRecapitulace.PageSetup.TopMargin = (double)30;
				xlRecapitulace.PageSetup.BottomMargin = xlRecapitulace.PageSetup.TopMargin + 15;
				xlRecapitulace.PageSetup.HeaderMargin = xlRecapitulace.PageSetup.TopMargin - 10;
				xlRecapitulace.PageSetup.FooterMargin = xlRecapitulace.PageSetup.TopMargin - 10;

				#endregion

				((Excel.Worksheet)xlWorkBook.Sheets[1]).Select(xlRecapitulace.Index);

				string heslo = "aldemex";
				xlRecapitulace.Protect(heslo, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
				xlSupisPrac.Protect(heslo, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
				xlCasti.Protect(heslo, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
				xlWorkBook.Protect(heslo, System.Type.Missing, System.Type.Missing);

				// Excel is made visible only after every sheet is written and protected.
				xlApp.ScreenUpdating = true;
				xlApp.DisplayFormulaBar = true;
				xlApp.Visible = true;

				// References are dropped and a collection is forced so the COM wrappers for the
				// workbook and sheets can be released, while the visible Excel instance stays open
				// for the user.
				xlRecapitulace = null;
				xlSupisPrac = null;
				xlCasti = null;
				xlWorkBook = null;

				GC.Collect();
			}
			catch(Exception ex)
			{
				// On failure Excel closes without save prompts, and the full exception text is
				// shown.
				if(xlApp != null)
				{
					xlApp.DisplayAlerts = false;
					xlApp.Quit();
				}

				xlWorkBook = null;
				xlSupisPrac = null;
				xlCasti = null;
				xlRecapitulace = null;

				MessageBox.Show(ex.ToString(), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Restores the culture saved before the switch to Excel's language, on success and
				// on failure alike.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not when this runs
			// from a finalizer.
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tender));
            ((System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = null;
            // 
            // Tender
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.helpProvider.SetHelpKeyword(this, null);
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, null);
            this.Icon = null;
            this.Name = "Tender";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}

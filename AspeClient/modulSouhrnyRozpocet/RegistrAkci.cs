/*
 * Builds an Excel sheet of the action register through Office interop. The user picks a year in
 * the Registr dialog, then each row returned by VratRegistrAkci is written from row 8 down. A row
 * gets nine value columns, a style chosen by its number and a total in column 12. The hlavni
 * control supplies the variant code, the budget list, the unit tree and the dialog owner, so it
 * must be set up before TiskniRegistrAkci is called. SmazMezery strips spaces and dots from a
 * string.
 */
using System;

using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Data;
using System.Collections;
using System.Windows.Forms;


using Excel = Microsoft.Office.Interop.Excel;





namespace AspeClient.modulSouhrnyRozpocet
{
	public class RegistrAkci
	{   modulSRControl hlavni;
		ArrayList Sloupce = new ArrayList();
		
		
		/// <summary>
		/// Keeps the main control, which the export reads for the variant code, the first budget
		/// entry, the tree of units and the owner of the dialog.
		/// </summary>
		public RegistrAkci(modulSRControl hlavni)
		{
			this.hlavni = hlavni;
		}

		/// <summary>
		/// Runs under the cs-CZ culture so decimals and the "# ##0,00" format use the Czech
		/// separators; the caller's culture is put back in finally. Any failure is reported to
		/// the user and the method returns.
		/// </summary>
		public void TiskniRegistrAkci()
		{
			Thread AktualniVlakno    = Thread.CurrentThread;
			CultureInfo PuvodniKultura = AktualniVlakno.CurrentCulture;
			Excel.ApplicationClass aplikace = null;
			try 
			{
				AktualniVlakno.CurrentCulture = new CultureInfo("cs-CZ");								
				int mi = 0;   
				bool Rokovani = false; 
				int AktRok = -1; 
				Hashtable SouhrnOC = new Hashtable(10); 
				aplikace     = new Excel.ApplicationClass();							
				aplikace.Application.Workbooks.Add(true);
				Excel.Window okno = aplikace.ActiveWindow;
				okno.SplitRow = 6;
				okno.FreezePanes = true;
				Excel.Range oblast, oblast1, oblast2;
				Object oMissing = System.Reflection.Missing.Value; 
				DataTable dt = modulSRControl.AktualniModulSR.VratObdobi(this.hlavni._kodVarianty);
				System.Collections.ArrayList arr = new System.Collections.ArrayList();
				// Needs at least two rows: row 0 holds the first year and row 1 the last. For 2018
				// and 2022 the dialog is offered 2018 to 2022, five entries. Non-numeric text
				// throws and ends in the catch.
				int obdobi_od = Convert.ToInt32(dt.Rows[0]["znacka"].ToString().Trim());
				int obdobi_do = Convert.ToInt32(dt.Rows[1]["znacka"].ToString().Trim());
				for (int i = obdobi_od; i <= obdobi_do; i++)
				{
					arr.Add(i);
				}
				Registr frm = new Registr(arr);
				// On cancel the method returns before any sheet content is written. Rokovani later
				// chooses which column is highlighted and which value is taken off the total.
				if (frm.ShowDialog(this.hlavni.ucZadavani) == System.Windows.Forms.DialogResult.OK) 
				{
					Rokovani = frm.GetValue(); 
					AktRok = frm.AktRok(); 
				}
				else 
				{
					return;
				}
				Excel.Style stylZelKurAkt = aplikace.Workbooks[1].Styles.Add("koren", oMissing); 
				stylZelKurAkt.Font.Color = ColorTranslator.ToOle(Color.Green);
				stylZelKurAkt.Font.Bold = FontStyle.Bold;
				stylZelKurAkt.HorizontalAlignment= Excel.XlHAlign.xlHAlignCenter;
				Excel.Style stylCerna = aplikace.Workbooks[1].Styles.Add("list", oMissing); 
				stylCerna.Font.Color = ColorTranslator.ToOle(Color.Black);
				stylCerna.HorizontalAlignment= Excel.XlHAlign.xlHAlignLeft;
				Excel.Style stylModraTucne = aplikace.Workbooks[1].Styles.Add("hlavni", oMissing);
				stylModraTucne.Font.Color = ColorTranslator.ToOle(Color.Navy);
				stylModraTucne.Font.Bold = FontStyle.Bold;
				stylModraTucne.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;		
				Excel.Style styleIntZl1 = aplikace.Workbooks[1].Styles.Add("zluta", oMissing);
				styleIntZl1.Font.Bold = FontStyle.Bold;
				styleIntZl1.Interior.Color = ColorTranslator.ToOle(Color.Yellow);
				styleIntZl1.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;				
				// The order of these nine column names fixes the sheet layout: entry mi lands in
				// column col + mi, so columns 3 to 11, matching the header years written below.
				ArrayList castiPopisu = new ArrayList(9); 
				castiPopisu.Add("skut_do");
				castiPopisu.Add("skut1");
				castiPopisu.Add("oc");
				castiPopisu.Add("oc_skutecnost");
				castiPopisu.Add("plan1");
				castiPopisu.Add("plan2");
				castiPopisu.Add("plan3");
				castiPopisu.Add("plan4");
				castiPopisu.Add("plan_po");
				int col = 3;
				aplikace.Cells[1,1] = StringResource.GetString("strMF");
				aplikace.Cells[1,2] = StringResource.GetString("strIsprofin");
				aplikace.Cells[1,8] = StringResource.GetString("strRa81");
				aplikace.Cells[1,9] = StringResource.GetString("strAktualniRok");
				aplikace.Cells[2,8] = AktRok;
				aplikace.Cells[4,1] =  StringResource.GetString("strCR");	
				aplikace.Cells[4,2] = StringResource.GetString("strNazevUkazatele");	
				aplikace.Cells[4,3] = StringResource.GetString("strSkut");
				aplikace.Cells[5,3] = StringResource.GetString("strDo3112");
				// Header years are relative to the chosen year. For AktRok 2020, columns 3 to 11
				// read 2018, 2019, 2020, 2020, 2021, 2022, 2023, 2024 and 2025.
				mi = AktRok - 2;
				aplikace.Cells[6,3] = mi.ToString(); 		
				aplikace.Cells[4,4] = StringResource.GetString("strOcek");
				aplikace.Cells[5,4] = StringResource.GetString("strSkut");
				mi = AktRok - 1;
				aplikace.Cells[6,4] = mi.ToString(); 
				
				aplikace.Cells[4,5] = StringResource.GetString("strAktual");
				aplikace.Cells[5,5] = StringResource.GetString("strRok");
				mi = AktRok;
				aplikace.Cells[6,5] = mi.ToString(); 
				aplikace.Cells[4,6] = StringResource.GetString("strSkutecnost");
				aplikace.Cells[5,6] = StringResource.GetString("strAktRoku");
				mi = AktRok;
				aplikace.Cells[6,6] = mi.ToString(); 
				aplikace.get_Range(aplikace.Cells[4,7],aplikace.Cells[4,10]).Merge(oMissing);
				aplikace.Cells[4,7] = StringResource.GetString("strPlanovanePlneni");
				aplikace.Cells[5,7] = StringResource.GetString("strVRoce");
				aplikace.Cells[5,8] = StringResource.GetString("strVRoce");
				aplikace.Cells[5,9] = StringResource.GetString("strVRoce");
				aplikace.Cells[5,10] = StringResource.GetString("strVRoce");
				mi = AktRok + 1;
				aplikace.Cells[6,7] = mi.ToString(); 
				mi = mi + 1;
				aplikace.Cells[6,8] = mi.ToString(); 
				mi = mi + 1;
				aplikace.Cells[6,9] = mi.ToString(); 
				mi = mi + 1;
				aplikace.Cells[6,10] = mi.ToString(); 
				aplikace.Cells[4,11] = StringResource.GetString("strZbyva");
				aplikace.Cells[5,11] = StringResource.GetString("strPo11");
				mi = mi + 1;
				aplikace.Cells[6,11] = mi.ToString(); 
				aplikace.Cells[4,12] = StringResource.GetString("strHodnota");
				aplikace.Cells[5,12] = StringResource.GetString("strUkazatele");
				aplikace.Cells[6,12] = StringResource.GetString("strCelkem");
				oblast = aplikace.get_Range(aplikace.Cells[4,1], aplikace.Cells[6,12]);
				oblast.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;	
				oblast.Font.Bold = FontStyle.Bold;
				oblast1 = aplikace.get_Range(aplikace.Cells[1, 2], aplikace.Cells[2, 12]);
				oblast1.Font.Bold = FontStyle.Bold;
				oblast1.Font.Size = 15 ;
				// pocetUradku is the last row written, and each data row goes to pocetUradku + 1,
				// so the first lands in row 8, just below the header.
				int pocetUradku = 7 ; 	
				// Collects the Tag of every direct child of the first root node as the unit ids
				// passed to the query.
				ArrayList id_ur = new ArrayList(hlavni.ucStromIR1.treeView1.Nodes[0].Nodes.Count); 
				for (int i = 0; i < hlavni.ucStromIR1.treeView1.Nodes[0].Nodes.Count; i++)
				{ 
						id_ur.Add(hlavni.ucStromIR1.treeView1.Nodes[0].Nodes[i].Tag);
				}
				DataSet ds = modulSRControl.AktualniModulSR.VratRegistrAkci(this.hlavni._kodVarianty, (int)hlavni._invRozpocet[0], id_ur, AktRok);  
				// Makes k_psr the key, so a duplicate k_psr in the result throws and the catch
				// below ends the export with a message.
				ds.Tables[0].PrimaryKey = new DataColumn[]{ds.Tables[0].Columns["k_psr"]};
				string SUCKA1 = "813 S"; 
				string SUCKA2 = "819 S"; 
				Progress formProgress = new Progress();
				formProgress.Show();
				formProgress.progressBar1.Minimum = 0;
				formProgress.progressBar1.Maximum = ds.Tables[0].Rows.Count;
				formProgress.progressBar1.Step = 1;
				formProgress.progressBar1.Value = 0;	
				foreach(DataRow dr in ds.Tables[0].Rows)
				{  
					string cislo  = dr["cislo"].ToString().Trim();    		
 
					oblast = aplikace.get_Range(aplikace.Cells[pocetUradku +1, 1], aplikace.Cells[pocetUradku +1, 1]);
					oblast1 = aplikace.get_Range(aplikace.Cells[pocetUradku +1, 2],aplikace.Cells[pocetUradku +1, 2]);
					oblast.ColumnWidth = 10;
					oblast1.ColumnWidth = 60;															
					aplikace.Cells[pocetUradku +1, 1] = cislo;
					// cislo, already trimmed, picks the row style: exactly "813 S" or "819 S" gets
					// "hlavni", any other number containing S gets "koren", and the rest get
					// "list".
					if(String.Compare(cislo, SUCKA1)==0 || String.Compare(cislo, SUCKA2)==0)  
					{ 
						aplikace.Cells[pocetUradku +1, 2] = dr["nazev"];						
						oblast.Style =aplikace.Workbooks[1].Styles["hlavni"]; 
						oblast1.Style =aplikace.Workbooks[1].Styles["hlavni"]; 
					}
					else if ( cislo.IndexOf("S", 0)>= 0) 
					{ 
						aplikace.Cells[pocetUradku +1, 2] = dr["nazev"];						
						oblast.Style =aplikace.Workbooks[1].Styles["koren"]; 
						oblast1.Style =aplikace.Workbooks[1].Styles["koren"]; 
					}
					else 
					{ 
						aplikace.Cells[pocetUradku +1, 2] = dr["nazev"];	
						oblast.Style = aplikace.Workbooks[1].Styles["list"]; 
						oblast1.Style = aplikace.Workbooks[1].Styles["list"]; 
					}						
						// hm sums the undivided source values, so it stays in the source unit even
						// when cells show thousands; only the written cells are divided by
						// HmotnostItem.
						decimal hm, HmotnostItem;						
						hm = 0;	
						HmotnostItem = 1;
						// With the thousands checkbox of the dialog ticked, every written value is
						// divided by 1000; the checkbox is read from the closed dialog on each
						// row.
						if(frm.chkBTiskVTisicich.Checked == true)  
						{
							HmotnostItem = 1000; 
						}
						
						// A value that cannot be converted, such as DBNull, is written as 0 and
						// adds nothing to hm, so one bad column does not stop the row.
						for(mi = 0; mi < castiPopisu.Count; mi ++)
						{
							try
							{
								aplikace.Cells[pocetUradku +1,col+mi] = Convert.ToDecimal(dr[castiPopisu[mi].ToString()])/HmotnostItem;						
								hm = hm + Convert.ToDecimal(dr[castiPopisu[mi].ToString()]);
							}
							catch
							{
								aplikace.Cells[pocetUradku +1,col+mi] = 0; 
								hm = hm + 0 ; 
							}
						}				
						// The total is the sum of all nine columns minus one of the two
						// expected-state columns, both of which were summed. For skut_do 100,
						// skut1 50, oc 40, oc_skutecnost 30 and zeros elsewhere, hm is 220. The
						// total is 190 when Rokovani is false or 180 when it is true, shown as
						// 0.19 or 0.18 in thousands.
						if(hm != 0)  
						{ 
							if( Rokovani == false)
							{
								// The total falls back to hm over HmotnostItem when the column is
								// absent or its value does not convert; the same holds for oc in
								// the other branch.
								if(ds.Tables[0].Columns.Contains("oc_skutecnost") ==  true)
								{ 
									try
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = (hm-Convert.ToDecimal(dr["oc_skutecnost"]))/HmotnostItem; 
									}
									catch
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = hm/HmotnostItem; 
									}			
								}
								else 
								{
									try
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = hm/HmotnostItem; 
									}
									catch
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = 0; 
									}			
								}
							}
							else 
							{
								if(ds.Tables[0].Columns.Contains("oc") == true)
								{
									try
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = (hm-Convert.ToDecimal(dr["oc"]))/HmotnostItem;			
									}
									catch
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = hm/HmotnostItem;			
									}							
								}
								else 
								{
									try
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = hm/HmotnostItem;			
									}
									catch
									{
										aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = 0;			
									}				
								}
							}	
						}
						else 
						{ 
							aplikace.Cells[pocetUradku +1,col+castiPopisu.Count] = 0; 		
						}
						pocetUradku = pocetUradku + 1;  
						formProgress.progressBar1.Value+= 1;
						
				} 
				// Highlights column 6 (current-year actual) when Rokovani is true, otherwise
				// column 5, from header row 4 down to the last data row.
				if(Rokovani == true) 
				{ 
					oblast = aplikace.get_Range(aplikace.Cells[4, 6], aplikace.Cells[pocetUradku, 6]);
				}
				else 
				{
					oblast = aplikace.get_Range(aplikace.Cells[4, 5], aplikace.Cells[pocetUradku, 5]);
				}
				oblast.Style = aplikace.Workbooks[1].Styles["zluta"];
				oblast = aplikace.get_Range(aplikace.Cells[2, 3], aplikace.Cells[ds.Tables[0].Rows.Count + 7,  ds.Tables[0].Columns.Count + 3]);
				oblast.Columns.AutoFit();		
				oblast = aplikace.get_Range(aplikace.Cells[1, 8], aplikace.Cells[1, 8]); 
				// Applies the Czech-style number format from row 7 to the last data row and to
				// columns 3 to 12, the nine value columns plus the total.
				oblast = aplikace.get_Range(aplikace.Cells[7,3], aplikace.Cells[ds.Tables[0].Rows.Count + 7, castiPopisu.Count + 3]);
				oblast.NumberFormat = "# ##0,00"; 
				oblast = aplikace.get_Range(aplikace.Cells[3,3], aplikace.Cells[ds.Tables[0].Rows.Count+7, castiPopisu.Count + 3]);
				oblast.Columns.AutoFit();	
				// Excel is shown only after the sheet is filled; from here on the catch no longer
				// quits it.
				aplikace.Visible = true;	
				Excel.Worksheet ods = (Excel.Worksheet) aplikace.ActiveSheet;
				ods.Cells.Borders.Weight = Excel.XlBorderWeight.xlThin;
				ods.Activate(); 
				formProgress.Close();			
			}
			catch (Exception ex)
			{
				try
				{
					// Only an instance that is still hidden is closed, with alerts off so Quit
					// does not wait on a save prompt. Errors from this cleanup are dropped so the
					// first message is still shown.
					if (aplikace != null && !aplikace.Visible)
					{
						aplikace.DisplayAlerts = false;
						aplikace.Quit();
					}
				}
				catch
				{
				}
				MessageBox.Show(ex.Message);
				return; 
			}
			finally
			{				
				AktualniVlakno.CurrentCulture = PuvodniKultura;				
			}
		}




		/// <summary>
		/// Returns cislo with every space and dot removed, keeping the other characters in order. i
		/// is the index of the last kept character, so "1 2.3" gives "123" and an empty string
		/// gives an empty string. Null input throws.
		/// </summary>
		private string SmazMezery(string cislo)
		{			
			char[] znaky = cislo.ToCharArray();
			char[] novetzn = new Char[znaky.Length];
			int i = -1;			
			foreach(char Zn in znaky)
			{
				switch(Zn) 
				{
					case ' ' : continue;
					case '.' : continue;
				}
				i++;
				novetzn[i] = Zn;
			}
			return new string(novetzn, 0, i + 1);			
		}
	}
}

namespace AspeClient.modulAspe.HromadneAkce
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using Aldemex.Dms.Shared;
    using AspeServer;
    using AspeServer.Interface;
    using C1.Win.C1FlexGrid;
    using Crownwood.Magic.Controls;
    using Excel = Microsoft.Office.Interop.Excel;
    using ICSharpCode.SharpZipLib.Zip;
    using AspeClient.Tools;
    using AspeSdilene;
    using StringResource = AspeClient.modulAspe.StringResource;
    using AspeClient.modulCiselniky;
    using System.Linq;
    using SdileneCtrls;
    
    
    /// <summary>
    /// Summary description for frmImpExcel.
    /// </summary>
    public partial class frmImpExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Sets up each wizard page as it is entered. Several cases skip a page by assigning
        /// SelectedIndex, which raises this handler again for the next case. The code after such an
        /// assignment still runs once the nested call returns.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
			int selIndex = wizardControl1.SelectedIndex;
			switch(selIndex)
			{
				case 0:
					if ((k_stavba==0)&&(k_varianta==0))
					{
						rbZalozVariantuStavby.Enabled = false;
						rbImportujDoStavby.Enabled = false;
						if (!(rbZalozStavbu.Enabled) && !(rbZalozVariantuStavby.Enabled) && !(rbImportujDoStavby.Enabled))
						{
							wizardControl1.NextButton.Enabled = false;
						};
					}
					else
					{
						rbZalozVariantuStavby.Enabled = true;
						rbImportujDoStavby.Enabled = true;
					};
					button2.Enabled = true;
					break;
				case 1:
					if (achbUlozitSouborDoDokumentu.Checked)
					{
						try
						{
							// The lookup text holds the file path followed by two extra
							// characters, which are cut off here. Every later use of the path
							// repeats the same trimming. Text shorter than two characters makes
							// Substring throw, and the catch below handles it.
							FileInfo info = new FileInfo(ucAutoLookSR_Dodavatel.likeTextBox.Text.Substring(0, ucAutoLookSR_Dodavatel.likeTextBox.Text.Length-2));
							long size = info.Length;
							// Files of this many bytes or more are refused. The limit lies below
							// int.MaxValue, so Convert.ToInt32 of the stream length in step 6
							// stays in range.
							if (size < 2147473648)
							{
								tbSouborDok.Text = ucAutoLookSR_Dodavatel.likeTextBox.Text;
								atbVelikostDok.Text = size.ToString();
								dtpDatumDok.Value = DateTime.Now;
								tbNazevDok.Text = System.IO.Path.GetFileName(ucAutoLookSR_Dodavatel.likeTextBox.Text.Substring(0, ucAutoLookSR_Dodavatel.likeTextBox.Text.Length - 2));
								// Index 1 makes step 6 read the file contents and store them with
								// the document. Any other index stores an empty byte array.
								cbTypDok.SelectedIndex = 1;
							}
							else
							{
								MessageBox.Show(StringResource.GetString("strSouborNelzeUlozitPrilisVelky"), StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
								achbUlozitSouborDoDokumentu.Checked = false;
								achbUlozitSouborDoDokumentu.Enabled = false;
								wizardControl1.SelectedIndex = 0;
							};
						}
						catch(Exception ex)
						{
							// Every failure path unchecks and disables the option and returns to
							// page 0. The file cannot be chosen for storing again while the form
							// stays open.
							if (ex is System.OutOfMemoryException)
							{
								MessageBox.Show(StringResource.GetString("strSouborNelzeUlozitNedostatekPameti"), StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
								achbUlozitSouborDoDokumentu.Checked = false;
								achbUlozitSouborDoDokumentu.Enabled = false;
								wizardControl1.SelectedIndex = 0;
							}
							else
							{
								MessageBox.Show(ex.Message, StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
								achbUlozitSouborDoDokumentu.Checked = false;
								achbUlozitSouborDoDokumentu.Enabled = false;
								wizardControl1.SelectedIndex = 0;
							};
						};
					}
					else
					{
						// Without the document option, page 1 is skipped, and this re-enters the
						// handler with case 2.
						wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
					};
					break;
				case 2:
                    if (!GlobalObj.modulAspeI.JsouDefaultniVzorce())
					{
						MessageBox.Show(StringResource.GetString("strDefVzorecNeex"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						this.Close();
					}
					// These combo indexes hide both panels. Index 8 shows only the monitoring
					// panel, and every other index shows panel1.
					if (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 1 || comboBox1.SelectedIndex == 5 || comboBox1.SelectedIndex == 6 || comboBox1.SelectedIndex == 7 || comboBox1.SelectedIndex == 9)
					{
						panel1.Enabled = false;
						panel1.Visible = false;
						panelMonitoring.Enabled = false;
						panelMonitoring.Visible = false;
					}
					else if (comboBox1.SelectedIndex == 8)
					{						
						panel1.Enabled = false;
						panel1.Visible = false;
						panelMonitoring.Enabled = true;
						panelMonitoring.Visible = true;
						// The monitoring panel takes panel1's place, so the two share one spot on
						// the page.
						panelMonitoring.Location = panel1.Location;
						ucAutoLookUpTextBox_Monitoring.likeTextBox.Enabled = false;
						// Step 6 reads null or DBNull here as no monitoring and passes -1.
						ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX = System.DBNull.Value;
						ucAutoLookUpTextBox_Monitoring.buttonVyber.Enabled = true;
						// For an existing building, any monitoring code it already has is filled
						// in and locked. -1 means it has none, and the choice stays open.
						if (!rbZalozStavbu.Checked)
						{
							int kodMon = GlobalObj.modulAspeI.VratKodMonitoring(k_stavba);
							if (kodMon != -1)
							{
								ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX = kodMon;
								ucAutoLookUpTextBox_Monitoring.buttonVyber.Enabled = false;
							};
						};
					}
					else
					{
						panel1.Enabled = true;
						panel1.Visible = true;
						panelMonitoring.Enabled = false;
						panelMonitoring.Visible = false;
						// Next stays disabled until kod_sr, kod_mon and kod_dod are all nonzero,
						// as checked at the end of this case.
						wizardControl1.NextButton.Enabled = false;

						if (rbImportujDoStavby.Checked)
						{
							IVarianta var = SdileneObjekty.ModulASPESpravce.VratVariantu(k_varianta);
							kod_sr = (int)var.KodMatriceSR;
							
							// If no row in c_sr_seznam matches kod_sr, Rows[0] below throws.
							DataSet dsSR = var.VratVlastnostiZTabulky("c_sr_seznam", new string[] { "znacka", "nazev" }, "kod = " + kod_sr.ToString());

							label_vzrorecSR.Text = String.Format("{0} - {1}",
									dsSR.Tables[0].Rows[0]["znacka"].ToString().Trim(),
									dsSR.Tables[0].Rows[0]["nazev"].ToString().Trim()
								);									
							button2.Enabled = false;
						};
					};
					if ((kod_sr != 0)&&(kod_mon != 0)&&(kod_dod != 0))
					{
						wizardControl1.NextButton.Enabled = true;
					};
					break;
				case 3:
					wizardControl1.NextButton.Enabled = false;
					Cursor.Current = Cursors.WaitCursor;
                    // DoEvents lets the wait cursor and the disabled Next button paint before the
                    // long import blocks the UI thread.
                    Application.DoEvents();
					if (rbZalozStavbu.Checked || rbZalozVariantuStavby.Checked || rbImportujDoStavby.Checked)
					{
						wizardControl1.Invalidate();
						Application.DoEvents();
						progressBar1.Value = 0;
						progressBar1.Refresh();
						//boolovsky kvuli pobocce .C
						if (checkBox1.Checked)
						{
							// This only ever sets por_c to true. Unchecking the box on a later
							// pass leaves it set.
							por_c = true;
						};

						// soubory[0] is read when there are fewer than two entries, so at least
						// one file name is required.
						if (soubory.Length > 1)
						{
							log_client = log_client + StringResource.GetString("strImpFile") + " ";
							foreach(string soub in soubory)
							{
								log_client = log_client + soub + "\n";
							};
						}
						else
						{
							log_client = log_client + StringResource.GetString("strImpFile") + " " + soubory[0].ToString() + "\n";
						};
						log_client = log_client + StringResource.GetString("strRExcel");
						// Three checks run in order: read, content check, sequence check. Any
						// failure sets DialogResult to Abort, which ends a modal form.
						if (NactiExcel(soubory))
						{
							log_client = log_client + StringResource.GetString("strOK");
							log_client = log_client + StringResource.GetString("strCheckRData");
							if (ZkontrolujExcel(ds_imp))
							{
								log_client = log_client + StringResource.GetString("strOK");
								log_client = log_client + StringResource.GetString("strCheckSData");
								if (kontrola_posloupnosti(ds_imp))
								{
									// This adds the "temp" table whose first row is read later for
									// kod_varianta, kod_zakazka and k_varianta_r_strom.
									pridej_tabulku_temp(ds_imp);
									int k_stav = 0;
									int k_obj = 0;
									int k_prac = 0;
									int k_poz = 0;
									int k_vz = 0;
									int k_pol_div = 0;
									int k_pol_vyp = 0;
									int k_pol_zaz = 0;
									// Every row gets a provisional negative code from a separate
									// counter per row type, so codes are unique within a type but
									// repeat across types. P and DODMON share k_prac, so they
									// never collide with each other: the rows P, DODMON, P get -1,
									// -2, -3. A row that matches no branch keeps DBNull in "kod".
									// The "O" test takes any type starting with O, and it comes
									// before the S, D, SDD and PD tests. An empty typ_radku makes
									// Substring(0, 1) throw, because every exact match before it
									// fails.
									ds_imp.Tables["import"].Columns.Add("kod", typeof(int));
									foreach(DataRow rw in ds_imp.Tables["import"].Rows)
									{
										if (rw["typ_radku"].ToString() == "P")
										{
											rw["kod"] = (--k_prac);
										}
										else if (rw["typ_radku"].ToString() == "PN")
										{
											rw["kod"] = (--k_vz);
										}
										else if (rw["typ_radku"].ToString() == "DODMON")
										{
											rw["kod"] = (--k_prac);
										}
										else if (rw["typ_radku"].ToString() == "SD")
										{
											rw["kod"] = (--k_pol_div);
										}
										else if (rw["typ_radku"].ToString().Substring(0, 1) == "O")
										{
											rw["kod"] = (--k_obj);
										}
										else if (rw["typ_radku"].ToString() == "S")
										{
											rw["kod"] = (--k_stav);
										}
										else if (rw["typ_radku"].ToString() == "D")
										{
											rw["kod"] = (--k_pol_vyp);
										}
										else if (rw["typ_radku"].ToString() == "SDD")
										{
											rw["kod"] = (--k_pol_zaz);
										}
										else if (rw["typ_radku"].ToString() == "PD")
										{
											rw["kod"] = (--k_poz);
										}
									};

									// "nadrizena" marks each P row with 0 and each PN row in the
									// unbroken run after it with 1. Any other type clears the
									// anchor, so a PN with no P before it keeps DBNull. For
									// example, P, PN, PN, D, PN gives 0, 1, 1, null, null. Unlike
									// the loop above, this key is trimmed and upper-cased.
									ds_imp.Tables["import"].Columns.Add("nadrizena", typeof(int));
									DataRow row = null;
									string key;
									for (int n = 0; n < ds_imp.Tables["import"].Rows.Count; n++)
									{
										key = ds_imp.Tables["import"].Rows[n]["typ_radku"].ToString().Trim().ToUpper();
										if (key == "P")
										{
											row = ds_imp.Tables["import"].Rows[n];
											row["nadrizena"] = 0;
										}
										else if (key == "PN")
										{											
											if (row != null)
											{
												row["nadrizena"] = 1;
											}											
										}
										else
										{
											row = null;
										};
									};

									// Rounding applies only when the import has no
									// pocet_des_mnoz_pr column. A new building takes the global
									// parameter. Otherwise the value comes from the target
									// building via the temp row. A failed TryParse leaves 0, which
									// rounds to whole numbers.
									if (!ds_imp.Tables["import"].Columns.Contains("pocet_des_mnoz_pr"))
									{//zaokrouhlovani, kdyz se maze sloupec			
										int pocet_des_mnoz_pr = 0;
										if (rbZalozStavbu.Checked)
										{
											int.TryParse(GlobalObj.modulAspeI.VratHodnotu("pocet_des_mnoz_pr", "g_param").ToString(), out pocet_des_mnoz_pr);
										}
										else
										{
											int.TryParse(
												SdileneObjekty.ModulASPESpravce.VratVariantu((int)ds_imp.Tables["temp"].Rows[0]["kod_varianta"]).VratVlastnostiZTabulky("r_zakazky", new string[] { "pocet_des_mnoz_pr" }, "kod = " + (int)ds_imp.Tables["temp"].Rows[0]["kod_zakazka"]).Tables[0].Rows[0]["pocet_des_mnoz_pr"].ToString(), out pocet_des_mnoz_pr
												);
										};

										foreach(DataRow row1 in ds_imp.Tables["import"].Rows)
										{
											if (row1["typ_radku"].ToString().Trim() == "P" || row1["typ_radku"].ToString().Trim() == "PN" || row1["typ_radku"].ToString().Trim() == "PD")
											{												
												// A missing quantity becomes 0. The cast needs the
												// column to hold decimal values.
												row1["mnozstvi"] = (row1["mnozstvi"] != System.DBNull.Value
												? Matika.Round((decimal)row1["mnozstvi"], pocet_des_mnoz_pr) : Matika.Round((decimal)0, pocet_des_mnoz_pr));
											}
										};
									}

									// The server result replaces ds_imp. A null result closes the
									// form without advancing.
									AspeSdilene.Struct.DataSetSurrogate dsSforImp = GlobalObj.modulAspeI.DokonciImportZExcelu(ds_imp, typ_excelu, out log_server);
                                    if (dsSforImp == null)
                                    {
                                        MessageBox.Show(StringResource.GetString("strImportExcelError"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        this.Close();
                                        return;
                                    };
                                    ds_imp = dsSforImp.ConvertToDataSet();
                                    dsSforImp = null;
                                    wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
								}
								else
								{
									log_client = log_client + @"CHYBA" + "\n";
									this.DialogResult = DialogResult.Abort;
								};
							}
							else
							{
								MessageBox.Show(StringResource.GetString("strExcelNotContainsImpotantDataOnRow") + radek_imp.ToString(), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
								log_client = log_client + StringResource.GetString("strErrorExcelNoImportData") + radek_imp.ToString() + "\n";
								this.DialogResult = DialogResult.Abort;
							}
						}
						else
						{
							this.DialogResult = DialogResult.Abort;
						};
					};
					// This runs on both success and abort paths.
					timer1.Start();
					wizardControl1.NextButton.Enabled = true;
					Cursor.Current = Cursors.Default;
					break;
				case 4:
					if(rbZalozStavbu.Checked)
					{
						if ((ds_imp != null) && (ds_imp.Tables.Contains("r_zakazky")))
						{
							// The duplicate check runs only for a new building and only when the
							// server setting asks for it. If the mark is already taken, the page
							// stays open with the mark filled in for editing. Otherwise the page
							// is skipped.
							if ((ds_imp.Tables["r_zakazky"].Rows.Count > 0) && GlobalObj.modulAspeI.KontrolovatDuplicituStaveb())
							{
								
								String new_znacka = ds_imp.Tables["r_zakazky"].Rows[0]["znacka"].ToString();
								if (GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(new_znacka, -1))
								{
									tbNewZak.Text = new_znacka;
								}
								else
								{
									wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
								};
							}
							else
							{
								wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
							};
						}
						else
						{
							wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
						};
					}
					else
					{
						wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
					};
					break;
				case 5:
					if (rbZalozStavbu.Checked)
					{
						if ((ds_imp != null))
						{
							if ((ds_imp.Tables.Contains("r_zakazky"))&&(ds_imp.Tables["r_zakazky"].Rows.Count > 0)&& GlobalObj.modulAspeI.KontrolovatDuplicituStaveb())
							{
								// The entered mark is checked again only when the import has an S
								// row.
								if(ds_imp.Tables["import"].Select("typ_radku = 'S'").Count() != 0)
								{
									String new_znacka = tbNewZak.Text;									
									ds_imp.Tables["r_zakazky"].Rows[0]["znacka"] = new_znacka;
									// This resets all row states to Unchanged after the mark is
									// replaced.
									ds_imp.AcceptChanges();
									if (GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(new_znacka, -1))
									{
										tbNewZak.Text = new_znacka;
										//zpet na 4
										wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
										MessageBox.Show(String.Format(StringResource.GetString("strKontrDuplicitStaveb3"),new_znacka), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return;
									} ;
								};
							};
						}
					}
						
					if (ds_imp != null)
					{
                            if (!SdileneObjekty.ModulASPESpravce.TELDAREL)
                            {
                                // These tables are indexed by name, so ds_imp must contain them.
                                // Without the TELDAREL flag, the page is skipped when there are no
                                // units. Otherwise the units are shown, and tabPage2 to tabPage4
                                // are removed.
                                if (ds_imp.Tables["merne_jednotky"].Rows.Count == 0)
                                {
                                    wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
                                }
                                else
                                {                                       
                                MerneJednotky(ds_imp);

                                if (aspeTabControl21.Controls.Contains(tabPage2))
                                {
                                    aspeTabControl21.Controls.Remove(tabPage2);
                                }

                                if (aspeTabControl21.Controls.Contains(tabPage3))
                                {
                                    aspeTabControl21.Controls.Remove(tabPage3);
                                }

                                if (aspeTabControl21.Controls.Contains(tabPage4))
                                {
                                    aspeTabControl21.Controls.Remove(tabPage4);
                                }

                                }
                            }
                        if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                        {
                            // With TELDAREL, the page is skipped only when all four tables are
                            // empty.
                            if (ds_imp.Tables["merne_jednotky"].Rows.Count == 0 &&
                                ds_imp.Tables["teldarel_spp_v"].Rows.Count == 0 &&
                                ds_imp.Tables["teldarel_komponenty"].Rows.Count == 0 &&
                               ds_imp.Tables["teldarel_typy_objektu"].Rows.Count == 0)
                            {
                                wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
                            }
                            else
                            {
                                MerneJednotky(ds_imp);
                                ParamObjektTELDAREL(ds_imp);
                            }
                        }
					}
					break;
				case 6:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Application.DoEvents();

                        int kodMonitoring = -1;
                        // A monitoring code is passed only for typ_excelu 9. Otherwise it stays
                        // -1.
                        if (typ_excelu == 9)
                        {

                            if (ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX != null && ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX != System.DBNull.Value)
                            {
                                int.TryParse(ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX.ToString(), out kodMonitoring);
                            }
                        }

                        if (rbZalozStavbu.Checked)
                        {
                            // Navigation is hidden during the import so the user cannot leave the
                            // page. Finish is shown but stays disabled until the work is done.
                            wizardControl1.ShowBackButton = WizardControl.Status.No;
                            wizardControl1.ShowNextButton = WizardControl.Status.No;
                            wizardControl1.ShowCancelButton = WizardControl.Status.No;
                            wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
                            wizardControl1.EnableNextButton = WizardControl.Status.No;
                            wizardControl1.EnableFinishButton = WizardControl.Status.No;

                            label3.Text = StringResource.GetString("strCreatingBuilding");
                           
                            wizardControl1.Invalidate();
                            Application.DoEvents();

                            // The surrogate is built first, and then ds_imp is released before the
                            // server call. The variant branch releases it after the call.
                            AspeSdilene.Struct.DataSetSurrogate dsSforImp = new AspeSdilene.Struct.DataSetSurrogate(ds_imp);
                            ds_imp = null;
                            // The new building and new variant branches differ in the second
                            // argument, 10 or 20, and in the status text.
                            KodZakazky = GlobalObj.modulAspeI.DokonciImportZExcelu2(dsSforImp, 10, typ_excelu, rbJC.Checked, kodMonitoring, out log_server2, out kodyPolozek);
                            
                            //prepocet KV
                            try
                            {
                                label3.Text = StringResource.GetString("STR_ProbihaprepocetpodleKalkulacnhovzorce");
                                wizardControl1.Invalidate();
                                Application.DoEvents();
                                _var = SdileneObjekty.ModulASPESpravce.VratVariantu((int)KodZakazky);
                                GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(_var);
                                log_server2 = log_server2 + StringResource.GetString("strPrepocetKVOK");
                            }
                            catch
                            {
                                log_server2 = log_server2 + StringResource.GetString("strPrepocetKVError");
                            };
                            //----------
                            label3.Text = StringResource.GetString("strImportFinished");

                            wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                            wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                         
                        }
                        else if (rbZalozVariantuStavby.Checked)
                        {
                            wizardControl1.ShowBackButton = WizardControl.Status.No;
                            wizardControl1.ShowNextButton = WizardControl.Status.No;
                            wizardControl1.ShowCancelButton = WizardControl.Status.No;
                            wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
                            wizardControl1.EnableNextButton = WizardControl.Status.No;
                            wizardControl1.EnableFinishButton = WizardControl.Status.No;

                            label3.Text = StringResource.GetString("strCreatingOption");
                            wizardControl1.Invalidate();
                            Application.DoEvents();

                            KodZakazky = GlobalObj.modulAspeI.DokonciImportZExcelu2(new AspeSdilene.Struct.DataSetSurrogate(ds_imp), 20, typ_excelu, rbJC.Checked, kodMonitoring, out log_server2, out kodyPolozek);
                            ds_imp = null;

                            //prepocet KV
                            try
                            {
                                label3.Text =StringResource.GetString("STR_ProbihaprepocetpodleKalkulacnhovzorce");
                                wizardControl1.Invalidate();
                                Application.DoEvents();
                                _var = SdileneObjekty.ModulASPESpravce.VratVariantu((int)KodZakazky);
                                GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(_var);
                                log_server2 = log_server2 + StringResource.GetString("strPrepocetKVOK");
                            }
                            catch
                            {
                                log_server2 = log_server2 + StringResource.GetString("strPrepocetKVError");
                            };
                            //----------
                            label3.Text = StringResource.GetString("strImportFinished");

                            wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                            wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                        }
                        else if (rbImportujDoStavby.Checked)
                        {
                            wizardControl1.ShowBackButton = WizardControl.Status.No;
                            wizardControl1.ShowNextButton = WizardControl.Status.No;
                            wizardControl1.ShowCancelButton = WizardControl.Status.No;
                            wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
                            wizardControl1.EnableFinishButton = WizardControl.Status.No;
                            wizardControl1.EnableNextButton = WizardControl.Status.No;

                            if (cbZaloha.Checked)
                            {
                                label3.Text = StringResource.GetString("strBackupingActualOption");
                                wizardControl1.Invalidate();
                                Application.DoEvents();

                                try
                                {
                                    int KodNovaVar;
                                    // This local hides the field of the same name.
                                    int k_varianta = (int)ds_imp.Tables["temp"].Rows[0]["k_varianta_r_strom"];
                                    System.Collections.ArrayList alKoCe = new System.Collections.ArrayList();
                                    alKoCe.Add(AspeServer.Interface.KOPIE_CEHO.KC_KATALOG);
                                    alKoCe.Add(AspeServer.Interface.KOPIE_CEHO.KC_OBJEDNAVKY);
                                    alKoCe.Add(AspeServer.Interface.KOPIE_CEHO.KC_SOUBORY);
                                    alKoCe.Add(AspeServer.Interface.KOPIE_CEHO.KC_STRUKTURA);
                                    alKoCe.Add(AspeServer.Interface.KOPIE_CEHO.KC_PPV_PU_ZAKAZKA);
                                    alKoCe.Add(AspeServer.Interface.KOPIE_CEHO.KC_OSTATNI);
                                    AspeServer.Interface.KOPIE_CEHO[] pripad = new AspeServer.Interface.KOPIE_CEHO[alKoCe.Count];
                                    alKoCe.CopyTo(pripad);

                                    // Copies the listed parts of the current variant into a new
                                    // variant under building k_stavba before the update overwrites
                                    // anything.
                                    SdileneObjekty.ModulASPESpravce.VratModulRozpocet().Kopiruj("ZALOHA", pripad, k_varianta, AspeSdilene.Enums.TYP_UZLU.Stavby, k_stavba, AspeSdilene.Enums.TYP_UZLU.Varianty, out KodNovaVar);
                                    IVarianta varZaloha = GlobalObj.modulAspeI.OtevriVariantu(KodNovaVar);
                                    
                                    DateTime dnes = DateTime.Now;
                                    String mesic = "";
                                    String den = "";
                                    String hodina = "";
                                    String minuta = "";
                                    // Pads each part to two digits, so month 3 becomes "03" and
                                    // 9:05 becomes "09:05".
                                    if (DateTime.Now.Month.ToString().Length == 1)
                                        mesic = "0" + DateTime.Now.Month.ToString(); else mesic = DateTime.Now.Month.ToString();
									if (DateTime.Now.Day.ToString().Length == 1)
										den = "0" + DateTime.Now.Day.ToString(); else den = DateTime.Now.Day.ToString();
									if (DateTime.Now.Hour.ToString().Length == 1)
										hodina = "0" + DateTime.Now.Hour.ToString(); else hodina = DateTime.Now.Hour.ToString();
									if (DateTime.Now.Minute.ToString().Length == 1)
										minuta = "0" + DateTime.Now.Minute.ToString(); else minuta = DateTime.Now.Minute.ToString();

                                    // The name is passed with its own single quotes around it.
                                    varZaloha.ZmenVlastnost("nazev", "'" + StringResource.GetString("strBasicImplementation") + " - " + dnes.Year.ToString()+"."+mesic+"."+den+" "+hodina+":"+minuta+"'");                                    
                                    if (SdileneObjekty.BeziciModul == TYP_MODULU.ModulAspe) {SdileneObjekty.RefreshStromAspe = true;}
                                    log_client = log_client + StringResource.GetString("strAktVarSaved");
                                }
                                catch
                                {
                                    // A failed backup is only logged, and the update still runs.
                                    log_client = log_client + StringResource.GetString("strErrorSavingVar");
                                };
                            };
                            label3.Text = StringResource.GetString("strUpdatingBuilding");
                            wizardControl1.Invalidate();
                            Application.DoEvents();
                            try
                            {
                                // If this throws, KodZakazky keeps its previous value, and the
                                // recalculation below uses that value.
                                KodZakazky = GlobalObj.modulAspeI.DokonciAktualizaciZExcelu(ds_imp, typ_excelu, out log_server3);
                            }
                            catch (Exception ex)
                            {
                                log_client = log_client + ex.Message;
                                log_client = log_client + StringResource.GetString("strErrorUpdatingStavba");
                            };
                            //prepocet KV
                            try
                            {
                                label3.Text = StringResource.GetString("STR_ProbihaprepocetpodleKalkulacnhovzorce");
                                wizardControl1.Invalidate();
                                Application.DoEvents();
                                _var = SdileneObjekty.ModulASPESpravce.VratVariantu((int)KodZakazky);
                                GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(_var);
                                log_server3 = log_server3 + StringResource.GetString("strPrepocetKVOK");
                            }
                            catch
                            {
                                log_server3 = log_server3 + StringResource.GetString("strPrepocetKVError");
                            };
                            //----------
                            label3.Text = StringResource.GetString("strUpdatingFinished");

                            wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                            wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                        }
                        if (achbUlozitSouborDoDokumentu.Checked)
                        {
                            // dataExcelDoc is split into at least three '?' sections, and
                            // dataExcWord[1] and [2] are read unguarded. The middle section holds
                            // '|' records of ';' fields, with the row type in the third field.
                            // Each P or PN record gets the next code from kodyPolozek, in order,
                            // as an extra field. Other records get an empty field. For example,
                            // "a;b;P|c;d;X|e;f;PN" with kodyPolozek "101;102" becomes
                            // "a;b;P;101|c;d;X;|e;f;PN;102". When the codes run out, the field is
                            // empty.
                            if (dataExcelDoc != "")
                            {
                                int index = 0;
                                string[] kodyPol = (kodyPolozek ?? "").Split(';');
                                string[] dataExcWord = dataExcelDoc.Split('?');

                                dataExcelDoc = dataExcWord[0].ToString().Trim() + "?";
                                string[] splitPolSpp = dataExcWord[1].Split('|');
                                foreach (string polSpp in splitPolSpp)
                                {
                                    if (polSpp != "")
                                    {
                                        string[] polx = polSpp.Split(';');
                                        if (polx[2].ToString().Trim() == "P" || polx[2].ToString().Trim() == "PN")
                                        {
                                            dataExcelDoc = dataExcelDoc + polSpp + ";" + (index < kodyPol.Length ? kodyPol[index].Trim() : "") + "|";
                                            index = index + 1;
                                        }
                                        else
                                        {
                                            dataExcelDoc = dataExcelDoc + polSpp + ";|";
                                        };
                                    };
                                };
                                if (splitPolSpp.Length != 0)
                                {
                                    // This drops the trailing '|' added by the last record before
                                    // the third section is appended.
                                    dataExcelDoc = dataExcelDoc.Substring(0, (dataExcelDoc.Length - 1)) + "?" + dataExcWord[2].ToString().Trim();
                                }
                                else
                                {
                                    dataExcelDoc = dataExcelDoc + "?" + dataExcWord[2].ToString().Trim();
                                };
                            };

                            IDokumenty dok = SdileneObjekty.ModulASPESpravce.VratDokumenty();
                            try
                            {

                                FileInfo info = new FileInfo(ucAutoLookSR_Dodavatel.likeTextBox.Text.Substring(0, ucAutoLookSR_Dodavatel.likeTextBox.Text.Length - 2));

                                long size = info.Length;
                                if (size < 2147473648)
                                {
                                    string exten = info.Extension;
                                    string typ = "";
                                    if (comboBox1.TabIndex == 0)
                                    {
                                        typ += "O";
                                    }
                                    else
                                    {
                                        typ += "V";
                                    };
                                    // The extension test is case-sensitive, so ".XLSX" falls
                                    // through and is stored as it is.
                                    if (exten == ".doc" || exten == ".docx")
                                    {
                                        typ = typ + ", Word";
                                    }
                                    else if (exten == ".xls" || exten == ".xlsx")
                                    {
                                        typ = typ + ", Excel";
                                    }
                                    else if (exten == ".pdf")
                                    {
                                        typ = typ + ", PDF";
                                    }
                                    else
                                    {
                                        typ = typ + ", " + exten;
                                    };
                                    // The hash covers the whole file. It is written as 32
                                    // lowercase hex characters.
                                    System.Text.StringBuilder result = new System.Text.StringBuilder();
                                    System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                                    using (FileStream fs = new FileStream(ucAutoLookSR_Dodavatel.likeTextBox.Text.Substring(0, ucAutoLookSR_Dodavatel.likeTextBox.Text.Length - 2), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                    {
                                        byte[] hash = md5.ComputeHash(fs);
                                        foreach (byte hashByte in hash)
                                        {
                                            result.Append(hashByte.ToString("x2").ToLower());
                                        };
                                        fs.Close();
                                    };
                                    DataSet dsDoc = dok.VratStrukturuC_DOC();
                                    DataRow novy_doc = dsDoc.Tables[0].NewRow();
                                    dsDoc.Tables[0].Rows.Add(novy_doc);
                                    dsDoc.Tables[0].Rows[0]["kod"] = -1;
                                    dsDoc.Tables[0].Rows[0]["nazev"] = tbNazevDok.Text;
                                    dsDoc.Tables[0].Rows[0]["datum"] = dtpDatumDok.Value;
                                    dsDoc.Tables[0].Rows[0]["popis"] = aspeDescriptionDDPopisDok.Text;
                                    dsDoc.Tables[0].Rows[0]["soubor"] = ucAutoLookSR_Dodavatel.likeTextBox.Text.Substring(0, ucAutoLookSR_Dodavatel.likeTextBox.Text.Length - 2);
                                    dsDoc.Tables[0].Rows[0]["velikost"] = size;
                                    dsDoc.Tables[0].Rows[0]["vytvoreno"] = DateTime.Now;
                                    dsDoc.Tables[0].Rows[0]["typ"] = typ;
                                    dsDoc.Tables[0].Rows[0]["hash"] = result;
                                    dsDoc.Tables[0].Rows[0]["typ_ukladani"] = cbTypDok.SelectedIndex;
                                    dsDoc.Tables[0].Rows[0]["vytvaret_plain_text"] = false;
                                    dsDoc.Tables[0].Rows[0]["data"] = null;
                                    dsDoc.Tables[0].Rows[0]["data_plain"] = null;
                                    dsDoc.Tables[0].TableName = "c_doc";
                                    // Index 1 is the default set in step 1, and it stores the file
                                    // bytes. Any other index sends an empty array.
                                    if (Convert.ToInt32(cbTypDok.SelectedIndex) == 1)
                                    {
										using (FileStream data_stream = new FileStream(ucAutoLookSR_Dodavatel.likeTextBox.Text.Substring(0, ucAutoLookSR_Dodavatel.likeTextBox.Text.Length - 2), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
										{
											Byte[] cteni_dat = new byte[data_stream.Length];
											data_stream.Read(cteni_dat, 0, Convert.ToInt32(data_stream.Length));
											data_stream.Close();
											dok.ZalozDokumentProOceneniExcel(dsDoc, KodZakazky, 11, cteni_dat, dataExcelDoc);
										}
                                    }
                                    else
                                    {
                                        Byte[] cteni_dat = new byte[0];
                                        dok.ZalozDokumentProOceneniExcel(dsDoc, KodZakazky, 11, cteni_dat, dataExcelDoc);
                                    };
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.GetString("strSouborNelzeUlozitPrilisVelky"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                };
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.OutOfMemoryException)
                                {
                                    MessageBox.Show(StringResource.GetString("strSouborNelzeUlozitNedostatekPameti"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    MessageBox.Show(ex.Message, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                };
                            };
                            // This runs after both success and failure, because the catch above
                            // does not rethrow.
                            SdileneObjekty.ModulASPESpravce.UvolniDokumenty();
                        };
                        wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
                        Cursor.Current = Cursors.Default;
                    }
						break;
                case 7:
                    wizardControl1.ShowBackButton = WizardControl.Status.No;
                    wizardControl1.ShowNextButton = WizardControl.Status.No;
                    wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
                    wizardControl1.ShowCloseButton = WizardControl.Status.No;
					wizardControl1.Invalidate();
					Application.DoEvents();
					// Repaints so that the changed buttons show before the log is loaded.
					wizardControl1.Refresh();
					Application.DoEvents();
					
                    //results
                    log_client += log_server;
                    log_client += log_server2;
                    log_client += log_server3;

                    richTextBox1.Visible = true;
					richTextBox1.Focus();
					richTextBox1.Text = log_client;
					//save rtf
					try
					{
						string filePath = "";
						filePath = AspeSdilene.Tools.CestaProUkladaniLogu + @"\importXLS.log";
						// Writes plain text to importXLS.log in the log folder and replaces any
						// earlier file. A failure to save is ignored.
						richTextBox1.SaveFile(filePath, RichTextBoxStreamType.PlainText);
					}
					catch
					{
					};	
					break;
			};		
		}
	}
}

/*
 * Imports a budget file through a wizard form. The chosen file is read, zipped in memory unless it
 * already starts with a zip signature, and passed as bytes to a transformer obtained from
 * GlobalObj. The zipped XML it returns is unpacked into a timestamped temporary file in isolated
 * storage, and NazevSouboru is switched to that file's name. Hotovo deletes the temporary file and
 * clears these fields; it runs when the user steps back to the first page or the transformation
 * fails. The other handlers drive wizard navigation, a protocol grid with its dependent stage
 * grid, a check of every protocol's month against the import period, and choosing a supplier for
 * all rows.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.IsolatedStorage;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Web.Services;
using GemBox;
using GemBox.Spreadsheet;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportZP8 : AspeBaseForm
	{   
		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // zpjet is set on every back click, before any page-specific handling.
            zpjet = true;
            // The three page checks are independent ifs tested in turn, not an else chain.
            if (wizardControl1.SelectedIndex == 1)
			{
                // Leaving the file page discards the loaded data, grids and file name, and Hotovo
                // removes any temporary transformed file so a new file can be chosen.
                ds = null;

                VycistiGridy();          
                ucAutoLookUpTextBox1.AspeTextBox.Text = "";

                Hotovo();
			}
            
            if (wizardControl1.SelectedIndex == 2)
			{
                chBSubdodavky.Checked = this.ImportSubd;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
            }

            if (wizardControl1.SelectedIndex == 3)
			{
                // When ArrPredbImport is empty, SelectedIndex is lowered by one more here.
                if (ArrPredbImport.Count == 0)
                { wizardControl1.SelectedIndex--; }

                chBSubdodavky.Checked = this.ImportSubd;
				// The assignment datasets are dropped, discarding assignments made on the later
				// page.
				dsPrirazeniDodavatele = null;
				dsPrirazeniUtvary = null;
				dsPrirazeniPartneri= null;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
            }
		}


		private void button2_Click(object sender, System.EventArgs e)
		{
            // Prints dsProTisk with the budget-import report type.
            AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.TiskImportRozpocetu, dsProTisk);
		}

		/// <summary>
		/// Returns false only when an exception is thrown, after adding the localized read error to
		/// ChybyCteni and calling Hotovo; otherwise it returns true.
		/// </summary>
		private bool TransformujSoubor(string NazevSouboru, Transformace transformace)
		{
			// transf is fetched before the try so the finally block always has an instance to call
			// Hotovo on; it is fetched again before use.
			IImportovacRozpA8 transf = GlobalObj.modulAspeI.VratImportovacRozpA8;
			
			string SourceFile = string.Empty;
			byte [] filedata = null;
			bool data=false;
			try
			{
				// FileShare.None keeps other processes from opening the file while it is read.
				using(FileStream certFs = new FileStream(NazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					FileInfo fi = new FileInfo(NazevSouboru);

					//Urceni o jaky typ souboru se jedna
					bool zip=TestZip(certFs);

					if(zip) //je komprimovany
					{
						// An archive is passed through unchanged, read whole into a buffer sized
						// from FileInfo.Length.
						filedata = new byte[fi.Length];
						certFs.Seek(0, SeekOrigin.Begin);
						certFs.Read(filedata, 0, filedata.Length);
						certFs.Close();
						data = true;
					}
					else
					{

						// A plain file is packed into an in-memory zip with the entry name
						// tmpXML.xml, so the transformer receives zip bytes in both cases.
						using(MemoryStream msZip = zazipuj(certFs, "tmpXML"))
						{
							filedata = new byte[msZip.Length];
							msZip.Seek(0, SeekOrigin.Begin);
							msZip.Read(filedata, 0, filedata.Length);
							certFs.Close();
							msZip.Close();
							data = true;
						}
					}
				}
				if(data && filedata != null)
				{
					transf = GlobalObj.modulAspeI.VratImportovacRozpA8;
					transf.Init(filedata);

					transf.TransformaceDoXML(TypExportu.Import,transformace);

                    byte [] zip_buff = transf.VratZipovanyXML();

                    // The name carries the time down to ten-thousandths of a second; hh is the
                    // 12-hour clock.
                    this.jmenoDocasSouboru = "importR " + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
                    this.TmpFile = IsolatedStorageFile.GetUserStoreForDomain();

                    using (IsolatedStorageFileStream fs = new IsolatedStorageFileStream(this.jmenoDocasSouboru, FileMode.Create, this.TmpFile))
					{

						// If the transformer returns null or no bytes, the temporary file is still
						// created, but empty.
						if(zip_buff!=null && zip_buff.Length > 0) //je to komprimovane ..
						{
							zipDekomprimuj(zip_buff , fs);
						}

					}

					// From here NazevSouboru names the isolated-storage file rather than the
					// user's path, and Hotovo deletes by this name.
					this.NazevSouboru = this.jmenoDocasSouboru;
				}
			}
			catch
			{
				ChybyCteni.Add(AspeClient.modulRealizace.Controls.StringResource.GetString("strChybaTransfXC4"));
				this.Hotovo();
				return false;
			}
			finally
			{
				try
				{
					transf.Hotovo();
				}
				catch
				{
				}
			}
            

			return true;
		}

        /// <summary>
        /// Runs only when a store is open and a temporary name is set; it deletes the file named by
        /// NazevSouboru, resets the store and name, and ignores any error.
        /// </summary>
        private void Hotovo()
        {
            try
            {
                if (this.TmpFile != null && this.jmenoDocasSouboru.Length > 0)
                {
                    TmpFile.DeleteFile(this.NazevSouboru);
                    this.TmpFile = null;
                    this.jmenoDocasSouboru = string.Empty;
                }
            }
            catch
            {
            }
        }
		/// <summary>
		/// Copies the stream from its start in 2048-byte blocks into one zip entry at compression
		/// level 5. Finish writes the archive's trailing directory, but ms2 is left positioned at
		/// its end, so the caller must seek to 0 before reading it.
		/// </summary>
		private MemoryStream zazipuj(Stream ms1, string nazev)
		{
			string fileToZip = "file1.xml";
			if(nazev!=null|| nazev !="")
			{
				fileToZip = nazev + ".xml";
			}
			int size = 2048;
			byte[] data = new byte[size];

			ms1.Seek(0, SeekOrigin.Begin);
			MemoryStream ms2 = new MemoryStream();
			ZipOutputStream zipOut = new ZipOutputStream(ms2);

			ZipEntry entry = new ZipEntry(fileToZip);
			zipOut.PutNextEntry(entry);
			zipOut.SetLevel(5);
			while(true)
			{
				size = ms1.Read(data, 0, data.Length);
				if(size > 0) zipOut.Write(data, 0, size);
				else break;
			}
			zipOut.Finish();
			return ms2;
		}

		/// <summary>
		/// Writes the unpacked XML into a new temporary file with the importZ prefix and points
		/// NazevSouboru at it, in the same way as the end of TransformujSoubor.
		/// </summary>
		private void srXML(byte[] zip_buff)
		{
            this.jmenoDocasSouboru = "importZ" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
            this.TmpFile = IsolatedStorageFile.GetUserStoreForDomain();

            using (IsolatedStorageFileStream fs = new IsolatedStorageFileStream(this.jmenoDocasSouboru, FileMode.Create, this.TmpFile))
            {

                if (zip_buff!=null && zip_buff.Length>0) //je to komprimovane ..
				{
					zipDekomprimuj(zip_buff, fs);
					fs.Close();
					zip_buff = null;					
				}
			}
			
            NazevSouboru = jmenoDocasSouboru;
		}


		/// <summary>
		/// Only the first entry of the archive is read. GetNextEntry positions the stream on it,
		/// and its bytes are copied to the target in 2048-byte blocks.
		/// </summary>
		private void zipDekomprimuj(byte[] buff, FileStream ms2)
		{
			MemoryStream ms1 = new MemoryStream(buff);

			ms1.Seek(0, SeekOrigin.Begin);

			using (ZipInputStream zipInput = new ZipInputStream(ms1))
			{
				int size = 2048;
				byte[] data = new byte[2048];
				ZipEntry entry = zipInput.GetNextEntry();
				while(true)
				{
					size = zipInput.Read(data, 0, data.Length);
					if (size > 0)
					{
						ms2.Write(data, 0, size);
					}
					else
					{
						break;
					}
				}
			}
		}

		private bool TestZip (FileStream fs)
		{
			bool zip = false;

			byte [] buff = new byte[5];

			fs.Seek(0, SeekOrigin.Begin);
			// The five bytes are the local-file-header signature plus a version-needed byte of
			// any value; a file shorter than five bytes, or any other start, is not zipped. The
			// stream is rewound both before and after so callers can read it again from the start.
			if(5 == fs.Read(buff, 0, 5))
				if( buff[0]==0x50 && buff[1]==0x4B && buff[2]==0x03 && buff[3]==0x04)
				{
					zip = true;
				}
			fs.Seek(0, SeekOrigin.Begin);

			return zip;
		}

        /// <summary>
        /// Stores the checkbox state under the configuration key TiskLoguPredbImp unless
        /// NezapisujLog is set.
        /// </summary>
        private void chkBLogPrecerpani_CheckedChanged(object sender, System.EventArgs e)
        {
            if (NezapisujLog) return;

            object hodnota = chkBLogPrecerpani.Checked;
            Konfigurace.ZapisKonfiguraci("TiskLoguPredbImp", hodnota, true);
        }

		private void c1FlexGrid2_RowColChange(object sender, System.EventArgs e)
		{
           
		}
        

		/// <summary>
		/// A change is cancelled while nacitase is set, which covers the rebinding of c1FlexGrid3
		/// below, and also when the new row is the header row 0.
		/// </summary>
		private void c1FlexGrid2_AfterRowColChange(object sender, RangeEventArgs e)
		{
            if (nacitase == false)
            {
                if (e.NewRange.TopRow < 1)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }

            // All columns are removed so the columns of the new view are generated fresh before
            // UpravaGridu configures them.
            c1FlexGrid3.Cols.RemoveRange(0, c1FlexGrid3.Cols.Count);

            this.kodVZP = Convert.ToInt32(c1FlexGrid2[e.NewRange.TopRow, "kod"]);

            // Shows the stage rows of the chosen protocol, sorted by kod; for example, protocol
            // kod 12 gives the filter k_zjist_prot = 12.
            DataView viewProEtapy = new DataView(ds.Tables["z_objekty_valor"], "k_zjist_prot = " + this.kodVZP, "kod", DataViewRowState.CurrentRows);
            this.nacitase = true;
            c1FlexGrid3.DataSource = viewProEtapy;
            this.UpravaGridu();
            this.nacitase = false;
        }

		/// <summary>
		/// The saved grid configuration is applied first, and the default visibility, widths and
		/// captions are set only when loading it failed.
		/// </summary>
		private void UpravaGridu()
		{
			NactiConfiguraciGridu(c1FlexGrid3);

			if( !ConfigSucc )
			{
				c1FlexGrid3.Cols["kod"].Visible = false;
				c1FlexGrid3.Cols["k_etapa2"].Visible = false;
				c1FlexGrid3.Cols["etapazn"].Width = 100;
				c1FlexGrid3.Cols["etapa2"].Visible = false;
				c1FlexGrid3.Cols["etapazn2"].ComboList="...";
				c1FlexGrid3.Cols["etapazn2"].Width = 100;
				c1FlexGrid3.Cols["IDEtapa"].Visible = false;

				c1FlexGrid3.Cols["etapazn"].Caption = StringResource.GetString("strEtapa");
				c1FlexGrid3.Cols["etapazn2"].Caption = StringResource.GetString("strPripojitKEtape");

				c1FlexGrid3.Cols["kod"].Visible = false;
				c1FlexGrid3.Cols["k_zjist_prot"].Visible = false;
				c1FlexGrid3.Cols["k_etapa"].Visible = false;
				c1FlexGrid3.Cols["IDValorZP"].Visible = false;
			}

            // The ellipsis combo on etapazn2 is set even with a saved configuration, so the cell
            // button that opens the stage picker is always present.
            c1FlexGrid3.Cols["etapazn2"].ComboList = "...";

			// Every column except etapazn2 becomes read-only.
			foreach(Column col in c1FlexGrid3.Cols)
			{
				if( col.Name.Trim() != "etapazn2" )
				{
					col.AllowEditing = false;
				}
			}
		}
                
        private void c1FlexGrid2_BeforeEdit(object sender, RowColEventArgs e)
        {
            
        }

		private void button3_Click(object sender, System.EventArgs e)
		{
			if (cbInterval.Checked) cbInterval.Checked = false;

			setSelectionVZP(false);
		}

		/// <summary>
		/// Writes the same vyber value into every row of z_valor_zjist_prot, then runs the period
		/// check.
		/// </summary>
		private void setSelectionVZP(bool state)
		{
			foreach (DataRow row in ds.Tables["z_valor_zjist_prot"].Rows)
			{
				row["vyber"] = state;
				row.EndEdit();
			}

			checkDatesOnSelectedRowsVZP();
		}

		/// <summary>
		/// Checks every grid row, selected or not, starting at 1 to skip the header. Grid row i is
		/// mapped to table row i-1, which assumes the grid shows the table rows in order. For a
		/// period from month 3 to month 9 of one year, a row with month 10 of that year is outside
		/// it.
		/// </summary>
		private void checkDatesOnSelectedRowsVZP()
		{
			bool match = false;
			int year, month;
			for (int i = 1; i < c1FlexGrid2.Rows.Count; i++)
			{
				year = Convert.ToInt32(c1FlexGrid2[i, "rok"]);
				month = Convert.ToInt32(c1FlexGrid2[i, "mesic"]);
				
				if (year < obdobiOd.Year || (year == obdobiOd.Year && month < obdobiOd.Month) || (year > obdobiDo.Year || (year == obdobiDo.Year && month > obdobiDo.Month)))
				{
					match = true;
					break;
				}
			}

			if (match)
			{
				// Yes moves every out-of-period row to the month and year of obdobiDo, with the
				// month written as two digits. No clears the vyber flag on those rows instead.
				switch (MessageBox.Show(StringResource.GetString("strChangeDateMass"), StringResource.GetString("strImportOfDeclaratoryProtocols"), System.Windows.Forms.MessageBoxButtons.YesNo))
				{
					case System.Windows.Forms.DialogResult.Yes:
						for (int i = 1; i < c1FlexGrid2.Rows.Count; i++)
						{
							year = Convert.ToInt32(c1FlexGrid2[i, "rok"]);
							month = Convert.ToInt32(c1FlexGrid2[i, "mesic"]);

							if (year < obdobiOd.Year || (year == obdobiOd.Year && month < obdobiOd.Month) || (year > obdobiDo.Year || (year == obdobiDo.Year && month > obdobiDo.Month)))
							{
								c1FlexGrid2[i, "mesic"] = obdobiDo.Month.ToString("00");
								// The grid cell and the matching table row are both written.
								ds.Tables["z_valor_zjist_prot"].Rows[i - 1]["mesic"] = obdobiDo.Month.ToString("00");
								c1FlexGrid2[i, "rok"] = obdobiDo.Year.ToString();
								ds.Tables["z_valor_zjist_prot"].Rows[i - 1]["rok"] = obdobiDo.Year.ToString();
							}
						}
						break;
					case System.Windows.Forms.DialogResult.No:
						for (int i = 1; i < c1FlexGrid2.Rows.Count; i++)
						{
							year = Convert.ToInt32(c1FlexGrid2[i, "rok"]);
							month = Convert.ToInt32(c1FlexGrid2[i, "mesic"]);

							if (year < obdobiOd.Year || (year == obdobiOd.Year && month < obdobiOd.Month) || (year > obdobiDo.Year || (year == obdobiDo.Year && month > obdobiDo.Month)))
								c1FlexGrid2[i, "vyber"] = false;
						}
						break;
				}
			}
		}

		private void button21_Click(object sender, System.EventArgs e)
		{
			if (cbInterval.Checked) cbInterval.Checked = false;

			setSelectionVZP(true);
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			if (cbInterval.Checked) cbInterval.Checked = false;

			foreach (DataRow item in ds.Tables["z_valor_zjist_prot"].Rows)
			{
				// Flips each flag; a value that is not a bool, such as DBNull, becomes true.
				item["vyber"] = (item["vyber"] is bool) ? !((bool)item["vyber"]) : true;
				item.EndEdit();
			}

			checkDatesOnSelectedRowsVZP();
		}

		private void c1FlexGrid3_CellButtonClick(object sender, RowColEventArgs e)
		{
			if( this.c1FlexGrid3.Cols[e.Col].Name == "etapazn2" )
			{
                // VybranaEtapa keeps its value between clicks, so if the cell's etapa2 is not an
                // int, the previously picked stage is preselected.
                TreeViewKombo proObjekty = ProObjekty = new TreeViewKombo(this._hlavni, true);
                try
                {
                    if (this.c1FlexGrid3[e.Row, "etapa2"] is int)
                    {
                        VybranaEtapa = (int)c1FlexGrid3[e.Row, "etapa2"];
                    }

                    if (VybranaEtapa > 0) proObjekty.NastavSelect(VybranaEtapa);
                    proObjekty.ShowDialog();

                    if (proObjekty.kod_pro_select > 0)
                    {
                        VybranaEtapa = proObjekty.kod_pro_select;
                    }

                    // Applies the pick only if an object was chosen and the row has an integer
                    // k_etapa.
                    if (proObjekty.kod_objektu > 0 && this.c1FlexGrid3[e.Row, "k_etapa"] is int)
                    {
                        c1FlexGrid3[e.Row, "etapa2"] = proObjekty.popisobjektu;
                        c1FlexGrid3[e.Row, "etapazn2"] = proObjekty.popisobjektu + "-" + proObjekty.nazevobjektu;
                        c1FlexGrid3[e.Row, "k_etapa2"] = proObjekty.kod_objektu;
                        VybranaEtapa = proObjekty.kod_objektu;

                        // Indexing with [0] assumes z_objekty_valor holds a row with this kod.
                        DataRow rowakt = ds.Tables["z_objekty_valor"].Select("kod=" + this.c1FlexGrid3[e.Row, "kod"].ToString())[0];
                        rowakt["k_etapa2"] = proObjekty.kod_objektu;
                    }
                }
                finally
                {
                    if (proObjekty != null) ((IDisposable)proObjekty).Dispose();
                }
            }
        }

		private void chBOdpocitatDane_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chBOdpocitatDane.Checked)
			{
				// prepisDPH mirrors the checkbox as 1 or 0.
				prepisDPH = 1;
			}
			else
			{
				prepisDPH = 0;
			}
		}

		private void chBDanoveSazby_CheckedChanged(object sender, System.EventArgs e)
		{
			object hodnota = chBDanoveSazby.Checked;
			// Stores the checkbox state under the configuration key chBDanoveSazby.
			Konfigurace.ZapisKonfiguraci("chBDanoveSazby", hodnota, true);
		}

		#region 3 Treba
		/// <summary>
		/// Opens the partner list preset to KodDodavatele. If the partner picked with OK is not yet
		/// in dsDodavatele, it is appended, together with a "znacka - nazev" entry in comboBox1,
		/// which is then selected. The selected index is the row count minus one, so the combo
		/// items must match the table rows one to one. If the partner is already present, only
		/// KodDodavatele changes.
		/// </summary>
		private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
		{
			AspeClient.modulCiselniky.frmCisPartneri ciselnik = new AspeClient.modulCiselniky.frmCisPartneri();
			ciselnik.pgsCisPartneri1.KodVety= KodDodavatele;
			if(ciselnik.ShowDialog() == DialogResult.OK)
			{
				KodDodavatele = ciselnik.pgsCisPartneri1.KodVety;
				if (dsDodavatele.Tables[0].Select("kod = " + KodDodavatele).Length == 0)
				{
					DataRow row = dsDodavatele.Tables[0].NewRow();

					row["kod"] = KodDodavatele;
					row["znacka"] = ciselnik.pgsCisPartneri1.Veta["znacka"];
					row["nazev"] = ciselnik.pgsCisPartneri1.Veta["nazev"];
					// A pl_dph value that is not a bool is stored as false.
					row["pl_dph"] = (ciselnik.pgsCisPartneri1.Veta["pl_dph"] is bool) ? (bool)ciselnik.pgsCisPartneri1.Veta["pl_dph"] : false;

					dsDodavatele.Tables[0].Rows.Add(row);
					comboBox1.Items.Add(row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim());
					comboBox1.SelectedIndex = dsDodavatele.Tables[0].Rows.Count - 1;
				}
			}
		}
        #endregion

		private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
		{
            // Runs the same handler as button1, passing null for both arguments.
            button1_Click(null, null);
		}

        private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Nacitam) return;
            // Next is enabled when a file name is entered and, for typSdruzeni 1 or 2, a supplier
            // is selected as well; 0 needs no supplier, and any other value keeps Next disabled.
            wizardControl1.NextButton.Enabled = ucAutoLookUpTextBox1.AspeTextBox.Text.Trim() != string.Empty && (typSdruzeni == 0 || ((typSdruzeni == 1 || typSdruzeni == 2) && comboBox2.SelectedIndex > -1));
            // If nothing is selected the index is -1 and nothing more is done. The combo index is
            // used as a row index into dsDodavatele.
            if (comboBox2.SelectedIndex < 0) return;
            KodDodavatele = Convert.ToInt32(dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["kod"]);

            // Copies the supplier's znacka, kod and pl_dph into every data row of c1FlexGrid1,
            // skipping header row 0.
            for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
            {
                c1FlexGrid1[i, "ID_dodavatel"] = dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["znacka"];
                c1FlexGrid1[i, "k_dodavatel"] = KodDodavatele;
                c1FlexGrid1[i, "dod_pl"] = dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["pl_dph"];
            }
        }
    }
}

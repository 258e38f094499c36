/*
 * Loads an XML import file of declaratory protocols into a DataSet, lets the user pick which
 * protocols to import in a grid, and checks their month and year against the variant's period. The
 * three JesteJednaKontrola methods scan the file for an XC4, TELDAREL or XDC element and report
 * the result through their out parameter and the shared ChybyCteni error list. NactiData relies on
 * the XC4, TELDAREL and XDC flags to choose between isolated storage and a plain path, reads the
 * file through SpolecneFunkce helpers into ds, and stops once ChybyCteni holds an entry. The grid
 * handlers then set the "vyber" column on rows of ds and call the date checks, which compare each
 * row's rok and mesic with obdobiOd and obdobiDo set by setZamykaniObdobi.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.modulAspe;

using AspeClient.modulRealizace.Controls.Export;


using System.IO.IsolatedStorage;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using C1.Win.C1FlexGrid;
using AspeClient.modulRealizace.Controls;
using AspeShared;
using System.Xml;

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportZP8 : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Zjisti zda nejde o xC4,xDC nebo TELDAREL strukturu, a to pokusem o to jestli lze soubor kt. je XML fragment nacist
		/// jako XML file
		/// </summary>
		private void JesteJednaKontrolaXC4(out Transformace transformace)
		{
			// Both outputs are reset first, so a file with no XC4 element returns Zadna with XC4
			// false, and a parse error part-way keeps whatever was found before it.
			transformace = Transformace.Zadna;
			XC4 = false;
			XmlTextReader reader = null;
			

			reader = new XmlTextReader(this.NazevSouboru);
			// Without a resolver the reader does not fetch external DTDs or entities referenced by
			// the file, so only the file itself is read.
			reader.XmlResolver = null;
			try
			{
				//prohlízení celé struktury, v případě chybné struktury vyhození výjimky
				while(reader.Read()) 
				{
					if(reader.NodeType ==  XmlNodeType.Element) 
					{
						switch(reader.LocalName)
						{
							// The flag set here is read by the "verze" case, so the version check
							// runs only when the XC4 element comes before verze in document order.
							case "XC4":
								XC4 = true;
								break;
							case "verze":
								// ReadString returns the element's text content, and trimming lets
								// " 1.0 " match the case below.
								String daParametr = reader.ReadString().Trim();
								if (XC4 == true)
								{
									// A non-null return is formatted into an information message,
									// and the scan goes on either way.
									String verzeModulu = _hlavni.modulRealizace.kontrolaVerzeImportZPXC4(daParametr);
									if (verzeModulu != null) MessageBox.Show(string.Format(StringResource.GetString("strImportVyssiVerzeXC4"),verzeModulu), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								// This switch runs whether or not XC4 was seen: only "1.0" gives
								// vXc4 and any other value, for example "2.0", gives NeUspesna,
								// with the last verze element in the file deciding.
								switch (daParametr)
								{
									//XC4
									case "1.0":
										transformace = Transformace.vXc4;
										break;

									default:
										transformace = Transformace.NeUspesna;
										break;
								}						
								break;
							default:
								break;
						}
					}
				}
			}
			catch
			{
			//nenactl se
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Zjisti zda nejde o xC4,xDC nebo TELDAREL strukturu, a to pokusem o to jestli lze soubor kt. je XML fragment nacist
		/// jako XML file
		/// </summary>
		private void JesteJednaKontrolaTELDAREL(out Transformace transformace)
		{
			transformace = Transformace.Zadna;
			bool NalezenoNDSatribut = false;
			XmlTextReader reader = null;
			

			reader = new XmlTextReader(this.NazevSouboru);
			reader.XmlResolver = null;
			try
			{
				//prohlízení celé struktury, v případě chybné struktury vyhození výjimky
				while(reader.Read()) 
				{
					if(reader.NodeType ==  XmlNodeType.Element) 
					{
						String nazevPrvku = reader.LocalName;
						// Upper-casing makes the match case-insensitive, so "Teldarel" and
						// "TELDAREL" both count.
						switch(nazevPrvku.ToUpper())
						{
							case "TELDAREL":
								NalezenoNDSatribut = true;
								// Once set, vVerzeDruhe is kept even if a later part of the file
								// fails to parse, because no other element changes it.
								transformace = Transformace.vVerzeDruhe;
								break;
						}
					}
				}
			}
			catch
			{
				//nenactl se
			}
			finally
			{
				// An error is recorded only when the caller expected TELDAREL and no TELDAREL element was
				// found in the readable part of the file.
				if ((TELDAREL == true)&&(NalezenoNDSatribut == false))
				{
					// An entry in ChybyCteni keeps the read loop in NactiData from running, since
					// that loop only continues while the list is empty.
					ChybyCteni.Add(StringResource.VratString("strJinaSTRNDS"));
				}
				reader.Close();
			}
		}

		/// <summary>
		/// Zjisti zda nejde o xC4,xDC nebo TELDAREL strukturu, a to pokusem o to jestli lze soubor kt. je XML fragment nacist
		/// jako XML file
		/// </summary>
		private void JesteJednaKontrolaXDC(out Transformace transformace)
		{
			// Works like the TELDAREL check, but looks for an XDC element and reports vXDC.
			transformace = Transformace.Zadna;
			bool NalezenoXDCatribut = false;
			XmlTextReader reader = null;

			reader = new XmlTextReader(this.NazevSouboru);
			reader.XmlResolver = null;
			try
			{
				//prohlízení celé struktury, v případě chybné struktury vyhození výjimky
				while(reader.Read()) 
				{
					if(reader.NodeType ==  XmlNodeType.Element) 
					{
						String nazevPrvku = reader.LocalName;
						// Upper-casing makes "xdc" and "XDC" match alike.
						switch(nazevPrvku.ToUpper())
						{
							case "XDC":
								NalezenoXDCatribut = true;
								transformace = Transformace.vXDC;
								break;
						}
					}
				}
			}
			catch
			{
				//nenactl se
			}
			finally
			{
				if ((XDC == true)&&(NalezenoXDCatribut == false))
				{
					// Recorded only when the XDC flag says an XDC file was expected and none of
					// the readable part of the file contained that element.
					ChybyCteni.Add(StringResource.VratString("strJinaSTRXDC"));
				}
				reader.Close();
			}
		}

		/// <summary>
		/// Metoda postupne nacita XML import soubor
		/// </summary>
		private void NactiData()
		{

			// Per-import state is reset here so that a second call does not carry values over from
			// a previous file.
			akt_Zeme_DPH = -1;
			akt_Zeme = string.Empty;
			BylaZeme=false;
			BylMessazeTELDAREL=false;
			JinyFormatDatumu = false;
			PredchoziDatumyKonvertovany = false;

			BylaZapocitatelnost = false;
			PrepocetDPHVZP = new ArrayList();
			PrepocetDPHZP = new ArrayList();
			Investori = new ArrayList();
			Dodavatele = new ArrayList();

			XmlTextReader reader = null;
			FileStream fs = null;

			// For the three recognised formats the name is looked up in the isolated storage
			// TmpFile; otherwise NazevSouboru is opened as a path, and the stream opened here is
			// closed in finally under the same condition.
			if (XC4 == true || TELDAREL ==true || XDC == true)
			{
				fs = new IsolatedStorageFileStream(NazevSouboru, FileMode.Open, TmpFile);
				reader = new XmlTextReader(fs);
			}
			else
			{
				reader = new XmlTextReader(this.NazevSouboru);
			}
			reader.XmlResolver = null;


			ds = new DataSet();
			int cnt_atr = -1;
			int i = -1;
			akt_zapocitat = -1;
			int cnt_el = -1;
			cnt_atr = -1;

			try
			{
				// The empty DataSet above is replaced by the helper's table set, and each lookup
				// below depends on that set containing these table names.
				ds = SpolecneFunkce.VytvorTabulkyProZobrazeni(true,false,_hlavni.varianta);

				dtZP = (DataTable)ds.Tables["z_zjist_prot"];
				dtZPPolozky = (DataTable)ds.Tables["z_polozky"];
				dtZPPolozkySubd = (DataTable)ds.Tables["z_polozky_subd"];
				dtObjekty = (DataTable)ds.Tables["objekty"];
				dtDodatky = (DataTable)ds.Tables["dodatky"];
				dtUtvary = (DataTable)ds.Tables["utvary"];
				dtUdajeVarianta = (DataTable)ds.Tables["akt_varianta"];
				dtPartneri = (DataTable)ds.Tables["partneri"];
				dtInvestori = (DataTable)ds.Tables["investori"];
				dtDodavateli = (DataTable)ds.Tables["dodavateli"];
				dtZPV = (DataTable)ds.Tables["z_valor_zjist_prot"];
				dtObjektyValor = (DataTable)ds.Tables["z_objekty_valor"];
				/////////////////////////////DOPLNĚNKY/////////////////////////
				if(this.KodDodavatele > 0)
				{
					// The first dsDodavatele row with this kod is copied into both partneri and
					// dodavateli; if there is no such row, indexing [0] throws and the outer catch
					// records the generic structure error.
					DataRow drTemp = dsDodavatele.Tables[0].Select("kod = "+this.KodDodavatele)[0];
					DataRow dr = dtPartneri.NewRow();
					dr["kod"] = this.KodDodavatele;
					dr["znacka"] = drTemp["znacka"];
					dr["nazev"] = drTemp["nazev"];
					dr["pl_dph"] = drTemp["pl_dph"];
					dtPartneri.Rows.Add(dr);
					DataRow drDod = dtDodavateli.NewRow();
					drDod["kod"] = this.KodDodavatele;
					drDod["znacka"] = drTemp["znacka"];
					drDod["nazev"] = drTemp["nazev"];
					drDod["pl_dph"] = drTemp["pl_dph"];
					dtDodavateli.Rows.Add(drDod);
				}
				// The helper's supplier code is set on every call, including when KodDodavatele is
				// zero or negative.
				SpolecneFunkce._kodDodavatele = this.KodDodavatele;
				/////////////////////////////KONEC/////////////////////////////

				Stack stkAtr, stkElm, stkElmObj;
				stkAtr = new Stack();
				stkElm = new Stack();
				stkElmObj = new Stack();

				DataRow dr_Dilo = null;
				DataRow dr_Stavba = null;
				DataRow dr_ObjStrom = null;
				DataRow dr_Objekt = null;
				DataRow dr_Dodatek = null;
				DataRow dr_Utvar = null; //nakonec nepouzito
				DataRow dr_Investor = null;
				DataRow dr_Dodavatel = null;
				
				// Variant settings come from row 0 of akt_varianta, so that table needs at least
				// one row.
				String ZnackaZakazky = dtUdajeVarianta.Rows[0]["ZnackaZakazky"].ToString().Trim();
				String NazevZakazky = dtUdajeVarianta.Rows[0]["NazevZakazky"].ToString().Trim();
				
				bool cerpaniDodatku = false;
				cerpaniDodatku = Convert.ToBoolean(dtUdajeVarianta.Rows[0]["cerpani_dodatku"]);
				
				i = Convert.ToInt32(dtUdajeVarianta.Rows[0]["typ_pozastavka"]);
					
				int akt_typ_obdobi_cerp = Convert.ToInt32(dtUdajeVarianta.Rows[0]["typ_obdobi_cerpani"]);
				
				String aktznackaVarianty = dtUdajeVarianta.Rows[0]["ZnackaVarianty"].ToString().Trim();
				
				this.akt_zapocitat = GlobalObj.VratJakoIntIDBnull(dtUdajeVarianta.Rows[0]["cerp_zapocitatelne"]);
				
				String aktnazevVarianty = dtUdajeVarianta.Rows[0]["NazevVarianty"].ToString().Trim();
				
				pocet_des_mnoz_pr_cerp_akt = Convert.ToInt32(dtUdajeVarianta.Rows[0]["pocet_des_mnoz_pr_cerp"]);

				// A value that cannot be converted, such as DBNull, gives false, while the integer
				// copy below goes through VratJakoIntIDBnull.
				try
				{
					VyssiAgregace = Convert.ToBoolean(dtUdajeVarianta.Rows[0]["vyssi_agregace"]);
				}
				catch
				{
					VyssiAgregace = false;
				}
				VyssiAgregaceInt = GlobalObj.VratJakoIntIDBnull(dtUdajeVarianta.Rows[0]["vyssi_agregace"]);
				bool brisTemp = false;
				int protBris = -1;
				int cntCyklu = 0;
				bool nastalKonecSouboru = false;
				int ZP_Dodavatel = 1;
				string code = string.Empty;
				string tmpCode = string.Empty;
				int ch_progr_cislo = 0;
				string progr_cislo_celkem = "0";
				novastruktura = false;
				String zparseVstupniObjekt = string.Empty;
				bool sledovat_stav_zp = false;
				bool sledovatStavSubd = false;

				sledovat_stav_zp = Convert.ToBoolean(dtUdajeVarianta.Rows[0]["sledovat_stav_zp"]);


				//VSTUP
				akt_Zeme_DPH = GlobalObj.VratJakoIntIDBnull(dtUdajeVarianta.Rows[0]["k_zeme"]);
				akt_Zeme = dtUdajeVarianta.Rows[0]["akt_zeme"].ToString();
				// A null closing date becomes DateTime.MinValue.Date, and that is the value the
				// deletion filter in finally compares issue dates against.
				this.dat_uzaverky = dtUdajeVarianta.Rows[0]["dat_uzaverky_fa"]==DBNull.Value?DateTime.MinValue.Date: Convert.ToDateTime(dtUdajeVarianta.Rows[0]["dat_uzaverky_fa"]).Date;
				// A null setting counts as allowed, so only an explicit false forbids overdrawing.
				PovolitPrecerpaniFakt = dtUdajeVarianta.Rows[0]["povolit_precerpani_fakt"] !=DBNull.Value ? Convert.ToBoolean(dtUdajeVarianta.Rows[0]["povolit_precerpani_fakt"]) : true;
				PovolitPrecerpaniProv = dtUdajeVarianta.Rows[0]["povolit_precerpani_prov"] !=DBNull.Value ? Convert.ToBoolean(dtUdajeVarianta.Rows[0]["povolit_precerpani_prov"]) : true;

				// If either overdraw is forbidden, the log checkbox is forced on and locked;
				// NezapisujLog is raised only while the Checked value changes and is lowered again
				// straight after.
				if (PovolitPrecerpaniFakt !=true || PovolitPrecerpaniProv !=true)
				{
					NezapisujLog = true;
					chkBLogPrecerpani.Checked = true;
					chkBLogPrecerpani.Enabled = false;
					NezapisujLog = false;
				}
				else
				{
					chkBLogPrecerpani.Enabled = true;
				}
				// The `is bool` test turns DBNull or a non-bool value into false.
				uzavirat_cerpani = dtUdajeVarianta.Rows[0]["uzavirat_cerpani"] is bool ? Convert.ToBoolean(dtUdajeVarianta.Rows[0]["uzavirat_cerpani"]) : false;
				TELDAREL_EU_fondy = dtUdajeVarianta.Rows[0]["TELDAREL_EU_Fondy"] is bool ? Convert.ToBoolean(dtUdajeVarianta.Rows[0]["TELDAREL_EU_Fondy"]) : false;

				// Reading ends at end of file or at the first recorded error, including errors
				// added before this method was called.
				while((reader.Read())&& (ChybyCteni.Count == 0))
				{
					//Read metoda nacita uzel, element file atd., 
					//NodeType vraci typ uzlu, se pod Node type pak rozlisuje o jaky type se jedna
					// ElementType vraci typ elementu pokud je hnodota uzlu rovna Element
					if (reader.NodeType ==  XmlNodeType.Element)
					{
						switch(reader.LocalName)
						{
							// Both spellings of the root element switch the helpers to the new
							// structure.
							case "Stavdata":
							case "StavData":
								novastruktura = true;
								SpolecneFunkce.NovaStruktura = true;
								break;
                            case "zjistovaci_protokoly":
                                // Read moves onto the element's text node, whose Value is
                                // compared; the return below still runs the finally block, so the
                                // reader is closed and ds post-processed.
                                reader.Read();
						if (reader.Value == "False")
						{
									MessageBox.Show(StringResource.GetString("strImprtStr"), 
										StringResource.GetString("strASPE"), MessageBoxButtons.OK);

									this.nejsouZP = true;
									return;
								}
								break;

							case "faktury":
								reader.Read();
						// Unlike the case above, this return leaves nejsouZP unchanged.
						if (reader.Value == "True")
						{
									MessageBox.Show(StringResource.GetString("strImprtStr"), 
										StringResource.GetString("strASPE"), MessageBoxButtons.OK);
									return;
								}
								break;


							case "Realizace":
								// Each helper takes the reader and returns the updated data,
								// advancing the reader itself, so the outer loop carries on from
								// wherever the helper stopped.
								ds = SpolecneFunkce.NactiRealizaci(reader, ds);
								break;

							case "Stavba":
								// An empty element such as <Stavba/> has no content; otherwise
								// Read steps past the start tag before the helper gets the reader.
								if (!reader.IsEmptyElement)
								{
									reader.Read();
									ds = SpolecneFunkce.NactiStavbu(reader, ds, ImportSeSdruzenymyZP);
								}
								break;
							case "Partneri":
								if (!reader.IsEmptyElement)
								{
									reader.Read();
									dtPartneri = SpolecneFunkce.NactiPartneri(reader, dtPartneri);
								}
								break;
						}
					}
				}
				reader.Close();
			}
			catch (Exception)
			{
				// Any exception in loading, including one from a helper, becomes one generic
				// message, and the exception details are dropped.
				ChybyCteni.Add(StringResource.GetString("strChybnaStrXML"));
				//report chybnou strukturu
			}
			finally
			{
				// The helper's investor and supplier lists are copied even after an error.
				Investori = SpolecneFunkce._Investori;
				Dodavatele = SpolecneFunkce._Dodavatele;
				reader.Close();
				if (XC4 == true || TELDAREL == true || XDC == true)
				{
					fs.Close();
				}

				if (ds != null)
				{
					
					//ochrana do ZP ve stavebnim deniku
					if (uzavirat_cerpani)
					{
						// For each protocol issued on or before the closing date, its subdivided
						// items are removed first, then its items, then the protocol; for protocol
						// 5 with items 11 and 12 and one subd row under 11, the order is that subd
						// row, 11, 12, 5.
						DataRow[] drsEbs = ds.Tables["z_zjist_prot"].Select("vystaveni<='" + this.dat_uzaverky + "'");
						// The count is taken before deletion so that the message below can tell
						// whether anything was removed.
						int pocetZjistMazane = drsEbs.Length;
						while (drsEbs.Length != 0)
						{
							DataRow[] drsEbsPol = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + drsEbs[0]["kod"]);
							while (drsEbsPol.Length != 0)
							{
								DataRow[] drsEbsPolSubd = ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + drsEbsPol[0]["kod"]);
								while (drsEbsPolSubd.Length != 0)
								{
									drsEbsPolSubd[0].Delete();
									// AcceptChanges right after each Delete takes the row out of
									// the table rather than leaving it marked Deleted, and each
									// Select is rerun so the loop always works on the first
									// remaining match.
									ds.Tables["z_polozky_subd"].AcceptChanges();
									drsEbsPolSubd = ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + drsEbsPol[0]["kod"]);
								}
								drsEbsPol[0].Delete();
								ds.Tables["z_polozky"].AcceptChanges();
								drsEbsPol = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + drsEbs[0]["kod"]);
							}
							drsEbs[0].Delete();
							ds.Tables["z_zjist_prot"].AcceptChanges();
							drsEbs = ds.Tables["z_zjist_prot"].Select("vystaveni<='" + this.dat_uzaverky + "'");
						}

						// Valuation protocols are filtered by the same closing date, and their
						// z_objekty_valor rows are removed before each protocol.
						drsEbs = ds.Tables["z_valor_zjist_prot"].Select("vystaveni<='" + this.dat_uzaverky + "'");
						//naseptam hlaseni pro smazani jen u jednotliveho typu dokladu,u ZP V ochranu stavi zaroven ZP aktu i ZP subd
						if (pocetZjistMazane >0 || drsEbs.Length != 0)
							MessageBox.Show(StringResource.GetString("strUzavrObd"),
											StringResource.GetString("strASPE"),
											MessageBoxButtons.OK);

						while (drsEbs.Length != 0)
						{
							DataRow[] drsEbsPol = ds.Tables["z_objekty_valor"].Select("k_zjist_prot =" + drsEbs[0]["kod"]);
							while (drsEbsPol.Length != 0)
							{
								drsEbsPol[0].Delete();
								ds.Tables["z_objekty_valor"].AcceptChanges();
								drsEbsPol = ds.Tables["z_objekty_valor"].Select("k_zjist_prot =" + drsEbs[0]["kod"]);
							}
							drsEbs[0].Delete();
							ds.Tables["z_valor_zjist_prot"].AcceptChanges();
							drsEbs = ds.Tables["z_valor_zjist_prot"].Select("vystaveni<='" + this.dat_uzaverky + "'");
						}

					}

	
					// With no country in the file but one set on the variant, the user is asked;
					// No cancels and closes the form, though the rest of this block still runs.
					BylaZeme = SpolecneFunkce._BylaZeme;
					if(BylaZeme == false)
					{
						if(akt_Zeme_DPH > 0) if(MessageBox.Show(string.Format(StringResource.GetString("strZemeDPHVImpDAtech"),StringResource.GetString("strNespecif"),akt_Zeme),StringResource.GetString("strASPE"),MessageBoxButtons.YesNo) == DialogResult.No){DialogResult = DialogResult.Cancel;Close();}
					}

					// The isnull(...,0) maps a missing k_zp_sdruzeni to 0, so only rows with a
					// negative value count as shared protocols from the consortium leader.
					if (ImportSeSdruzenymyZP && ds.Tables["z_zjist_prot"].Select("isnull(k_zp_sdruzeni,0)<0").Length == 0)
					{
						ChybyCteni.Add((ChybyCteni.Count>0?"":"\n") + "Vybraný soubor neobsahuje společné ZP od vedoucího sdružení");					
					}
					

					if(ChybyCteni.Count == 0 && ds !=null)
					{

						// The object structure is checked and its two datasets are taken only when
						// loading finished without errors.
						SpolecneFunkce.KontrolaObjektoveStruktury(ds, _hlavni.modulRealizace);
						dsObjektovaStrukturaPuvodni = SpolecneFunkce._dsObjektovaStrukturaPuvodni;;
						dsObjektovaStruktura = SpolecneFunkce._dsVsechnyObjekty;
					}
				}
			}
		}

		#region prace s gridem

		private void cbInterval_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking only disables the panel and keeps the current selection, while checking
			// applies the interval at once.
			doubleCalendarPanel1.Enabled = cbInterval.Checked;
			// read interval values and do selection by intervals...
			if (cbInterval.Checked)
				this.setSelectionByInterval(
					((DateTime)doubleCalendarPanel1.dateTimeOd.Value),
					((DateTime)doubleCalendarPanel1.dateTimeDo.Value));
		}


		private void dtp_ValueChanged(object sender, EventArgs e)
		{
			// read interval values and do selection by intervals...
			if (cbInterval.Checked)
				this.setSelectionByInterval(
					((DateTime)doubleCalendarPanel1.dateTimeOd.Value),
					((DateTime)doubleCalendarPanel1.dateTimeDo.Value));
		}


		/// <summary>
		/// Only year and month are compared and days are ignored: for a range from 15 March to 2
		/// May of one year, rows with mesic 3 and 5 are selected and mesic 6 is not.
		/// </summary>
		private void setSelectionByInterval(DateTime from, DateTime to)
		{
			bool check = false;
			int mesic, rok;
			int fromMesic = from.Month;
			int fromRok = from.Year;
			int toMesic = to.Month;
			int toRok = to.Year;

			foreach (DataRow zjist in ds.Tables["z_zjist_prot"].Rows)
			{
				
				check = false;
				// A row with a null month or year, or text that fails conversion, stays unselected
				// because check is still false.
				if (!(zjist["mesic"] == DBNull.Value) && !(zjist["rok"] == DBNull.Value))
				{
					try
					{
						mesic = Convert.ToInt32(zjist["mesic"].ToString());
						rok =Convert.ToInt32(zjist["rok"].ToString());

						check = (rok > fromRok || (rok == fromRok && mesic >= fromMesic)) &&
								(rok < toRok || (rok == toRok && mesic <= toMesic));
					}
					catch {}
				}

				
				// Valuation protocols get "vyber" by the same month and year test.
				foreach (DataRow zjist2 in ds.Tables["z_valor_zjist_prot"].Rows)
				{
					bool checkValor = false;
					if (!(zjist2["mesic"] == DBNull.Value) && !(zjist2["rok"] == DBNull.Value))
					{
						try
						{
							mesic = Convert.ToInt32(zjist2["mesic"].ToString());
							rok =Convert.ToInt32(zjist2["rok"].ToString());

							checkValor = (rok > fromRok || (rok == fromRok && mesic >= fromMesic)) &&
								(rok < toRok || (rok == toRok && mesic <= toMesic));
						}
						catch {}
					}
					// EndEdit commits the new value so the bound grid shows it.
					zjist2["vyber"] = checkValor;
					zjist2.EndEdit();
				}
				zjist["vyber"] = check;
				zjist.EndEdit();
			}

			// After an interval selection, both protocol lists are checked against the period
			// window.
			checkDatesOnSelectedRows();
			checkDatesOnSelectedRowsVZP();
		}

		private void buttonAll_Click(object sender, System.EventArgs e)
		{
			// Clearing the checkbox raises cbInterval_CheckedChanged, which disables the panel
			// without reselecting, so the selection made below is not overwritten.
			if (cbInterval.Checked)
				cbInterval.Checked = false;

			setSelection(true);
		}

		private void buttonNothing_Click(object sender, System.EventArgs e)
		{
			if (cbInterval.Checked)
				cbInterval.Checked = false;

			setSelection(false);
		}

		private void buttonRevers_Click(object sender, System.EventArgs e)
		{
			if (cbInterval.Checked)
				cbInterval.Checked = false;

			foreach (DataRow zjist in ds.Tables["z_zjist_prot"].Rows)
			{
				// A cell without a bool value, such as DBNull, becomes selected.
				zjist["vyber"] = (zjist["vyber"] is bool ? !(bool)zjist["vyber"] : true);
				zjist.EndEdit();
			}

			checkDatesOnSelectedRows();
		}

		private void setSelection(bool state)
		{
			// Only z_zjist_prot rows are changed here and valuation rows keep their selection.
			foreach (DataRow zjist in ds.Tables["z_zjist_prot"].Rows)
			{
				zjist["vyber"] = state;
				zjist.EndEdit();
			}

			checkDatesOnSelectedRows();
		}

		#endregion prace s gridem


		#region kontrola data
		
		private void setZamykaniObdobi()
		{
			// Locking applies only when typ_obdobi_cerpani is stored as a Byte equal to 2; any
			// other value or type gives false and leaves obdobiOd and obdobiDo unchanged.
			zamykaniObdobi = (dtUdajeVarianta.Rows[0]["typ_obdobi_cerpani"] is Byte?(Byte)dtUdajeVarianta.Rows[0]["typ_obdobi_cerpani"] == 2:false);
			if (zamykaniObdobi)
			{
				obdobiOd = Convert.ToDateTime(dtUdajeVarianta.Rows[0]["dat_uzaverky"]);
				obdobiDo = Convert.ToDateTime(dtUdajeVarianta.Rows[0]["termin_cerpani"]);
			}
		}
		
		private void checkDates()
		{
			foreach(DataRow zjist in ds.Tables["z_zjist_prot"].Rows)
			{
				// Rows with an empty month or year get obdobiDo's month as two digits, for example
				// "06", and its year.
				if (zjist["mesic"].ToString().Trim().Equals("") || zjist["rok"].ToString().Trim().Equals(""))
				{
					zjist["mesic"] = obdobiDo.Month.ToString("00");
					zjist["rok"] = obdobiDo.Year.ToString();
				}
			}
		}

		private void fg_CellChanged(object sender, RowColEventArgs e)
		{
			// Acts only when a "vyber" cell becomes true while locking is on.
			if (e.Col == c1FlexGrid1.Cols["vyber"].Index && zamykaniObdobi &&
				c1FlexGrid1[e.Row, "vyber"] is bool && ((bool)c1FlexGrid1[e.Row, "vyber"]))
			{
				int rok = Convert.ToInt32(c1FlexGrid1[e.Row, "rok"]);
				int mesic = Convert.ToInt32(c1FlexGrid1[e.Row, "mesic"]);
				// Example: with obdobiOd in month 1 and obdobiDo in month 6 of one year, a row
				// with mesic 8 is outside the window; Yes moves it to "06" and No unticks it.
				if ((rok < obdobiOd.Year ||
					(rok == obdobiOd.Year && mesic < obdobiOd.Month)) ||
					rok > obdobiDo.Year ||
					(rok == obdobiDo.Year && mesic > obdobiDo.Month))
				{
					switch (MessageBox.Show(StringResource.GetString("strChangeDate"),
											StringResource.GetString("strImportOfDeclaratoryProtocols"),
											MessageBoxButtons.YesNo))
					{
						case DialogResult.Yes:
							
							foreach(DataRow zjist in ds.Tables["z_zjist_prot"].Rows)
							{
							}
							c1FlexGrid1[e.Row, "mesic"] = obdobiDo.Month.ToString("00");
							// Grid row e.Row is written to table row e.Row - 1, which matches only
							// while grid row 0 is the header and the grid keeps the table's row
							// order.
							ds.Tables["z_zjist_prot"].Rows[e.Row - 1]["mesic"] = obdobiDo.Month.ToString("00");
							c1FlexGrid1[e.Row, "rok"] = obdobiDo.Year.ToString();
							ds.Tables["z_zjist_prot"].Rows[e.Row - 1]["rok"] = obdobiDo.Year.ToString();
							break;
						case DialogResult.No:
							c1FlexGrid1[e.Row, "vyber"] = false;
							break;
					}
				}
			}
		}

		private void checkDatesOnSelectedRows()
		{
			bool chngDates = false;
			int rok;
			int mesic;

			// Every data row of the grid is tested, selected or not, and one out-of-window row is
			// enough to ask the user once for all of them.
			for(int r = 1;r < c1FlexGrid1.Rows.Count;r++)
			{
				rok = Convert.ToInt32(c1FlexGrid1[r, "rok"]);
                mesic = Convert.ToInt32(c1FlexGrid1[r, "mesic"]);
                if ((rok < obdobiOd.Year ||
					(rok == obdobiOd.Year && mesic < obdobiOd.Month)) ||
					rok > obdobiDo.Year ||
					(rok == obdobiDo.Year && mesic > obdobiDo.Month))
				{
					chngDates = true;
					break;
				}
			}
			
			if (chngDates == true)
			{
				switch (MessageBox.Show(StringResource.GetString("strChangeDateMass"),StringResource.GetString("strImportOfDeclaratoryProtocols"),
					MessageBoxButtons.YesNo))
				{
					case DialogResult.Yes:
						// Yes moves every out-of-window row to obdobiDo's month and year in both
						// the grid and the table.
						for(int r = 1;r < c1FlexGrid1.Rows.Count;r++)
						{
							rok = Convert.ToInt32(c1FlexGrid1[r, "rok"]);
							mesic = Convert.ToInt32(c1FlexGrid1[r, "mesic"]);
							if ((rok < obdobiOd.Year ||
								(rok == obdobiOd.Year && mesic < obdobiOd.Month)) ||
								rok > obdobiDo.Year ||
								(rok == obdobiDo.Year && mesic > obdobiDo.Month))
							{
								c1FlexGrid1[r, "mesic"] = obdobiDo.Month.ToString("00");
								ds.Tables["z_zjist_prot"].Rows[r - 1]["mesic"] = obdobiDo.Month.ToString("00");
								c1FlexGrid1[r, "rok"] = obdobiDo.Year.ToString();
								ds.Tables["z_zjist_prot"].Rows[r - 1]["rok"] = obdobiDo.Year.ToString();
							}
						}
						break;
					case DialogResult.No:
						// No unticks each out-of-window row and leaves its dates unchanged.
						for(int r = 1;r < c1FlexGrid1.Rows.Count;r++)
						{
							rok = Convert.ToInt32(c1FlexGrid1[r, "rok"]);
							mesic = Convert.ToInt32(c1FlexGrid1[r, "mesic"]);
							if ((rok < obdobiOd.Year ||
								(rok == obdobiOd.Year && mesic < obdobiOd.Month)) ||
								rok > obdobiDo.Year ||
								(rok == obdobiDo.Year && mesic > obdobiDo.Month))
								c1FlexGrid1[r, "vyber"] = false;
						}
						break;
				}
			}
		}

		#endregion kontrola data
	}
}

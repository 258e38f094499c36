/*
 * Lets the user pick an XML file of invoices and inspection protocols, checks and optionally
 * transforms it, loads it into a DataSet and binds the preview grids. button1_Click shows the file
 * dialog and hands the chosen path to nactiDataProZobrazeni. That method resets the form's shared
 * fields and builds empty tables, then reads the variant settings. It checks the file format with
 * JesteJednaKontrola, parses the file element by element through the SpolecneFunkce loaders, then
 * filters rows, pairs codes and binds the grids. On most rejection paths it clears the loaded
 * state and calls button1_Click again, so the two methods can recurse until the user picks a
 * usable file or cancels.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using System.Xml;
using Crownwood.Magic.Controls;
using AspeClient.modulAspe;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using AspeSdilene.Enums;

namespace AspeClient.modulRealizace.Controls.Export
{
	/// <summary>
	/// Summary description for ImportFaZP8.
	/// </summary>
	public partial class ImportFaZP8 : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Handles the Click event of the button1 control.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			DialogResult vysledek = openFileDialog1.ShowDialog();
			if (vysledek == DialogResult.OK)
			{
				// When a transformation is active, Hotovo is called before a new file is taken, as
				// nactiDataProZobrazeni also does after reading each transformed file.
				if (transformace != Transformace.TransformaceNespecifikovana)
				{
					Hotovo();
				}
				NazevSouboru = openFileDialog1.FileName;
				ucAutoLookUpTextBox1.AspeTextBox.Text = openFileDialog1.FileName;
				// The date format flag is reset for every newly chosen file, and
				// nactiDataProZobrazeni resets it again.
				JinyFormatDatumu = false;
				if (NazevSouboru != string.Empty)
				{
					ucAutoLookUpTextBox1.AspeTextBox.Text = NazevSouboru;
				}
				else
				{
					NazevSouboru = ucAutoLookUpTextBox1.AspeTextBox.Text;
				}
				nactiDataProZobrazeni();
			}
			else if (vysledek == DialogResult.Cancel)
			{
				Close();
				ucAutoLookUpTextBox1.AspeTextBox.Text = string.Empty;
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			// Next is enabled only while the path box holds non-whitespace text, so an empty or
			// blank path keeps the wizard on this page.
			wizardControl1.EnableNextButton = 
				(ucAutoLookUpTextBox1.AspeTextBox.Text.Trim() != string.Empty) ?
				WizardControl.Status.Yes : WizardControl.Status.No;
		}

		/// <summary>
		/// Jestes the jedna kontrola.
		/// </summary>
		private Transformace JesteJednaKontrola() 
		{
			Transformace pT = Transformace.TransformaceNespecifikovana;
			XmlTextReader inpc4 = null;
			inpc4 = new XmlTextReader(NazevSouboru);
			try
			{
				while (inpc4.Read())
				{
					if (inpc4.NodeType == XmlNodeType.Element)
					{
						switch (inpc4.LocalName.ToUpper())
						{
							case "TELDAREL":
								#region Transformace TELDAREL
								pT = Transformace.TransformaceTELDAREL;
								break;
								#endregion
							case "XDC":
								#region Transformace XDC
								pT = Transformace.TransformaceXDC;
								break;
								#endregion
							case "XC4":
								#region Transformace XC4
								pT = Transformace.Tranformace_XC4;
								// If no VERZE element follows, this inner loop consumes the rest
								// of the document; the outer Read then returns false and XC4 is
								// still returned.
								while (inpc4.Read())
								{
									if (inpc4.NodeType == XmlNodeType.Element && inpc4.LocalName.ToUpper() == "VERZE")
									{
										#region Zjisteni verze
										string Verze = (string)_hlavni.modulRealizace.kontrolaVerzeImportZPXC4(inpc4.ReadString().Trim());
										if (Verze != null)
											MessageBox.Show(string.Format(StringResource.GetString("strImportVyssiVerzeXC4"),
												Verze), StringResource.GetString("strASPE"),
												MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										// This break leaves only the inner while, and the break
										// after it ends the switch; the check below then stops the
										// outer loop.
										break;
										#endregion
									}
								}
								break;
								#endregion
							default:
								break;
						}
					}
					// Stopping at the first recognised element keeps later ones from overriding
					// it; for example, in <xdc><teldarel/></xdc> the result is TransformaceXDC.
					if (pT != Transformace.TransformaceNespecifikovana)
						break;
				}
			}
			finally
			{
				// A malformed document makes Read throw; the reader is still closed, but the
				// exception is not caught here and reaches the caller.
				inpc4.Close();
			}
			return pT;
		}

		/// <summary>
		/// Nacti data pro zobrazeni.
		/// </summary>
		private void nactiDataProZobrazeni()
		{
			nacitase = true;
			akt_Zeme_DPH = -1;
			akt_Zeme = string.Empty;
			BylaZeme = false;
			BylaZapocitatelnost = false;
			dsFaktury = new DataSet();
			// The tables created here are cached in fields by name; these fields point into this
			// DataSet, so a replaced dsFaktury must have them re-read.
			dsFaktury = SpolecneFunkce.VytvorTabulkyProZobrazeni(true, true, _hlavni.varianta);
			dsPolozky = dsFaktury.Tables["f_polozky"];
			dsSub = dsFaktury.Tables["f_polozky_subd"];
			dsRozpisFa = dsFaktury.Tables["f_inv_rozpis"];
			dsRozpisSplatek = dsFaktury.Tables["f_inv_splatky"];
			dtPartneri = dsFaktury.Tables["partneri"];
			dtZP = dsFaktury.Tables["z_zjist_prot"];
			dtZPPolozky = dsFaktury.Tables["z_polozky"];
			dtZPPolozkySubd = dsFaktury.Tables["z_polozky_subd"];
			dtObjekty = dsFaktury.Tables["objekty"];
			dtDodatky = dsFaktury.Tables["dodatky"];
			dtUtvary = dsFaktury.Tables["utvary"];
			dtUdajeVarianta = dsFaktury.Tables["akt_varianta"];
			dtInvestori = dsFaktury.Tables["investori"];
			dtDodavateli = dsFaktury.Tables["dodavateli"];
			// Valorizace
			dtZPV = dsFaktury.Tables["z_valor_zjist_prot"];
			dtObjektyValor = dsFaktury.Tables["z_objekty_valor"];

			// The chosen supplier is copied into both partneri and dodavateli. Select(...)[0]
			// needs a row with that code in dsDodavatele; with no match it throws
			// IndexOutOfRangeException.
			if (KodDodavatele > 0)
			{
				DataRow dr = dsDodavatele.Tables[0].Select("kod = " + KodDodavatele)[0];
				DataRow newDodavatel = dtPartneri.NewRow();
				newDodavatel["kod"] = KodDodavatele;
				newDodavatel["znacka"] = dr["znacka"];
				newDodavatel["nazev"] = dr["nazev"];
				newDodavatel["pl_dph"] = dr["pl_dph"];
                newDodavatel["ico"] = dr["ico"];
				dtPartneri.Rows.Add(newDodavatel);
				DataRow newRow = dtDodavateli.NewRow();
				newRow["kod"] = KodDodavatele;
				newRow["znacka"] = dr["znacka"];
				newRow["nazev"] = dr["nazev"];
				newRow["pl_dph"] = dr["pl_dph"];
                newRow["ico"] = dr["ico"];
				dtDodavateli.Rows.Add(newRow);
			}

			#region aktualni nastaveni varianty
			// All per-file flags are reset again before the variant row is read, and the supplier
			// code is shared with SpolecneFunkce through its static field.
			SpolecneFunkce._kodDodavatele = KodDodavatele;
			akt_Zeme_DPH = -1;
			akt_Zeme = string.Empty;
			BylaZeme = false;
			BylMessazeTELDAREL = false;
			JinyFormatDatumu = false;
			PredchoziDatumyKonvertovany = false;
			BylaZapocitatelnost = false;
			DataTable dtVar = dsFaktury.Tables["akt_varianta"];
			// Only the first row of akt_varianta is read; Convert.ToBoolean and Convert.ToDateTime
			// below throw on DBNull, so those columns must be filled.
			akt_pozastavka = dtVar.Rows[0]["typ_pozastavka"].VratJakoIntIDBnull();
			akt_zapocitat = dtVar.Rows[0]["cerp_zapocitatelne"].VratJakoIntIDBnull();
			akt_Zeme_DPH = dtVar.Rows[0]["k_zeme"].VratJakoIntIDBnull();
			PovolitPrecerpaniFakt = System.Convert.ToBoolean(dtVar.Rows[0]["povolit_precerpani_fakt"]);
			PovolitPrecerpaniProv = System.Convert.ToBoolean(dtVar.Rows[0]["povolit_precerpani_prov"]);
			// The current country text is read only for a positive country code; otherwise it
			// stays empty and later messages show it blank.
			if (akt_Zeme_DPH > 0)
				akt_Zeme = dtVar.Rows[0]["akt_zeme"].ToString().Trim();
			typ_valorizace = dtVar.Rows[0]["typ_valorizace"].VratJakoIntIDBnull();
			typ_obdobi_valorizace = dtVar.Rows[0]["typ_obdobi_valorizace"].VratJakoIntIDBnull();
			Platce_DPH = AspeClient.Tools.RoleFirmy.PlatceDPH();
			// The deduct-tax box is checked for any non-zero typ_F.
			chBOdpocitatDane.Checked = typ_F != 0;
			TELDAREL_EU_Fondy = System.Convert.ToBoolean(dtVar.Rows[0]["TELDAREL_EU_Fondy"]);
			// The time part is dropped, so the closing-date filters below compare against midnight
			// of that day.
			dat_uzaverky = System.Convert.ToDateTime(dtVar.Rows[0]["dat_uzaverky_fa"]).Date;
			uzavirat_cerpani = System.Convert.ToBoolean(dtVar.Rows[0]["uzavirat_cerpani"]);
			VyssiAgregace = System.Convert.ToBoolean(dtVar.Rows[0]["vyssi_agregace"]);
			#endregion

			Investori = new ArrayList();
			Dodavatele = new ArrayList();

			#region Ziskat upravenou verzi souboru
			// A file whose detected format differs from the configured transformation is rejected.
			// The form is cleared, the dialog is reopened and the method returns, so nothing more
			// is done with the old file.
			if (transformace != Transformace.TransformaceNespecifikovana)
			{
				if (transformace != this.JesteJednaKontrola()) 
				{
					MessageBox.Show(StringResource.GetString("strChybnaStrXML"), StringResource.GetString("strASPE"));
					Hotovo();
					ucAutoLookSoubor.likeTextBox.Text = string.Empty;
					dsFaktury = null;
					dtPartneri = null;
					dsPolozky = null;
					dsRozpisFa = null;
					dsSub = null;
					dsUtvary = null;
					NazevSouboru = string.Empty;
					fg.DataSource = null;
					button1_Click(null, null);
					return;
				}
			}
			// The read below opens NazevSouboru from the TmpFile isolated store, so
			// TransformujSoubor has to leave its output there under the same name.
			if (transformace != Transformace.TransformaceNespecifikovana)
				TransformujSoubor(NazevSouboru);
			#endregion
		
			#region ZISKAT PARTNERY
			if (transformace != Transformace.TransformaceNespecifikovana)
			{
				IsolatedStorageFileStream fStream = new IsolatedStorageFileStream(NazevSouboru, FileMode.Open, TmpFile);				
				reader = new XmlTextReader(fStream);
			}
			else
			{
				reader = new XmlTextReader(NazevSouboru);
			}
			
			// dsPuvodniObjekty and the SpolecneFunkce static field refer to the same DataSet
			// object as dsVsechnyObjekty, so a change through one is seen through the others.
			dsVsechnyObjekty = this.modulRealizace.VratObjektovuStrukturuVarianty(Varianta_kod_R_Strom);
			dsPuvodniObjekty = dsVsechnyObjekty;
			SpolecneFunkce._dsVsechnyObjekty = dsVsechnyObjekty;

			try
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						// Element names are matched case-sensitively here, unlike in
						// JesteJednaKontrola, which is why both spellings of Stavdata are listed.
						switch (reader.LocalName)
						{
							case "Stavdata":
							case "StavData":
								#region Stavdata
								novastruktura = true; //pokud je v seznamu stavdata, tak jde o novou strukturu XML
								SpolecneFunkce.NovaStruktura = true;
								break;
								#endregion
							case "zjistovaci_protokoly":
								#region zjistovaci protokoly
								// Read moves onto the element's first child node. The file is
								// rejected when that node's value is the text "False", which is
								// what false.ToString() yields; for example
								// <zjistovaci_protokoly>False</zjistovaci_protokoly> throws, while
								// lowercase false does not.
								reader.Read();
								if (reader.Value == false.ToString())
								{
									throw (new Exception(StringResource.GetString("strChybnaStrXML")));
								}
								break;
								#endregion
							case "faktury":
								#region faktury
								reader.Read();
								if (reader.Value == false.ToString())
								{
									throw (new Exception(StringResource.GetString("strChybnaStrXML")));
								}
								break;
								#endregion
							case "Realizace":
								#region Realizace
								// The loaders read from the same reader, so the outer loop
								// continues after whatever nodes they consumed. Each returns the
								// DataSet to keep, which may be null.
								if (dsFaktury != null)
									dsFaktury = SpolecneFunkce.NactiRealizaci(reader, dsFaktury);
								break;
								#endregion
							case "Stavba":
								#region Stavba
								// Empty elements have no content to load and are skipped.
								if (!reader.IsEmptyElement)
								{
									dsFaktury = SpolecneFunkce.NactiStavbu(reader, dsFaktury, ImportSeSdruzenymyZP);
								}
								break;
								#endregion
							case "Partneri":
								#region Partneri
								if (!reader.IsEmptyElement)
								{
									dtPartneri = SpolecneFunkce.NactiPartneri(reader, dtPartneri);
								}
								break;
								#endregion
							default:
								break;
						} // switch
					}
				} // while
			}
			catch (Exception)
			{
				MessageBox.Show(StringResource.GetString("strChybnaStrXML"), StringResource.GetString("strASPE"));
				ucAutoLookSoubor.likeTextBox.Text = string.Empty;
				dsFaktury = null;
				dtPartneri = null;
				dsPolozky = null;
				dsRozpisFa = null;
				dsSub = null;
				dsUtvary = null;
				NazevSouboru = string.Empty;
				button1_Click(null, null);
				return;
			}
			finally
			{
				reader.Close();
				
				if (transformace != Transformace.TransformaceNespecifikovana)
				{
					Hotovo();
				}
			}
			#endregion
			// A loader that returned null leads back to file selection. Because this is an if/else
			// chain, nothing after it runs for this file.
			if (dsFaktury == null)
			{
				ucAutoLookSoubor.likeTextBox.Text = string.Empty;
				dsFaktury = null;
				dtPartneri = null;
				dsPolozky = null;
				dsRozpisFa = null;
				dsSub = null;
				dsUtvary = null;
				NazevSouboru = string.Empty;
				button1_Click(null, null);
			}
			else if (ImportSeSdruzenymyZP && dsFaktury.Tables["f_faktury"].Select("isnull(k_fa_sdruzeni,0)<0").Length == 0)
			{
				MessageBox.Show("Vybraný soubor neobsahuje společné FA od vedoucího sdružení", StringResource.GetString("strASPE"));
				ucAutoLookSoubor.likeTextBox.Text = string.Empty;
				dsFaktury = null;
				dtPartneri = null;
				dsPolozky = null;
				dsRozpisFa = null;
				dsSub = null;
				dsUtvary = null;
				NazevSouboru = string.Empty;
				button1_Click(null, null);
			}
			else
			{
				// When the file carried no country and the variant has one, the user is asked to
				// continue; No closes the form with Cancel.
				BylaZeme = SpolecneFunkce._BylaZeme;
				if (!BylaZeme)
				{
					if (akt_Zeme_DPH > 0)
						if (MessageBox.Show(string.Format(StringResource.GetString("strZemeDPHVImpDAtech"),
							StringResource.GetString("strNespec"), akt_Zeme), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
						{
							reader.Close();
							DialogResult = System.Windows.Forms.DialogResult.Cancel;
							Close();
							return;
						}
				}
				// Smaze tu FA s valorizaci jestli jsou atributy spravne
				if (!SpolecneFunkce._NactiValorizaci)
				{
					DataRow[] drSmazane = dsFaktury.Tables["f_faktury"].Select("valorizacni_f=1");
					while (drSmazane.Length != 0)
					{
						dsFaktury.Tables[0].Rows.Remove(drSmazane[0]);
						dsFaktury.AcceptChanges();
						drSmazane = dsFaktury.Tables["f_faktury"].Select("valorizacni_f=1");
					}
					drSmazane = dsFaktury.Tables["z_valor_zjist_prot"].Select("kod<0");
					while (drSmazane.Length != 0)
					{
						dsFaktury.Tables["z_valor_zjist_prot"].Rows.Remove(drSmazane[0]);
						dsFaktury.AcceptChanges();
						drSmazane = dsFaktury.Tables["z_valor_zjist_prot"].Select("kod<0");
					}
					drSmazane = dsFaktury.Tables["z_objekty_valor"].Select("kod<0");
					while (drSmazane.Length != 0)
					{
						dsFaktury.Tables["z_objekty_valor"].Rows.Remove(drSmazane[0]);
						dsFaktury.AcceptChanges();
						drSmazane = dsFaktury.Tables["z_objekty_valor"].Select("kod<0");
					}
				}
				// With closing enforced, the user is warned once if any invoice, protocol or
				// valorisation protocol is dated on or before the closing date, and all of them
				// are then dropped. For example, with closing on the 31st, a document issued that
				// day is removed.
				if (this.uzavirat_cerpani)
				{
					DataRow[] drSmazaneUzaverka = dsFaktury.Tables["f_faktury"].Select("vystaveni<='" + dat_uzaverky + "'");
					if (drSmazaneUzaverka.Length != 0 ||
						dsFaktury.Tables["z_zjist_prot"].Select("vystaveni<='" + dat_uzaverky + "'").Length != 0 ||
						dsFaktury.Tables["z_valor_zjist_prot"].Select("vystaveni<='" + dat_uzaverky + "'").Length != 0)
					{
						MessageBox.Show(StringResource.GetString("strHl7Imp"), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK);
					}

					while (drSmazaneUzaverka.Length != 0)
					{
						// AcceptChanges commits the deletion, which takes the row out of the table
						// so the next Select no longer finds it.
						drSmazaneUzaverka[0].Delete();
						dsFaktury.AcceptChanges();
						drSmazaneUzaverka = dsFaktury.Tables["f_faktury"].Select("vystaveni<='" + dat_uzaverky + "'");
					}
					drSmazaneUzaverka = dsFaktury.Tables["z_zjist_prot"].Select("vystaveni<='" + dat_uzaverky + "'");
					while (drSmazaneUzaverka.Length != 0)
					{
						// The protocol's item subdivisions are deleted first, then the items, then
						// the protocol itself, so no child rows are left pointing at a missing
						// parent.
						DataRow[] drPolUzaverky = dsFaktury.Tables["z_polozky"].Select("k_zjist_protokol =" + drSmazaneUzaverka[0]["kod"]);
						while (drPolUzaverky.Length != 0)
						{
							DataRow[] drSubPolUzaverky = dsFaktury.Tables["z_polozky_subd"].Select("k_z_polozka =" + drPolUzaverky[0]["kod"]);
							while (drSubPolUzaverky.Length != 0)
							{
								drSubPolUzaverky[0].Delete();
								dsFaktury.Tables["z_polozky_subd"].AcceptChanges();
								drSubPolUzaverky = dsFaktury.Tables["z_polozky_subd"].Select("k_z_polozka =" + drPolUzaverky[0]["kod"]);
							}
							drPolUzaverky[0].Delete();
							dsFaktury.Tables["z_polozky"].AcceptChanges();
							drPolUzaverky = dsFaktury.Tables["z_polozky"].Select("k_zjist_protokol =" + drSmazaneUzaverka[0]["kod"]);
						}
						drSmazaneUzaverka[0].Delete();
						dsFaktury.Tables["z_zjist_prot"].AcceptChanges();
						drSmazaneUzaverka = dsFaktury.Tables["z_zjist_prot"].Select("vystaveni<='" + dat_uzaverky + "'");
					}
					drSmazaneUzaverka = dsFaktury.Tables["z_valor_zjist_prot"].Select("vystaveni<='" + dat_uzaverky + "'");
					while (drSmazaneUzaverka.Length != 0)
					{
						// Valorisation objects of each old valorisation protocol go before the
						// protocol itself.
						DataRow[] drObjUzaverky = dsFaktury.Tables["z_objekty_valor"].Select("k_zjist_prot =" + drSmazaneUzaverka[0]["kod"]);
						while (drObjUzaverky.Length != 0)
						{
							drObjUzaverky[0].Delete();
							dsFaktury.Tables["z_objekty_valor"].AcceptChanges();
							drObjUzaverky = dsFaktury.Tables["z_objekty_valor"].Select("k_zjist_prot =" + drSmazaneUzaverka[0]["kod"]);
						}
						drSmazaneUzaverka[0].Delete();
						dsFaktury.Tables["z_valor_zjist_prot"].AcceptChanges();
						drSmazaneUzaverka = dsFaktury.Tables["z_valor_zjist_prot"].Select("vystaveni<='" + dat_uzaverky + "'");
					}
				}
				// These checks run only when invoices remain; they can remove further invoices, so
				// the empty case is tested again right after.
				if ( dsFaktury.Tables["f_faktury"].Rows.Count != 0 )
				{
					#region KONTROLA PAROVANI ZNACEK FA
					dsFaktury = KontrolaZnacekFaZP(dsFaktury);
					#endregion
					#region Rozdeleni faktur a jejich polozek ZP
					dsFaktury = PromazavaniZPBezPrirPolozek(dsFaktury);
					#endregion
				}
				if (dsFaktury.Tables["f_faktury"].Rows.Count == 0)
				{
					DialogResult dlgRes = DialogResult.None;
					// The message tells apart a file with no invoices from one whose invoices were
					// all removed during the checks.
					if (!BylyMazaneFAZP)
					{
						dlgRes = MessageBox.Show(StringResource.GetString("strSouborNeobs"), StringResource.GetString("strASPE"));
					}
					else
					{
						dlgRes = MessageBox.Show(StringResource.GetString("strHl16Vyber"), StringResource.GetString("strASPE"));
					}
					ucAutoLookSoubor.likeTextBox.Text = string.Empty;
					dsFaktury = null;
					dtPartneri = null;
					dsPolozky = null;
					dsRozpisFa = null;
					dsSub = null;
					dsUtvary = null;
                    fg.DataSource = null;
                    fg_polozky.DataSource = null;
                    fg_sub.DataSource = null;
                    FGrozpisInv.DataSource = null;
					c1FGZjistProt.DataSource = null;
					c1FGValorZP.DataSource = null;
					c1FGPolVaorZP.DataSource = null;
					NazevSouboru = string.Empty;

					// After confirming, the dialog is reopened. The method goes on only if the
					// form's result became OK during that call, and then it works with whatever
					// dsFaktury the nested load left; otherwise it returns.
					if (dlgRes == DialogResult.OK)
					{
						button1_Click(null, null);
                        if (!(this.DialogResult == DialogResult.OK))
						    return;
					}
                    else
						return;
				}
				// Unit and partner lookups from the variant, positive keys only, are loaded for
				// the pairing steps below.
				dsUtvary = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod","znacka","nazev"}, "kod > 0");  
				dsVsechnyPartneri = varianta.VratVlastnostiZTabulky("c_partneri", new string[]{ "kod","znacka","nazev","ico","pl_dph" }, "kod>0");  
				dsVsechnyPartneriBU = varianta.VratVlastnostiZTabulky("c_partneri_bu", new string[]{ "kod","znacka","nazev" }, "kod>0");
				if (dsFaktury.Tables["f_faktury"].Rows.Count > 0) //abych to nezkouselo, kdyz z nejakeho duvodu neni v souboru zadna fa
				{
                    if (ImportSeSdruzenymyZP)
                    {
                        foreach (DataRow drTr in dsFaktury.Tables["f_faktury"].Rows)
                        {
                            // Builds a sort key that groups members under their leader. A leader
                            // with kod -3 gets "-3" padded to 20 characters. A member with kod -7
                            // and k_fa_sdruzeni -3 gets the padded "-3" followed by the padded
                            // "-7", so it sorts right after its leader.
                            drTr["trid"] = ((Convert.ToBoolean(drTr["fa_sdruzeni"]) ? drTr["kod"].ToString().PadRight(20, ' ') : drTr["k_fa_sdruzeni"].ToString().PadRight(20, ' ')) +
                                (!Convert.ToBoolean(drTr["fa_sdruzeni"]) ? drTr["kod"].ToString().PadRight(20, ' ') : ""));
                        }
                    }
                
					// Only rows with negative keys are shown, ordered by trid then znacka. Grid
					// sorting is turned off so the grouping cannot be reordered by a click.
					dvFA = new DataView(dsFaktury.Tables["f_faktury"], "kod<0", "trid, znacka", DataViewRowState.CurrentRows);
					fg.DataSource = dvFA;
					fg.AllowSorting = AllowSortingEnum.None;
					fg.Select(1,2);
					// Row 0 is the header, so row 1 is the first invoice, and the detail views
					// below start from it.
					kod_faktury = Convert.ToInt32(fg[1,"kod"]);
					// Apostrophes are doubled for the filter literal; for example O'B becomes
					// O''B.
					string znackaF = fg[1, "znacka"].ToString().TrimEnd().Replace("'", "''");

					DataView dvPol = new DataView(dsFaktury.Tables["f_faktury_polozky"], "k_faktura = " + kod_faktury.ToString().Trim(),
						"kod", DataViewRowState.CurrentRows);
					fg_polozky.DataSource = dvPol;

					DataView dvSpl = new DataView(dsFaktury.Tables["f_inv_splatky"], "k_faktura = " + kod_faktury, "", 
						DataViewRowState.CurrentRows);
					c1FlexGrid1.DataSource = dvSpl;

					if (dvPol.Count != 0)
					{
						fg_polozky.Select(1,0);
						kod_polozky = Convert.ToInt32(fg_polozky[1, "kod"]);
					
						DataView dvSub = new DataView(dsFaktury.Tables["f_faktury_subd"],
							"k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
						fg_sub.DataSource = dvSub;
					}
					else
					{
						// With no items, the subdivision view is filtered on key 0, so the grid is
						// still bound and shows only rows whose key is 0.
						kod_polozky = 0;
						DataView dvSub = new DataView(dsFaktury.Tables["f_faktury_subd"],
							"k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
						fg_sub.DataSource = dvSub;
					}
				
					if (dvSpl.Count != 0)
					{
						c1FlexGrid1.Select(1,0);
						// kod_polozky is reused here for the instalment key and overwrites the
						// item key set above.
						kod_polozky = Convert.ToInt32(c1FlexGrid1[1, "kod"]);
					
						DataView dvRozp = new DataView(dsFaktury.Tables["f_inv_rozpis"],
							"k_splatka = " + kod_polozky, "", DataViewRowState.CurrentRows);
						FGrozpisInv.DataSource = dvRozp;
					}
					else
					{
						kod_polozky = 0;
						DataView dvRozp = new DataView(dsFaktury.Tables["f_inv_rozpis"],
							"k_splatka = " + kod_polozky, "", DataViewRowState.CurrentRows);
						FGrozpisInv.DataSource = dvRozp;
					}
				
					//	ZjistovaciProtokoly
					DataView dvZP = new DataView(dsFaktury.Tables["z_zjist_prot"], "id_faktura ='"+ znackaF + "'", "", DataViewRowState.CurrentRows);
                    if (ImportSeSdruzenymyZP)
                    {
                        dvZP = new DataView(dsFaktury.Tables["z_zjist_prot"], "id_faktura ='"+ znackaF + "' ", "", DataViewRowState.CurrentRows);
                    }
					c1FGZjistProt.Cols.RemoveRange(0,c1FGZjistProt.Cols.Count);
                    if (ImportSeSdruzenymyZP)
                    {
                        // The vyber flag of the invoice's protocols is cleared before the joint
                        // protocols are added to the view.
                        foreach (DataRowView br in dvZP)
                        {
                            br["vyber"] = DBNull.Value;
                        }
                        ArrayList alZPSdruz = new ArrayList();
                        string strZPSdruz = string.Empty;
                        foreach (DataRowView drv in dvZP)
                        {
                            // The is int test skips DBNull values; duplicate joint codes are added
                            // to the filter once.
                            if (drv["k_ZP_sdruzeni"] is int)
                            {
                                if (!alZPSdruz.Contains(drv["k_ZP_sdruzeni"]))
                                {
                                    alZPSdruz.Add(drv["k_ZP_sdruzeni"]);
                                    if (strZPSdruz == string.Empty)
                                    {
                                        strZPSdruz = "(typ_zp = 2) and( kod = " + drv["k_ZP_sdruzeni"];
                                    }
                                    else
                                        strZPSdruz = strZPSdruz + " or kod = " + drv["k_ZP_sdruzeni"];
                                }
                            }
                        }
                        if (strZPSdruz != string.Empty)
                            strZPSdruz = " or " + strZPSdruz + ")";

                        dvZP = new DataView(dsFaktury.Tables["z_zjist_prot"], "id_faktura ='" + znackaF + "' " + strZPSdruz, 
                            "trid ASC ", DataViewRowState.CurrentRows);
                    }
					c1FGZjistProt.DataSource = dvZP;

					// Valorizace
					DataView dvZPV = new DataView(dsFaktury.Tables["z_valor_zjist_prot"], "id_faktura ='"+ znackaF + "'", "", 
						DataViewRowState.CurrentRows);
				
					c1FGValorZP.DataSource = dvZPV;

					// Valorisation objects are bound only for the first valorisation protocol, and
					// only when there is one; otherwise the object grid keeps its previous source.
					if (dvZPV.Count != 0)
					{
						c1FGValorZP.Select(1,0);
						int kodZP = Convert.ToInt32(c1FGValorZP[1, "kod"]);
					
						DataView dvObj = new DataView(dsFaktury.Tables["z_objekty_valor"], "k_zjist_prot ="+ kodZP, "", DataViewRowState.CurrentRows);
						c1FGPolVaorZP.DataSource = dvObj;
					}


				}
				// Pairing and grid layout run after all views are bound, because they work on the
				// loaded tables and grids.
				ParovaniSubdodavekAInvestorskehoRozpisu();
				ParovaniPartneru();
				UpravaGridu();
				
				hlaseni = "";
        #region Kontrola TELDAREL, ID
        // Invoices whose ID is returned by KontrolaID_TELDAREL are drawn gray on light yellow, tagged
        // with UserData 1 and unselected. Their IDs are gathered into hlaseni. Row 0 is the header
        // row.
        if (TELDAREL)
        {
          DataSet dsVypsatNa = varianta.KontrolaID_TELDAREL(dsFaktury.Tables[0]);
          if (dsVypsatNa != null && dsVypsatNa.Tables.Count > 0 && dsVypsatNa.Tables[0].Rows.Count > 0)
          {
            // The ID key lets Rows.Find look up each grid row's ID; duplicate IDs in the returned
            // table would make setting the key throw.
            dsVypsatNa.Tables[0].PrimaryKey = new DataColumn[] { dsVypsatNa.Tables[0].Columns["ID"] };
            foreach (Row r in fg.Rows)
            {
              if (r.Index == 0) continue;
              DataRow drK = dsVypsatNa.Tables[0].Rows.Find(fg[r.Index, "ID"]);
              if (drK != null)
              {
                if (hlaseni == string.Empty)
                {
                  // hlaseni collects the flagged IDs separated by commas; for example, IDs "A1 "
                  // and "B2" give "A1, B2".
                  hlaseni = fg[r.Index, "ID"].ToString().Trim();
                }
                else
                {
                  hlaseni = hlaseni + ", " + fg[r.Index, "ID"].ToString().Trim();
                }
                fg.Rows[r.Index].StyleNew.ForeColor = Color.Gray;
                fg.Rows[r.Index].StyleNew.BackColor = Color.LightYellow;
                r.UserData = 1;
                fg[r.Index, "vyber"] = false;
              }
            }
          }
        }
        #endregion
        // The loading flag is cleared here, at the end of the successful path.
        nacitase = false;
      } // end of if ... else
    }
  }
}

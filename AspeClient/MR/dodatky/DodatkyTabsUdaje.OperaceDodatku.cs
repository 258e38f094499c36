/*
 * Backs the editing panel for one amendment record (the "r_dodatky" table in the shared data set).
 * nactiKonfiguraci and upravConfig read and write a grid's column layout through the shared
 * xmlDocConfig document. The _-prefixed methods are the record lifecycle: _ZalozDodatek creates an
 * unsaved record, _DataZmenena collects the pending changes, and _UlozDodatek or _OdmitniDodatek
 * saves or discards them. ZapniDataBinding, VypniDataBinding and VycistiKomponenty attach the
 * controls to the data row, detach them, and empty them. The ZBV group descriptions in
 * popisSkupinZBV are saved and reloaded next to the main row whenever SZ_pouzivat_skupiny_dod is
 * off.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.modulAspe;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.MR;
using Aldemex.Dms.Shared;

namespace AspeClient.MR.dodatky
{
	/// <summary>
	/// Summary description for DodatkyTabsUdaje.
	/// </summary>
	public partial class DodatkyTabsUdaje : AspeBaseControl
	{
		/// <summary>
		/// Rebuilds the grid's columns from the first "grid" element of the stored configuration.
		/// If the configuration can't be read or has no column elements, the grid is left
		/// untouched. Each column element needs name, typ, width, align and AllowEdit attributes;
		/// index and visible are optional.
		/// </summary>
		private void nactiKonfiguraci( C1.Win.C1FlexGrid.C1FlexGrid grid, string konfig ) 
		{  
			object xmlT = null;
			ArrayList alSloupce = new ArrayList();
            // Konfiguruju stays true while the columns are rebuilt and is set back to false at the
            // end.
            Konfiguruju = true;
			try 
			{
				xmlT = AspeClient.Tools.Konfigurace.VratKonfiguraci(konfig, true);
			}
			catch (Exception)
			{
				xmlT = null;
			}
			
			bool zmenaIndexPouzita = false;

			if ( xmlT != null )
			{
                xmlDocConfig.LoadXml(xmlT.ToString());

                XmlNodeList grids = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");

                if (grids != null && grids.Count > 0)
                {
                    foreach (XmlElement column_el in grids.Item(0).ChildNodes)
                    {
                        SloupecGridu sg = new SloupecGridu();

                        sg.id = column_el.Attributes["name"].Value;
                        sg.DataType = column_el.Attributes["typ"].Value;
                        sg.iSirkaSloupce = Convert.ToInt32(column_el.Attributes["width"].Value);
                        // The align text must be the exact name of a TextAlignEnum member,
                        // otherwise Enum.Parse throws.
                        sg.TextAlign = (C1.Win.C1FlexGrid.TextAlignEnum)Enum.Parse(typeof(C1.Win.C1FlexGrid.TextAlignEnum), column_el.Attributes["align"].Value);

                        sg.nazev_sloupce = string.Format(XGrid.GetLocalizedColumnCaption(column_el.InnerText));
                        sg.edit = column_el.Attributes["AllowEdit"].Value;
                        if (column_el.HasAttribute("index"))
                        {
                            sg.index_sloupce = Convert.ToInt32(column_el.Attributes["index"].Value);
                            zmenaIndexPouzita = true;
                        }
                        if (column_el.HasAttribute("visible"))
                        {
                            sg.visible = Convert.ToBoolean(column_el.Attributes["visible"].Value);
                        }
                        alSloupce.Add(sg);
                    }
                }
			}

			if ( alSloupce.Count > 0 )
			{
				// All existing columns are removed first, so the grid ends up with exactly the
				// configured columns in file order.
				grid.Cols.RemoveRange(0,grid.Cols.Count);
				grid.Clear();
						
				foreach( SloupecGridu sg in alSloupce )
				{
					C1.Win.C1FlexGrid.Column col = grid.Cols.Add();
					col.Name = sg.id;
					col.Caption = sg.nazev_sloupce;
                    col.TextAlign = sg.TextAlign;
                    col.Width = sg.iSirkaSloupce;
					col.Visible = sg.visible;
                    // The typ attribute holds a type name that Type.GetType resolves; decimal
                    // columns also get the FormatZ number format.
                    col.DataType = Type.GetType(sg.DataType);

					if (Type.GetType(sg.DataType) == typeof(decimal))
						col.Format = FormatZ;

				    // Editing is allowed only for the exact text "yes"; any other value makes the
				    // column read-only.
				    if (sg.edit == "yes") 
						col.AllowEditing = true;
					else col.AllowEditing = false;
					// The parsed settings stay on the column as UserData.
					col.UserData = sg;

				}
                // Stored positions are applied one column at a time in file order, after every
                // column exists. Each move can shift columns that were placed earlier, so a stored
                // index means the position at the moment of that move.
                if (zmenaIndexPouzita)
                {
                    foreach (SloupecGridu sg in alSloupce)
                    {
                        foreach (C1.Win.C1FlexGrid.Column col in grid.Cols)
                        {
                            if (sg.id == col.Name)
                            {
                                grid.Cols.Move(col.Index, sg.index_sloupce);
                                break;
                            }
                        }
                    }
                }
			}
            Konfiguruju = false;
		}

        
        /// <summary>
        /// Writes the grid's current layout back into the stored configuration, the reverse of
        /// nactiKonfiguraci. It updates width and sets visible and index on each element whose name
        /// matches a column; grid columns with no element are skipped. The document is saved only
        /// when a "grid" element exists.
        /// </summary>
        private void upravConfig(C1.Win.C1FlexGrid.C1FlexGrid grid, string konfig)
        {
            object xmlT;
            try
            {
                xmlT = AspeClient.Tools.Konfigurace.VratKonfiguraci(konfig, true);
            }
            catch (Exception)
            {
                xmlT = null;
            }

            if (xmlT == null)
                return;

            xmlDocConfig.LoadXml(xmlT.ToString());

            XmlNodeList grids = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
            if (grids != null && grids.Count > 0)
            {
                XmlNode grid_node = grids.Item(0);
                foreach (C1.Win.C1FlexGrid.Column col in grid.Cols)
                {
                    foreach (XmlElement node in grid_node.ChildNodes)
                    {
                        if (node.Attributes["name"].Value == col.Name)
                        {
                            node.Attributes["width"].Value = col.Width.ToString();
                            node.SetAttribute("visible", col.Visible.ToString());
                            // Storing the column's current position is what lets nactiKonfiguraci
                            // restore the user's column order later.
                            node.SetAttribute("index", col.Index.ToString());
                           
                            break;
                        }
                    }
                }
                Konfigurace.ZapisKonfiguraci(konfig, xmlDocConfig.OuterXml, false);
            }
        }

		public DataSet dataZeZBVModulu
		{
			// Assignments are ignored unless the running module is the ZBV module; reading always
			// returns the current data.
			set
			{
				if (AspeClient.Tools.SdileneObjekty.BeziciModul == TYP_MODULU.ModulZBV)
					data = value;	
			}
			get
			{
				return data;
			}				
		}

		public void _UpravUdajePoZmenePozice()
		{
			// Reloads the panel only when the record selected in the grid differs from the one
			// shown. The assignment inside the call updates kodDodatek before _UdajePrepni runs.
			if (kodDodatek != this.gridKodDodatku) _UdajePrepni(kodDodatek = this.gridKodDodatku);
			
		}

		[ModifyAttribute("MR","09.11.2004", TypUpravy.AmendSame1)]		
		public bool _UpdateEnabledStatus()
		{
			// The editor is disabled when the components are switched off, the item is closed, the
			// variant is approved, or, when states are shown, the state code is 1.
			bool enable = !(komponentyVypnuty || checkBoxUzavren.Checked || aktualniVAr.TypStav == Zakazky_VAR_typ_stav.Schvalena || (povolZobrDod && kodStavuDod == 1));
			
			// Of the editing controls, only the type combo is switched here; the result is also
			// returned for the caller.
			comboBoxTyp.Enabled = enable;

			return enable;
		}

		[ModifyAttribute("MR","09.11.2004", TypUpravy.AmendSame1)]		
		public bool _DataZmenena(out DataSet diff)
		{
			diff = null;

			// Pokus o ulozeni dat bez zobrazeni okna
			if (data == null || textBoxZnacka.DataBindings.Count == 0)
				return false;

			// Validate and EndCurrentEdit push a value still being typed in a bound control into
			// the row first; without them, GetChanges would miss the last edit.
			Validate();
			cm.EndCurrentEdit();
			// GetChanges gives null when nothing in data changed. The method can still return true
			// in that case, through the group descriptions, and _UlozDodatek handles a null diff.
			diff = data.GetChanges();

			// A ZBV group description row whose zmena flag is set counts as a change even when the
			// amendment row itself is unchanged.
			if (!SZ_pouzivat_skupiny_dod && popisSkupinZBV != null &&  popisSkupinZBV.Tables.Contains("popisZBV") && popisSkupinZBV.Tables["popisZBV"].Rows.Count > 0)
			{
				foreach (DataRow rr in popisSkupinZBV.Tables["popisZBV"].Rows)
				{
					if (Convert.ToBoolean(rr["zmena"])) return true; //musel se zmenit nebo pridat popis skupiny ZBV
				}
			}
			return Tools.SdileneObjekty.HasDSChanges( data );
		}

		public void _ZalozDodatek(TYP_DODATKU typ, int kodEtapyStrom)
		{
			// The new record comes from the server in the form the bindings expect.
			this.data = iModulRozpocet.ZalozDodatek((int)typ, kodEtapyStrom);
			// Zmena p. 608
			iDodatek = null;
			// -2 marks a record that isn't saved yet. It fails the kodDodatek > 0 test in
			// ZkontrolujTypDodatku, so no stored type is checked.
			this.kodDodatek = -2;
            enableBtnSchvaleniPolozekSProzCenou();
		}
		[ModifyAttribute("MR","09.11.2004", TypUpravy.AmendSame1)]		
		public bool _OdstranDodatek()
		{
			if (iDodatek != null)
			{
                // MuzuMazatDodatek returning 0 or 2 refuses deletion; any other value goes on to
                // the item and JŘBU checks.
                int mazat = iDodatek.MuzuMazatDodatek();
				if (mazat != 0 && mazat != 2)
				{
					// Deletion also needs zero items with provisional price on the amendment. A
					// count of exactly 1 and a larger count show different messages.
					int pocet_pol_sprocz = this.aktualniVAr.VratPocetZPDodatku(iDodatek.KodVety);
					if (pocet_pol_sprocz == 0)
					{
						int pocetJRBUnaDodatku = iDodatek.VratPocetJRBUDodatku(iDodatek.KodVety);
						if (pocetJRBUnaDodatku == 0)
						{
							using (Mazani dlg = new Mazani(textBoxZnacka.Text.Trim() + " - " +  textBoxNazev.Text.Trim(), false))
							{
								DialogResult res;
								res = dlg.ShowDialog(this);
							
								// The record is deleted only after the confirmation dialog returns
								// OK. Cancelling falls through to the final return false, and
								// false is also returned when no record is open.
								if (res == DialogResult.OK )
								{
									iDodatek.SmazPrvek();
									return true;
								}
							}
						}
						else
						{
                            MessageBox.Show("Změnu stavby se nepodařilo smazat, je na ní vystaveno JŘBU");
							return false;
						}
					}
					else
					{
                        if (pocet_pol_sprocz == 1)
                        {
                            MessageBox.Show(AspeClient.Rozpocet.StringResource.GetString("strNejdeSmazatZBV"));
                        }
                        else
                        {
                            MessageBox.Show("ZBV se nepodařilo smazat, jím založená položka je čerpaná.");
                        }
						return false;
					}
				}
				else if (mazat == 0)
				{
                    MessageBox.Show("Změnu stavby se nepodařilo smazat, stavba by byla přečerpána");
					return false;
				}
				else
				{
					MessageBox.Show(AspeClient.Rozpocet.StringResource.GetString("strNejdeSmazatZBV"));
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks that the user's amendment level allows the new type. A Dodatek-level user may not
		/// set Aktualni or ZadostOZmenu, and an Aktualni-level user may not set ZadostOZmenu. diff
		/// must contain an r_dodatky row.
		/// </summary>
		public bool ZkontrolujTypDodatku(DataSet diff) 
		{
			TYP_DODATKU modulTypDodatku = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UrovenDodatkuAktUzivaka;
			TYP_DODATKU newTypDodatku = (TYP_DODATKU)Convert.ToByte(diff.Tables["r_dodatky"].Rows[0]["typ_dodatku"]);
			bool modulOk = true;
			if ((modulTypDodatku == TYP_DODATKU.Dodatek && (newTypDodatku == TYP_DODATKU.Aktualni || newTypDodatku == TYP_DODATKU.ZadostOZmenu)) ||
				modulTypDodatku == TYP_DODATKU.Aktualni && newTypDodatku == TYP_DODATKU.ZadostOZmenu)
			{
				modulOk = false;
			}			

			// For a saved record, the type already stored on the server is checked by the same
			// rule, so a user can't edit a record whose stored type is above their level. Example:
			// level Aktualni, new type Dodatek, stored type ZadostOZmenu gives false.
			if (kodDodatek > 0& modulOk)
			{
				DataSet odostrane = iDodatek.VratVlastnosti("*");
				TYP_DODATKU dod_odstraneno = (TYP_DODATKU)Convert.ToByte(odostrane.Tables[0].Rows[0]["typ_dodatku"]);
				if ((modulTypDodatku == TYP_DODATKU.Dodatek && (dod_odstraneno == TYP_DODATKU.Aktualni || dod_odstraneno == TYP_DODATKU.ZadostOZmenu)) ||
					modulTypDodatku == TYP_DODATKU.Aktualni && dod_odstraneno == TYP_DODATKU.ZadostOZmenu)
				{
					modulOk = false;
				}
			}
			return modulOk;
		}
		
		public bool ZkontrolujTypologiiNaDodatku(DataSet diff) 
		{
            return true;
		}
		[ModifyAttribute("MR","13.10.2004", TypUpravy.Modify, Popis = "Oprava: zapis kodu noveho dodatku se provadel do rozdilovych dat, ne do skutecnych")]		
		[ModifyAttribute("JN","16.2.2005", TypUpravy.Modify, Popis = "Oprava: vraceni kodu ulozeneho dodatku")]
		public int _UlozDodatek(DataSet diff, int kodObjektRS)
		{
			// A null diff here means only the ZBV group descriptions changed. They are saved,
			// reloaded from the server, and the current code is returned without touching the main
			// row.
			if (diff == null && !SZ_pouzivat_skupiny_dod && popisSkupinZBV != null && popisSkupinZBV.Tables["popisZBV"].Rows.Count > 0) 
			{//musel se doplnit popis skupiny ZBV nebo se mohla zmenit jeho hodnota
				iDodatek.UlozPopisSkupinyZBV(popisSkupinZBV.Tables["popisZBV"]);

				popisSkupinZBV = aktualniVAr.VratPopisSkupinyZBV(kodDodatek);

				return this.kodDodatek; 
			}
			if (!ZkontrolujTypologiiNaDodatku(this.data))
			{
				MessageBox.Show(AspeClient.Rozpocet.StringResource.GetString("strDodTabsUdajeNeniVybranaTypologie"), AspeClient.Rozpocet.StringResource.GetString("strError"), MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return -1;
			}
			// A row with no code yet is inserted; one with a code is updated in the else branch.
			if (diff.Tables["r_dodatky"].Rows[0]["kod"] == DBNull.Value)
			{
				int novyKodDodatek = this.iModulRozpocet.UlozDodatekZalozenouVetu(data, kodObjektRS, true );
				// -1 from the insert is treated as a duplicate mark and reported by
				// ZobrazChybuZnacky.
				if (novyKodDodatek == -1)
				{
					ZobrazChybuZnacky();
					return -1;
				}
				// The new code is written into data, not diff, so later saves find a code and take
				// the update branch.
				data.Tables["r_dodatky"].Rows[0]["kod"] = this.kodDodatek = novyKodDodatek;
                if (!this.SZ_pouzivat_skupiny_dod && popisSkupinZBV != null && popisSkupinZBV.Tables.Contains("popisZBV") &&  popisSkupinZBV.Tables["popisZBV"].Rows.Count > 0 ) 
                {
                    iDodatek = this.iModulRozpocet.OtevriDodatek(this.kodDodatek);
                    foreach (DataRow rr in popisSkupinZBV.Tables["popisZBV"].Rows)
                    {
                        // The group descriptions were entered before the record had a code, so
                        // each row is given the new code before they are saved.
                        rr["k_dodatek"] = this.kodDodatek; 
                    }
                    iDodatek.UlozPopisSkupinyZBV(popisSkupinZBV.Tables["popisZBV"]);
         
                    popisSkupinZBV = aktualniVAr.VratPopisSkupinyZBV(this.kodDodatek);
                }
            }
			else 
			{
				// KontrolaZnacky returns true when the mark is already taken; the save then stops
				// with -1.
				if (KontrolaZnacky(kodObjektRS))
					return -1;
				else
				{
					iDodatek.UlozVlastnosti(data);

					if (!this.SZ_pouzivat_skupiny_dod && popisSkupinZBV != null && popisSkupinZBV.Tables.Contains("popisZBV") && popisSkupinZBV.Tables["popisZBV"].Rows.Count > 0) //mohlo se zmenit jeho hodnota
					{
						iDodatek.UlozPopisSkupinyZBV(popisSkupinZBV.Tables["popisZBV"]);

						popisSkupinZBV = aktualniVAr.VratPopisSkupinyZBV(this.kodDodatek);
					}

					if ((Boolean)data.Tables[0].Rows[0]["uzavren"])
					{
						// A record saved as closed is flagged on the server through
						// nastavPrekontrolovanyDodatek.
						this.modulRealizace.nastavPrekontrolovanyDodatek(this.kodDodatek);
					}
					if (this.smazanoDatumSchval) 
					{
						// smazanoDatumSchval asks for the server-side state to be cleared once;
						// the flag is reset right after.
						this.modulRealizace.nastavStavDodatkuNaNULL(kodDodatek); 
						
					}
					this.smazanoDatumSchval=false;

                    if (SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(this.aktualniVAr.KodVety) && this.checkBoxUzavren.Checked)
                    {
                        this.modulRealizace.UpdateHotovoPolozekDodZatrideni(kodDodatek);
                    }

                    if (aktualniVAr.ProzatimniCeny)
                    {
                        DataRow drNew = data.Tables["r_dodatky"].Rows[0];
                        // Approval is offered only when the approval date was empty in the last
                        // accepted version and is now set. This reads the Original version, so it
                        // has to run before AcceptChanges.
                        if (drNew["schvaleno", DataRowVersion.Original] == DBNull.Value && drNew["schvaleno", DataRowVersion.Current] is DateTime)
                        {
                            AspeClient.Rozpocet.frmSchvalPolSProzCenou schvalPoly = new AspeClient.Rozpocet.frmSchvalPolSProzCenou(this.aktualniVAr, this.iDodatek);
                            if (schvalPoly.PolNactene && schvalPoly.ShowDialog() == DialogResult.OK)
                            {
                                Cursor = Cursors.WaitCursor;
                                try
                                {
                                    IPrvek rk = this.iDodatek;
                                    // Climbs the parents until a RoveSklad node is reached; the
                                    // recalculation runs only when one is found.
                                    while (rk != null && rk.TypPrvku != TYP_UZLU.RoveSklad)
                                    {
                                        rk = rk.Parent;
                                    }
                                    if (rk != null)
                                    {
                                        GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(rk);
                                    }
                                    data.AcceptChanges();
                                    if (AfterSchvaleniPolozekSProzatimniCenou != null)
                                    {
                                        // The event is raised with a null sender.
                                        AfterSchvaleniPolozekSProzatimniCenou(null, new EventArgs());
                                    }
                                }
                                finally
                                {
                                    Cursor = Cursors.Default;
                                }
                            }
                        }
                    }
                }
				
			}
			// Accepting here clears the change flags once the data have been saved, so the saved
			// edits are no longer reported as changes.
			this.data.AcceptChanges();
            // The approval button state is refreshed after the accepted data, as after creating or
            // rejecting.
            enableBtnSchvaleniPolozekSProzCenou();
			return this.kodDodatek;
		}

		/// <summary>
		/// Returns true when another record already uses this mark and shows the error. iDodatek is
		/// opened on demand from the row's code.
		/// </summary>
		public bool KontrolaZnacky(int k_predch)
		{
			string znacka = GlobalObj.VratJakoTextIDBnull( data.Tables["r_dodatky"].Rows[0]["znacka"]);
			if (this.iDodatek == null)
				iDodatek = this.iModulRozpocet.OtevriDodatek((int)(data.Tables["r_dodatky"].Rows[0]["kod"]));

			if (iDodatek.ZkontolujExistenciZnackyDodatku(znacka, k_predch))
			{
				ZobrazChybuZnacky();
				return true;			
			}
			return false;			
		}

		
        private void ZobrazChybuZnacky()
		{
            // The last line of the message uses the ZBV wording when the TORLADOR flag is set and
            // the amendment wording otherwise.
            MessageBox.Show(GlobalObj.VratJakoTextIDBnull( data.Tables["r_dodatky"].Rows[0]["znacka"]) + " - " +
                    GlobalObj.VratJakoTextIDBnull( data.Tables["r_dodatky"].Rows[0]["nazev"]) + "\n" +
                    ( SdileneObjekty.ModulASPESpravce.TORLADOR ? AspeClient.Rozpocet.StringResource.VratString("resource_PS","strZBVZnackaExistuje") : AspeClient.Rozpocet.StringResource.VratString("resource_PS","strDodatkyZnackaExistuje")),
					"Aspe",MessageBoxButtons.OK ,
					MessageBoxIcon.Hand);			
		}

		[ModifyAttribute("MR","11.11.2004", TypUpravy.AmendSame1)]		
		public void _OdmitniDodatek()
		{
			// Reverts data to its last accepted state, meaning the last save or load.
			data.RejectChanges();
			if (!SZ_pouzivat_skupiny_dod &&  popisSkupinZBV != null &&  popisSkupinZBV.Tables.Contains("popisZBV") && popisSkupinZBV.Tables["popisZBV"].Rows.Count > 0 ) 
			{
				foreach (DataRow rr in popisSkupinZBV.Tables["popisZBV"].Rows)
				{
					// Clearing the zmena flags stops _DataZmenena from reporting the group
					// descriptions as changed.
					rr["zmena"] = false;
				}
			}
            enableBtnSchvaleniPolozekSProzCenou();
		}

		public void NastavStav(int kodVar)
		{
            // Two flags from the server decide which controls are shown: the state display and the
            // construction-change panel.
            povolZobrDod = modulRealizace.ZobrazitStavDod(kodVar);
			pouzivatZmenyStavby = modulRealizace.pouzivatZmenyStavby(kodVar);

			tbStavD.Visible  = this.povolZobrDod;
			tbStavDatumD.Visible = this.povolZobrDod;				
			bZmenaStavuD.Visible = this.povolZobrDod;
			panel18.Visible = this.povolZobrDod;
			panelZmeny.Visible = this.pouzivatZmenyStavby;
			label13.Visible = this.povolZobrDod;
			butHistorieSchval.Visible = this.povolZobrDod;
			// The delete-approval button is shown only when the state display is hidden.
			btSmazatSchvaleni.Visible = !this.povolZobrDod;
			panel17.Visible = pouzivatZmenyStavby || panel20.Visible;
		}

		public TableLayoutPanel tableLayout
		{
			set { tableLayoutPanel1 = value; }
			get { return tableLayoutPanel1;  }
		}


		/// <summary>
		/// The old binding is cleared first because WinForms throws when a second binding is added
		/// for the same property.
		/// </summary>
		private void BindControl(Control c, string propertyName, DataSet ds, string navigationPath)
		{
			c.DataBindings.Clear();
			c.DataBindings.Add(propertyName, ds, navigationPath);
		}

		[ModifyAttribute("MR","18.10.2004", TypUpravy.Modify, Popis = "Oprava: prepinani mezi objekty za jistych okolnosti menilo data")]		
		private void VypniDataBinding()
		{
			// Clears the bindings of this control and its direct child controls, so they stop
			// pushing values into the data set they were bound to.
			foreach (Control c in this.Controls)
				c.DataBindings.Clear();

			this.DataBindings.Clear();
		}

		/// <summary>
		/// Stav dodatku, jak ho _UdajePrepni odvozuje z VratDataStavDod (kodStavuDod): 2 = schváleno.
		/// Napsáno podle volajícího (bZmenaStavuD_Click).
		/// </summary>
		private enum ZAKAZKA_STAV_DOD
		{
			SCHVALENO = 2
		}

		/// <summary>
		/// Kódy stavu dodatku (KodStavuDod), jak je porovnává strom ZBV (035 stromZBV.MenuAOdstraneni) i strom dodatků (028):
		/// 0 rozpracováno, 1 ke schválení (uzavřen), 2 schváleno, 3 neschváleno.
		/// </summary>
		public enum KodyRegistrovanychStaviDodatkovaTB
		{
			CekNzMyticka = 0,
			CekErrNrMyticka = 1,
			CekNrMyticka = 2,
			CekZveckaMyticka = 3
		}

		/// <summary>Jméno pracovníka vybraného v číselníku pracovníků: titul před, jméno, příjmení, titul za (jako 019 ZmenaStavbyUdaje).</summary>
		private string SestavJmeno(AspeClient.modulCiselniky.frmCisPracovnici f)
		{
			// Each part is trimmed at its end and the joined text at both ends, so missing titles
			// don't leave spaces at the edges.
			return (f.pgsCisPrac1.Veta["titul_pred"].ToString().TrimEnd() + " "
				+ f.pgsCisPrac1.Veta["jmeno"].ToString().TrimEnd()
				+ " " + f.pgsCisPrac1.Veta["prijmeni"].ToString().TrimEnd()
				+ " " + f.pgsCisPrac1.Veta["titul_za"].ToString().TrimEnd()).Trim();
		}

		/// <summary>Povolí editaci údajů dodatku (na začátku _UdajePrepni); zámky podle stavu a práv nastaví _UdajePrepni potom.</summary>
		private void ZapniKomponenty()
		{
			NastavKomponenty(true);
		}

		/// <summary>Zakáže editaci údajů (v seznamu není žádný dodatek).</summary>
		private void VypniKomponenty()
		{
			NastavKomponenty(false);
		}

		private void NastavKomponenty(bool en)
		{
			// komponentyVypnuty is read by _UpdateEnabledStatus, which keeps the type combo
			// disabled while this is set.
			komponentyVypnuty = !en;
			textBoxZnacka.Enabled = textBoxNazev.Enabled = textJazyk.Enabled = textBoxPopis.Enabled = checkBoxUzavren.Enabled =
				ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled =
				dateTimePickerDatumVypracovani.Enabled = dtPDatumSChvaleni.Enabled = comboBoxTyp.Enabled =
				chbCerpanoZRezervy.Enabled = chBZaverecneZBV.Enabled = en;
			// The two description boxes are locked through ReadOnly instead of Enabled.
			aspeDescriptionDDP1.ReadOnly = aspeDescriptionDDP2.ReadOnly = !en;
		}

		/// <summary>Vyprázdní údaje dodatku (žádný dodatek v seznamu; strom ZBV při mazání a založení).</summary>
		public void VycistiKomponenty()
		{
			// Bindings are removed first; clearing still-bound controls would write empty values
			// into the record's row.
			VypniDataBinding();
			textBoxZnacka.Clear();
			textBoxNazev.Clear();
			textJazyk.Clear();
			textBoxPopis.Clear();
			aspeDescriptionDDP1.txtBox.Clear();
			aspeDescriptionDDP2.txtBox.Clear();
			ucAutoLookUp_Vypracoval.likeTextBox.Clear();
			tbStavD.Clear();
			tbStavDatumD.Clear();
			checkBoxUzavren.Checked = chbCerpanoZRezervy.Checked = chBZaverecneZBV.Checked = false;
			dtPDatumSChvaleni.Value = null;
			c1ExTextBox1.Value = c1ExTextBox2.Value = 0;
			if (ceny != null)
				ceny.Clear();
		}

		/// <summary>
		/// Naváže ovládací prvky na řádek r_dodatky v data (sloupce, které _UdajePrepni načítá přes VratVlastnosti);
		/// cm je CurrencyManager tabulky, jímž _DataZmenena ukončí rozpracovanou editaci.
		/// </summary>
		private void ZapniDataBinding()
		{
			// Without an r_dodatky row there is nothing to bind, and cm keeps its previous value.
			if (data == null || !data.Tables.Contains("r_dodatky") || data.Tables["r_dodatky"].Rows.Count == 0)
				return;
			// cm is taken from the same BindingContext and path as the bindings, so its
			// EndCurrentEdit commits exactly these controls.
			cm = (CurrencyManager)this.BindingContext[data, "r_dodatky"];
			BindControl(textBoxZnacka, "Text", data, "r_dodatky.znacka");
			BindControl(textBoxNazev, "Text", data, "r_dodatky.nazev");
			BindControl(textJazyk, "Text", data, "r_dodatky.nazev_jazyk");
			BindControl(textBoxPopis, "Text", data, "r_dodatky.popis");
			BindControl(aspeDescriptionDDP1.txtBox, "Text", data, "r_dodatky.zduvodneni");
			BindControl(aspeDescriptionDDP2.txtBox, "Text", data, "r_dodatky.popis_zmen");
			BindControl(ucAutoLookUp_Vypracoval.likeTextBox, "Text", data, "r_dodatky.vypracoval");
			BindControl(checkBoxUzavren, "Checked", data, "r_dodatky.uzavren");
			BindControl(chbCerpanoZRezervy, "Checked", data, "r_dodatky.cerpani_rezervy");
			BindControl(chBZaverecneZBV, "Checked", data, "r_dodatky.zaverecne_zbv");
			// The combo's SelectedIndex is bound to typ_dodatku, so the item order must match the
			// numeric type codes that ZkontrolujTypDodatku reads.
			BindControl(comboBoxTyp, "SelectedIndex", data, "r_dodatky.typ_dodatku");
			BindControl(dateTimePickerDatumVypracovani, "Value", data, "r_dodatky.dat_vyprac");
			BindControl(dtPDatumSChvaleni, "Value", data, "r_dodatky.schvaleno");
			BindControl(tbDodavatel, "Text", data, "r_dodatky.za_dodavatele");
			BindControl(tbProjektant, "Text", data, "r_dodatky.za_projektanta");
			BindControl(tbDozor, "Text", data, "r_dodatky.za_dozor");
			BindControl(tbSpravce, "Text", data, "r_dodatky.za_spravce");
			BindControl(tbYamestnanecTorlador, "Text", data, "r_dodatky.za_zamestnance_torlador");
			BindControl(tbInzenyr, "Text", data, "r_dodatky.za_inzenyra");
			BindControl(aTBFunkceZamest, "Text", data, "r_dodatky.za_inzenyra_funkce");
			BindControl(tbSupervize, "Text", data, "r_dodatky.za_supervizi");
			BindControl(tbZampar12, "Text", data, "r_dodatky.za_zamestnance_12");
			BindControl(tbZhotovitelPriloha7, "Text", data, "r_dodatky.zhotovitel_priloha_7");
			BindControl(atbIniciatorZmeny, "Text", data, "r_dodatky.SZ_iniciator_zmeny");
			BindControl(atbPredbeznySouhlas, "Text", data, "r_dodatky.SZ_predbezny_souhlas");
			BindControl(dtpPredbeznySouhlas, "Value", data, "r_dodatky.SZ_datum_predbezny_souhlas");
		}
	}
}

/*
 * Switches the invoice-editing control's fields between editable and read-only, fills the
 * VAT-period combo and the VAT column captions, and turns stored codes into display text through
 * codebook lookups. It also holds the event handlers for the header, the radio buttons and the
 * items. The handlers share the flags NacitamData, prepocitavaSe and zmeneno: nothing is recorded
 * while data loads, and a change is flagged only outside a recalculation. Edits land in ds (header
 * row in Tables[0], items in dtPolozky), and handlers then call PrepocitejFakturu or tbChanged so
 * totals and enabled states follow.
 */
using System;
using System.Data;
using AspeServer;
using System.Windows.Forms;
using Crownwood.Magic.Menus;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeSdilene; 
using AspeServer.Interface;
using AspeShared.Fakturace;

namespace AspeClient.modulRealizace.Controls.Fakturace
{	
	/// <summary>
	/// Summary description for Udaje fakturace.
	/// </summary>
	public partial class udajeFakturace : AspeClient.modulRealizace.ProVypocetFA
	{
		#region metody
		#region dodatecne zmeny

		
		//metoda nastavi vsechny komponenty na desne strane (protestboxy a comboboxy) do readonly modu
		private void NastavReadOnly(bool ReadOnly)
		{
			//comboboxy lze nastavit na readonly i textem modu
			#region panel1
			foreach (System.Windows.Forms.Control c in panel1.Controls)
			{
				// Each container is walked one level deep only, so a control nested inside a child
				// panel is not visited and keeps its state. The full runtime type name is passed
				// on so NastavEditaciPrvku can match the exact type.
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion

			#region Poznamky
			foreach (System.Windows.Forms.Control c in dropDownPanel1.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion

			#region Doklady
			foreach (System.Windows.Forms.Control c in dropDownPanel3.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion

			#region RozpisDPH + D
			foreach (System.Windows.Forms.Control c in dropDownPanel5.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion

            #region Financovani
            foreach (System.Windows.Forms.Control c in dropDownPanel6.Controls)
            {
                String st = c.GetType().ToString();
                NastavEditaciPrvku(st, c, ReadOnly);
            }
            #endregion

            #region ObjednavatelAPloha
            foreach (System.Windows.Forms.Control c in dropDownPanel8.Controls)
            {
                String st = c.GetType().ToString();
                NastavEditaciPrvku(st, c, ReadOnly);
            }
            #endregion

			#region Polozky
			foreach (System.Windows.Forms.Control c in dropDownPolozky.Controls)
			{
				String st = c.GetType().ToString() ;
				// When unlocking, button6 is skipped if it is currently disabled, so unlocking
				// never re-enables it. When locking, it takes the normal path and is disabled like
				// the other buttons.
				if (c is Button && ((Button)c).Name == "button6" && !((Button)c).Enabled && !ReadOnly)
				{
				}
				else NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion

			#region panel1
			// panel1 is processed again here; applying the same ReadOnly value a second time
			// leaves its controls as they were.
			foreach (System.Windows.Forms.Control c in panel1.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel10
			foreach (System.Windows.Forms.Control c in panel10.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel11
			foreach (System.Windows.Forms.Control c in panel11.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel12
			foreach (System.Windows.Forms.Control c in panel12.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel4
			foreach (System.Windows.Forms.Control c in panel4.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel5
			foreach (System.Windows.Forms.Control c in panel5.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel6
			foreach (System.Windows.Forms.Control c in panel6.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel8
			foreach (System.Windows.Forms.Control c in panel8.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panel9
			foreach (System.Windows.Forms.Control c in panel9.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 

			#region panelHorni
			foreach (System.Windows.Forms.Control c in panelHorni.Controls)
			{
				String st = c.GetType().ToString();
				NastavEditaciPrvku(st, c, ReadOnly);
			}
			#endregion 
		}

		/// <summary>
		/// Matching is by exact type name, so a subclass of a listed type falls through the switch
		/// untouched, as do labels and any unlisted type. Text-like controls get ReadOnly, so their
		/// content stays visible and selectable. Buttons, combos, checkboxes and link labels are
		/// disabled instead. The grid keeps navigation but blocks editing through AllowEditing.
		/// </summary>
		private void NastavEditaciPrvku(string sss, System.Windows.Forms.Control ctr, bool ReadOnly)
		{
			switch(sss)
			{
				case "AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox":
                    ((SdileneCtrls.TextBoxs.AspeCheckBox)((Control)ctr)).Enabled = !ReadOnly;
					break;
				case "AspeClient.SdileneCtrls.TextBoxs.AspeTextBox":
					((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)ctr).txtBox.ReadOnly = ReadOnly;
					break;
				case "AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker":
					((AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker)ctr).ReadOnly = ReadOnly;
					break;
				case "System.Windows.Forms.ComboBox":
					((System.Windows.Forms.ComboBox)ctr).Enabled = !ReadOnly;
					break;
				case "AspeClient.modulCiselniky.ucAutoLookUpTextBox":
					((AspeClient.modulCiselniky.ucAutoLookUpTextBox)ctr).ReadOnly = ReadOnly ;
					break;
                case "AspeClient.SdileneCtrls.C1Ex.C1ExTextBox":
					((AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)ctr).ReadOnly = ReadOnly;
					break;
				case "C1.Win.C1Input.C1TextBox":
					((C1.Win.C1Input.C1TextBox)ctr).ReadOnly = ReadOnly;
					break;
				case "C1.Win.C1FlexGrid.C1FlexGrid":
					((C1.Win.C1FlexGrid.C1FlexGrid)ctr).AllowEditing = !ReadOnly;
					break;
				case "System.Windows.Forms.Button":
					((System.Windows.Forms.Button)ctr).Enabled = !ReadOnly;
					break;
				case "AspeClient.Rozpocet.ucUdaje.PR.buttonSTeckou":
					((AspeClient.Rozpocet.ucUdaje.PR.buttonSTeckou)ctr).Enabled = !ReadOnly;
					break;
				case "System.Windows.Forms.LinkLabel":
					((System.Windows.Forms.LinkLabel)ctr).Enabled = !ReadOnly;
					break;
				case "System.Windows.Forms.Label":
					break;
                case "System.Windows.Forms.CheckBox":
                    ((System.Windows.Forms.CheckBox)ctr).Enabled = !ReadOnly;
                    break;
			}
		}

		//metoda, ktera nastavi vrn objekty (chb, datacapy) podle konkretniho druhu vykazu
		private void NastavVRNObject(DataRow dr)
		{
			// A deleted row is skipped because reading its column values would throw
			// DeletedRowInaccessibleException.
			if(dr.RowState != DataRowState.Deleted)
			{
                chbVRN.Enabled = true;
                // The box is ticked only when typ_polozky_fa holds a byte equal to 1; DBNull or
                // any other value clears it. Example: value 1 ticks it and sends k_typ_psr to the
                // lookup, or DBNull if that column is not an int. Value 0 unticks it and clears
                // the lookup.
                chbVRN.Checked = dr["typ_polozky_fa"] is byte && (byte)dr["typ_polozky_fa"] == 1;
				if(dr["typ_polozky_fa"] is Byte && (byte)dr["typ_polozky_fa"] == 1 )
				{
					if(dr["k_typ_psr"] is int)
						ucAutoLookUpTextBox2.likeTextBox.KodX = Convert.ToInt32(dr["k_typ_psr"]);
					else
						ucAutoLookUpTextBox2.likeTextBox.KodX = DBNull.Value;
				}
				else
				{
					ucAutoLookUpTextBox2.likeTextBox.KodX = DBNull.Value;
				}
			}
		}

		//metoda, ktera vycisti vrn objekty
		private void VycistiVRNObject()
		{
            // Besides clearing the values, this disables vyberObjektu1, which NastavVRNObject does
            // not re-enable.
            chbVRN.Checked = false;
			ucAutoLookUpTextBox2.likeTextBox.KodX = DBNull.Value;
			vyberObjektu1.Enabled=false;
		}
		
		private void NactiComboDPHObdobi(DataRow row)
		{
			// Index 0 always holds the "by issue date" option, so index 0 is a valid default even
			// when the VAT table has no rows.
			cBsazbaDPH.Items.Clear();
			cBsazbaDPH.Items.Add(StringResource.GetString("strUdajFaktDPHDleVystaveni"));
			DataSet dsObdobi = varianta.VratDataTabulkyC_DPH();
			int ixSelected = 0;
			int ix = 1;
			foreach (DataRow po in dsObdobi.Tables[0].Rows)
			{
				// Periods show as year/two-digit month, e.g. rok 2015 and mesic 3 give "2015/03".
				// The same format is built for the row's period so the two strings can be
				// compared.
				cBsazbaDPH.Items.Add(po["rok"]+"/"+po["mesic"].ToString().Trim().PadLeft(2,'0'));
				// ix advances only when both period columns of the row are set. It then tracks the
				// combo index of the current period item, starting at 1. Example: if the second
				// period matches, ixSelected becomes 2. With either column null nothing is
				// compared and ixSelected stays 0.
				if (row["rok_dan_obdobi"] != DBNull.Value && row["mesic_dan_obdobi"] != DBNull.Value)
				{
					if(po["rok"].ToString()+"/"+po["mesic"].ToString().Trim().PadLeft(2, '0') 
						==
						row["rok_dan_obdobi"].ToString()+"/"+row["mesic_dan_obdobi"].ToString().Trim().PadLeft(2,'0') )
					{
						ixSelected = ix;
					}
					ix++;
				}
			}
			// With no match, the issue-date option at index 0 is selected.
			cBsazbaDPH.SelectedIndex = ixSelected;
		}

		private void tBVarSymbol1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and control keys such as backspace pass; setting Handled swallows every
			// other typed character. Text pasted into the box does not go through KeyPress.
			e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);
			return;
		}

        public void tbChanged(object sender, System.EventArgs e)
        {
            // Changes raised while data is being filled in are ignored, so loading never marks the
            // invoice as modified.
            if (NacitamData)
                return;
            bool enabled = false;
            // enabled comes from the parent's Enabled state, except for a C1TextBox, whose own
            // ReadOnly decides. If sender is not a Control or has no parent, enabled stays false
            // and no change is flagged, but item enabling and NactiRDS still run.
            if (sender is Control && sender != null && (sender as Control).Parent != null)
            {
                enabled = (sender as Control).Parent.Enabled;
                if (sender is C1.Win.C1Input.C1TextBox)
                {
                    enabled = !(sender as C1.Win.C1Input.C1TextBox).ReadOnly;
                }
            }

            // A change is flagged only outside a recalculation, so values written by
            // PrepocitejFakturu do not count as user edits. zmeneno is only ever set here, never
            // reset.
            if (!prepocitavaSe & enabled) zmeneno = true;
            nastavEnabledProPolozky();
            NactiRDS();
        }

        /// <summary>
        /// Copies the current brand, month, year and base amount into the linked control, if one is
        /// attached. strMesic becomes null when no month is selected.
        /// </summary>
        public override void NactiRDS()
        {
            if (ucUdajeTORLADOR_CDS != null)
            {
                ucUdajeTORLADOR_CDS.strZnacka = tb_znacka.Text;
                ucUdajeTORLADOR_CDS.strMesic = (string)cb_mesic.SelectedItem;
                ucUdajeTORLADOR_CDS.strRok = tb_rok.Text;
                ucUdajeTORLADOR_CDS.dcCena = vypocetFakturace1.dcZaklad1;
            }
        }

        private void zobrazDPHDleConf()
		{
            // Each caption gets the configured rate appended; e.g. dph1 = 21 turns the column into
            // the "strUsed" text followed by "21%". Contains guards each column because the grid
            // may lack some of them.
            if (c1FlexGrid1.Cols.Contains("cerpano_valor1"))
                c1FlexGrid1.Cols["cerpano_valor1"].Caption = StringResource.GetString("strUsed") + _conf.dph1 + "%";
            if (c1FlexGrid1.Cols.Contains("cerpano_valor2"))
                c1FlexGrid1.Cols["cerpano_valor2"].Caption = StringResource.GetString("strUsed") + _conf.dph2 + "%";
            if (c1FlexGrid1.Cols.Contains("cerpano_valor3"))
                c1FlexGrid1.Cols["cerpano_valor3"].Caption = StringResource.GetString("strUsed") + _conf.dph3 + "%";

            if (c1FlexGrid1.Cols.Contains("cerpano_zaklad1"))
                c1FlexGrid1.Cols["cerpano_zaklad1"].Caption = StringResource.GetString("strUsed") + _conf.dph1 + "%";
            if (c1FlexGrid1.Cols.Contains("cerpano_zaklad2"))
                c1FlexGrid1.Cols["cerpano_zaklad2"].Caption = StringResource.GetString("strUsed") + _conf.dph2 + "%";
            if (c1FlexGrid1.Cols.Contains("cerpano_zaklad3"))
                c1FlexGrid1.Cols["cerpano_zaklad3"].Caption = StringResource.GetString("strUsed") + _conf.dph3 + "%";

            if (c1FlexGrid1.Cols.Contains("zaklad1"))
                c1FlexGrid1.Cols["zaklad1"].Caption = StringResource.GetString("strVAT_basic") + _conf.dph1 + "%";
            if (c1FlexGrid1.Cols.Contains("zaklad2"))
                c1FlexGrid1.Cols["zaklad2"].Caption = StringResource.GetString("strVAT_basic") + _conf.dph2 + "%";
            if (c1FlexGrid1.Cols.Contains("zaklad3"))
                c1FlexGrid1.Cols["zaklad3"].Caption = StringResource.GetString("strVAT_basic") + _conf.dph3 + "%";

            if (c1FlexGrid1.Cols.Contains("dph1"))
                c1FlexGrid1.Cols["dph1"].Caption = StringResource.GetString("strVat") + _conf.dph1 + "%";
            if (c1FlexGrid1.Cols.Contains("dph2"))
                c1FlexGrid1.Cols["dph2"].Caption = StringResource.GetString("strVat") + _conf.dph2 + "%";
            if (c1FlexGrid1.Cols.Contains("dph3"))
                c1FlexGrid1.Cols["dph3"].Caption = StringResource.GetString("strVat") + _conf.dph3 + "%";

			// The first calculation panel is always updated; the second depends on the grid having
			// rows.
			vypocetFakturace1.zobrazDPHDleConf(_conf);
            if (((DataView)c1FlexGrid1.DataSource).Count > 0)   //ASPE-OPTIMALIZACE: Nìkdy se tato rutina zapolguje ještì pøed tvorbou polí gridu, kdy není co nastavovat. Pak se zbyteènì shazoval modul. Èipernuto takto.
                vypocetFakturace2.zobrazDPHDleConf(_conf);
    	}

        #endregion

            #region - práce s db

        private void button2_Click(object sender, System.EventArgs e)
        {
            // Only the VAT binding is handled here; the partner chosen in the dialog is not
            // written to any field by this method.
            AspeClient.modulCiselniky.frmCisPartneri frm = new AspeClient.modulCiselniky.frmCisPartneri();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                //nastaveni dph vazby podle atributu partneru
                if (cBTypDph.SelectedIndex == 1 || cBTypDph.SelectedIndex == 2)
                {
                    // With the creator role, the picked partner is the sender and the investor is
                    // the receiver; for any other role they swap. -1 is only an initial value that
                    // both branches overwrite. PreneseniDPH returning false shows the strHlas
                    // message.
                    int odesilatel = -1;
                    int prijemce = -1;
                    if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.creator)
                    {
                        odesilatel = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(frm.pgsCisPartneri1.KodVety);
                        prijemce = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(tb_k_investor1.likeTextBox.Tag);
                    }
                    else
                    {
                        odesilatel = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(tb_k_investor1.likeTextBox.Tag);
                        prijemce = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(frm.pgsCisPartneri1.KodVety);
                    }
                    bool error = modFakturace.PreneseniDPH(odesilatel, prijemce);
                    if (!error)
                    {
                        MessageBox.Show(StringResource.GetString("strHlas"), StringResource.GetString("strASPE"));
                    }
                }
            }
        }
        

        #endregion

		#region tagProperty f()

		private void nastavTag(Control con, object kod)
		{
			// Tag is always set first; names not listed in the switch get nothing else.
			con.Tag = kod;
			switch(con.Name)
			{
				case "button4":
					button4.Tag = kod;
					// The six partner and bank fields are cleared first, so a null or DBNull code
					// leaves them empty. Otherwise the partner's brand, IBAN and BIC are loaded.
					// If the partner's k_banka is an int, the bank code fills two fields and
					// textBox7 shows trimmed brand-name, e.g. "KB-Bank".
					textBox5.Text = "";
					ucAutoLookUpTextBox3.likeTextBox.Text = "";
					textBox6.Text = "";
					textBox7.Text = "";
					aspeTextBox13.Text = "";
					aspeTextBox12.Text = "";
					if (kod != null && kod != System.DBNull.Value)
					{
						AspeServer.Interface.ImodulCiselnik icisPartneri = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri_BU();
						DataSet dsPartner = icisPartneri.VratVlastnosti(new string[]{"znacka", "k_banka","bic_swift", "iban"}, string.Format("kod={0}",kod));
						if(dsPartner != null && dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
						{
							textBox5.Text = dsPartner.Tables[0].Rows[0]["znacka"].ToString();
                            aspeTextBox13.Text = dsPartner.Tables[0].Rows[0]["iban"].ToString();
                            aspeTextBox12.Text = dsPartner.Tables[0].Rows[0]["bic_swift"].ToString();
                            if (dsPartner.Tables[0].Rows[0]["k_banka"] is int)
							{
								AspeServer.Interface.ImodulCiselnik icisBanky = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikBanky();
								DataSet dsBanka = icisBanky.VratVlastnosti(new string[] {"kod_banky", "znacka", "nazev"}, string.Format("kod={0}", (int)dsPartner.Tables[0].Rows[0]["k_banka"]));
								if(dsBanka != null && dsBanka.Tables.Count > 0 && dsBanka.Tables[0].Rows.Count > 0)
								{
									ucAutoLookUpTextBox3.likeTextBox.Text = dsBanka.Tables[0].Rows[0]["kod_banky"].ToString() ;
									textBox6.Text = dsBanka.Tables[0].Rows[0]["kod_banky"].ToString();
									textBox7.Text = dsBanka.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + dsBanka.Tables[0].Rows[0]["nazev"].ToString().Trim() ;
								}
							}
						}
					}
					break;
				case "tb_k_zakazka":
					((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)con).Text ="";
					if(kod != null && kod != System.DBNull.Value)
					{
                        // The cast requires kod to be a boxed int; any other numeric type would
                        // throw InvalidCastException.
                        IVarianta varianta = this.modulRealizace.OtevriVariantu((int)kod);
                        ((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)con).Text = varianta.VratPopisDoStromu();
					}
					break;
				case "tb_k_dodavatel":
					((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)con).Text = "";
					// The field shows the partner as brand-name; it stays empty when the code is
					// null, DBNull or not found.
					if(kod != null && kod != System.DBNull.Value)
					{
						AspeServer.Interface.ImodulCiselnik icisPartneri = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri();
						DataSet dsPartner = icisPartneri.VratVlastnosti(new string[]{"nazev", "znacka"}, string.Format("kod={0}", kod));
						if(dsPartner != null && dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
						{
							((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)con).Text = string.Format("{0}-{1}", dsPartner.Tables[0].Rows[0]["znacka"], dsPartner.Tables[0].Rows[0]["nazev"]);
						}
					}
					break;
				case "likeTextBox":
					((AspeClient.modulCiselniky.LikeTextBox)con).Text ="";
					// Same partner lookup as tb_k_dodavatel, written into the LikeTextBox itself.
					if(kod != null && kod != System.DBNull.Value)
					{
						AspeServer.Interface.ImodulCiselnik icisPartneri = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri();
						DataSet dsPartner = icisPartneri.VratVlastnosti(new string[]{"nazev", "znacka"}, string.Format("kod={0}", kod));
						if(dsPartner != null && dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
						{
							((AspeClient.modulCiselniky.LikeTextBox)con).Text = string.Format("{0}-{1}", dsPartner.Tables[0].Rows[0]["znacka"], dsPartner.Tables[0].Rows[0]["nazev"]);
						}
					}
					break;
				case "textBox4":	//15.12.2004 po zakliknuti PSR na FA SPV se nacetly under fakturace
					((AspeClient.modulCiselniky.ucAutoLookUpTextBox)con).likeTextBox.Text = "";
					// The item row is taken from ds.Tables[2] at the current c1FlexGrid2 row minus
					// one, because the grid's first row is its header. htPKVTyp maps k_typ_pkv to
					// a byte type.
					DataRow dr = najdiRow(ds.Tables[2], c1FlexGrid2.Row-1);
					if(dr != null)
					{	
						// Type 4 resolves the code in the units codebook, type 3 in the partners
						// codebook. Any other or non-byte type leaves the text empty. For types 3
						// and 4, nactiDodavateleDoHT runs before the text lookup.
						if(htPKVTyp[dr["k_typ_pkv"]] is byte)
						{
							if((byte)htPKVTyp[dr["k_typ_pkv"]] == 4)
							{
								if(kod != null && kod != DBNull.Value)
								{
									nactiDodavateleDoHT(kod, (byte) htPKVTyp[dr["k_typ_pkv"]]);
									AspeServer.Interface.ImodulCiselnik icisUtvary = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikUtvary();
									DataSet dsUtvary = icisUtvary.VratVlastnosti(new string[]{"nazev", "znacka"}, string.Format("kod={0}", kod));
									if(dsUtvary != null && dsUtvary.Tables.Count > 0 && dsUtvary.Tables[0].Rows.Count > 0)
									{
										((AspeClient.modulCiselniky.ucAutoLookUpTextBox)con).likeTextBox.Text = string.Format("{0}-{1}", dsUtvary.Tables[0].Rows[0]["znacka"], dsUtvary.Tables[0].Rows[0]["nazev"]);
									}
								}
							}
							else
							{
								if((byte)htPKVTyp[dr["k_typ_pkv"]] == 3)
								{
									if(kod != null && kod != DBNull.Value)
									{
										nactiDodavateleDoHT(kod, (byte) htPKVTyp[dr["k_typ_pkv"]]);
										AspeServer.Interface.ImodulCiselnik icisPartneri = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri();
										DataSet dsPartner = icisPartneri.VratVlastnosti(new string[]{"nazev", "znacka"}, string.Format("kod={0}", kod));
										if(dsPartner != null && dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
										{
											((AspeClient.modulCiselniky.ucAutoLookUpTextBox)con).likeTextBox.Text = string.Format("{0}-{1}", dsPartner.Tables[0].Rows[0]["znacka"], dsPartner.Tables[0].Rows[0]["nazev"]);
										}
									}
								}
							}
						}
						// k_dodavatel is written whenever kod is not null, so a DBNull code clears
						// the column, whatever the item type.
						if(kod != null)
						dr["k_dodavatel"] = kod;
					}
					break;
				case "comboBox2":
					((System.Windows.Forms.ComboBox)con).SelectedIndex = -1;
					// The selected index follows the row order of dsEtapy, so the combo must have
					// been filled from that same table. The first row whose kod matches wins; with
					// no match the selection stays at -1.
					if(kod != null && kod != System.DBNull.Value && dsEtapy != null)
					{
						if(dsEtapy.Tables.Count > 0)
						{
							for(int i=0; i<dsEtapy.Tables[0].Rows.Count;i++)
							{
								if((int)(dsEtapy.Tables[0].Rows[i]["kod"]) == (int)kod)
								{
									((System.Windows.Forms.ComboBox)con).SelectedIndex = i;
									break;
								}
							}
						}
					}
					break;
			}
		}

		#endregion

		#region eventy hlavicky

		[AspeSdilene.Modify ("AB", "1.9.2004", default(AspeSdilene.TypUpravy))]
		private void cb_typ_zadani_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// -1 (no selection) is never written into typ_zadani. tbChanged still runs so enabled
			// states and the linked control refresh.
			if(cb_typ_zadani.SelectedIndex >= 0)
			{
				ds.Tables[0].Rows[0]["typ_zadani"] = cb_typ_zadani.SelectedIndex;
			}
			tbChanged(cb_typ_zadani, null);
		}
		
		#endregion	

		#region eventy tabbedstran

		public void radioButton2_Leave(object sender, System.EventArgs e)
		{
            if (NacitamData)
                return;
            // The change is recorded before the invoice is recalculated as a whole-invoice item.
            tbChanged(sender, null); ;
			PrepocitejFakturu(sender,false,true,false, FaktPolozka.POLOZKAFAKTURA); //6. 10
		}

		public void radioButton2_LeavePrepocetZakladu(object sender, System.EventArgs e,int POlozkaFaktura)
		{
            if (NacitamData)
                return;
            // Recalculation runs first here, honouring the no-rounding checkbox, and the change is
            // recorded afterwards.
            PrepocitejFakturu(sender,false,true,chBNEzaokrouhlovatDPH.Checked,FaktPolozka.POLOZKAFAKTURA);    //5. 7. 2005
			tbChanged(sender,null);
		}

		public override AspeServer.Interface.ImodulRealizace IRealizace
		{
			// Hands the realization module to the base class for its calculations.
			get { return this.modulRealizace; }
		}

        //ASPE-OPTIMALIZACE
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
            if (NacitamData)
                return;
            // The no-rounding flag is copied into vypocetFakturace1 before recalculating, so the
            // calculation panel sees the new state. zmeneno is set directly, skipping tbChanged's
            // enabled check.
            vypocetFakturace1.chBNEzaokrouhlovatDPH.Checked = chBNEzaokrouhlovatDPH.Checked;
            PrepocitejFakturu(sender,false,true, false, FaktPolozka.POLOZKAFAKTURA);
            this.zmeneno=true;
        }

		#endregion


		#region eventy polozky

		

		//tlacitko novy
		private void button5_Click(object sender, System.EventArgs e)
		{
			// Without write permission no row is added and a message is shown instead.
			if(GlobalObj.PravoZapisu)
			{
				if(dtPolozky != null)
				{
					//vymaz dat z rozpisu, kdyz jsme v polozkove
					if(dtPolozky.Rows.Count == 0 && ucRozpis != null)
					{
						try
						{
							// When the first item is added to a saved invoice (kod > 0) that has a
							// breakdown control, the user must confirm deleting the invoice's
							// breakdown rows. Cancel aborts adding the item. Exceptions in this
							// block are caught and ignored, so the item is still added.
							if(ds.Tables[0].Rows[0]["kod"] is int && Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]) > 0)
							{
								if(MessageBox.Show(StringResource.GetString("strSmayaniRoypisu"), StringResource.GetString("strUpoyorneni"),MessageBoxButtons.OKCancel)==DialogResult.Cancel)
								{
									return;
								}
								varianta.ProvedPrikazVracejiciData("delete from f_inv_rozpis where k_faktura = "+ds.Tables[0].Rows[0]["kod"].ToString().Trim());
							}
						}
						catch{}
					}
					//konec vymazu dat z rozpisu
					DataRow dr = dtPolozky.NewRow();
					// New rows get negative temporary keys by post-decrement. Example: if the
					// counter holds -1, the row gets -1 and the counter becomes -2, keeping keys
					// unique among unsaved rows.
					dr["kod"] = POcetPridanychPolozek--;
					dr["k_faktura"] = ds.Tables[0].Rows[0]["kod"];
					dr["cerpano_zaklad1"] = 0;				//5client - odecet
					dr["cerpano_zaklad2"] = 0;				//5client - odecet
					dr["cerpano_zaklad3"] = 0;				//5client - odecet
					dtPolozky.Rows.Add(dr);
					// Item-based entry (typ_zadani 0) marks the item with type 1. A valorization
					// invoice then sets 0, which wins because it runs later.
					if(Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"])==0)	//pouze polozkove kvuli datacomu
					{
                        dr["typ_polozky_fa"] = 1;          /*typ_polozky_fa*/
					}
                    if (ValorizacniFA)
                    {
                        dr["typ_polozky_fa"] = 0;
                    }
					// The grid moves to its last row only when it has more than the header row.
					if (((C1.Win.C1FlexGrid.RowColCollection)this.c1FlexGrid1.Rows).Count >1)
					{//posune se na novy radek
						this.c1FlexGrid1.Row = ((C1.Win.C1FlexGrid.RowColCollection)this.c1FlexGrid1.Rows).Count-1;
					}
					// The VRN controls, the item-name combo and the item hash table are refreshed
					// for the new row before the control is marked changed.
					NastavVRNObject(dr);
					nactiJmenaPolozekDoComboBoxu();
					initHashTablePolozky();
					this.Zmeneno=true;
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
			}
		}

		#endregion
		#endregion
	}
}

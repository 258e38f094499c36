/*
 * Loads the current contract row and its selected variant into the edit controls of this
 * contract-details panel, and decides which panels, checkboxes and fields are visible or editable.
 * ZobrazAktualniData first checks the archive, archive-CS and control database ids stored in the
 * global parameters against the company list and clears any id that is no longer listed. It then
 * re-reads the parameters to set panel visibility. Contract fields come from hlavni._dsUdaje,
 * variant fields from hlavni._dsUdajeVar, and totals from the hlavni.Souhrn row, with the investor
 * or contractor price boxes chosen by the firm's role. The probihaZobrazeniDat flag brackets the
 * whole load, and both change flags on hlavni are cleared at its end; aktualizujPocetZaruky
 * derives the warranty count from the handover and warranty-end dates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1TrueDBGrid;
using Crownwood.Magic.Menus;
using System.Data.OleDb;
using System.Data;
using Enums = AspeSdilene.Enums;
using static System.Windows.Forms.TreeListView;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Udaje : AspeBaseControl
    {
        /// <summary>
        /// Refreshes every field from row 0 of the contract table, the variant table and the
        /// summary table held by hlavni, so each of them must hold at least one row or the indexer
        /// throws. Only the parameter and company lists are fetched here; the contract data must
        /// already be loaded.
        /// </summary>
        public void ZobrazAktualniData()
        {
            // The flag is raised before VycistiForm and lowered only after the last field is
            // filled, so any code that reads it during the clearing and the many programmatic
            // assignments below sees a load in progress rather than a user edit.
            probihaZobrazeniDat = true;
            VycistiForm();
            DataSet dsParam = SdileneObjekty.ModulASPESpravce.VratGParam();
            AspeServer.Interface.ImodulSpravce modulASPESpravce = SdileneObjekty.ModulASPESpravce;
            Boolean existujeP = false;
            Boolean sdiFil = false;

            //Overeni ci bylo zmeneno nastaveni DB 
            DataSet dsV = SdileneObjekty.ModulASPESpravce.VratiFirmy(SdileneObjekty.ModulASPESpravce.idFirmy);

            // Each of the three blocks compares a stored database id with the first column of
            // every company row from VratiFirmy; when no row matches, that reference is removed
            // from g_param on the server. Example: archiv_db 7 with company ids 3 and 5 calls
            // SmazArchivDBVGParam. A null id skips its check, and both casts need int values.
            if (!dsParam.Tables[0].Rows[0]["archiv_db"].Equals(DBNull.Value))
            {
                foreach (DataRow ro in dsV.Tables[0].Rows)
                {
                    if ((int)ro[0] == (int)dsParam.Tables[0].Rows[0]["archiv_db"])//znovuoveri ci existuje
                    {
                        existujeP = true; break;
                    }
                }
                if (!existujeP)//ak ne odstrani a vratic sa naspat
                {
                    SdileneObjekty.ModulASPESpravce.SmazArchivDBVGParam();
                }
            }

            // existujeP is reset between checks so that a match found for one id cannot count for
            // the next one.
            existujeP = false;

            if (!dsParam.Tables[0].Rows[0]["archiv_CS"].Equals(DBNull.Value))
            {
                foreach (DataRow ro in dsV.Tables[0].Rows)
                {
                    if ((int)ro[0] == (int)dsParam.Tables[0].Rows[0]["archiv_CS"])//znovuoveri ci existuje
                    {
                        existujeP = true; break;
                    }
                }
                if (!existujeP)//ak ne odstrani a vratic sa naspat
                {
                    SdileneObjekty.ModulASPESpravce.SmazArchivCSVGParam();
                }
            }

            // After this reset, existujeP ends up true only when kontrolni_db is set and still
            // found among the companies; the control-state block further down depends on that
            // value.
            existujeP = false;

            if (!dsParam.Tables[0].Rows[0]["kontrolni_db"].Equals(DBNull.Value))
            {
                foreach (DataRow ro in dsV.Tables[0].Rows)
                {
                    if ((int)ro[0] == (int)dsParam.Tables[0].Rows[0]["kontrolni_db"])//znovuoveri ci existuje
                    {
                        existujeP = true; break;
                    }
                }
                if (!existujeP)//ak ne odstrani a vratic sa naspat
                {
                    SdileneObjekty.ModulASPESpravce.SmazKontrolniDBVGParam();
                }
            }

            // Re-reads the parameters because the Smaz calls above may have cleared columns, so
            // the visibility rules below see the cleaned values; a control database that was just
            // removed therefore hides the control panel.
            dsParam = SdileneObjekty.ModulASPESpravce.VratGParam();

            // velnevio stays false when the column is null; otherwise it must hold a bool for the
            // cast.
            if (!dsParam.Tables[0].Rows[0]["velnevio"].Equals(DBNull.Value))
                sdiFil = (bool)dsParam.Tables[0].Rows[0]["velnevio"];


            // nastavime dle g_param viditelnost panelu kontroly
            if (!dsParam.Tables[0].Rows[0]["kontrolni_db"].Equals(DBNull.Value) && (SdileneObjekty.ModulASPESpravce.TORLADOR || sdiFil))
            {
                // The control panel shows only when a control database is configured and the firm
                // is TORLADOR or velnevio is set; every other combination hides it.
                aspeExpander1.Visible = true;
            }
            else
            {
                aspeExpander1.Visible = false;
            }

            // nastavime dle g_param viditelnost panelu archivace
            if (!dsParam.Tables[0].Rows[0]["archiv_db"].Equals(DBNull.Value))
            {
                // The archive checkbox depends only on an archive database being configured, with
                // no role check.
                chbArchivovat.Visible = true;
            }
            else
            {
                chbArchivovat.Visible = false;
            }

            //Nastavíme checkbox Ke kontrole viditelný dle toho laký typ firmy máme v online agendě.
            //Zo vz na zhotovitelem má vidět tenhle checkbox výhradně TORLADOR, na archivačních už je k tomu oprávnění.
            if (SdileneObjekty.ModulASPESpravce.TORLADOR && !dsParam.Tables[0].Rows[0]["kontrolni_db"].Equals(DBNull.Value))
            {
                // Unlike the panel above, velnevio alone does not show this checkbox; it needs
                // both TORLADOR and a configured control database.
                chbKeKontrole.Visible = true;
            }
            else
            {
                chbKeKontrole.Visible = false;
            }


            // These calls run before any field is filled from the rows, so values they put into
            // shared controls can still be replaced by the row values assigned below.
            Zaokrouhli();
            zobraz();
            NastavMenu();
            EnablujGBPrav();
            DataRow DRZ;
            DataRow DRV;
            int ID;

            int typ_obdobi_cerpani = 0;
            byte typ_stav;
            object tmp;

            // DRZ is row 0 of r_zakazky and supplies every contract field below; DBNull columns
            // fall back to empty text, today, zero or DBNull depending on the field.
            DRZ = hlavni._dsUdaje.Tables["r_zakazky"].Rows[0];

            if (DRZ["znacka"] != DBNull.Value)
            {
                textBoxZnackaZakazka.Text = ((string)DRZ["znacka"]).ToString().TrimEnd();
            }
            else
            {
                textBoxZnackaZakazka.Text = "";
            }

            // Runs only when kontrolni_db survived the check above and the firm is TORLADOR or
            // velnevio is set. States 1 and 2 both show the sent text, lock the supplier lookup
            // and enable the history button; any other state shows not sent, clears the date and
            // unlocks the supplier. For states 1 and 2 kontrola_datum must be non-null, as
            // Convert.ToDateTime throws on DBNull.
            if (existujeP && (SdileneObjekty.ModulASPESpravce.TORLADOR || sdiFil))
            {

                tmp = DRZ["kontrola_stav"];
                int kontrola_stav = GlobalObj.VratJakoIntIDBnull(tmp);
                // Tag starts at 0 and ends as 1 or 2 only in the matching branch, so it mirrors
                // the shown state for other code that reads it.
                tBStavKontroly.Tag = 0;
                if (kontrola_stav == 1)
                {
                    tBStavKontroly.Text = StringResource.GetString("strOdeslano");
                    c1TBDatumOdeslanikeKontrole.Value = Convert.ToDateTime(DRZ["kontrola_datum"]).Date;
                    tBStavKontroly.Tag = 1;
                    ucAutoLookSR_Dodavatel.ReadOnly = true; //Dodavateľa nemožno editovať keď sa zakazka nachádza na kontrole
                    btnHistorie.Enabled = true;
                }
                else if (kontrola_stav == 2)
                {
                    tBStavKontroly.Text = StringResource.GetString("strOdeslano");
                    tBStavKontroly.Tag = 2;
                    // The date box is made writable only for this one assignment and locked again
                    // right after it.
                    c1TBDatumOdeslanikeKontrole.ReadOnly = false;
                    c1TBDatumOdeslanikeKontrole.Value = Convert.ToDateTime(DRZ["kontrola_datum"]).Date;
                    c1TBDatumOdeslanikeKontrole.ReadOnly = true;
                    ucAutoLookSR_Dodavatel.ReadOnly = true; //Dodavateľa nemožno editovať keď sa zakazka nachádza na kontrole
                    btnHistorie.Enabled = true;
                }
                else
                {
                    tBStavKontroly.Tag = 0;
                    tBStavKontroly.Text = StringResource.GetString("strNeodeslano");
                    c1TBDatumOdeslanikeKontrole.Value = DBNull.Value;
                    c1TBDatumOdeslanikeKontrole.ReadOnly = true;
                    ucAutoLookSR_Dodavatel.ReadOnly = false; //Dodavateľa je možné editovat v tomto režime => zakladanie zakazky
                    btnHistorie.Enabled = false;
                }
            }


            if (DRZ["nazev"] != DBNull.Value)
            {
                textBoxNazevZakazky.Text = ((string)DRZ["nazev"]).ToString().TrimEnd();
            }
            else
            {
                textBoxNazevZakazky.Text = "";
            }

            // When alt_jazyk is true the alternate-language name is shown with a language tag; the
            // tag's code comes from VratDetailyJazyku for k_jazyk, whose first row must hold an
            // int kod. A k_jazyk that is null or not a boxed int falls back to CZ.
            if (DRZ["alt_jazyk"] != DBNull.Value && System.Convert.ToBoolean(DRZ["alt_jazyk"]) == true)
            {
                if (DRZ["k_jazyk"] != DBNull.Value && (DRZ["k_jazyk"] is int))
                {
                    int kod_jazyku = (int)SdileneObjekty.AspeServer.VratDetailyJazyku(System.Convert.ToInt32(DRZ["k_jazyk"])).Tables[0].Rows[0]["kod"];

                    // Codes 1 to 5 map to CZ, SK, EN, GE and FR; any other code shows CZ.
                    switch (kod_jazyku)
                    {
                        case 1:
                            this.lblZnakJaz.Text = "CZ";
                            break;

                        case 2:
                            this.lblZnakJaz.Text = "SK";
                            break;

                        case 3:
                            this.lblZnakJaz.Text = "EN";
                            break;

                        case 4:
                            this.lblZnakJaz.Text = "GE";
                            break;

                        case 5:
                            this.lblZnakJaz.Text = "FR";
                            break;

                        default:
                            this.lblZnakJaz.Text = "CZ";
                            break;
                    }
                }
                else
                {
                    lblZnakJaz.Text = "CZ";
                }                              
                // A null nazev_jazyk gives an empty string through DBNull's ToString, so the box
                // is simply empty rather than throwing.
                textBoxAnglickyNazev.Text =  DRZ["nazev_jazyk"].ToString().TrimEnd();
                this.lblZnakJaz.Visible = true;
                hlavni.udajeZakazka_Udaje1.textBoxAnglickyNazev.Visible = true;
                this.panel16.Visible = true;
            }
            else
            {
                this.lblZnakJaz.Visible = false;
                hlavni.udajeZakazka_Udaje1.textBoxAnglickyNazev.Visible = false;
                this.panel16.Visible = false;
            }

            // A missing warranty end shows today, which means the warranty-end control is never
            // empty when aktualizujPocetZaruky runs below.
            if (DRZ["konec_zaruky"] != DBNull.Value)
                c1dateTimeZarukaDo.Value = (DateTime)DRZ["konec_zaruky"];
            else
                c1dateTimeZarukaDo.Value = DateTime.Today;


            tmp = DRZ["predani"];
            c1dateTimeDatumPredani.Value = tmp;

            // A missing handover date falls back to the completion date stored in the selected
            // variant row.
            if (DRZ["predani"] != DBNull.Value)
                c1dateTimeDatumPredani.Value = (DateTime)DRZ["predani"];
            else
                c1dateTimeDatumPredani.Value = hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"];

            // The stored warranty length is shown as whole-number text, or 0 when null, but
            // aktualizujPocetZaruky overwrites it whenever both dates are present, so the stored
            // value only stays visible when no handover date can be found.
            if (DRZ["doba_zaruky"] != DBNull.Value)
                aspeTextBox1.Text = System.Convert.ToInt32(DRZ["doba_zaruky"]).ToString();
            else
                aspeTextBox1.Text = "0";

            // Must run after both date controls are filled, since it reads their current values.
            aktualizujPocetZaruky();


            // typ_stav read here is assigned again further down before it is used.
            if (DRZ["typ_stav"] != DBNull.Value) {

                typ_stav = (byte)DRZ["typ_stav"];
            }
            // Both type-description texts come from the summary row. They are read-only and may be
            // replaced by the TELDAREL text further down.
            textBoxPopisTypuZakazky.Text = hlavni.Souhrn.Rows[0]["zakazka_typ_stav_text"].ToString();
            textBoxPopisTypuZakazky.ReadOnly = true;

            // The cast needs g_param__pouzit_evid_cis to hold a non-null bool in the summary row.
            bool pouzitEviCis = (bool)hlavni.Souhrn.Rows[0]["g_param__pouzit_evid_cis"];

            // With evidence numbers enabled the field is shown, editable and wired to its
            // TextChanged handler; otherwise it is blanked and hidden together with its label.
            if (pouzitEviCis)
            {
                textBoxEviCisloRenvevo.Text = DRZ["evid_cis"].ToString();
                textBoxEviCisloRenvevo.Visible = true;
                labelEvidCisloDorrivo.Visible = true;
                textBoxEviCisloRenvevo.TabStop = true; //toto je tu kvoli tomu aby sa uzivatel nemohol dostat pomocou tab-u na textbox ked ho nevidi v slovnosti (preto sme to nespravili readonly)
                textBoxEviCisloRenvevo.ReadOnly = false;
                textBoxEviCisloRenvevo.TextChanged += textBoxEviCisloRenvevo_TextChanged;

                // For SELDARO the same field gets a different label and a wider, moved layout.
                if (SdileneObjekty.ModulASPESpravce.SELDARO)
                {
                    labelEvidCisloDorrivo.Size = new System.Drawing.Size(110, 19);
                    labelEvidCisloDorrivo.Location = new System.Drawing.Point(431, 3);
                    labelEvidCisloDorrivo.Text = StringResource.GetString("strOznaceniSKod");
                }
            }
            else
            {
                textBoxEviCisloRenvevo.Text = "";
                textBoxEviCisloRenvevo.Visible = false;
                labelEvidCisloDorrivo.Visible = false;
            }

            // The note is copied as text, or blanked when null, so a value from an earlier load
            // never lingers.
            if (DRZ["poznamka"] != DBNull.Value)
            {
                DDPPoznamka.Text = DRZ["poznamka"].ToString();
            }
            else
            {
                DDPPoznamka.Text = "";
            }

            // ID and ID1 are reused as scratch holders through the business-partner section; -1 is
            // what the Nastav helpers receive when a column is null.
            ID = -1;
            int ID1 = -1;
            // OBCHODNI SLOVNY

            // Zakazka - Investor
            if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.Investor)
            {
                tmp = DRZ["k_dodavatel"];
            }
            else
            {
                tmp = DRZ["k_investor"];
            }
            if (!tmp.Equals(DBNull.Value))
            {
                ID = (int)tmp;
                // KodX takes the numeric id, or DBNull to clear the lookup, in every partner block
                // below.
                ucAutoLookUp_Investor.likeTextBox.KodX = ID;
            }
            else
            {
                ucAutoLookUp_Investor.likeTextBox.KodX = DBNull.Value;
            }

            // provadi
            tmp = DRZ["k_provadi"];
            if (!tmp.Equals(DBNull.Value))
            {
                ID1 = (int)tmp;
                ucAutoLookSR_Dodavatel.likeTextBox.KodX = ID1;
                // The supplier's representative list is filtered to the supplier's unit; example:
                // k_provadi 42 gives the filter "k_utvar = 42". When k_provadi is null the filter
                // is not touched here.
                ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = string.Format("k_utvar = {0}", ID1);
            }
            else
            {
                ucAutoLookSR_Dodavatel.likeTextBox.KodX = DBNull.Value;
            }


            // zastupce zakazky - Investor
            ID = -1;
            ID1 = -1;
            // The representative follows the same role swap as the partner above: Investor firms
            // read k_zast_dod, all other roles read k_zast_inv, and -1 is passed on when the
            // column is null.
            if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.Investor)
            {
                tmp = DRZ["k_zast_dod"];
            }
            else
            {
                tmp = DRZ["k_zast_inv"];
            }
            if (!tmp.Equals(DBNull.Value))
            {
                ID = (int)tmp;
            }

            NastavZastupceInvestora(ID);


            // projektant
            ID = -1;
            // The designer lookup is set directly from k_projektant, with DBNull clearing it.
            tmp = DRZ["k_projektant"];
            if (!tmp.Equals(DBNull.Value))
            {
                ID = (int)tmp;
                ucAutoLookUp_GenProj.likeTextBox.KodX = ID;
            }
            else
            {
                ucAutoLookUp_GenProj.likeTextBox.KodX = DBNull.Value;
            }

            // zastupce projektanta
            ID = -1;
            ID1 = -1;
            // The designer's representative is passed as an id to NastavZastupceProjektant, with
            // -1 for a null column.
            tmp = DRZ["k_zast_projektant"];
            if (!tmp.Equals(DBNull.Value))
            {
                ID = (int)tmp;
            }

            NastavZastupceProjektant(ID);

            // zastupce provadi   
            tmp = DRZ["k_zast_provadi"];
            // The supplier's representative is set after the unit filter above, so both the filter
            // and the chosen id come from the same contract row.
            if (!tmp.Equals(DBNull.Value))
            {
                ID1 = (int)tmp;
                ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = ID1;
            }
            else
            {
                ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = DBNull.Value;
            }


            // Pole pro datum uzaverky a termin čerpání je povoleno pouze pro zakazky s typObdobiCerpani=2
            tmp = DRZ["typ_obdobi_cerpani"];
            if (!tmp.Equals(DBNull.Value))
            {
                // Convert.ToInt16 accepts any numeric column type; a null column leaves 0, which
                // hides the three controls below.
                typ_obdobi_cerpani = Convert.ToInt16(tmp);
            }
            if (typ_obdobi_cerpani == 2)
            {
                //Pole povolime -> viz DataChanged event handler
                checkBoxKontrolovatCasy.Visible = true;
                groupBox2.Visible = true;
                panelLblDatUzaverky.Visible = true;
            }
            else
            {
                checkBoxKontrolovatCasy.Visible = false;
                groupBox2.Visible = false;
                panelLblDatUzaverky.Visible = false;
            }

            // Overime data ulozena v zakazce a pripadne je zaktualizujeme viz. c1dateTimeDatumPredani_ValueChanged
            c1dateTimeDatumPredani_ValueChanged(null, null);

            // Odkaz
            if (DRZ["odkaz_text"] != DBNull.Value && DRZ["odkaz_url"] != DBNull.Value)
            {
                string txt = DRZ["odkaz_text"].ToString();
                string url = DRZ["odkaz_url"].ToString();

                if (!string.IsNullOrWhiteSpace(txt) && !string.IsNullOrWhiteSpace(url))
                {
                    linkLabelOdkaz.Text = txt;
                    linkLabelOdkaz.Links.Clear();
                    linkLabelOdkaz.Links.Add(0, txt.Length, url);
                    // Tag is null for a real link and DBNull for the placeholder, which lets other
                    // code tell the two cases apart.
                    linkLabelOdkaz.Tag = null;
                }
                else
                {
                    linkLabelOdkaz.Links.Clear();
                    linkLabelOdkaz.Text = linkLabelOdkazText;
                    linkLabelOdkaz.ForeColor = Color.DarkGray;
                    linkLabelOdkaz.Tag = DBNull.Value;
                }
            }
            else
            {
                linkLabelOdkaz.Links.Clear();
                linkLabelOdkaz.Text = linkLabelOdkazText;
                linkLabelOdkaz.ForeColor = Color.DarkGray;
                linkLabelOdkaz.Tag = DBNull.Value;
            }


            // VARIANTA


            // nazev

            tmp = null;

            // DRV is row 0 of the variant table, the same row that supplied the handover fallback
            // above.
            DRV = hlavni._dsUdajeVar.Tables[0].Rows[0];            

            // There is no else branch for name and mark, so a null column leaves whatever
            // VycistiForm put in the box.
            if (DRV["znacka"] != DBNull.Value)
            {
                textBoxZnackaVarianta.Text = ((string)DRV["znacka"]).ToString().TrimEnd();
            }

            if (DRV["nazev"] != DBNull.Value)
            {
                textBoxNazevVarianta.Text = ((string)DRV["nazev"]).ToString().TrimEnd();
            }

            // zahajeni
            if (DRV["zahajeni"] != DBNull.Value)
                c1dateTimePickerZahajeniVarianta.Value = (DateTime)DRV["zahajeni"];
            else
                c1dateTimePickerZahajeniVarianta.Value = null;

            // dokonceni
            if (DRV["dokonceni"] != DBNull.Value)
                c1dateTimePickerDokonceniVarianta.Value = (DateTime)DRV["dokonceni"];
            else
                c1dateTimePickerDokonceniVarianta.Value = null;

            // When hmg_data is true, both pickers and their labels are hidden, but the pickers
            // still hold their values, which serve below as fallbacks for the closing dates.
            if (DRV["hmg_data"] != DBNull.Value && System.Convert.ToBoolean(DRV["hmg_data"]) == true)
            {
                labelZahajeni.Visible = false;
                label31.Visible = false;
                c1dateTimePickerZahajeniVarianta.Visible = false;
                c1dateTimePickerDokonceniVarianta.Visible = false;
            }
            else
            {
                labelZahajeni.Visible = true;
                label31.Visible = true;
                c1dateTimePickerZahajeniVarianta.Visible = true;
                c1dateTimePickerDokonceniVarianta.Visible = true;
            }


            // varianta uzaverky
            c1DateEdit_dat_uzaverky.Enabled = true;
            // Both date edits are enabled first, so that a previous load that disabled them cannot
            // leave them locked when the drawing-period type is 2.
            c1DateEdit_termin_cerpani.Enabled = true;

            // The stored closing date is shown one day later; a stored last day of a month appears
            // as the first day of the next month. A null value falls back to the variant start
            // date without the added day.
            if (DRV["dat_uzaverky"] != DBNull.Value)
                c1DateEdit_dat_uzaverky.Value = ((DateTime)DRV["dat_uzaverky"]).AddDays(1);
            else
                c1DateEdit_dat_uzaverky.Value = c1dateTimePickerZahajeniVarianta.Value;

            if (DRV["termin_cerpani"] != DBNull.Value)
                c1DateEdit_termin_cerpani.Value = (DateTime)DRV["termin_cerpani"];
            else
                c1DateEdit_termin_cerpani.Value = c1dateTimePickerZahajeniVarianta.Value;

            // For any drawing-period type other than 2, both dates are forced to the variant start
            // date and locked, whatever the row holds.
            if (typ_obdobi_cerpani != 2)
            {
                if (c1DateEdit_termin_cerpani.Value != c1dateTimePickerZahajeniVarianta.Value)
                    c1DateEdit_termin_cerpani.Value = c1dateTimePickerZahajeniVarianta.Value;

                if (c1DateEdit_dat_uzaverky.Value != c1dateTimePickerZahajeniVarianta.Value)
                    c1DateEdit_dat_uzaverky.Value = c1dateTimePickerZahajeniVarianta.Value;

                c1DateEdit_dat_uzaverky.Enabled = false;
                c1DateEdit_termin_cerpani.Enabled = false;
            }

            // typ_stav becomes 0 for a null column; it is then compared with the enum values
            // below.
            if (DRZ["typ_stav"] != DBNull.Value)
            {
                typ_stav = (byte)DRZ["typ_stav"];
            }
            else
            {
                typ_stav = 0;
            }

            // The cast needs varianta_typ_stav_text to be a non-null string.
            textBoxPopisTypuVar.Text = (string)hlavni.Souhrn.Rows[0]["varianta_typ_stav_text"];

            // For TELDAREL, a contract that is early-handed-over or handed over and marked as such by
            // the variant shows the special text in both description boxes.
            if (modulASPESpravce.TELDAREL) {
                // Both description texts are replaced only for TELDAREL, only in the VPrecasnom or
                // Predany states, and only when the variant's jeNDSVPrecasnom returns true.
                if (typ_stav == (byte)Enums.Zakazky_typ_stav.VPrecasnom || typ_stav == (byte)Enums.Zakazky_typ_stav.Predany)
                {
                    if (hlavni._var.jeNDSVPrecasnom())
                    {
                        textBoxPopisTypuVar.Text = StringResource.GetString("strNDSVPrecasnom");
                        textBoxPopisTypuZakazky.Text = StringResource.GetString("strNDSVPrecasnom");
                    }
                }
            }

            textBoxPopisTypuVar.ReadOnly = true;


            // typ ceny

            _boolBlok = true;

            // Table index 3 of hlavni.dsUdaje is the source list for the price-type combo.
            DataTable dt = hlavni.dsUdaje.Tables[3];

            _boolBlok = true;

            // The block flag is held true while the combo is filled and while its selection is
            // set, and false in between while the catalogue filter changes.
            comboBoxTypCeny.FillCombo(dt);

            _boolBlok = false;

            tmp = DRV["typ_ceny"];
            int typ_ceny;
            if (!tmp.Equals(DBNull.Value))
            {
                // A null price type is treated as 0 and marks the variant as changed.
                typ_ceny = Convert.ToInt32(tmp);
            }
            else
            {
                typ_ceny = 0;
                hlavni.AktivujJeZmenaVar(true);
            }

            // Filtr ciselniku
            ZmenaFiltruCiselnikuMatric((TypCeny_Varianta)typ_ceny);

            // The catalogue filter is applied before the selection is set, and
            // NastavReadOnlyDleTypuCeny runs last with the same price type.
            _boolBlok = true;

            comboBoxTypCeny.SelectedValue = (TypCeny_Varianta)typ_ceny;

            _boolBlok = false;

            // Povolime /zakazeme dle typu ceny
            NastavReadOnlyDleTypuCeny((TypCeny_Varianta)typ_ceny);

            // A null or 0 typ_hgm clears the checkbox and 1 checks it; any other value leaves the
            // checkbox as it was.
            if (DRV["typ_hgm"] == DBNull.Value || Convert.ToInt32(DRV["typ_hgm"]) == 0)
            {
                checkBoxKontrolovatCasy.Checked = false;
            }
            else if (Convert.ToInt32(DRV["typ_hgm"]) == 1)
            {
                checkBoxKontrolovatCasy.Checked = true;
            }

            //Nastavime archiv check boxik
            if (DRV["archivovat"] != DBNull.Value)
            {
                // The archive flag is shown as stored; null reads as unchecked.
                chbArchivovat.Checked = (bool)DRV["archivovat"];
            }
            else
            {
                chbArchivovat.Checked = false;
            }

            //Nastavime checkBoxik Ke kontrole
            if (DRV["ke_kontrole"] != DBNull.Value)
            {
                // The ke_kontrole flag is shown as stored; null reads as unchecked.
                chbKeKontrole.Checked = (bool)DRV["ke_kontrole"];
            }
            else
            {
                chbKeKontrole.Checked = false;
            }


            // Ceny
            // -- Investor --
            if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.Investor)
            {
                // In the investor branch each total comes from the summary row and is used only
                // when it is a boxed decimal; anything else, null included, shows 0.
                if (hlavni.Souhrn.Rows[0]["oc"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc"] is decimal)
                {
                    cBoxAktCena.Value = (decimal)hlavni.Souhrn.Rows[0]["oc"];
                }
                else
                {
                    cBoxAktCena.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["dph"] != DBNull.Value && hlavni.Souhrn.Rows[0]["dph"] is decimal)
                {
                    cBoxDPH.Value = (decimal)hlavni.Souhrn.Rows[0]["dph"];
                }
                else
                {
                    cBoxDPH.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["oc_dph"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc_dph"] is decimal)
                {
                    cBoxCenaSDPH.Value = (decimal)hlavni.Souhrn.Rows[0]["oc_dph"];
                }
                else
                {
                    cBoxCenaSDPH.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["oc_puv"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc_puv"] is decimal)
                {
                    cBoxSOD.Value = (decimal)hlavni.Souhrn.Rows[0]["oc_puv"];
                }
                else
                {
                    cBoxSOD.Value = 0;
                }


                if (hlavni.Souhrn.Rows[0]["cena_cerpano"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_cerpano"] is decimal)
                {
                    cBoxFakt.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_cerpano"];
                }
                else
                {
                    cBoxFakt.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_zbyva"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_zbyva"] is decimal)
                {
                    cBoxZbyvFakt.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_zbyva"];
                }
                else
                {
                    cBoxZbyvFakt.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_zbv"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_zbv"] is decimal)
                {
                    cBoxZBV.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_zbv"];
                }
                else
                {
                    cBoxZBV.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_cerpano_procento"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_cerpano_procento"] is decimal)
                {
                    cBoxFaktProc.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_cerpano_procento"];
                }
                else
                {
                    cBoxFaktProc.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_zbv_procento"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_zbv_procento"] is decimal)
                {
                    cBoxZBVProc.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_zbv_procento"];
                }
                else
                {
                    cBoxZBVProc.Value = 0;
                }

                if (DRV["cena_odpady"] != DBNull.Value && DRV["cena_odpady"] is decimal)
                {
                    cBoxOdpadyBezDPH.Value = (decimal)DRV["cena_odpady"];
                }
                else
                {
                    cBoxOdpadyBezDPH.Value = 0;
                }

                // The price without waste is the current price minus the waste cost; example: 1000
                // minus 150 shows 850. Both boxes were filled just above, so the casts see
                // decimals.
                cBoxCenaSOdpadyBezDPH.Value = (decimal)cBoxAktCena.Value - (decimal)cBoxOdpadyBezDPH.Value;
            }
            // -- Dodavatel --
            else if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.Zhotovitel || RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.Cyvofen)
            {
                // The contractor branch covers Zhotovitel and Cyvofen; any other firm type fills
                // no price box at all.
                if (hlavni.Souhrn.Rows[0]["oc"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc"] is decimal)
                {
                    c1TextBoxOC.Value = (decimal)hlavni.Souhrn.Rows[0]["oc"];
                }
                else
                {
                    c1TextBoxOC.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["dph"] != DBNull.Value && hlavni.Souhrn.Rows[0]["dph"] is decimal)
                {
                    c1TextBoxDPH.Value = (decimal)hlavni.Souhrn.Rows[0]["dph"];
                }
                else
                {
                    c1TextBoxDPH.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["oc_dph"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc_dph"] is decimal)
                {
                    c1TextBoxCenaSDPH.Value = (decimal)hlavni.Souhrn.Rows[0]["oc_dph"];
                }
                else
                {
                    c1TextBoxCenaSDPH.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_cerpano"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_cerpano"] is decimal)
                {
                    c1TextBoxCerpano_KC.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_cerpano"];
                }
                else
                {
                    c1TextBoxCerpano_KC.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_zbyva"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_zbyva"] is decimal)
                {
                    c1TextBoxZbyva_KC.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_zbyva"];
                }
                else
                {
                    c1TextBoxZbyva_KC.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["nc"] != DBNull.Value && hlavni.Souhrn.Rows[0]["nc"] is decimal)
                {
                    c1TextBoxNC.Value = (decimal)hlavni.Souhrn.Rows[0]["nc"];
                }
                else
                {
                    c1TextBoxNC.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_marze"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_marze"] is decimal)
                {
                    c1TextBoxMarze.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_marze"];
                }
                else
                {
                    c1TextBoxMarze.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_vl_vykony"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_vl_vykony"] is decimal)
                {
                    c1TextBoxVlVykony.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_vl_vykony"];
                }
                else
                {
                    c1TextBoxVlVykony.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_subdodavky"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_subdodavky"] is decimal)
                {
                    c1TextBoxSubd.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_subdodavky"];
                }
                else
                {
                    c1TextBoxSubd.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_provedeno"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_provedeno"] is decimal)
                {
                    c1TextBoxProvedeno.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_provedeno"];
                }
                else
                {
                    c1TextBoxProvedeno.Value = 0;
                }

                if (hlavni.Souhrn.Rows[0]["cena_zbyva_provest"] != DBNull.Value && hlavni.Souhrn.Rows[0]["cena_zbyva_provest"] is decimal)
                {
                    c1TextBoxZbyvaProv.Value = (decimal)hlavni.Souhrn.Rows[0]["cena_zbyva_provest"];
                }
                else
                {
                    c1TextBoxZbyvaProv.Value = 0;
                }

                if (DRV["cena_odpady"] != DBNull.Value && DRV["cena_odpady"] is decimal)
                {
                    c1ExTextBoxOdpadyBezDPH.Value = (decimal)DRV["cena_odpady"];
                }
                else
                {
                    c1ExTextBoxOdpadyBezDPH.Value = 0;
                }

                // Same derivation as for investors, on the contractor boxes; example: OC 1000
                // minus waste 150 shows 850.
                c1TextBoxCenaSOdpadyBezDPH.Value = (decimal)c1TextBoxOC.Value - (decimal)c1ExTextBoxOdpadyBezDPH.Value;

                #region Komentář - fakturace procento
                // The percentages are inserted as raw objects into the resource format strings, so
                // a null column gives empty text there instead of 0.
                label27.Text = string.Format(StringResource.GetString("strFaktProc"), hlavni.Souhrn.Rows[0]["cena_fakturovano_procento"]);
                label46.Text = string.Format(StringResource.GetString("strProvProc"), hlavni.Souhrn.Rows[0]["cena_provedeno_procento"]);
                #endregion Komentář - fakturace procento 
            }

            // Clearing the load flag and then both change flags last means the assignments above
            // leave neither the contract nor the variant marked as changed.
            probihaZobrazeniDat = false;
            hlavni.AktivujJeZmena(false);
            hlavni.AktivujJeZmenaVar(false);
        }

        private void aktualizujPocetZaruky()
        {
            // The count is recalculated only when both the handover date and the warranty end hold
            // real values; otherwise the text box keeps whatever it had.
            if (c1dateTimeDatumPredani.Value != DBNull.Value && c1dateTimeDatumPredani.Value != null && c1dateTimeZarukaDo.Value != DBNull.Value && c1dateTimeZarukaDo.Value != null)
            {
                // The warranty count is the difference of the two values
                // GlobalObj.VratDatumJakoIntRokMesic returns for the warranty end and the handover
                // date.
                int pocetZaruky = GlobalObj.VratDatumJakoIntRokMesic((DateTime)c1dateTimeZarukaDo.Value) - GlobalObj.VratDatumJakoIntRokMesic((DateTime)c1dateTimeDatumPredani.Value);

                // This replaces the doba_zaruky text written during the load, so the shown count
                // always follows the two dates when both are present.
                aspeTextBox1.Text = pocetZaruky.ToString();
            }
        }
    }
}

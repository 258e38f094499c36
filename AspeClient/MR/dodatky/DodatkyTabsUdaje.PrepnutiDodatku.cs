/*
 * Loads one dodatek into this details tab and sets which of its controls are shown, editable or
 * locked. _UdajePrepni detaches bindings and suspends layout. It resolves the requested code: -1
 * means the grid's current code, and any code below -1 only writes the current worker's name into
 * the existing data. For a code of 0 or more it fills the shared fields data, ceny, iDodatek,
 * dsRealizace, nazevDod and kodStavuDod from the server. It then rebinds and relabels the tab by
 * the variant's settings, and locks controls by the dodatek's approval state and the user's roles.
 */
#region using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Rozpocet;
using AspeClient.Tools;

using AspeServer.Interface;

using AspeSdilene.Enums;

using QuareNia.Tools;

#endregion

#region Hlavní třída

namespace AspeClient.MR.dodatky
{
    /// <summary>
    /// Tabs - uzivatelske udaje
    /// </summary>
    public partial class DodatkyTabsUdaje : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
		/// Prepnuti stranky
		/// </summary>
		public void _UdajePrepni(Int32 kodDodatku)
		{
			// Layout stays suspended while dozens of control properties change; the empty-grid
			// return and the normal end both call ResumeLayout(false). Bindings are detached
			// before data is replaced and are reattached by ZapniDataBinding once data holds the
			// chosen record.
			SuspendLayout();
			VypniDataBinding();

			ZapniKomponenty();

			// isnull maps a missing cerp_zapocitatelne to 0, so zap is false by default; when it
			// is true, chBZaverecneZBV is hidden for a loaded dodatek.
			Boolean zap = Convert.ToBoolean(((IRstrom)aktualniVAr).VratVlastnost("isnull(cerp_zapocitatelne,0)"));

            // A negative code has no record, so the state-change and approval-history buttons
            // start disabled; they are enabled again when a real code of 0 or more is resolved.
            kodDodatek = kodDodatku;
            if (kodDodatek < 0)
            {
                bZmenaStavuD.Enabled = false;
                this.butHistorieSchval.Enabled = false;
            }
            else
            {
                bZmenaStavuD.Enabled = true;
                this.butHistorieSchval.Enabled = true;

            }
            IVarianta varianta = AktualniV.Varianta.IVar;

            // The state is set from the KodVety of the variant reached through AktualniV, while
            // most other variant reads in this method go through aktualniVAr.
            this.NastavStav(((IRstrom)varianta).KodVety);

            if (SdileneObjekty.ModulASPESpravce.TELDAREL)
            {

                chbCerpanoZRezervy.Visible = true;
            }
            else
            {

                chbCerpanoZRezervy.Visible = false;
            }

            if (pouzivatJRBU)
            {
                groupBox1.Visible = true;
            }
            else
            {
                groupBox1.Visible = false;
            }

            if (pouzivatZmenyStavby)
            {
                panelZmeny.Visible = true;
            }
            else
            {
                panelZmeny.Visible = false;
            }
            // panel17 stays visible when either construction changes are used or panel20 is
            // already visible, so hiding panelZmeny alone does not hide it.
            panel17.Visible = pouzivatZmenyStavby || panel20.Visible;

            // The realisation grid is hidden up front and shown again only after a dodatek with
            // code 0 or more has loaded its rows.
            c1FGRMS_Realizace.Visible = false;

            // Codes of -1 and above take the loading path. A code such as -2 skips it and only
            // stamps the worker name, which needs data to already hold a table with a first row.
            if (kodDodatek >= -1)
            {

                // uzavrena var. je pro editaci zcela uzavrena
                if (aktualniVAr.TypStav == Zakazky_VAR_typ_stav.Uzavřena)
                {
                    // A variant in the Uzavřena state makes every field read-only and disables the
                    // editors. Later steps still change some of them, for example the description
                    // fields and panel7 are reopened for any code of 0 or more.
                    textBoxZnacka.ReadOnly = aspeDescriptionDDP1.ReadOnly =
                        textBoxNazev.ReadOnly = aspeDescriptionDDP2.ReadOnly =
                        textJazyk.ReadOnly = tbDodavatel.ReadOnly =
                        aEPopisSkupZBV.ReadOnly =
                        tbZhotovitelPriloha7.ReadOnly =
						tbDozor.ReadOnly =
                        ucAutoLookUp_Vypracoval.ReadOnly = tbInzenyr.ReadOnly =
                        tbYamestnanecTorlador.ReadOnly = tbProjektant.ReadOnly =
                        tbSpravce.ReadOnly = tbZampar12.ReadOnly =
                        tbSupervize.ReadOnly = aTBFunkceZamest.ReadOnly = true;

                    textBoxZnacka.Enabled = textBoxNazev.Enabled = textJazyk.Enabled = textBoxPopis.Enabled = checkBoxUzavren.Enabled =
                    ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled = dateTimePickerDatumVypracovani.Enabled =
                    groupBox1.Enabled = dtPDatumSChvaleni.Enabled = btSmazatSchvaleni.Enabled = comboBoxTyp.Enabled = 
                    cBPopisSkupZBV.Enabled = chbCerpanoZRezervy.Enabled = false;

                }
                else
                {
                    // Any other variant state starts with everything editable; the approval-state
                    // and role checks further down can lock it again.
                    textBoxZnacka.ReadOnly = aspeDescriptionDDP1.ReadOnly =
                        textBoxNazev.ReadOnly = aspeDescriptionDDP2.ReadOnly =
                        textJazyk.ReadOnly = tbDodavatel.ReadOnly =
                        aEPopisSkupZBV.ReadOnly =
                        tbZhotovitelPriloha7.ReadOnly =
                        tbDozor.ReadOnly =
                        ucAutoLookUp_Vypracoval.ReadOnly = tbInzenyr.ReadOnly =
                        tbYamestnanecTorlador.ReadOnly = tbProjektant.ReadOnly =
                        tbSpravce.ReadOnly = tbZampar12.ReadOnly = tbSupervize.ReadOnly
                        = aTBFunkceZamest.ReadOnly = false;
                    textBoxZnacka.Enabled = textBoxNazev.Enabled = textJazyk.Enabled = textBoxPopis.Enabled = checkBoxUzavren.Enabled =
                    ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled = dateTimePickerDatumVypracovani.Enabled =
                    groupBox1.Enabled = dtPDatumSChvaleni.Enabled = btSmazatSchvaleni.Enabled = comboBoxTyp.Enabled =
                    cBPopisSkupZBV.Enabled = chbCerpanoZRezervy.Enabled = true;

                }
				
                // With no rows in the grid there is nothing to show: controls are cleared and
                // disabled, data is reset to null, and the method returns early. Layout is
                // resumed, but binding is not switched back on in this path.
                if (gridPrazdny)
                {
                    bZmenaStavuD.Enabled = false;
                    this.butHistorieSchval.Enabled = false;

					VycistiKomponenty();
					VypniKomponenty();
					
					data = null;
					ResumeLayout(false);
					return;
				}
				
				// -1 asks for whatever dodatek the grid has selected; if gridKodDodatku is itself
				// negative, nothing is loaded but binding and labelling still run.
				if (kodDodatek == -1)
				{
					kodDodatek = gridKodDodatku;
				}					

				if (kodDodatek >= 0)
				{
                    bZmenaStavuD.Enabled = true;
                    this.butHistorieSchval.Enabled = true;

                    // iDodatek stays open for later calls in this method (sums, counts, currency,
                    // realisation list) and for other members that read the field.
                    iDodatek = iModulRozpocet.OtevriDodatek(kodDodatek);

                    // ISNULL expressions keep their plain column name through the alias, so
                    // bindings see cerpani_rezervy and zaverecne_zbv as 0 rather than null.
                    data = iDodatek.VratVlastnosti("kod", 
						"znacka", 
						"nazev", 
						"nazev_jazyk", 
						"popis", 
						"vypracoval",
                        "dat_vyprac", "typ_dodatku", "uzavren", "razitko",
                        "schvaleno", "zduvodneni", "popis_zmen", 
						"za_dodavatele",
						"za_projektanta", "za_dozor", "za_spravce",
						"za_zamestnance_torlador", "za_inzenyra", "za_supervizi",
                        "za_zamestnance_12",
						"k_dodatek_jrbu", "k_zmena_stavby",
                        "ISNULL(cerpani_rezervy, 0) as cerpani_rezervy",
                        "za_inzenyra_funkce",
                        "SZ_zhotovitel","SZ_dozor","SZ_spravce","SZ_zastupce","SZ_pravnik","SZ_odpovedna_osoba","SZ_vedouci","SZ_reditel","SZ_namestek",
                        "typ_SZ_typologie", "SZ_predbezny_souhlas", "SZ_datum_predbezny_souhlas",
                        "SZ_iniciator_zmeny",
                        "isnull(zaverecne_zbv,0) as zaverecne_zbv",
                        "zhotovitel_priloha_7"
                        );

					ceny = iDodatek.VratSoucetCenDodatku();

                    if (zap)
                    {
                        chBZaverecneZBV.Visible = false;

                    }
                    else
                    {
                        chBZaverecneZBV.Visible = true;
                    }


                    DataSet zadanoStavDod;
                    // The state is read from the first row only. With a null stav, no
                    // datum_neschvaleno gives kodStavuDod 0 and a set date gives 3; stav true
                    // gives 2 with the approval date; stav false gives 1. With no rows,
                    // kodStavuDod and the state texts keep their previous values.
                    if (this.povolZobrDod)
                    {
                        zadanoStavDod = this.modulRealizace.VratDataStavDod(kodDodatek);
                        if (zadanoStavDod.Tables[0].Rows.Count > 0)
                        {
                            // nazevDod is built as the trimmed znacka, a dash and the trimmed
                            // nazev, for example "A1" and "Zdivo" become "A1 - Zdivo".
                            this.nazevDod = zadanoStavDod.Tables[0].Rows[0]["znacka"].ToString().TrimStart().TrimEnd() + " - " + zadanoStavDod.Tables[0].Rows[0]["nazev"].ToString().TrimEnd().TrimStart();

                            if (zadanoStavDod.Tables[0].Rows[0]["stav"] == DBNull.Value)
                            {
                                if (zadanoStavDod.Tables[0].Rows[0]["datum_neschvaleno"] == DBNull.Value)
                                {
                                    this.kodStavuDod = 0;
                                    this.tbStavD.Text = StringResource.GetString("strRozpracovanoZP");
                                    this.tbStavDatumD.Text = "";
                                }
                                else
                                {
                                    this.kodStavuDod = 3;
                                    this.tbStavD.Text = StringResource.GetString("strNeschvalenoZP");
                                    this.tbStavDatumD.Text = "";
                                }
                            }
                            else if ((bool)zadanoStavDod.Tables[0].Rows[0]["stav"] == true)
                            {
                                this.kodStavuDod = 2;
                                this.tbStavD.Text = StringResource.GetString("strSchvalenoZP");
                                // If schvaleno is not a DateTime (for example DBNull), the current
                                // moment is shown instead. Day and month are written without zero
                                // padding, separated by dots.
                                DateTime datumSchvZP = DateTime.Now;
                                if (zadanoStavDod.Tables[0].Rows[0]["schvaleno"] is DateTime)
                                {
                                    datumSchvZP = (DateTime)zadanoStavDod.Tables[0].Rows[0]["schvaleno"];
                                }

                                this.tbStavDatumD.Text = datumSchvZP.Day.ToString() + "." + datumSchvZP.Month.ToString() + "." + datumSchvZP.Year.ToString();
                            }
                            else
                            {
                                this.kodStavuDod = 1;
                                this.tbStavD.Text = StringResource.GetString("strKeSchvaleniZP");
                                this.tbStavDatumD.Text = "";
                            }
                        }
                    }

					// Table 0 holds the positive and negative sums, and a non-decimal value (such
					// as DBNull) shows as 0. Table 1 holds the counts of changed and created
					// items, which are unboxed straight to Int32 and so must be int values.
					DataSet dsMenePraceVicePracePoctyPolozek = iDodatek.VratMenePraceVicePracePoctyPolozek();

					if (dsMenePraceVicePracePoctyPolozek.Tables[0].Rows[0]["kladne"] is decimal)
						c1ExTextBox1.Value = (decimal)dsMenePraceVicePracePoctyPolozek.Tables[0].Rows[0]["kladne"];
					else
						c1ExTextBox1.Value = 0;
					if (dsMenePraceVicePracePoctyPolozek.Tables[0].Rows[0]["zaporne"] is decimal)
						c1ExTextBox2.Value = (decimal)dsMenePraceVicePracePoctyPolozek.Tables[0].Rows[0]["zaporne"];
					else
						c1ExTextBox2.Value = 0;
					
					c1ExTextBox3.Value = (Int32)dsMenePraceVicePracePoctyPolozek.Tables[1].Rows[0]["zmenene"];
					c1ExTextBox4.Value = (Int32)dsMenePraceVicePracePoctyPolozek.Tables[1].Rows[0]["vytvorene"];
					                    					
                    // The currency label comes from the variant key, not from the dodatek.
                    this.labelMena.Text = iDodatek.VratMenu(((IRstrom)aktualniVAr).KodVety);

                    // typ_fidic is read with isnull, so a missing value counts as 0 and gives the
                    // Správce stavby label; only the value 2 picks the other text.
                    if (Convert.ToInt32(((IRstrom)varianta).VratVlastnost("isnull(typ_fidic,0) as typ_fidic")) == 2)
                        this.lSpravce.Text = "Pověřená osoba";
                    else
                        this.lSpravce.Text = "Správce stavby";
                    dsRealizace = iDodatek.VratSeznamRealizaceNaDodatku();

                    // The grid binds directly to the first table of the realisation list held in
                    // dsRealizace, and its column layout is then loaded by configuration name.
                    this.c1FGRMS_Realizace.DataSource = dsRealizace.Tables[0];
                    DataSet config = SdileneObjekty.ModulASPESpravce.VratGParam();
                    // A null velnevio flag counts as false and selects the default grid layout.
                    if (config.Tables[0].Rows[0]["velnevio"] != DBNull.Value && (Boolean)config.Tables[0].Rows[0]["velnevio"])
                    {
                        nactiKonfiguraci(this.c1FGRMS_Realizace, "Rozpocet-RealizaceDodatekVELNEVIO");
                    }
                    else
                    {
                        nactiKonfiguraci(this.c1FGRMS_Realizace, "Rozpocet-RealizaceDodatek");
                    }
                    this.c1FGRMS_Realizace.Visible = true;
                }
			}
			else
			{
				data.Tables[0].Rows[0]["vypracoval"] = ucAutoLookUp_Vypracoval.likeTextBox.Text = SdileneObjekty.ModulASPESpravce.JmenoAktualnihoPracovnika;
			}

			// Bindings are reattached only after data holds the new record, or after the worker
			// name has been written into the old one.
			ZapniDataBinding();
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                labelTyp.Text = StringResource.GetString("strTypZBV");
            }
            else
            {
                labelTyp.Text = StringResource.GetString("strTypDv");
            }


            // Only a real boolean true turns on the SZ labels; null, DBNull or false fall to the
            // standard set.
            object typ = ((IRstrom)this.aktualniVAr).VratVlastnost("SZ_pouzivat_skupiny_dod");
            if (typ is bool && (bool)typ)
            {
                this.dropDownPanel4.HeaderText = StringResource.GetString("strDodTabsUdajeZodpovedneOsobySZ");
                this.lDodavatel.Text = StringResource.GetString("strDodTabsUdajeZhotovitel");
                this.lProjektant.Text = StringResource.GetString("strDodTabsUdajeAutorskyDozor");
                this.lDoZor.Text = StringResource.GetString("strDodTabsUdajeTDS");
                this.lSpravce.Text = StringResource.GetString("strDodTabsUdajeZastupceKonzultanta");
                this.lSupervize.Text = StringResource.GetString("strDodTabsUdajePravnik");
                this.LzamTORLADOR.Text = StringResource.GetString("strDodTabsUdajeOdpovednaOsoba");
                this.lZamZBV.Text = StringResource.GetString("strDodTabsUdajeVedouci");
                this.cbFunkceZamest.Text = StringResource.GetString("strDodTabsUdajeReditel");
                this.LZam12.Text = StringResource.GetString("strDodTabsUdajeNamestekGR");

                //predbezny souhlas a iniciator zmeny
                this.lPredbeznySouhlas.Visible = true;
                this.atbPredbeznySouhlas.Visible = true;
                this.lIniciatorZmeny.Visible = true;
                this.atbIniciatorZmeny.Visible = true;
                this.lDatumPredbeznehoSouhlasu.Visible = true;
                this.dtpPredbeznySouhlas.Visible = true;

                this.lbZhotovitelP7.Visible = false;
                this.tbZhotovitelPriloha7.Visible = false;

                // Both branches give the panel the same size, so the panel keeps its size
                // whichever set of fields is shown.
                this.dropDownPanel4.Size = new Size(804, 197);
            }
            else
            {
                this.dropDownPanel4.HeaderText = StringResource.GetString("strDodTabsUdajeZodpovedneOsoby");
                this.lDodavatel.Text = StringResource.GetString("strDodTabsUdajeDodavatel");
                this.lProjektant.Text = StringResource.GetString("strDodTabsUdajeProjektant");
                this.lDoZor.Text = StringResource.GetString("strDodTabsUdajeStavebniDozor");
                this.lSpravce.Text = StringResource.GetString("strDodTabsUdajeSpravceStavby");
                this.lSupervize.Text = StringResource.GetString("strDodTabsUdajeSupervize");
                this.LzamTORLADOR.Text = StringResource.GetString("strDodTabsUdajeZamCenoveProjednani");
                this.lZamZBV.Text = StringResource.GetString("strDodTabsUdajeZamVyjadreniKZBV");
                this.cbFunkceZamest.Text = StringResource.GetString("strDodTabsUdajeFunkceZam");
                if (SdileneObjekty.ModulASPESpravce.TORLADOR)
                    this.LZam12.Text = StringResource.GetString("strZAmPAr12");
                else
                    this.LZam12.Text = StringResource.GetString("strOpravZam");

                this.lbZhotovitelP7.Visible = true;
                // With SZ off, the Příloha 7 label and box are moved to the place of the hidden
                // preliminary-consent controls, so they fill that slot instead of leaving a gap.
                this.lbZhotovitelP7.Location = this.lPredbeznySouhlas.Location;
                this.tbZhotovitelPriloha7.Location = this.atbPredbeznySouhlas.Location;
                this.tbZhotovitelPriloha7.Visible = true;

                //predbezny souhlas a iniciator zmeny
                this.lPredbeznySouhlas.Visible = false;
                this.atbPredbeznySouhlas.Visible = false;
                this.lIniciatorZmeny.Visible = false;
                this.atbIniciatorZmeny.Visible = false;
                this.lDatumPredbeznehoSouhlasu.Visible = false;
                this.dtpPredbeznySouhlas.Visible = false;

                this.dropDownPanel4.Size = new Size( 804, 197);
            }

            // This runs before the state locks, which set btnSchvaleniPolozekSProzCenou.Enabled to
            // false in every locked case and so can override what it decides.
            enableBtnSchvaleniPolozekSProzCenou();

            if (kodDodatek >= 0)
            {
                // For any real dodatek these three descriptions and panel7 are opened again here,
                // even after the closed-variant lock; only the state checks below can close them
                // again.
                this.aEPopisSkupZBV.ReadOnly = this.aspeDescriptionDDP2.ReadOnly = this.aspeDescriptionDDP1.ReadOnly = false;

                panel7.Enabled = cBPopisSkupZBV.Enabled = true;

                if (this.povolZobrDod)
                {
                    // The state is queried again here rather than reusing the earlier result; with
                    // no rows no lock is applied and maPravoSmazatDod keeps its previous value.
                    DataSet zadanoStavDod = this.modulRealizace.VratDataStavDod(kodDodatek);
                    if (zadanoStavDod.Tables[0].Rows.Count > 0)
                    {
                        if (zadanoStavDod.Tables[0].Rows[0]["stav"] == DBNull.Value)
                        {
                            if (zadanoStavDod.Tables[0].Rows[0]["datum_neschvaleno"] == DBNull.Value)
                            {
                                // An unapproved dodatek (null stav) stays editable only for users
                                // whose role contains ZAK_DOD_NESCHV_edit in the current rezim
                                // setting; without it the editors are locked.
                                if (!((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                                {
                                    this.textBoxZnacka.Enabled = this.textBoxNazev.Enabled = this.textJazyk.Enabled = this.textBoxPopis.Enabled = this.comboBoxTyp.Enabled =
                                        this.checkBoxUzavren.Enabled = this.groupBox1.Enabled = dateTimePickerDatumVypracovani.Enabled = dtPDatumSChvaleni.Enabled = btSmazatSchvaleni.Enabled = btnSchvaleniPolozekSProzCenou.Enabled =
                                        panel7.Enabled = ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled = chbCerpanoZRezervy.Enabled
                                        = cBPopisSkupZBV.Enabled = false;

                                    this.textBoxNazev.ReadOnly = this.textJazyk.ReadOnly = this.textBoxZnacka.ReadOnly =  true;
                                    this.ucAutoLookUp_Vypracoval.ReadOnly = true;

                                    this.aEPopisSkupZBV.ReadOnly = this.aspeDescriptionDDP2.ReadOnly = this.aspeDescriptionDDP1.ReadOnly = true;

                                    c1TextBox1.Enabled = c1TextBox2.Enabled 
                                        = c1TextBox3.Enabled  = false;
                                   
                                    // The state-change and history buttons stay enabled after
                                    // locking, so the approval state can still be changed while
                                    // the data cannot.
                                    bZmenaStavuD.Enabled = true;
                                    this.butHistorieSchval.Enabled = true;
                                }
                            }
                            else
                            {
                                // A dodatek with a rejection date gets exactly the same lock and
                                // the same role check as one in progress.
                                if (!((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                                {
                                    this.textBoxZnacka.Enabled = this.textBoxNazev.Enabled = this.textJazyk.Enabled = this.textBoxPopis.Enabled = this.comboBoxTyp.Enabled =
                                        this.checkBoxUzavren.Enabled = this.groupBox1.Enabled = dateTimePickerDatumVypracovani.Enabled = dtPDatumSChvaleni.Enabled = btSmazatSchvaleni.Enabled = btnSchvaleniPolozekSProzCenou.Enabled =
                                        panel7.Enabled = ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled = chbCerpanoZRezervy.Enabled
                                        = cBPopisSkupZBV.Enabled = false;

                                    this.ucAutoLookUp_Vypracoval.ReadOnly = true;

                                    this.textBoxNazev.ReadOnly = this.textJazyk.ReadOnly = this.textBoxZnacka.ReadOnly = true;

                                    this.aEPopisSkupZBV.ReadOnly = this.aspeDescriptionDDP2.ReadOnly = this.aspeDescriptionDDP1.ReadOnly = true;

                                    c1TextBox1.Enabled = c1TextBox2.Enabled
                                        = c1TextBox3.Enabled = false;
                                   
                                    bZmenaStavuD.Enabled = true;
                                    this.butHistorieSchval.Enabled = true;
                                }
                            }
                            // Delete permission for any null-stav dodatek follows
                            // ZAK_DOD_NESCHV_del; the flag is set both ways, so it never keeps a
                            // value from an earlier dodatek.
                            if (!((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_del", SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                this.maPravoSmazatDod = false;
                            }
                            else
                            {
                                this.maPravoSmazatDod = true;
                            }
                        }
                        else if ((bool)zadanoStavDod.Tables[0].Rows[0]["stav"] == true)
                        {
                            // Approved dodatky use their own pair of roles, ZAK_DOD_SCHVAL_edit
                            // and ZAK_DOD_SCHVAL_del, for editing and deleting.
                            if (!((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                this.textBoxZnacka.Enabled = this.textBoxNazev.Enabled = this.textJazyk.Enabled = this.textBoxPopis.Enabled = this.comboBoxTyp.Enabled =
                                    this.checkBoxUzavren.Enabled = this.groupBox1.Enabled = dateTimePickerDatumVypracovani.Enabled = dtPDatumSChvaleni.Enabled = btSmazatSchvaleni.Enabled = btnSchvaleniPolozekSProzCenou.Enabled =
                                    panel7.Enabled = ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled = chbCerpanoZRezervy.Enabled
                                    = cBPopisSkupZBV.Enabled = false;

                                this.textBoxZnacka.ReadOnly = this.textBoxNazev.ReadOnly = this.textJazyk.ReadOnly = true;
                                this.ucAutoLookUp_Vypracoval.ReadOnly = true;

                                this.aEPopisSkupZBV.ReadOnly = this.aspeDescriptionDDP2.ReadOnly = this.aspeDescriptionDDP1.ReadOnly = true;

                                c1TextBox1.Enabled = c1TextBox2.Enabled
                                    = c1TextBox3.Enabled = false;
                                
                                bZmenaStavuD.Enabled = true;
                                this.butHistorieSchval.Enabled = true;

                            }
                            if (!((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_del", SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                this.maPravoSmazatDod = false;
                            }
                            else
                            {
                                this.maPravoSmazatDod = true;
                            }
                        }
                        else
                        {
                            // stav false (submitted for approval) is locked for every user
                            // regardless of role, and deletion is always denied.
                            this.textBoxZnacka.Enabled = this.textBoxNazev.Enabled = this.textJazyk.Enabled = this.textBoxPopis.Enabled = this.comboBoxTyp.Enabled =
                                    this.checkBoxUzavren.Enabled = this.groupBox1.Enabled = dateTimePickerDatumVypracovani.Enabled = dtPDatumSChvaleni.Enabled = btSmazatSchvaleni.Enabled = btnSchvaleniPolozekSProzCenou.Enabled =
                                    panel7.Enabled = ucAutoLookUp_Vypracoval.likeTextBox.Enabled = ucAutoLookUp_Vypracoval.buttonVyber.Enabled = chbCerpanoZRezervy.Enabled
                                    = cBPopisSkupZBV.Enabled = false;

                            this.textBoxZnacka.ReadOnly = this.textBoxNazev.ReadOnly = this.textJazyk.ReadOnly = true;
                            this.ucAutoLookUp_Vypracoval.ReadOnly = true;

                            this.aEPopisSkupZBV.ReadOnly = this.aspeDescriptionDDP2.ReadOnly = this.aspeDescriptionDDP1.ReadOnly = true;

                            c1TextBox1.Enabled = c1TextBox2.Enabled
                                    = c1TextBox3.Enabled = false;
                            
                            bZmenaStavuD.Enabled = true;
                            this.butHistorieSchval.Enabled = true;
                            this.maPravoSmazatDod = false;
                        }
                    }
                }
            }
            
            // Outside JeToSingl mode the closed checkbox follows pravoUzavreniDod, overriding
            // every earlier setting of it; in JeToSingl mode the earlier setting stands.
            if (!SdileneObjekty.ModulASPESpravce.JeToSingl)
            {
                if (pravoUzavreniDod)
                {
                    checkBoxUzavren.Enabled = true;
                }
                else
                {
                    checkBoxUzavren.Enabled = false;
                }
            }

            // A null or DBNull setting leaves Sledovat_Stav_Sodatku with the value it already had
            // from an earlier call or its initial value.
            object nastaveniSledovaniStavuDod = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("sledovat_stav_dodatku");
            if (nastaveniSledovaniStavuDod != DBNull.Value && nastaveniSledovaniStavuDod != null)
            {
                this.Sledovat_Stav_Sodatku = Convert.ToBoolean(nastaveniSledovaniStavuDod);
            }

            // When the variant tracks dodatek state, the approval date picker is disabled whatever
            // the earlier steps decided.
            if (this.Sledovat_Stav_Sodatku)
            {
                this.dtPDatumSChvaleni.Enabled = false;
            }

            this.initAltJazyk();

            // Passing false resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
		}



    }
}
    #endregion

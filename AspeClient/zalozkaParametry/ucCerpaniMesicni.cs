/*
 * Collects the print parameters for a family of thirteen related report types that belong to one
 * tree node, and hands them to the host as a one-row DataTable. The constructor builds the
 * controls and stores the node, datasets and feature flags. MyInit then tags the report-type radio
 * buttons, fills the month list, reads settings from the nearest variant node and restores the
 * saved date. Choosing a report type runs radioButton_AktivovanVyberSestavy, which first disables
 * every type-dependent option and then re-enables those the chosen report uses, rebuilding heading
 * captions, the client list and the report-number label along the way. Smaller handlers keep pairs
 * of options mutually exclusive, and DejParametry reads the final control state through
 * NaplnTabulku.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;
using AspeSdilene;
using System.Collections.Generic;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.zalozkaParametry
{
	/// <summary>
	/// Implements IParametrySestavy. The host obtains the parameters through DejParametry,
	/// PovolTisk and TextChyby, and GetOptionalTab supplies a second page made of panels from this
	/// control.
	/// </summary>
	[Modify("XY","20.12.2004",TypUpravy.Up, Popis="pridani dalsich sestav")]
	public class ucCerpaniMesicni : UserControl, SdileneCtrls.IParametrySestavy
	{
		/// <summary>
		/// Holds the thirteen report-type radio buttons. Their CheckedChanged events all go to
		/// radioButton_AktivovanVyberSestavy.
		/// </summary>
		private SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
		private SdileneCtrls.Expander.AspePanel asPanelNadpisKRL61;
		private SdileneCtrls.Expander.AspePanel asPanelNadpisSoupisu61;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbZPProvPr;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbZPPredani;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbKLVolit;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61KL;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61Soupis;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61SoupisV;
		private SdileneCtrls.TextBoxs.AspeTextBox tbNZKl;
		private SdileneCtrls.Expander.AspePanel asPanelDvojJazyk61;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61J;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61AC;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61CA;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton7;
		private SdileneCtrls.TextBoxs.AspeTextBox tb61SoupisV;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDateTime;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox6;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox7;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox8;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox9;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox10;
		/// <summary>
		/// Year input, typed as Int16 by the designer. MyInit sets it to the current year and
		/// NaplnTabulku sends it as Rok.
		/// </summary>
		private SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox11;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox12;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton8;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton18;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton19;
		private SdileneCtrls.Expander.AspePanel asPanelTriditPolPod61;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61PodleZN;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbZPPodlePor;
		private SdileneCtrls.Expander.AspePanel asPanelZhotVZahl;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbZST;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61ZK;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb61ZZ;
		private SdileneCtrls.Expander.AspePanel asPanelZhotNaZP;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton26;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton27;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton28;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton29;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox13;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton22;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton30;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBZadrzne;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox14;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBSlovKrList;
		/// <summary>
		/// Month list with twelve entries in calendar order, so SelectedIndex plus one is the month
		/// number.
		/// </summary>
		private System.Windows.Forms.ComboBox c1Combo1;
		private System.ComponentModel.Container components = null;
		private SdileneCtrls.TextBoxs.AspeCheckBox cbChangeOBJEKTY;
		/// <summary>
		/// Client filter list rebuilt by cBOX_Objednatel. NaplnTabulku translates its index to a
		/// row of one of the two client datasets.
		/// </summary>
		private ComboBox cbObjednatel;
		/// <summary>
		/// The tree node the report is printed for. MyInit climbs from it to the enclosing variant.
		/// </summary>
		private AspeServer.Interface.IPrvek prvek;
		/// <summary>
		/// Client rows with znacka, nazev and kod columns, listed for report types 1 and 2.
		/// </summary>
		private DataSet DS_ZP_investori;
        private SdileneCtrls.TextBoxs.AspeCheckBox cb_stredisko_MTS;
		private SdileneCtrls.TextBoxs.AspeCheckBox cb_NapoctyZPvObdobi;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBnetiskOsobyPartenruVHLAV;
		/// <summary>
		/// True when the node is a protocol processor. The period inputs and the bulk option are
		/// then locked off.
		/// </summary>
		private bool x_akt_pozice_je_ZP = false;
		private Label cislo_sestavy;
		/// <summary>
		/// Number of the last selected report type, read from that radio button's Tag.
		/// </summary>
		private int x_cislo_sestavy;
        private SdileneCtrls.TextBoxs.AspeCheckBox cb_SortByZnackaZP;
		private SdileneCtrls.TextBoxs.AspeRadioButton radioButton31;
		/// <summary>
		/// When true, report 3 cannot be chosen and is replaced by report 4.
		/// </summary>
		private bool VyssiAgregace = false;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBZPkFA;
		private SdileneCtrls.TextBoxs.AspeCheckBox chbVzhledOMI;
		private SdileneCtrls.TextBoxs.AspeCheckBox chB_TiskKontrolCislo;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskProvedeno;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskObdobi;
		private SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatum;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBDatumPodpisu;
		private SdileneCtrls.TextBoxs.AspeDateTimePicker dtpPodpisu;
		private SdileneCtrls.TextBoxs.AspeCheckBox chbNestrankovatPoSD;
		private System.Diagnostics.EventLog eventLog1;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskJNC;
		/// <summary>
		/// Countable filter with three entries. NaplnTabulku maps indexes 0, 1 and 2 to -1, 1 and
		/// 0.
		/// </summary>
		private ComboBox cBZapocitatelny;
		/// <summary>
		/// Client rows listed for report types 5 and 13, with the same columns as DS_ZP_investori.
		/// </summary>
		private DataSet DS_ZP_investoriHPM;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskZnDodatku;
		/// <summary>
		/// Whether the countable filter is offered. It is also sent as rozlisovat_zapocitatelne.
		/// </summary>
		private bool rozlisovatZapocit = false;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBFinancovaniCEF;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBPodlePorCisla;
		/// <summary>
		/// typ_firmy read from g_param of the variant. It stays -1 until MyInit runs.
		/// </summary>
		private int typ_varianty = -1;
		/// <summary>
		/// Created in InitializeComponent, which replaces the null initializer.
		/// </summary>
		private SdileneCtrls.TextBoxs.AspeCheckBox chBDortevio = null;
		private SdileneCtrls.TextBoxs.AspeCheckBox chbDortevioRekapitulace = null;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBAltJazyk;
		/// <summary>
		/// Whether amendments are drawn. It shows chBTiskZnDodatku and gates the tiskDodatku field.
		/// </summary>
		private bool cerpat_dodatky = false;
		private bool alt_jazyk;
		/// <summary>
		/// Read from g_param in MyInit. It only chooses the caption of chBTiskZnDodatku.
		/// </summary>
		private bool VELNEVIO = false;
		/// <summary>
		/// Set in MyInit from the variant's financovani_cef value. It gates the FinancovaniCEF
		/// field for report 5.
		/// </summary>
		private bool FinancovanoCEF = false;

		/// <summary>
		/// Builds the panel for node prvek. The datasets supply the client lists: x_DS_ZP_investori
		/// for types 1 and 2, and xDSHMPVzdyInv for types 5 and 13.
		/// </summary>
		public ucCerpaniMesicni(AspeServer.Interface.IPrvek prvek,DataSet x_DS_ZP_investori, bool _VyssiAgregace, DataSet xDSHMPVzdyInv, bool _rozlisovatZapocit, bool cerpani_dodatku, bool altJazyk)
		{
			// Must run first, because every later line reads or writes the designer's controls.
			InitializeComponent();
			VyssiAgregace = _VyssiAgregace;
			this.prvek = prvek;
			alt_jazyk = altJazyk;
			rozlisovatZapocit = _rozlisovatZapocit;
			// The countable combo is hidden outright when the node does not distinguish countable
			// items.
			cBZapocitatelny.Visible = _rozlisovatZapocit;
			DS_ZP_investori = x_DS_ZP_investori;
			cerpat_dodatky = cerpani_dodatku;
			DS_ZP_investoriHPM = xDSHMPVzdyInv;
			// Protocol-processor positions lock the period and signature date to the protocol.
			if(prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZPRACOVATEL_PROTOKOLU)
				this.x_akt_pozice_je_ZP = true;
			// Runs before MyInit has chosen a report type or forced checkBox11 on. The report-type
			// handler rebuilds the list afterwards for the active type.
			cBOX_Objednatel();
			// The designer host has no live node, so data access and initial state are skipped
			// there.
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				MyInit();
				// Called directly to bring checkBox11 and the period inputs into the state
				// required for this position.
				checkBox11_CheckedChanged(null,null);

				if (this.x_akt_pozice_je_ZP)
				{
					// The signature date comes from the protocol's issue date.
					dtpPodpisu.Value = System.Convert.ToDateTime(((AspeServer.Interface.IZjistovaciProtokol)this.prvek).VratVlastnost("vystaveni"));
					// Locked to the protocol's date. chBDatumPodpisu_CheckedChanged is the handler
					// that turns the picker on when its option is checked.
					dtpPodpisu.Enabled = false;
				}
				else
				{
					// Any other position starts from today's date, also disabled until the
					// signature-date option is checked.
					dtpPodpisu.Value = DateTime.Now.Date;
					dtpPodpisu.Enabled = false;
				}
			
				chBTiskZnDodatku.Visible = cerpani_dodatku;

				// With the Dortevio module, the option is shown only while report 1 is selected.
				// When it is checked, the options Dortevio excludes are disabled, as
				// chBDortevio_CheckedChanged also does.
				if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
				{
					if(this.radioButton1.Checked)
					{
						chBDortevio.Visible = true;
						if(chBDortevio.Checked)
						{
							cb_NapoctyZPvObdobi.Enabled = chBTiskObdobi.Enabled = chbVzhledOMI.Enabled = checkBox13.Enabled = chBZadrzne.Enabled = chBSlovKrList.Enabled = asPanelDvojJazyk61.Enabled = false;
						}
						chbDortevioRekapitulace.Enabled = (chBDortevio.Checked && radioButton1.Checked);
					}
					else
					{
						chBDortevio.Visible = chbDortevioRekapitulace.Visible = false;
					}
				}
				else
				{
					// Without the module, both Dortevio boxes are cleared, hidden and disabled, so
					// every later test of their Checked state sees them unchecked.
					chBDortevio.Enabled = true;
					chBDortevio.Checked = false;
					chBDortevio.Visible = false;
					chBDortevio.Enabled = false;

					chbDortevioRekapitulace.Enabled = true;
					chbDortevioRekapitulace.Checked = false;
					chbDortevioRekapitulace.Visible = false;
					chbDortevioRekapitulace.Enabled = false;
				}
			}
			// Reports 1 and 3 never offer a signature date.
			dtpPodpisu.Enabled = chBDatumPodpisu.Enabled = (radioButton1.Checked || radioButton3.Checked) ? false : true;

			// JNC printing and the executed-quantity option belong to report 2 only.
			chBTiskJNC.Enabled = chBTiskProvedeno.Enabled = radioButton2.Checked;

			// The ordering-by-number option is shown for report 5 only, as case 5 of the
			// report-type handler also does.
			chBPodlePorCisla.Visible = radioButton5.Checked;

			// The alternate language applies only to types 1 to 3 and never together with
			// Dortevio. NaplnTabulku repeats the same condition.
			chBAltJazyk.Visible = (alt_jazyk && (radioButton1.Checked || radioButton2.Checked || radioButton3.Checked) && !chBDortevio.Checked);
		}

		/// <summary>
		/// Returns a Volitelne tab that carries the heading, language, sorting and supplier panels
		/// and two check boxes at fixed coordinates, and repositions that tab's own combo and
		/// label.
		/// </summary>
		public Control GetOptionalTab()
		{
			ZalozkaVolitelne.Volitelne volit = new AspeClient.ZalozkaVolitelne.Volitelne();
			volit.pridejControl(this.asPanelNadpisSoupisu61,new Point(16,135));
			volit.pridejControl(this.asPanelNadpisKRL61,new Point(16,16));
			volit.pridejControl(this.asPanelZhotVZahl,new Point(16,254));
			volit.comboBox1.Location = new Point(433,270);
			volit.label1.Location = new Point(433,253);
			volit.pridejControl(this.asPanelDvojJazyk61,new Point(433,135));
			volit.pridejControl(this.asPanelTriditPolPod61,new Point(433,16));
			volit.pridejControl(this.asPanelZhotNaZP,new Point(226,254));
            volit.pridejControl(this.checkBoxDateTime, new Point(445, 304));
			volit.pridejControl(this.chBAltJazyk, new Point(445,327));
			return volit;
		}

		/// <summary>
		/// Exposes the node passed to the constructor.
		/// </summary>
		public AspeServer.Interface.IPrvek VratPrvek
		{
			get{return prvek;}
		}

		#region Metody mymi vytvořené		
		/// <summary>
		/// Sets the initial state: report type tags, month list, current period, node-dependent
		/// flags and stored settings.
		/// </summary>
		private void MyInit()
		{
			// checkBox5 starts disabled. Among the report types, only 6, 8, 9, 10 and 11 enable
			// it.
			checkBox5.Enabled = false;
			// The Tags must be ints from 1 to 13 before any report radio fires, because the
			// handler unboxes Tag with an int cast. The empty-string Tag the designer gives
			// radioButton3 is replaced here. radioButton18 to radioButton31 carry 9 to 13.
			radioButton1.Tag = 1;
			radioButton2.Tag = 2;
			radioButton3.Tag = 3;
			radioButton4.Tag = 4;
			radioButton5.Tag = 5;
			radioButton6.Tag = 6;
			radioButton7.Tag = 7;
			radioButton8.Tag = 8;
			radioButton18.Tag = 9;
			radioButton19.Tag = 10;
			radioButton22.Tag = 11;
			radioButton30.Tag = 12;
			radioButton31.Tag = 13;
			// Twelve months in calendar order. The index arithmetic in MyInit and NaplnTabulku
			// depends on this order.
			c1Combo1.Items.Clear();
			c1Combo1.Items.Add(StringResource.GetString("strLeden"));
			c1Combo1.Items.Add(StringResource.GetString("strUnor"));
			c1Combo1.Items.Add(StringResource.GetString("strBrezen"));
			c1Combo1.Items.Add(StringResource.GetString("strDuben"));
			c1Combo1.Items.Add(StringResource.GetString("strKveten"));
			c1Combo1.Items.Add(StringResource.GetString("strCerven"));
			c1Combo1.Items.Add(StringResource.GetString("strCervenec"));
			c1Combo1.Items.Add(StringResource.GetString("strSrpen"));
			c1Combo1.Items.Add(StringResource.GetString("strZari"));
			c1Combo1.Items.Add(StringResource.GetString("strRijen"));
			c1Combo1.Items.Add(StringResource.GetString("strListopad"));
			c1Combo1.Items.Add(StringResource.GetString("strProsinec"));
			DataTable dt = new DataTable();
			dt.Columns.Add("mesic",typeof(string));
			DataRow row2 = dt.NewRow();
			row2["mesic"] = StringResource.GetString("strLeden");
			dt.Rows.Add(row2);
			row2 = dt.NewRow();
			row2["mesic"] = StringResource.GetString("strUnor");
			dt.Rows.Add(row2);
			// Overwritten a few lines below by the current month.
			c1Combo1.SelectedIndex = 0;

			DateTime t = DateTime.Today;
			c1TextBox1.Value = t.Year;
			// The handler is detached while today's date is set. Otherwise dtpDatum_ValueChanged
			// would store today under DatumMesCerpani and overwrite the saved date read at the end
			// of this method.
			this.dtpDatum.ValueChanged -= new System.EventHandler(this.dtpDatum_ValueChanged);
			dtpDatum.Value = t;
			this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
			// The period date stays disabled until checkBox1 is checked.
			dtpDatum.Enabled = false;
			// Month index is zero-based. For example, September gives index 8, and NaplnTabulku
			// sends it back as 9.
			c1Combo1.SelectedIndex = t.Month - 1;
			// On a protocol-processor position, the bulk option, month list, recapitulation and
			// sort-by-mark options are locked. Elsewhere they start enabled.
			if(this.prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZPRACOVATEL_PROTOKOLU)
			{
				checkBox11.Enabled = false;
				c1Combo1.Enabled = false;
                this.chbDortevioRekapitulace.Enabled = false;
				cb_SortByZnackaZP.Enabled = false;
			}
			else
			{
				checkBox11.Enabled = true;
				c1Combo1.Enabled = true;
                this.chbDortevioRekapitulace.Enabled = true;
				cb_SortByZnackaZP.Enabled = true;
			}

			cBZapocitatelny.Enabled = checkBox11.Checked && radioButton1.Checked;
			// Index 0 is the "all" entry, which NaplnTabulku sends as -1.
			cBZapocitatelny.SelectedIndex = 0;
			// radioButton1 is already checked by the designer, so radioButton_AktivovanVyberSestavy
			// is called directly. It needs the Tags set above.
			radioButton1.Checked = true;
			radioButton_AktivovanVyberSestavy(radioButton1, EventArgs.Empty);
			// Defaults are single language, the first predefined cover heading, and a schedule
			// heading that follows the cover sheet. Setting them fires the caption handlers
			// whenever the state actually changes.
			rb61J.Checked = true;
			rbZPProvPr.Checked = true;
			rb61KL.Checked = true;

			checkBox10.Enabled = false;
			checkBox12.Enabled = true;
			
			checkBox7.Checked = true;
			// The partner-in-header option starts hidden. Only report 2 shows it.
			chBnetiskOsobyPartenruVHLAV.Visible = false;
			chbNestrankovatPoSD.Enabled = false;

			AspeServer.Interface.IPrvek x_prvek = this.prvek;

			// Climbs to the nearest variant node. This assumes one exists above prvek.
			while(x_prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
			{
				// Each step moves to Parent, and the loop ends at the first VARIANTA node.
				x_prvek = x_prvek.Parent;
			}
			// Reads typ_firmy from the first g_param row. NaplnTabulku uses it to set
			// rezim_kompatibility_old.
			typ_varianty = System.Convert.ToInt32(((AspeServer.Interface.IVarianta)x_prvek).VratVlastnostiZTabulky("g_param",new string[] {"typ_firmy"},"typ_firmy>-1").Tables[0].Rows[0]["typ_firmy"]);

			// A NULL VELNEVIO is read as false.
			VELNEVIO = System.Convert.ToBoolean(((AspeServer.Interface.IVarianta)x_prvek).VratVlastnostiZTabulky("g_param",new string[] {"isnull(VELNEVIO,0) as VELNEVIO"},"kod>0").Tables[0].Rows[0]["VELNEVIO"]);
			if (VELNEVIO)
				this.chBTiskZnDodatku.Text = "Tisknout číslo ZBV";
			else
				this.chBTiskZnDodatku.Text = "Tisknout značku ZBV";

			// checkBox14 is visible only with the GARROLIX module. The report cases test
			// checkBox14.Visible to know whether the module is present.
			if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX)
			{
				checkBox14.Enabled = true;
				checkBox14.Visible = true;
				if(this.radioButton1.Checked)
				{
					this.checkBox14.Enabled = true;
				}
				else
					this.checkBox14.Enabled = false;
			}
			else
			{
				checkBox14.Enabled = true;
				checkBox14.Visible = false;
			}

			// Higher aggregation never allows report 3.
			if(this.VyssiAgregace)
			{
				if(this.radioButton3.Checked)
				{
					this.radioButton4.Checked = true;
				}
				this.radioButton3.Enabled = false;
			}
			else
			{
				this.radioButton3.Enabled = true;
			}

			// For types 1 to 3, the two period options start enabled and cleared, and the report
			// number is recomputed from them.
			if(this.radioButton1.Checked || this.radioButton2.Checked || this.radioButton3.Checked)
			{
				this.cb_NapoctyZPvObdobi.Enabled = true;
				this.cb_NapoctyZPvObdobi.Checked = false;

				this.chBTiskObdobi.Enabled = true;
				this.chBTiskObdobi.Checked = false;

				// For report 2 under GARROLIX, the signature-date option follows checkBox3, as
				// checkBox3_CheckedChanged does.
				if(this.radioButton2.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX)
				{
					if(this.checkBox3.Checked)
						this.chBDatumPodpisu.Enabled = true;
					else
						this.chBDatumPodpisu.Enabled = false;
				}
				this.Zobrazeni_cisla_Sestavy(null);
			}

			// Report 5 allows period calculations but not period printing, and it enables the
			// no-page-break option.
			if(radioButton5.Checked)
			{
				this.cb_NapoctyZPvObdobi.Enabled = true;
				this.cb_NapoctyZPvObdobi.Checked = false;

				this.chBTiskObdobi.Enabled = false;
				this.chBTiskObdobi.Checked = false;

				this.chBDatumPodpisu.Enabled = false;

				this.chbNestrankovatPoSD.Enabled = true;

				this.Zobrazeni_cisla_Sestavy(null);
			}

			if(this.radioButton30.Checked)
			{
				this.chBDatumPodpisu.Enabled = true;
			}

			chBFinancovaniCEF.Enabled = true;

			object zapocit = ((AspeServer.Interface.IRstrom)x_prvek).VratVlastnost("financovani_cef");
			
			// The CEF option is shown only when the node returns a bool true. Any other value
			// hides it and leaves FinancovanoCEF false.
			this.FinancovanoCEF = chBFinancovaniCEF.Visible = zapocit is bool ? System.Convert.ToBoolean(zapocit) : false;
			// The CEF option is usable only with report 5. Case 5 of the report-type handler
			// enables it again.
			chBFinancovaniCEF.Enabled = this.radioButton5.Checked;

			// A saved date overrides today. Any other value stored there is ignored.
			object test = AspeClient.Tools.Konfigurace.VratKonfiguraci("DatumMesCerpani",false);
			if (test is DateTime)
				dtpDatum.Value = System.Convert.ToDateTime(test);

			// A restored ordering-by-number choice locks the no-page-break option, matching
			// chBPodlePorCisla_CheckedChanged.
			if (chBPodlePorCisla.Enabled && chBPodlePorCisla.Checked)
				chbNestrankovatPoSD.Enabled = false;
		}
		#endregion Metody mymi vytvořené

		/// <summary>
		/// Releases the designer's component container when disposing, then defers to the base
		/// control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCerpaniMesicni));
			this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton31 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton30 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton22 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton19 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton18 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelNadpisKRL61 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.tbNZKl = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.rbKLVolit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbZPPredani = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbZPProvPr = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelNadpisSoupisu61 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb61Soupis = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.tb61SoupisV = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.rb61SoupisV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb61KL = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelDvojJazyk61 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb61CA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb61AC = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb61J = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBoxDateTime = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox8 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox9 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox10 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.checkBox11 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox12 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelTriditPolPod61 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbZPPodlePor = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb61PodleZN = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbZST = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb61ZK = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb61ZZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelZhotNaZP = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton26 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton27 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton28 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton29 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.checkBox13 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBZadrzne = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox14 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBSlovKrList = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.c1Combo1 = new System.Windows.Forms.ComboBox();
			this.cbChangeOBJEKTY = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbObjednatel = new System.Windows.Forms.ComboBox();
			this.cb_stredisko_MTS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cb_NapoctyZPvObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBnetiskOsobyPartenruVHLAV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.cb_SortByZnackaZP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBZPkFA = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chbVzhledOMI = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chB_TiskKontrolCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBTiskProvedeno = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBTiskObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.dtpDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.chBDatumPodpisu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.dtpPodpisu = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.chbNestrankovatPoSD = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.eventLog1 = new System.Diagnostics.EventLog();
			this.chBTiskJNC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cBZapocitatelny = new System.Windows.Forms.ComboBox();
			this.chBTiskZnDodatku = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBFinancovaniCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBPodlePorCisla = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBDortevio = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chbDortevioRekapitulace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBAltJazyk = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelTypSestavy.SuspendLayout();
			this.asPanelNadpisKRL61.SuspendLayout();
			this.asPanelNadpisSoupisu61.SuspendLayout();
			this.asPanelDvojJazyk61.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
			this.asPanelTriditPolPod61.SuspendLayout();
			this.asPanelZhotVZahl.SuspendLayout();
			this.asPanelZhotNaZP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpPodpisu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
			this.SuspendLayout();
			// 
			// asPanelTypSestavy
			// 
			this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
			this.asPanelTypSestavy.Controls.Add(this.radioButton31);
			this.asPanelTypSestavy.Controls.Add(this.radioButton30);
			this.asPanelTypSestavy.Controls.Add(this.radioButton22);
			this.asPanelTypSestavy.Controls.Add(this.radioButton19);
			this.asPanelTypSestavy.Controls.Add(this.radioButton18);
			this.asPanelTypSestavy.Controls.Add(this.radioButton8);
			this.asPanelTypSestavy.Controls.Add(this.radioButton7);
			this.asPanelTypSestavy.Controls.Add(this.radioButton6);
			this.asPanelTypSestavy.Controls.Add(this.radioButton5);
			this.asPanelTypSestavy.Controls.Add(this.radioButton4);
			this.asPanelTypSestavy.Controls.Add(this.radioButton3);
			this.asPanelTypSestavy.Controls.Add(this.radioButton2);
			this.asPanelTypSestavy.Controls.Add(this.radioButton1);
			resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
			this.asPanelTypSestavy.HeaderHeight = 24;
			this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelTypSestavy.Name = "asPanelTypSestavy";
			// 
			// radioButton31
			// 
			resources.ApplyResources(this.radioButton31, "radioButton31");
			this.radioButton31.Name = "radioButton31";
			this.radioButton31.UseVisualStyleBackColor = true;
			this.radioButton31.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton30
			// 
			resources.ApplyResources(this.radioButton30, "radioButton30");
			this.radioButton30.Name = "radioButton30";
			this.radioButton30.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton22
			// 
			resources.ApplyResources(this.radioButton22, "radioButton22");
			this.radioButton22.Name = "radioButton22";
			this.radioButton22.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton19
			// 
			resources.ApplyResources(this.radioButton19, "radioButton19");
			this.radioButton19.Name = "radioButton19";
			this.radioButton19.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton18
			// 
			resources.ApplyResources(this.radioButton18, "radioButton18");
			this.radioButton18.Name = "radioButton18";
			this.radioButton18.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton8
			// 
			resources.ApplyResources(this.radioButton8, "radioButton8");
			this.radioButton8.Name = "radioButton8";
			this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton7
			// 
			resources.ApplyResources(this.radioButton7, "radioButton7");
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton6
			// 
			resources.ApplyResources(this.radioButton6, "radioButton6");
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton5
			// 
			resources.ApplyResources(this.radioButton5, "radioButton5");
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton4
			// 
			resources.ApplyResources(this.radioButton4, "radioButton4");
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton3
			// 
			resources.ApplyResources(this.radioButton3, "radioButton3");
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Tag = "";
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_AktivovanVyberSestavy);
			// 
			// asPanelNadpisKRL61
			// 
			this.asPanelNadpisKRL61.BackColor = System.Drawing.Color.White;
			this.asPanelNadpisKRL61.Controls.Add(this.tbNZKl);
			this.asPanelNadpisKRL61.Controls.Add(this.rbKLVolit);
			this.asPanelNadpisKRL61.Controls.Add(this.rbZPPredani);
			this.asPanelNadpisKRL61.Controls.Add(this.rbZPProvPr);
			resources.ApplyResources(this.asPanelNadpisKRL61, "asPanelNadpisKRL61");
			this.asPanelNadpisKRL61.HeaderHeight = 24;
			this.asPanelNadpisKRL61.HomeLocation = new System.Drawing.Point(946, 324);
			this.asPanelNadpisKRL61.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelNadpisKRL61.Name = "asPanelNadpisKRL61";
			// 
			// tbNZKl
			// 
			this.tbNZKl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tbNZKl.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tbNZKl.CharacterCasing = CharacterCasing.Normal;
			this.tbNZKl.EmptyORFull = true;
			resources.ApplyResources(this.tbNZKl, "tbNZKl");
			this.tbNZKl.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbNZKl.MaxLength = 32767;
			this.tbNZKl.Multiline = false;
			this.tbNZKl.Name = "tbNZKl";
			this.tbNZKl.PasswordChar = '\0';
			this.tbNZKl.PovinnePole = false;
			this.tbNZKl.ReadOnly = false;
			this.tbNZKl.SelectionStart = 0;
			this.tbNZKl.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbNZKl.TextBoxColor = System.Drawing.SystemColors.Window;
			this.tbNZKl.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// rbKLVolit
			// 
			resources.ApplyResources(this.rbKLVolit, "rbKLVolit");
			this.rbKLVolit.Name = "rbKLVolit";
			this.rbKLVolit.CheckedChanged += new System.EventHandler(this.radioButton11_CheckedChanged);
			// 
			// rbZPPredani
			// 
			resources.ApplyResources(this.rbZPPredani, "rbZPPredani");
			this.rbZPPredani.Name = "rbZPPredani";
			this.rbZPPredani.CheckedChanged += new System.EventHandler(this.radioButton10_CheckedChanged);
			// 
			// rbZPProvPr
			// 
			resources.ApplyResources(this.rbZPProvPr, "rbZPProvPr");
			this.rbZPProvPr.Checked = true;
			this.rbZPProvPr.Name = "rbZPProvPr";
			this.rbZPProvPr.TabStop = true;
			this.rbZPProvPr.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
			// 
			// asPanelNadpisSoupisu61
			// 
			this.asPanelNadpisSoupisu61.BackColor = System.Drawing.Color.White;
			this.asPanelNadpisSoupisu61.Controls.Add(this.rb61Soupis);
			this.asPanelNadpisSoupisu61.Controls.Add(this.tb61SoupisV);
			this.asPanelNadpisSoupisu61.Controls.Add(this.rb61SoupisV);
			this.asPanelNadpisSoupisu61.Controls.Add(this.rb61KL);
			resources.ApplyResources(this.asPanelNadpisSoupisu61, "asPanelNadpisSoupisu61");
			this.asPanelNadpisSoupisu61.HeaderHeight = 24;
			this.asPanelNadpisSoupisu61.HomeLocation = new System.Drawing.Point(958, 193);
			this.asPanelNadpisSoupisu61.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelNadpisSoupisu61.Name = "asPanelNadpisSoupisu61";
			// 
			// rb61Soupis
			// 
			resources.ApplyResources(this.rb61Soupis, "rb61Soupis");
			this.rb61Soupis.Name = "rb61Soupis";
			this.rb61Soupis.CheckedChanged += new System.EventHandler(this.radioButton13_CheckedChanged);
			// 
			// tb61SoupisV
			// 
			this.tb61SoupisV.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tb61SoupisV.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tb61SoupisV.CharacterCasing = CharacterCasing.Normal;
			this.tb61SoupisV.EmptyORFull = true;
			resources.ApplyResources(this.tb61SoupisV, "tb61SoupisV");
			this.tb61SoupisV.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tb61SoupisV.MaxLength = 32767;
			this.tb61SoupisV.Multiline = false;
			this.tb61SoupisV.Name = "tb61SoupisV";
			this.tb61SoupisV.PasswordChar = '\0';
			this.tb61SoupisV.PovinnePole = false;
			this.tb61SoupisV.ReadOnly = false;
			this.tb61SoupisV.SelectionStart = 0;
			this.tb61SoupisV.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tb61SoupisV.TextBoxColor = System.Drawing.SystemColors.Window;
			// 
			// rb61SoupisV
			// 
			resources.ApplyResources(this.rb61SoupisV, "rb61SoupisV");
			this.rb61SoupisV.Name = "rb61SoupisV";
			this.rb61SoupisV.CheckedChanged += new System.EventHandler(this.radioButton14_CheckedChanged);
			// 
			// rb61KL
			// 
			resources.ApplyResources(this.rb61KL, "rb61KL");
			this.rb61KL.Checked = true;
			this.rb61KL.Name = "rb61KL";
			this.rb61KL.TabStop = true;
			this.rb61KL.CheckedChanged += new System.EventHandler(this.radioButton12_CheckedChanged);
			// 
			// asPanelDvojJazyk61
			// 
			this.asPanelDvojJazyk61.BackColor = System.Drawing.Color.White;
			this.asPanelDvojJazyk61.Controls.Add(this.rb61CA);
			this.asPanelDvojJazyk61.Controls.Add(this.rb61AC);
			this.asPanelDvojJazyk61.Controls.Add(this.rb61J);
			resources.ApplyResources(this.asPanelDvojJazyk61, "asPanelDvojJazyk61");
			this.asPanelDvojJazyk61.HeaderHeight = 24;
			this.asPanelDvojJazyk61.HomeLocation = new System.Drawing.Point(745, 213);
			this.asPanelDvojJazyk61.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelDvojJazyk61.Name = "asPanelDvojJazyk61";
			// 
			// rb61CA
			// 
			resources.ApplyResources(this.rb61CA, "rb61CA");
			this.rb61CA.Name = "rb61CA";
			this.rb61CA.CheckedChanged += new System.EventHandler(this.radioButton17_CheckedChanged);
			// 
			// rb61AC
			// 
			resources.ApplyResources(this.rb61AC, "rb61AC");
			this.rb61AC.Name = "rb61AC";
			this.rb61AC.CheckedChanged += new System.EventHandler(this.radioButton16_CheckedChanged);
			// 
			// rb61J
			// 
			resources.ApplyResources(this.rb61J, "rb61J");
			this.rb61J.Checked = true;
			this.rb61J.Name = "rb61J";
			this.rb61J.TabStop = true;
			this.rb61J.CheckedChanged += new System.EventHandler(this.radioButton15_CheckedChanged);
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// checkBoxDateTime
			// 
			resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
			this.checkBoxDateTime.Name = "checkBoxDateTime";
			// 
			// checkBox3
			// 
			resources.ApplyResources(this.checkBox3, "checkBox3");
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// checkBox4
			// 
			resources.ApplyResources(this.checkBox4, "checkBox4");
			this.checkBox4.Name = "checkBox4";
			// 
			// checkBox5
			// 
			resources.ApplyResources(this.checkBox5, "checkBox5");
			this.checkBox5.Name = "checkBox5";
			// 
			// checkBox6
			// 
			resources.ApplyResources(this.checkBox6, "checkBox6");
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
			// 
			// checkBox7
			// 
			resources.ApplyResources(this.checkBox7, "checkBox7");
			this.checkBox7.Name = "checkBox7";
			// 
			// checkBox8
			// 
			resources.ApplyResources(this.checkBox8, "checkBox8");
			this.checkBox8.Name = "checkBox8";
			// 
			// checkBox9
			// 
			resources.ApplyResources(this.checkBox9, "checkBox9");
			this.checkBox9.Name = "checkBox9";
			// 
			// checkBox10
			// 
			resources.ApplyResources(this.checkBox10, "checkBox10");
			this.checkBox10.Name = "checkBox10";
			// 
			// c1TextBox1
			// 
			this.c1TextBox1.AcceptsTab = false;
			this.c1TextBox1.AllowDbNull = true;
			this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.c1TextBox1.CaseSensitive = false;
			this.c1TextBox1.CopyWithLiterals = true;
			this.c1TextBox1.Culture = 0;
			this.c1TextBox1.CurrentTimeZone = true;
			this.c1TextBox1.CustomFormat = "";
			this.c1TextBox1.DataSource = null;
			this.c1TextBox1.DataType = typeof(System.Int16);
			this.c1TextBox1.DateTimeInput = true;
			this.c1TextBox1.EditMask = null;
			this.c1TextBox1.EmptyAsNull = false;
			resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
			this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.None;
			this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.c1TextBox1.MaxLength = 32767;
			this.c1TextBox1.Multiline = false;
			this.c1TextBox1.Name = "c1TextBox1";
			this.c1TextBox1.NullText = "";
			this.c1TextBox1.PasswordChar = '\0';
			this.c1TextBox1.PovinnePole = false;
			this.c1TextBox1.ReadOnly = false;
			this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.c1TextBox1.TrimEnd = true;
			this.c1TextBox1.TrimStart = false;
			this.c1TextBox1.UserCultureOverride = true;
			this.c1TextBox1.Value = ((short)(2005));
			this.c1TextBox1.WordWrap = true;
			// 
			// checkBox11
			// 
			resources.ApplyResources(this.checkBox11, "checkBox11");
			this.checkBox11.Name = "checkBox11";
			this.checkBox11.Tag = "X";
			this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
			// 
			// checkBox12
			// 
			resources.ApplyResources(this.checkBox12, "checkBox12");
			this.checkBox12.Name = "checkBox12";
			// 
			// asPanelTriditPolPod61
			// 
			this.asPanelTriditPolPod61.BackColor = System.Drawing.Color.White;
			this.asPanelTriditPolPod61.Controls.Add(this.rbZPPodlePor);
			this.asPanelTriditPolPod61.Controls.Add(this.rb61PodleZN);
			resources.ApplyResources(this.asPanelTriditPolPod61, "asPanelTriditPolPod61");
			this.asPanelTriditPolPod61.HeaderHeight = 24;
			this.asPanelTriditPolPod61.HomeLocation = new System.Drawing.Point(803, 10);
			this.asPanelTriditPolPod61.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelTriditPolPod61.Name = "asPanelTriditPolPod61";
			// 
			// rbZPPodlePor
			// 
			resources.ApplyResources(this.rbZPPodlePor, "rbZPPodlePor");
			this.rbZPPodlePor.Name = "rbZPPodlePor";
			// 
			// rb61PodleZN
			// 
			resources.ApplyResources(this.rb61PodleZN, "rb61PodleZN");
			this.rb61PodleZN.Checked = true;
			this.rb61PodleZN.Name = "rb61PodleZN";
			this.rb61PodleZN.TabStop = true;
			// 
			// asPanelZhotVZahl
			// 
			this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
			this.asPanelZhotVZahl.Controls.Add(this.rbZST);
			this.asPanelZhotVZahl.Controls.Add(this.rb61ZK);
			this.asPanelZhotVZahl.Controls.Add(this.rb61ZZ);
			resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
			this.asPanelZhotVZahl.HeaderHeight = 24;
			this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(745, 79);
			this.asPanelZhotVZahl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
			// 
			// rbZST
			// 
			resources.ApplyResources(this.rbZST, "rbZST");
			this.rbZST.Name = "rbZST";
			// 
			// rb61ZK
			// 
			resources.ApplyResources(this.rb61ZK, "rb61ZK");
			this.rb61ZK.Checked = true;
			this.rb61ZK.Name = "rb61ZK";
			this.rb61ZK.TabStop = true;
			// 
			// rb61ZZ
			// 
			resources.ApplyResources(this.rb61ZZ, "rb61ZZ");
			this.rb61ZZ.Name = "rb61ZZ";
			// 
			// asPanelZhotNaZP
			// 
			this.asPanelZhotNaZP.BackColor = System.Drawing.Color.White;
			this.asPanelZhotNaZP.Controls.Add(this.radioButton26);
			this.asPanelZhotNaZP.Controls.Add(this.radioButton27);
			this.asPanelZhotNaZP.Controls.Add(this.radioButton28);
			this.asPanelZhotNaZP.Controls.Add(this.radioButton29);
			resources.ApplyResources(this.asPanelZhotNaZP, "asPanelZhotNaZP");
			this.asPanelZhotNaZP.HeaderHeight = 24;
			this.asPanelZhotNaZP.HomeLocation = new System.Drawing.Point(745, 347);
			this.asPanelZhotNaZP.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelZhotNaZP.Name = "asPanelZhotNaZP";
			// 
			// radioButton26
			// 
			resources.ApplyResources(this.radioButton26, "radioButton26");
			this.radioButton26.Name = "radioButton26";
			// 
			// radioButton27
			// 
			resources.ApplyResources(this.radioButton27, "radioButton27");
			this.radioButton27.Name = "radioButton27";
			// 
			// radioButton28
			// 
			resources.ApplyResources(this.radioButton28, "radioButton28");
			this.radioButton28.Checked = true;
			this.radioButton28.Name = "radioButton28";
			this.radioButton28.TabStop = true;
			// 
			// radioButton29
			// 
			resources.ApplyResources(this.radioButton29, "radioButton29");
			this.radioButton29.Name = "radioButton29";
			// 
			// checkBox13
			// 
			resources.ApplyResources(this.checkBox13, "checkBox13");
			this.checkBox13.Name = "checkBox13";
			// 
			// chBZadrzne
			// 
			resources.ApplyResources(this.chBZadrzne, "chBZadrzne");
			this.chBZadrzne.Name = "chBZadrzne";
			// 
			// checkBox14
			// 
			resources.ApplyResources(this.checkBox14, "checkBox14");
			this.checkBox14.Name = "checkBox14";
			this.checkBox14.UseVisualStyleBackColor = true;
			// 
			// chBSlovKrList
			// 
			resources.ApplyResources(this.chBSlovKrList, "chBSlovKrList");
			this.chBSlovKrList.Name = "chBSlovKrList";
			this.chBSlovKrList.UseVisualStyleBackColor = true;
			// 
			// c1Combo1
			// 
			this.c1Combo1.FormattingEnabled = true;
			resources.ApplyResources(this.c1Combo1, "c1Combo1");
			this.c1Combo1.Name = "c1Combo1";
			// 
			// cbChangeOBJEKTY
			// 
			resources.ApplyResources(this.cbChangeOBJEKTY, "cbChangeOBJEKTY");
			this.cbChangeOBJEKTY.Name = "cbChangeOBJEKTY";
			this.cbChangeOBJEKTY.UseVisualStyleBackColor = true;
			// 
			// cbObjednatel
			// 
			this.cbObjednatel.FormattingEnabled = true;
			resources.ApplyResources(this.cbObjednatel, "cbObjednatel");
			this.cbObjednatel.Name = "cbObjednatel";
			// 
			// cb_stredisko_MTS
			// 
			resources.ApplyResources(this.cb_stredisko_MTS, "cb_stredisko_MTS");
			this.cb_stredisko_MTS.Name = "cb_stredisko_MTS";
			this.cb_stredisko_MTS.UseVisualStyleBackColor = true;
			// 
			// cb_NapoctyZPvObdobi
			// 
			resources.ApplyResources(this.cb_NapoctyZPvObdobi, "cb_NapoctyZPvObdobi");
			this.cb_NapoctyZPvObdobi.Name = "cb_NapoctyZPvObdobi";
			this.cb_NapoctyZPvObdobi.UseVisualStyleBackColor = true;
			this.cb_NapoctyZPvObdobi.CheckedChanged += new System.EventHandler(this.CheckedChanged_cb_NapoctyZPvObdobi);
			// 
			// chBnetiskOsobyPartenruVHLAV
			// 
			resources.ApplyResources(this.chBnetiskOsobyPartenruVHLAV, "chBnetiskOsobyPartenruVHLAV");
			this.chBnetiskOsobyPartenruVHLAV.Name = "chBnetiskOsobyPartenruVHLAV";
			this.chBnetiskOsobyPartenruVHLAV.UseVisualStyleBackColor = true;
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.cislo_sestavy.Name = "cislo_sestavy";
			this.cislo_sestavy.Tag = "";
			// 
			// cb_SortByZnackaZP
			// 
			resources.ApplyResources(this.cb_SortByZnackaZP, "cb_SortByZnackaZP");
			this.cb_SortByZnackaZP.Name = "cb_SortByZnackaZP";
			this.cb_SortByZnackaZP.Tag = "X";
			this.cb_SortByZnackaZP.UseVisualStyleBackColor = true;
			// 
			// chBZPkFA
			// 
			resources.ApplyResources(this.chBZPkFA, "chBZPkFA");
			this.chBZPkFA.Name = "chBZPkFA";
			this.chBZPkFA.UseVisualStyleBackColor = true;
			// 
			// chbVzhledOMI
			// 
			resources.ApplyResources(this.chbVzhledOMI, "chbVzhledOMI");
			this.chbVzhledOMI.Name = "chbVzhledOMI";
			this.chbVzhledOMI.UseVisualStyleBackColor = true;
			this.chbVzhledOMI.CheckedChanged += new System.EventHandler(this.chbVzhledOMI_CheckedChanged);
			// 
			// chB_TiskKontrolCislo
			// 
			resources.ApplyResources(this.chB_TiskKontrolCislo, "chB_TiskKontrolCislo");
			this.chB_TiskKontrolCislo.Name = "chB_TiskKontrolCislo";
			this.chB_TiskKontrolCislo.UseVisualStyleBackColor = true;
			// 
			// chBTiskProvedeno
			// 
			resources.ApplyResources(this.chBTiskProvedeno, "chBTiskProvedeno");
			this.chBTiskProvedeno.Name = "chBTiskProvedeno";
			this.chBTiskProvedeno.UseVisualStyleBackColor = true;
			// 
			// chBTiskObdobi
			// 
			resources.ApplyResources(this.chBTiskObdobi, "chBTiskObdobi");
			this.chBTiskObdobi.Name = "chBTiskObdobi";
			this.chBTiskObdobi.UseVisualStyleBackColor = true;
			this.chBTiskObdobi.CheckedChanged += new System.EventHandler(this.chBTiskObdobi_CheckedChanged);
			// 
			// dtpDatum
			// 
			this.dtpDatum.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.dtpDatum.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.dtpDatum.Checked = true;
			this.dtpDatum.CustomFormat = null;
			resources.ApplyResources(this.dtpDatum, "dtpDatum");
			this.dtpDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtpDatum.Name = "dtpDatum";
			this.dtpDatum.NullValue = " ";
			this.dtpDatum.PovinnePole = false;
			this.dtpDatum.ReadOnly = false;
			this.dtpDatum.Value = new System.DateTime(2014, 9, 25, 0, 0, 0, 0);
			this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
			// 
			// chBDatumPodpisu
			// 
			resources.ApplyResources(this.chBDatumPodpisu, "chBDatumPodpisu");
			this.chBDatumPodpisu.Name = "chBDatumPodpisu";
			this.chBDatumPodpisu.CheckedChanged += new System.EventHandler(this.chBDatumPodpisu_CheckedChanged);
			// 
			// dtpPodpisu
			// 
			this.dtpPodpisu.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.dtpPodpisu.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.dtpPodpisu.Checked = true;
			this.dtpPodpisu.CustomFormat = null;
			resources.ApplyResources(this.dtpPodpisu, "dtpPodpisu");
			this.dtpPodpisu.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpPodpisu.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtpPodpisu.Name = "dtpPodpisu";
			this.dtpPodpisu.NullValue = " ";
			this.dtpPodpisu.PovinnePole = false;
			this.dtpPodpisu.ReadOnly = false;
			this.dtpPodpisu.Tag = "X";
			this.dtpPodpisu.Value = new System.DateTime(2014, 9, 25, 0, 0, 0, 0);
			// 
			// chbNestrankovatPoSD
			// 
			resources.ApplyResources(this.chbNestrankovatPoSD, "chbNestrankovatPoSD");
			this.chbNestrankovatPoSD.Name = "chbNestrankovatPoSD";
			this.chbNestrankovatPoSD.UseVisualStyleBackColor = true;
			// 
			// eventLog1
			// 
			this.eventLog1.SynchronizingObject = this;
			// 
			// chBTiskJNC
			// 
			resources.ApplyResources(this.chBTiskJNC, "chBTiskJNC");
			this.chBTiskJNC.Name = "chBTiskJNC";
			this.chBTiskJNC.UseVisualStyleBackColor = true;
			this.chBTiskJNC.CheckedChanged += new System.EventHandler(this.chBTiskJNC_CheckedChanged);
			// 
			// cBZapocitatelny
			// 
			this.cBZapocitatelny.FormattingEnabled = true;
			this.cBZapocitatelny.Items.AddRange(new object[] {
            resources.GetString("cBZapocitatelny.Items"),
            resources.GetString("cBZapocitatelny.Items1"),
            resources.GetString("cBZapocitatelny.Items2")});
			resources.ApplyResources(this.cBZapocitatelny, "cBZapocitatelny");
			this.cBZapocitatelny.Name = "cBZapocitatelny";
			this.cBZapocitatelny.Tag = "";
			// 
			// chBTiskZnDodatku
			// 
			resources.ApplyResources(this.chBTiskZnDodatku, "chBTiskZnDodatku");
			this.chBTiskZnDodatku.Name = "chBTiskZnDodatku";
			this.chBTiskZnDodatku.UseVisualStyleBackColor = true;
			// 
			// chBFinancovaniCEF
			// 
			resources.ApplyResources(this.chBFinancovaniCEF, "chBFinancovaniCEF");
			this.chBFinancovaniCEF.Name = "chBFinancovaniCEF";
			this.chBFinancovaniCEF.UseVisualStyleBackColor = true;
			// 
			// chBPodlePorCisla
			// 
			resources.ApplyResources(this.chBPodlePorCisla, "chBPodlePorCisla");
			this.chBPodlePorCisla.Name = "chBPodlePorCisla";
			this.chBPodlePorCisla.UseVisualStyleBackColor = true;
			this.chBPodlePorCisla.CheckedChanged += new System.EventHandler(this.chBPodlePorCisla_CheckedChanged);
			// 
			// chBDortevio
			// 
			resources.ApplyResources(this.chBDortevio, "chBDortevio");
			this.chBDortevio.Name = "chBDortevio";
			this.chBDortevio.Tag = "";
			this.chBDortevio.CheckedChanged += new System.EventHandler(this.chBDortevio_CheckedChanged);
			// 
			// chbDortevioRekapitulace
			// 
			resources.ApplyResources(this.chbDortevioRekapitulace, "chbDortevioRekapitulace");
			this.chbDortevioRekapitulace.Name = "chbDortevioRekapitulace";
			// 
			// chBAltJazyk
			// 
			resources.ApplyResources(this.chBAltJazyk, "chBAltJazyk");
			this.chBAltJazyk.Name = "chBAltJazyk";
			// 
			// ucCerpaniMesicni
			// 
			this.Controls.Add(this.chBAltJazyk);
			this.Controls.Add(this.chbDortevioRekapitulace);
			this.Controls.Add(this.chBDortevio);
			this.Controls.Add(this.chBPodlePorCisla);
			this.Controls.Add(this.chBFinancovaniCEF);
			this.Controls.Add(this.chBTiskZnDodatku);
			this.Controls.Add(this.cBZapocitatelny);
			this.Controls.Add(this.chBTiskJNC);
			this.Controls.Add(this.chbNestrankovatPoSD);
			this.Controls.Add(this.dtpPodpisu);
			this.Controls.Add(this.chBDatumPodpisu);
			this.Controls.Add(this.asPanelZhotNaZP);
			this.Controls.Add(this.dtpDatum);
			this.Controls.Add(this.chBTiskObdobi);
			this.Controls.Add(this.chBTiskProvedeno);
			this.Controls.Add(this.chB_TiskKontrolCislo);
			this.Controls.Add(this.chbVzhledOMI);
			this.Controls.Add(this.chBZPkFA);
			this.Controls.Add(this.cb_SortByZnackaZP);
			this.Controls.Add(this.cislo_sestavy);
			this.Controls.Add(this.chBnetiskOsobyPartenruVHLAV);
			this.Controls.Add(this.cb_NapoctyZPvObdobi);
			this.Controls.Add(this.cb_stredisko_MTS);
			this.Controls.Add(this.cbObjednatel);
			this.Controls.Add(this.cbChangeOBJEKTY);
			this.Controls.Add(this.checkBox14);
			this.Controls.Add(this.c1Combo1);
			this.Controls.Add(this.chBSlovKrList);
			this.Controls.Add(this.checkBox13);
			this.Controls.Add(this.asPanelZhotVZahl);
			this.Controls.Add(this.asPanelTriditPolPod61);
			this.Controls.Add(this.checkBox12);
			this.Controls.Add(this.checkBox11);
			this.Controls.Add(this.asPanelDvojJazyk61);
			this.Controls.Add(this.c1TextBox1);
			this.Controls.Add(this.checkBox10);
			this.Controls.Add(this.checkBox9);
			this.Controls.Add(this.checkBox8);
			this.Controls.Add(this.checkBox7);
			this.Controls.Add(this.checkBox6);
			this.Controls.Add(this.checkBox5);
			this.Controls.Add(this.checkBox4);
			this.Controls.Add(this.checkBox3);
			this.Controls.Add(this.checkBoxDateTime);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.asPanelNadpisSoupisu61);
			this.Controls.Add(this.asPanelNadpisKRL61);
			this.Controls.Add(this.asPanelTypSestavy);
			this.Controls.Add(this.chBZadrzne);
			this.Name = "ucCerpaniMesicni";
			resources.ApplyResources(this, "$this");
			this.asPanelTypSestavy.ResumeLayout(false);
			this.asPanelTypSestavy.PerformLayout();
			this.asPanelNadpisKRL61.ResumeLayout(false);
			this.asPanelNadpisKRL61.PerformLayout();
			this.asPanelNadpisSoupisu61.ResumeLayout(false);
			this.asPanelNadpisSoupisu61.PerformLayout();
			this.asPanelDvojJazyk61.ResumeLayout(false);
			this.asPanelDvojJazyk61.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
			this.asPanelTriditPolPod61.ResumeLayout(false);
			this.asPanelTriditPolPod61.PerformLayout();
			this.asPanelZhotVZahl.ResumeLayout(false);
			this.asPanelZhotVZahl.PerformLayout();
			this.asPanelZhotNaZP.ResumeLayout(false);
			this.asPanelZhotNaZP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpPodpisu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code

		#region Metody z interface
		/// <summary>
		/// Each call builds a fresh table from the current control state, so repeated calls reflect
		/// later edits.
		/// </summary>
		public DataTable DejParametry()
		{
			return this.NaplnTabulku();
		}
		#endregion

		#region Různé Metody
		/// <summary>
		/// Packs the current choices into a one-row "Parametry" table. Many flags are sent as
		/// "true"/"false" strings rather than bools, so the column types must stay as declared.
		/// </summary>
		private DataTable NaplnTabulku()
		{
			DataTable dt = new DataTable("Parametry");
			dt.Columns.Add("Typ_sestavy",typeof(int));
			dt.Columns.Add("Nadpis_kryc",typeof(string));
			dt.Columns.Add("Nadpis_soup",typeof(string));
			dt.Columns.Add("Jazyk",typeof(int));
			dt.Columns.Add("Zahlavi",typeof(string));
			dt.Columns.Add("Zapati",typeof(string));
			dt.Columns.Add("Podpis",typeof(string));
			dt.Columns.Add("K_datu",typeof(string));
			dt.Columns.Add("Subdodavatel",typeof(string));
			dt.Columns.Add("V_mene",typeof(string));
			dt.Columns.Add("Fakt_misto",typeof(string));
			dt.Columns.Add("Cisl_partneru",typeof(string));
			dt.Columns.Add("Vsechny_polozky",typeof(string));
			dt.Columns.Add("Obch_rej",typeof(string));
			dt.Columns.Add("Bez_podpisu",typeof(string));
			dt.Columns.Add("Datum",typeof(string));
			dt.Columns.Add("Rok",typeof(int));
			dt.Columns.Add("Mesic",typeof(int));
			dt.Columns.Add("Hromadny",typeof(string));
			dt.Columns.Add("Trideni",typeof(string));
			dt.Columns.Add("Trideni_new",typeof(int));
			dt.Columns.Add("Mnozstvi_celkem",typeof(string));
			dt.Columns.Add("Prohlaseni",typeof(string));
			dt.Columns.Add("Max_Pocet_Objektu",typeof(int));
			dt.Columns.Add("typ_dodavatele",typeof(int));
			dt.Columns.Add("typ_firmy",typeof(int));
            dt.Columns.Add("rezim_kompatibility_old", typeof(bool));
			dt.Columns.Add("TiskZadrzne",typeof(string));
			dt.Columns.Add("Tisk4mista",typeof(bool));
			dt.Columns.Add("KrListSlovensko",typeof(bool));
			dt.Columns.Add("ZamenaObjektu",typeof(bool));
			dt.Columns.Add("Objednatel",typeof(int));
			dt.Columns.Add("TiskPartneraVhlavicce",typeof(bool));
			dt.Columns.Add("stredisko_MTS",typeof(bool));
			dt.Columns.Add("napocty_ZP_v_obdobi",typeof(byte));
			dt.Columns.Add("SortByZnackaZP",typeof(bool));
			dt.Columns.Add("ZPkFA",typeof(bool));
			dt.Columns.Add("VzhledOMI",typeof(bool));
			dt.Columns.Add("TiskKontrolniCislo",typeof(bool));
			dt.Columns.Add("TiskFakturovano",typeof(bool));
			dt.Columns.Add("TiskZPVObdobi",typeof(bool));
			dt.Columns.Add("Datum_podpisu",typeof(string));
			dt.Columns.Add("TiskDatum_podpisu",typeof(bool));
			dt.Columns.Add("NestrankovatPoSD",typeof(bool));
			dt.Columns.Add("podle_joc",typeof(bool));
			dt.Columns.Add("zapocitatelne",typeof(int));
			dt.Columns.Add("tiskDodatku",typeof(bool));
			dt.Columns.Add("cerpat_dodatky",typeof(bool));
			dt.Columns.Add("FinancovaniCEF",typeof(bool));
			dt.Columns.Add("rozlisovat_zapocitatelne",typeof(bool));
			dt.Columns.Add("TridPodleCisla",typeof(bool));
			dt.Columns.Add("Dortevio",typeof(bool));
			dt.Columns.Add("Dortevio2",typeof(bool));
			dt.Columns.Add("DortevioRek",typeof(bool));
			dt.Columns.Add("AltJazyk",typeof(bool));

			// Columns not assigned below stay DBNull.
			DataRow row = dt.NewRow();
			// Always false in this table. Only Dortevio2 carries the recapitulation choice.
			row["DortevioRek"] = false;
			// The same condition as the chBAltJazyk visibility rule, so a hidden but checked box
			// sends false.
			row["AltJazyk"] = alt_jazyk && chBAltJazyk.Checked && !chBDortevio.Checked && (radioButton1.Checked || radioButton2.Checked || radioButton3.Checked);
			row["rozlisovat_zapocitatelne"] = rozlisovatZapocit;
			row["tiskDodatku"] = cerpat_dodatky ? chBTiskZnDodatku.Checked : false;
			row["cerpat_dodatky"] = cerpat_dodatky;
			// When the option is disabled, the report is sent without paging after each company.
			row["NestrankovatPoSD"] = chbNestrankovatPoSD.Enabled ? chbNestrankovatPoSD.Checked : true;
			// Both dates go out as short-date strings in the current culture, not as DateTime
			// values.
			row["Datum"] = ((DateTime)dtpDatum.Value).ToShortDateString();
			// These flags are true only with the Dortevio module present and the box enabled, so a
			// stale check from another report type is ignored.
			row["Dortevio"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO && chBDortevio.Checked && chBDortevio.Enabled;
			row["Dortevio2"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO && chBDortevio.Checked && chbDortevioRekapitulace.Checked && chBDortevio.Enabled;
			row["Datum_podpisu"] = Convert.ToDateTime(dtpPodpisu.Value).ToShortDateString();

			// Uses the same mapping as the Tags set in MyInit. If no report radio is checked, the
			// type falls back to 1.
			int typSestavy;
			if(radioButton1.Checked) 
				typSestavy = 1;
			else if(radioButton2.Checked) 
				typSestavy = 2;
			else if(radioButton3.Checked) 
				typSestavy = 3;
			else if(radioButton4.Checked)
				typSestavy = 4;
			else if(radioButton5.Checked) 
				typSestavy = 5;
			else if(radioButton6.Checked) 
				typSestavy = 6;
			else if(radioButton7.Checked) 
				typSestavy = 7;
			else if(radioButton8.Checked) 
				typSestavy = 8;
			else if(radioButton18.Checked) 
				typSestavy = 9;
			else if(radioButton19.Checked) 
				typSestavy = 10;
			else if(radioButton22.Checked) 
				typSestavy = 11;
			else if(radioButton30.Checked) 
				typSestavy = 12;
			else if(radioButton31.Checked)
				typSestavy = 13;
			else
				typSestavy = 1;
			row["Typ_sestavy"] = typSestavy;
			// Signature date printing is sent for type 2 only in the GARROLIX module with the box
			// enabled and checked. For types 5 and 12 it follows the box when enabled. Otherwise
			// it is false.
			row["TiskDatum_podpisu"] = (typSestavy == 2 && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX && chBDatumPodpisu.Enabled == true && chBDatumPodpisu.Checked == true) ? true : (typSestavy == 5 || typSestavy == 12) ? (chBDatumPodpisu.Enabled ? chBDatumPodpisu.Checked : false) : false;
			// CEF financing is sent only for report 5, and only when the variant reported it.
			// Otherwise it is false even if the box is checked.
			if(typSestavy == 5 && this.FinancovanoCEF)
				row["FinancovaniCEF"] = chBFinancovaniCEF.Checked;
			else
				row["FinancovaniCEF"] = false;

			// For other types TridPodleCisla stays DBNull.
			if(typSestavy == 5)
				row["TridPodleCisla"] = chBPodlePorCisla.Checked;

			row["Nadpis_kryc"] = tbNZKl.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno":"");
			row["Nadpis_soup"] = tb61SoupisV.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno":"");
			// An enabled "executed quantity" option flips the report from invoiced to executed and
			// adds the suffix to both headings.
			row["TiskFakturovano"] = chBTiskProvedeno.Enabled ? !chBTiskProvedeno.Checked : true;

			// rb61J gives 0, rb61AC gives 1 and rb61CA gives 2. If none is checked, the value
			// stays 0.
			int jazyk = 0;
			if(rb61J.Checked == true)
			{
				jazyk = 0;
			}
			else if(rb61AC.Checked == true)
			{
				jazyk = 1;
			}
			else if(rb61CA.Checked == true)
			{
				jazyk = 2;
			}

			// Dortevio cover sheets are always single-language.
			if(radioButton1.Checked && chBDortevio.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
				row["Jazyk"] = 0;
			else
				row["Jazyk"] = jazyk;
			// These report options travel as the strings "true" and "false", not as bools.
			row["Zahlavi"] = checkBoxDateTime.Checked ? "true":"false";
			row["Zapati"] = checkBox3.Checked ? "true":"false";
			row["Podpis"] = checkBox4.Checked ? "true":"false";
			row["K_datu"] = checkBox1.Checked ? "true":"false";
			row["Subdodavatel"] = checkBox5.Checked ? "true":"false";
			if (radioButton2.Checked) //je-li typ sestavy CO
			{
				// For report 2, JNC printing forces V_mene to "false" and podle_joc to false.
				row["V_mene"] = chBTiskJNC.Checked ? "false" : checkBox7.Checked ? "true" : "false"; 
				row["podle_joc"] = !chBTiskJNC.Checked;
			}
			else
			{
				row["V_mene"] = checkBox7.Checked ? "true":"false"; 
				row["podle_joc"] = true;
			}
			// A disabled period-printing option sends false even when it is still checked.
			row["TiskZPVObdobi"] = chBTiskObdobi.Enabled ? chBTiskObdobi.Checked : false;
			row["Fakt_misto"] = checkBox6.Checked ? "true":"false";
			row["ZPkFA"] = chBZPkFA.Checked;
			row["Cisl_partneru"] = checkBox8.Checked ? "true":"false";
			// Report 10 always lists all items, whatever checkBox9 shows.
			if(this.radioButton19.Checked)
				row["Vsechny_polozky"] = "true";
			else
				row["Vsechny_polozky"] = checkBox9.Checked ? "true":"false";
			row["Obch_rej"] = checkBox10.Checked ? "true":"false";

			row["Bez_podpisu"] = checkBox12.Checked ? "true":"false";

			// When both period inputs are disabled, as on a protocol-processor position, Rok and
			// Mesic stay DBNull.
			if(c1Combo1.Enabled || c1TextBox1.Enabled)
			{
				// Rok is sent as whatever the year box holds.
				row["Rok"] = c1TextBox1.Value;
				// Converts back to a month from 1 to 12.
				row["Mesic"] = c1Combo1.SelectedIndex+1;
			}

			// The bulk-mode flag. It is forced on outside protocol-processor positions.
			row["Hromadny"] = checkBox11.Checked ? "true":"false";
			// Sorting is sent both as a text key and as a number, 0 for mark and 1 for sequence
			// number. With neither radio checked, both stay DBNull.
			if(rb61PodleZN.Checked == true)
			{
				row["Trideni"] = "znacka";
				row["Trideni_new"] = 0;
			}
			else if(rbZPPodlePor.Checked == true)
			{
				row["Trideni"] = "por_c";
				row["Trideni_new"] = 1;
			}
			// Total quantity is sent only while its box is enabled and checked, so a check left
			// over from a previous type is dropped.
			row["Mnozstvi_celkem"] = (checkBox13.Checked == true && checkBox13.Enabled == true) ? "true":"false";
			// radioButton29, 28, 27 and 26 map to 0, 1, 2 and 3. radioButton28 is the designer
			// default, which gives 1.
			int typDodavatele = 0;
			if(radioButton29.Checked)
			{
				typDodavatele = 0;
			}
			else if(radioButton28.Checked)
			{
				typDodavatele = 1;
			}
			else if(radioButton27.Checked)
			{
				typDodavatele = 2;
			}
			else if(radioButton26.Checked)
			{
				typDodavatele = 3;
			}
			row["typ_dodavatele"] = typDodavatele;
			// rb61ZZ, rb61ZK and rbZST map to 0, 1 and 2, and rb61ZK is the designer default. This
			// typ_firmy field carries that choice, not typ_varianty read in MyInit.
			int typFirmy = 0;
			if(rb61ZZ.Checked == true)
			{
				typFirmy = 0;
			}
			else if(rb61ZK.Checked == true)
			{
				typFirmy = 1;
			}
			else if(rbZST.Checked == true)
			{
				typFirmy = 2;
			}
			row["typ_firmy"] = typFirmy;
            // Compatibility mode is off only for variant type 0 or report 11.
            if (typ_varianty == 0 || typSestavy == 11)
                row["rezim_kompatibility_old"] = false;
            else
                row["rezim_kompatibility_old"] = true;

			if(this.chBZadrzne.Checked)
			{
				// The lower-case name still reaches the TiskZadrzne column, because DataRow lookup
				// by name falls back to a case-insensitive match.
				row["tiskZadrzne"] = "true";
			}
			else
			{
				row["tiskZadrzne"] = "false";
			}
			// Four-place printing needs the GARROLIX module, report 1, and the box both enabled
			// and checked.
			if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX && this.radioButton1.Checked && this.checkBox14.Enabled && this.checkBox14.Checked)
			{
				row["Tisk4mista"] = true;
			}
			else
				row["Tisk4mista"] = false;

			// && binds tighter than ||, so this reads as report 1 without active Dortevio, or
			// report 2. For example, report 2 with Dortevio checked still sends the box, while
			// report 1 with Dortevio checked under the module sends false.
			if(this.radioButton1.Checked && (!chBDortevio.Checked || !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO) || this.radioButton2.Checked)
			{
				row["KrListSlovensko"] = this.chBSlovKrList.Checked;
			}
			else
				row["KrListSlovensko"] = false;

			// Object replacement applies to report 5 only, where the box is visible.
			if(this.cbChangeOBJEKTY.Checked && this.radioButton5.Checked)
			{
				row["ZamenaObjektu"] = true;
			}
			else
				row["ZamenaObjektu"] = false;

			// Read before any adjustment. The branches below shift it to a dataset row index.
			int index = this.cbObjednatel.SelectedIndex;
			// Zero means no client filter. It stays 0 when checkBox11 is off, for report types
			// without a client list, or when the "all" entry is selected.
			row["Objednatel"] = 0;
			if(checkBox11.Checked)
			{
				if(this.radioButton1.Checked || this.radioButton2.Checked || this.radioButton31.Checked || this.radioButton5.Checked)
				{
					// Index 0 of cbObjednatel is the leading "all" entry added by cBOX_Objednatel,
					// so it leaves Objednatel at 0 and the row index is one less than the combo
					// index. For example, combo index 3 reads row 2.
					if(index > 0 && !this.radioButton31.Checked && !this.radioButton5.Checked)
					{
						index--;
						row["Objednatel"] = DS_ZP_investori.Tables[0].Rows[index]["kod"];
					}
					else if(this.radioButton31.Checked && index >= 0)
					{
						// Report 13's list has no "all" entry, so the combo index is the row index
						// directly, and index 0 picks the first client.
						row["Objednatel"] = DS_ZP_investoriHPM.Tables[0].Rows[index]["kod"];
					}
					else if(radioButton5.Checked && index > 0)
					{
						// Report 5's list starts with an "all" entry, so the index is shifted by
						// one as for types 1 and 2, but the row comes from DS_ZP_investoriHPM.
						index--;
						row["Objednatel"] = DS_ZP_investoriHPM.Tables[0].Rows[index]["kod"];
					}
				}
			}
			// Partner in the header is honoured for report 2 only, where the box is shown.
			if(this.radioButton2.Checked == true && this.chBnetiskOsobyPartenruVHLAV.Checked == true)
			{
				row["TiskPartneraVhlavicce"] = true;
			}
			else
			{
				row["TiskPartneraVhlavicce"] = false;
			}

			// Sent as checked, regardless of report type or whether the box is enabled.
			row["stredisko_MTS"] = this.cb_stredisko_MTS.Checked;

			// 0 means none, 1 means calculations in the period, and 2 means print by period. 2
			// wins if both are checked, although the handlers keep them exclusive.
			row["napocty_ZP_v_obdobi"] = 0;

			if(this.radioButton1.Checked || this.radioButton2.Checked || this.radioButton3.Checked)
			{
				if(this.cb_NapoctyZPvObdobi.Checked)
				{
					row["napocty_ZP_v_obdobi"] = 1;
				}
				if(this.chBTiskObdobi.Checked)
				{
					row["napocty_ZP_v_obdobi"] = 2;
				}
			}

			// Sent as checked. The report-type handler clears it on every switch and enables it
			// only for types 1 to 3 outside protocol-processor positions.
			row["SortByZnackaZP"] = this.cb_SortByZnackaZP.Checked;

			// Uses the same precedence as KrListSlovensko: report 1 without active Dortevio, or
			// report 2 or 3.
			if((typSestavy == 1) && (!chBDortevio.Checked || !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO) || (typSestavy == 2 || typSestavy == 3))
				row["VzhledOMI"] = this.chbVzhledOMI.Checked;
			else
				row["VzhledOMI"] = false;

			if(typSestavy == 13)
			{
				row["TiskKontrolniCislo"] = this.chB_TiskKontrolCislo.Checked;
			}
			else
				row["TiskKontrolniCislo"] = false;

			// -1 means all. Combo index 1 sends 1, index 2 sends 0. Any other case leaves -1.
			row["zapocitatelne"] = -1;
			// The combo is consulted only when the node distinguishes countable items and the
			// combo is enabled, which needs bulk mode and report 1.
			if(rozlisovatZapocit && cBZapocitatelny.Enabled)
			{
				switch(cBZapocitatelny.SelectedIndex)
				{
					case 0:
						row["zapocitatelne"] = -1;
						break;
					case 1:
						row["zapocitatelne"] = 1;
						break;
					case 2:
						row["zapocitatelne"] = 0;
						break;
				}
			}
			// The table always has exactly one row.
			dt.Rows.Add(row);
			return dt;
		}

		/// <summary>
		/// Always allows printing from this panel.
		/// </summary>
		public bool PovolTisk()
		{
			return true;
		}
		/// <summary>
		/// Returns a resource key, not translated text.
		/// </summary>
		public string TextChyby
		{
			get{return "strNejsouParametry";}
		}
		#endregion

		#region Eventy vybraných políček
		/// <summary>
		/// Shared CheckedChanged handler for the thirteen report radios. It resets all
		/// type-dependent options, and the switch then enables what the chosen report uses and
		/// refreshes the headings, client list and report-number label. Each case must re-enable
		/// anything it needs, because the reset runs first.
		/// </summary>
		private void radioButton_AktivovanVyberSestavy(object sender, EventArgs e)
		{
			// Hidden for every report type. Only case 5 shows it again.
			chBPodlePorCisla.Visible = false;
			// This handler runs for both the button being unchecked and the one being checked.
			// Only the checked one rebuilds the panel, so the reset below happens once per switch.
			if((sender as RadioButton).Checked == true)
			{
				// Reads the report number from Tag, which MyInit sets to an int from 1 to 13.
				// NaplnTabulku repeats the same radio-to-number mapping, so both places must
				// change together.
				x_cislo_sestavy = (int)(sender as RadioButton).Tag;
				// Every type-dependent option is disabled or cleared first. Each case below then
				// enables only what that report uses, so options from the previous type never
				// carry over.
				checkBox1.Enabled = false;
				checkBoxDateTime.Enabled = false;
				checkBox3.Enabled = false;
				checkBox4.Enabled = false;
				checkBox5.Enabled = false;
				checkBox6.Enabled = false;
				chBZPkFA.Enabled = false;
				checkBox7.Enabled = false;
				checkBox8.Enabled = false;
				checkBox9.Enabled = false;
				checkBox10.Enabled = false;
				checkBox12.Enabled = false;
				checkBox13.Enabled = false;
				checkBox14.Enabled = false;
				chBSlovKrList.Enabled = false;
				chBZadrzne.Checked = false;
				chBZadrzne.Enabled = false;
				cb_stredisko_MTS.Enabled = false;
				// Options hidden here stay hidden unless a case shows them again. Checked states
				// that make sense for only one report are cleared here.
				cbChangeOBJEKTY.Visible = false;
				cb_NapoctyZPvObdobi.Checked = false;
				cb_NapoctyZPvObdobi.Visible = false;
				chBnetiskOsobyPartenruVHLAV.Checked = false;
				chBnetiskOsobyPartenruVHLAV.Visible = false;
				cb_SortByZnackaZP.Enabled = false;
				cb_SortByZnackaZP.Checked = false;
				asPanelTriditPolPod61.Enabled = false;
				asPanelNadpisKRL61.Enabled = false;
				asPanelNadpisSoupisu61.Enabled = false;
				asPanelDvojJazyk61.Enabled = false;
				asPanelZhotNaZP.Enabled = false;
				asPanelZhotVZahl.Enabled = false;
				// Re-enabled because case 13 disables radioButton26.
				radioButton26.Enabled = true;
				this.chbVzhledOMI.Enabled = false;
				this.chB_TiskKontrolCislo.Enabled = false;
				this.chB_TiskKontrolCislo.Visible = false;
				this.chBTiskProvedeno.Enabled = false;
				this.chBTiskObdobi.Enabled = false;
				this.chBTiskObdobi.Visible = false;
				this.chBDatumPodpisu.Enabled = false;
				this.chbNestrankovatPoSD.Enabled = false;
				this.cBZapocitatelny.Enabled = false;
				this.chBTiskZnDodatku.Enabled = false;

				// On a protocol-processor position the period is taken from the protocol itself,
				// so the year and month inputs stay hidden.
				if(x_akt_pozice_je_ZP)
				{
					c1TextBox1.Visible = false;
					c1TextBox1.Enabled = false;
					c1Combo1.Visible = false;
					c1Combo1.Enabled = false;
				}
				else
				{
					checkBox11.Visible = true;
					checkBox11.Enabled = true;
					// Outside a protocol-processor position the bulk option is always on.
					// checkBox11_CheckedChanged enforces the same rule.
					checkBox11.Checked = true;

					c1TextBox1.Visible = true;
					c1TextBox1.Enabled = true;
					c1Combo1.Visible = true;
					c1Combo1.Enabled = true;
					// Sort by mark is enabled only for report types 1 to 3.
					if(x_cislo_sestavy == 1 || x_cislo_sestavy == 2 || x_cislo_sestavy == 3)
					{
						cb_SortByZnackaZP.Enabled = true;
					}
					else
					{
						cb_SortByZnackaZP.Enabled = false;
						cb_SortByZnackaZP.Checked = false;
					}
				}
				// The Dortevio boxes are hidden for every type. Within this handler, only case 1
				// shows them again under the module.
				this.chBFinancovaniCEF.Enabled = false;
				this.chBDortevio.Visible = false;
				this.chBDortevio.Enabled = false;

				this.chbDortevioRekapitulace.Enabled = false;
				this.chbDortevioRekapitulace.Visible = false;

				// Restores the default caption, because case 7 relabels checkBox3.
				this.checkBox3.Text = StringResource.GetString("strTiskDatumVZapati");

				this.chBTiskJNC.Enabled = false;
				// After the reset, the retention option is enabled again for every type. Case 1
				// then narrows it to the times Dortevio is unchecked.
				this.chBZadrzne.Enabled = true;
				this.chBAltJazyk.Visible = false;

				switch(x_cislo_sestavy)
				{
					case 1:		//kryci list
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox3.Enabled = true;
						checkBox4.Enabled = true;
						checkBox6.Enabled = true;
						// Protocol-to-invoice follows the exclusion in checkBox6_CheckedChanged:
						// it is disabled while the invoicing place is checked. Several cases
						// repeat this line.
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox12.Enabled = true;
						// Total quantity is unavailable in Dortevio mode.
						if(this.chBDortevio.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
						{
							checkBox13.Enabled = false;
						}
						else
						{
							checkBox13.Enabled = true;
						}
						cb_NapoctyZPvObdobi.Visible = true;
						cb_NapoctyZPvObdobi.Enabled = true;
						this.chBTiskObdobi.Visible = true;
						this.chBTiskObdobi.Enabled = true;
						if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
						{
							this.chBDortevio.Visible = true;
							this.chBDortevio.Enabled = true;
							this.chbDortevioRekapitulace.Visible = true;
							// The recapitulation option is only available while the Dortevio
							// option itself is checked.
							this.chbDortevioRekapitulace.Enabled = chBDortevio.Checked;
							// In Dortevio mode, the calculations option is locked and period
							// printing stays enabled, as chBDortevio_CheckedChanged does.
							if(chBDortevio.Checked)
							{
								cb_NapoctyZPvObdobi.Enabled = false;
								this.chBTiskObdobi.Enabled = true;
							}
						}

						if(checkBox14.Visible == true) //tzn. ph je v GARROLIX modulu
						{
							checkBox14.Enabled = true;
						}
						// Dortevio layout excludes these options, so they are enabled only when it
						// is unchecked.
						chbVzhledOMI.Enabled = chBZadrzne.Enabled = chBSlovKrList.Enabled = !chBDortevio.Checked;
						cb_stredisko_MTS.Enabled = true;
		
						asPanelTriditPolPod61.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelNadpisSoupisu61.Enabled = true;
						// The two-language panel is disabled only when the Dortevio module is
						// present and its option is checked.
						asPanelDvojJazyk61.Enabled = (!chBDortevio.Checked || !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO);
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						// Captions are rebuilt on each switch, because ZjistiNadpisy words the
						// first two headings differently for types 8 and 9.
						ZjistiNadpisy();

						// Rebuilt after the radio change, so the list matches the new type and the
						// index arithmetic in NaplnTabulku.
						cBOX_Objednatel();
						// The countable filter applies only to bulk cover sheets.
						this.cBZapocitatelny.Enabled = this.checkBox11.Checked && this.radioButton1.Checked;

						this.chBAltJazyk.Visible = this.alt_jazyk && !this.chBDortevio.Checked;
						this.chBTiskZnDodatku.Enabled = true;

						Zobrazeni_cisla_Sestavy(null);
						break;

					case 2:		//CO

						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox3.Enabled = true;
						checkBox4.Enabled = true;
						checkBox6.Enabled = true;
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox12.Enabled = true;
						checkBox13.Enabled = true;
						chbVzhledOMI.Enabled = true;
						if(checkBox14.Visible == true) //tzn. ph je v GARROLIX modulu
						{
							checkBox14.Enabled = true;
						}
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;

						// Partner-in-header is shown only for report 2. The reset above hid and
						// cleared it.
						chBnetiskOsobyPartenruVHLAV.Visible = true;
						cb_NapoctyZPvObdobi.Visible = true;
						cb_NapoctyZPvObdobi.Enabled = true;
						asPanelTriditPolPod61.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelNadpisSoupisu61.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						this.chBTiskProvedeno.Enabled = true;
						this.chBTiskObdobi.Visible = true;
						this.chBTiskObdobi.Enabled = true;
						if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX)
						{
							if(this.checkBox3.Checked)
								this.chBDatumPodpisu.Enabled = true;
							else
								this.chBDatumPodpisu.Enabled = false;
						}
						ZjistiNadpisy();

						cBOX_Objednatel();
						// JNC printing is enabled only here. checkBox7 is then locked if JNC
						// printing is already checked, matching chBTiskJNC_CheckedChanged.
						this.chBTiskJNC.Enabled = true;
						this.chBTiskZnDodatku.Enabled = true;
						// While JNC printing is on, the currency option is locked. The V_mene
						// field ignores it in that case.
						if(this.chBTiskJNC.Enabled && this.chBTiskJNC.Checked)
						{
							this.checkBox7.Enabled = false;
						}
						else
							this.checkBox7.Enabled = true;

						this.chBAltJazyk.Visible = this.alt_jazyk && !this.chBDortevio.Checked;
						Zobrazeni_cisla_Sestavy(null);
						break;

					case 3:		//potvrzeni o zhot
						// Under higher aggregation report 3 is not offered. Selecting it switches
						// the choice to report 4 and disables it again.
						if(!VyssiAgregace)
						{
							radioButton3.Enabled = true;
							checkBox1.Enabled = true; 
							checkBoxDateTime.Enabled = true;
							checkBox3.Enabled = true;
							checkBox4.Enabled = true;
							checkBox6.Enabled = true;
							chBZPkFA.Enabled = !checkBox6.Checked;
							checkBox7.Enabled = true;
							checkBox8.Enabled = true;
							checkBox9.Enabled = true;
							checkBox12.Enabled = true;
							checkBox13.Enabled = true;
							chbVzhledOMI.Enabled = true;
							if(checkBox14.Visible == true) //tzn. ph je v GARROLIX modulu
							{
								checkBox14.Enabled = true;
							}
							chBSlovKrList.Enabled = true;
							cb_stredisko_MTS.Enabled = true;
							cb_NapoctyZPvObdobi.Visible = true;
							cb_NapoctyZPvObdobi.Enabled = true;
							asPanelTriditPolPod61.Enabled = true;
							asPanelNadpisKRL61.Enabled = true;
							asPanelNadpisSoupisu61.Enabled = true;
							asPanelDvojJazyk61.Enabled = true;
							asPanelZhotNaZP.Enabled = true;
							asPanelZhotVZahl.Enabled = true;
							this.chBTiskObdobi.Visible = true;
							this.chBTiskObdobi.Enabled = true;
							ZjistiNadpisy();

							cBOX_Objednatel();
							Zobrazeni_cisla_Sestavy(null);
						}
						else
						{
							// radioButton3 is re-enabled briefly so radioButton4 can take the
							// check before radioButton3 is disabled.
							radioButton3.Enabled = true;
							// Checking radioButton4 re-enters this handler, which rebuilds the
							// panel for report 4 before control returns here.
							radioButton4.Checked = true;
							radioButton3.Enabled = false;
						}
						this.chBAltJazyk.Visible = this.alt_jazyk && !this.chBDortevio.Checked;
						this.chBTiskZnDodatku.Enabled = true;
						break;

					case 4:		//zprava o provadeni praci
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox3.Enabled = true;
						checkBox6.Enabled = true;
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox10.Enabled = true;
						checkBox12.Enabled = true;
						if(checkBox14.Visible == true) //tzn. ph je v GARROLIX modulu
						{
							checkBox14.Enabled = true;
						}
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelNadpisSoupisu61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						// Forces single language, because report 4 leaves the language panel
						// disabled.
						rb61J.Checked = true;
						this.chBTiskObdobi.Visible = true;
						this.chBTiskObdobi.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						// A number string gives a fixed label, here "6.1.4".
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					case 5:		//cerpani mesicni
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox4.Enabled = true;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox12.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						cbChangeOBJEKTY.Visible = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						// Single language is forced, because the language panel stays disabled for
						// report 5.
						rb61J.Checked = true;
						this.chBTiskObdobi.Visible = true;
						this.chBTiskObdobi.Enabled = true;
						// Report 5 may print a signature date. NaplnTabulku sends it when this box
						// is enabled and checked.
						this.chBDatumPodpisu.Enabled = true;
						this.chbNestrankovatPoSD.Enabled = true;
						this.chBPodlePorCisla.Visible = true;
						// Ordering by sequence number and the no-page-break option exclude each
						// other, just as chBPodlePorCisla_CheckedChanged does.
						if(this.chBPodlePorCisla.Enabled && this.chBPodlePorCisla.Checked)
							this.chbNestrankovatPoSD.Enabled = false;

						ZjistiNadpisy();

						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(null);
						// CEF is enabled again after the reset. The box is visible only when the
						// variant reported CEF financing.
						this.chBFinancovaniCEF.Enabled = true;
						break;

					case 6:		//zpovdodcislo1
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox3.Enabled = true;
						checkBox4.Enabled = true;
						checkBox5.Enabled = true;
						checkBox6.Enabled = true;
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox12.Enabled = true;
						checkBox13.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;

						asPanelTriditPolPod61.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelNadpisSoupisu61.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						// The label becomes "6.1.6".
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					case 7:		//seznam smluv
						checkBoxDateTime.Enabled = true;
						checkBox3.Enabled = true;
						checkBox7.Enabled = true;
						checkBox9.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						// Report 7 reuses checkBox3 with a different caption. The reset restores
						// the default on the next switch.
						checkBox3.Text = StringResource.GetString("strZvyraznitPrecerpanePol");

						ZjistiNadpisy();
						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					case 8:		//rozpocet
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox5.Enabled = true;
						checkBox6.Enabled = true;
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					case 9:		//cerpani
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox5.Enabled = true;
						checkBox6.Enabled = true;
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					// NaplnTabulku always sends Vsechny_polozky as true for this type, so
					// checkBox9 stays disabled.
					case 10:		//cerpani bez FM
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox5.Enabled = true;
						checkBox6.Enabled = true;
						chBZPkFA.Enabled = !checkBox6.Checked;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox10.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					// This is the only report type for which NaplnTabulku turns
					// rezim_kompatibility_old off regardless of variant.
					case 11:		//zpovdodcislo1 B
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox4.Enabled = true;
						checkBox5.Enabled = true;
						checkBox6.Enabled = true;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox12.Enabled = true;
						checkBox13.Enabled = true;
						chBSlovKrList.Enabled = true;
						chBZadrzne.Enabled = true;
						cb_stredisko_MTS.Enabled = true;
						asPanelNadpisKRL61.Enabled = true;
						asPanelNadpisSoupisu61.Enabled = true;

						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					// The signature-date option is enabled here. NaplnTabulku sends
					// TiskDatum_podpisu for types 5 and 12 from this box.
					case 12:	//ph pro clenstvi SDRUZENI 
						checkBox1.Enabled = true; 
						checkBoxDateTime.Enabled = true;
						checkBox4.Enabled = true;
						checkBox7.Enabled = true;
						checkBox8.Enabled = true;
						checkBox9.Enabled = true;
						checkBox12.Enabled = true;
						chBDatumPodpisu.Enabled = true;
						chBSlovKrList.Enabled = true;
						cb_stredisko_MTS.Enabled = true;

						asPanelNadpisKRL61.Enabled = true;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();
						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						break;

					// Only this type shows the check-number option. Its client list comes from
					// DS_ZP_investoriHPM without an "all" entry.
					case 13:		//kontrolni
						checkBox1.Enabled = false; 
						checkBoxDateTime.Enabled = true;
						checkBox3.Enabled = false;
						checkBox4.Enabled = false;
						checkBox6.Enabled = false;
						checkBox7.Enabled = true;
						checkBox8.Enabled = false;
						checkBox9.Enabled = false;
						checkBox12.Enabled = false;
						checkBox13.Enabled = false;
						this.chB_TiskKontrolCislo.Enabled = true;
						this.chB_TiskKontrolCislo.Visible = true;
						if(checkBox14.Visible == true) //tzn. ph je v GARROLIX modulu
						{
							checkBox14.Enabled = false;
						}
						chBSlovKrList.Enabled = false;
						cb_stredisko_MTS.Enabled = false;
						cb_NapoctyZPvObdobi.Visible = false;
						cb_NapoctyZPvObdobi.Enabled = false;
						asPanelTriditPolPod61.Enabled = false;
						asPanelNadpisKRL61.Enabled = false;
						asPanelNadpisSoupisu61.Enabled = false;
						asPanelDvojJazyk61.Enabled = true;
						asPanelZhotNaZP.Enabled = true;
						// Report 13 cannot use supplier option radioButton26, so a selection there
						// moves to radioButton27 before that option is disabled.
						if(radioButton26.Checked)
						{
							radioButton27.Checked = true;
						}
						radioButton26.Enabled = false;
						asPanelZhotVZahl.Enabled = true;
						ZjistiNadpisy();

						cBOX_Objednatel();
						Zobrazeni_cisla_Sestavy(this.x_cislo_sestavy.ToString());
						// Disabled after ZjistiNadpisy so the headings are still rebuilt for the
						// current language choice first.
						this.asPanelDvojJazyk61.Enabled = false;
						break;
				}
			}
		}

		/// <summary>
		/// The language radios only rebuild the heading captions.
		/// </summary>
		private void radioButton15_CheckedChanged(object sender, EventArgs e)
		{
			ZjistiNadpisy();
		}
		private void radioButton16_CheckedChanged(object sender, EventArgs e)
		{
			ZjistiNadpisy();
		}
		private void radioButton17_CheckedChanged(object sender, EventArgs e)
		{
			ZjistiNadpisy();
		}
		/// <summary>
		/// The schedule heading follows the cover sheet, so the text box is locked and copied from
		/// tbNZKl. Only the newly checked radio acts, and the unchecked one does nothing.
		/// </summary>
		private void radioButton12_CheckedChanged(object sender, EventArgs e)
		{
			if(rb61KL.Checked == true)
			{
				tb61SoupisV.Enabled = false;
				tb61SoupisV.Text = tbNZKl.Text;
			}
		}
		/// <summary>
		/// Uses the predefined schedule caption as the schedule heading.
		/// </summary>
		private void radioButton13_CheckedChanged(object sender, EventArgs e)
		{
			if(this.rb61Soupis.Checked == true)
			{
				tb61SoupisV.Enabled = false;
				tb61SoupisV.Text = rb61Soupis.Text;
			}
		}
		/// <summary>
		/// The schedule text box is editable only while the optional heading is chosen.
		/// </summary>
		private void radioButton14_CheckedChanged(object sender, EventArgs e)
		{
			if(this.rb61SoupisV.Checked == true)
			{
				tb61SoupisV.Enabled = true;
			}
			else 
				tb61SoupisV.Enabled = false;
		}
		/// <summary>
		/// Choosing a predefined heading locks the text box to that caption and copies it to the
		/// schedule heading when the schedule follows the cover sheet.
		/// </summary>
		private void radioButton9_CheckedChanged(object sender, EventArgs e)
		{
			if(this.rbZPProvPr.Checked == true)
			{
				tbNZKl.Enabled = false;
				tbNZKl.Text = rbZPProvPr.Text;
				if(rb61KL.Checked == true)
				{
					tb61SoupisV.Text = tbNZKl.Text;
				}
			}
		}
		/// <summary>
		/// Works like radioButton9_CheckedChanged, for the handover heading.
		/// </summary>
		private void radioButton10_CheckedChanged(object sender, EventArgs e)
		{
			if(this.rbZPPredani.Checked == true)
			{
				tbNZKl.Enabled = false;
				tbNZKl.Text = rbZPPredani.Text;
				if(this.rb61KL.Checked == true)
				{
					tb61SoupisV.Text = tbNZKl.Text;
				}
			}
		}
		/// <summary>
		/// The optional cover heading unlocks the text box. When the schedule follows the cover
		/// sheet, textBox1_TextChanged carries its text to the schedule heading.
		/// </summary>
		private void radioButton11_CheckedChanged(object sender, EventArgs e)
		{
			if(this.rbKLVolit.Checked == true)
			{
				tbNZKl.Enabled = true;
				if(rb61KL.Checked == true)
				{
					tb61SoupisV.Text = tbNZKl.Text;
				}
			}
			else
				tbNZKl.Enabled = false;
		}
		/// <summary>
		/// The period date is editable only while checkBox1 is checked.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			dtpDatum.Enabled = checkBox1.Checked;
		}
		private void checkBox11_CheckedChanged(object sender, EventArgs e)
		{
			// Forces checkBox11 to match the position: off on a protocol-processor position, on
			// everywhere else. Setting Checked re-enters this handler once. The second pass finds
			// the value already correct and does not change it.
			if(this.x_akt_pozice_je_ZP)
			{
				if(checkBox11.Checked)
					checkBox11.Checked = false;
			}
			else
			{
				if(!checkBox11.Checked)
					checkBox11.Checked = true;
			}
			// The month and year inputs follow the bulk option.
			c1Combo1.Enabled = checkBox11.Checked;
			c1Combo1.Visible = checkBox11.Checked;

			c1TextBox1.Enabled = checkBox11.Checked;
			c1TextBox1.Visible = checkBox11.Checked;

			// The countable filter requires both bulk mode and report type 1, the same rule MyInit
			// and case 1 use.
			this.cBZapocitatelny.Enabled = this.checkBox11.Checked && this.radioButton1.Checked;
		}
		/// <summary>
		/// Fires on edits to tbNZKl. It keeps the schedule heading equal to the cover heading while
		/// "as cover list" is chosen.
		/// </summary>
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			if(this.rb61KL.Checked == true)
			{
				tb61SoupisV.Text = tbNZKl.Text;
			}
		}

		private void chBTiskObdobi_CheckedChanged(object sender, EventArgs e)
		{
			// In Dortevio mode chBDortevio_CheckedChanged sets the enablement of the two period
			// options, so this handler leaves them alone.
			if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO && chBDortevio.Checked)
				return;
			// Printing by period and calculations within the period exclude each other. Checking
			// one clears and disables the other, and CheckedChanged_cb_NapoctyZPvObdobi mirrors
			// this.
			if(chBTiskObdobi.Checked)
			{
				cb_NapoctyZPvObdobi.Enabled = false;
				cb_NapoctyZPvObdobi.Checked = false;
				Zobrazeni_cisla_Sestavy(null);
			}
			else
			{
				cb_NapoctyZPvObdobi.Enabled = true;
				Zobrazeni_cisla_Sestavy(null);
			}
		}

		/// <summary>
		/// Mirror of chBTiskObdobi_CheckedChanged. Each change also refreshes the report number.
		/// </summary>
		private void CheckedChanged_cb_NapoctyZPvObdobi(object sender, EventArgs e)
		{
			if(cb_NapoctyZPvObdobi.Checked)
			{
				this.chBTiskObdobi.Enabled = false;
				this.chBTiskObdobi.Checked = false;
				Zobrazeni_cisla_Sestavy(null);
			}
			else
			{
				this.chBTiskObdobi.Enabled = true;
				Zobrazeni_cisla_Sestavy(null);
			}
		}

		/// <summary>
		/// Invoicing place and the protocol-to-invoice option exclude each other, but only for the
		/// listed report types.
		/// </summary>
		private void checkBox6_CheckedChanged(object sender, EventArgs e)
		{
			// The exclusion applies to types 1, 2, 3, 4, 6, 8, 9 and 10. For the others, chBZPkFA
			// is left as the report-type handler set it.
			if(this.radioButton1.Checked || this.radioButton2.Checked || this.radioButton3.Checked || this.radioButton4.Checked || this.radioButton6.Checked || this.radioButton8.Checked || this.radioButton18.Checked || this.radioButton19.Checked)
			{
				if(checkBox6.Checked)
					chBZPkFA.Checked = false;
				chBZPkFA.Enabled = !checkBox6.Checked;
			}
		}

		private void chbVzhledOMI_CheckedChanged(object sender, EventArgs e)
		{
			// The OMI layout clears and locks checkBox4 for cover sheets. It is briefly enabled
			// first so it can be unchecked.
			if(chbVzhledOMI.Checked && this.radioButton1.Checked)
			{
				checkBox4.Enabled = true;
				checkBox4.Checked = false;
				checkBox4.Enabled = false;
			}
			if(!chbVzhledOMI.Checked && this.radioButton1.Checked)
			{
				checkBox4.Enabled = true;
			}
		}
		#endregion

		/// <summary>
		/// Builds twelve caption strings and passes them to NaplnNadpisy. It is called on every
		/// report switch and language change.
		/// </summary>
		private void ZjistiNadpisy()
		{
			// Even slots hold the localized heading and odd slots hold its English counterpart.
			// NaplnNadpisy relies on this pairing.
			string[] s = new string[12];
			// Reports 8 and 9 use the per-company wording for the first two headings. All other
			// slots are the same in both branches.
			if(this.radioButton8.Checked == false && this.radioButton18.Checked == false)
			{
				s[0] = StringResource.GetString("strZPoProvedenychPracich");
				s[1] = "Handover and takeover report";
				s[2] = StringResource.GetString("strZapisProvedenychPraci");
				s[3] = "Handover and takeover report";
				s[4] = StringResource.GetString("strVolitelny");
				s[5] = "Optional";
				s[6] = StringResource.GetString("strJakoKryciList");
				s[7] = "As cover list";
				s[8] = StringResource.GetString("strSoupisPraciDodavek");
				s[9] = "Work and supply completed list";
				s[10] =StringResource.GetString("strVolitelny");
				s[11] = "Optional";
			}
			else
			{
				s[1] = "Handover and takeover report in purse firm";
				s[3] = "Handover and takeover report in purse firm";
				s[0] = StringResource.GetString("strZPoProvadenychPracichPodleFirem");
				s[2] = StringResource.GetString("strZapisProvedenychPraciPodleFirem");
				s[4] = StringResource.GetString("strVolitelny");
				s[5] = "Optional";
				s[6] = StringResource.GetString("strJakoKryciList");
				s[7] = "As cover list";
				s[8] = StringResource.GetString("strSoupisPraciDodavek");
				s[9] = "Work and supply completed list";
				s[10] =StringResource.GetString("strVolitelny");
				s[11] = "Optional";
			}
			NaplnNadpisy(s);
		}

		/// <summary>
		/// Language 0 uses only the localized text. rb61AC puts English first and rb61CA puts the
		/// localized text first, joined by " / ". For example: "As cover list / " followed by the
		/// localized text.
		/// </summary>
		private void NaplnNadpisy(string[] nadpisy)
		{
			if(this.rb61J.Checked == true)
			{
				rbZPProvPr.Text = nadpisy[0];
				rbZPPredani.Text = nadpisy[2];
				rbKLVolit.Text = nadpisy[4];
				rb61KL.Text = nadpisy[6];
				rb61Soupis.Text = nadpisy[8];
				rb61SoupisV.Text = nadpisy[10];
			}
			else if(this.rb61AC.Checked == true)
			{
                rbZPProvPr.Text = nadpisy[1] + " / " + nadpisy[0];
                rbZPPredani.Text = nadpisy[3] + " / " + nadpisy[2];
                rbKLVolit.Text = nadpisy[5] + " / " + nadpisy[4];
                rb61KL.Text = nadpisy[7] + " / " + nadpisy[6];
                rb61Soupis.Text = nadpisy[9] + " / " + nadpisy[8];
                rb61SoupisV.Text = nadpisy[11] + " / " + nadpisy[10];
			}
			else if(this.rb61CA.Checked == true)
			{
                rbZPProvPr.Text = nadpisy[0] + " / " + nadpisy[1];
                rbZPPredani.Text = nadpisy[2] + " / " + nadpisy[3];
                rbKLVolit.Text = nadpisy[4] + " / " + nadpisy[5];
                rb61KL.Text = nadpisy[6] + " / " + nadpisy[7];
                rb61Soupis.Text = nadpisy[8] + " / " + nadpisy[9];
                rb61SoupisV.Text = nadpisy[10] + " / " + nadpisy[11];
			}
			// Refreshes both heading text boxes so they follow the new radio captions.
			NaplnTextBox();
		}

		/// <summary>
		/// Copies the checked heading radio's caption into the two heading text boxes.
		/// </summary>
		private void NaplnTextBox()
		{
			if(rbZPProvPr.Checked == true)
			{
				tbNZKl.Text = rbZPProvPr.Text;
			}
			else if(rbZPPredani.Checked == true)
			{
				tbNZKl.Text = rbZPPredani.Text;
			}
			else if(this.rbKLVolit.Checked == true)
			{
				// The optional heading starts from the first predefined heading text, which the
				// user can then edit.
				tbNZKl.Text = rbZPProvPr.Text;
			}
			// With "as cover list" selected, the schedule heading copies the cover heading.
			// textBox1_TextChanged keeps them in step as the user types.
			if(this.rb61KL.Checked == true)
			{
				tb61SoupisV.Text = tbNZKl.Text;
			}
			else if(this.rb61Soupis.Checked == true)
			{
				tb61SoupisV.Text = rb61Soupis.Text;
			}
			else if(this.rb61SoupisV.Checked == true)
			{
				tb61SoupisV.Text = rb61Soupis.Text;
			}
		}

		/// <summary>
		/// Fills the client filter for types 1, 2, 5 and 13 in bulk mode and hides it otherwise.
		/// Types 1 and 2 list an "all" entry and then DS_ZP_investori, type 5 lists an "all" entry
		/// and then DS_ZP_investoriHPM, and type 13 lists only DS_ZP_investoriHPM rows.
		/// </summary>
		private void cBOX_Objednatel()
		{
			// Rebuilt on each call, so the item order always matches the index arithmetic in
			// NaplnTabulku.
			this.cbObjednatel.Items.Clear();
			if(this.checkBox11.Checked == true)
			{
				if(this.radioButton1.Checked || this.radioButton2.Checked || this.radioButton31.Checked || this.radioButton5.Checked)
				{
					this.cbObjednatel.Visible = true;
					// Types 1 and 2 get an "all" entry that depends on the company role. Type 5
					// always gets the client variant. radioButton31 gets none.
					if(!this.radioButton31.Checked && !this.radioButton5.Checked)
					{
						// The "all" caption depends on whether the current company acts as
						// supplier.
						if(AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.DODAVATEL)
						{
							this.cbObjednatel.Items.Add(StringResource.GetString("str_cbAllDodavatel"));
						}
						else
							this.cbObjednatel.Items.Add(StringResource.GetString("str_cbAllObjednatel"));
					}

					if(this.radioButton5.Checked)
					{
						this.cbObjednatel.Items.Add(StringResource.GetString("str_cbAllObjednatel"));
					}

					// A null, table-less or empty dataset adds no rows, but the "all" entry still
					// appears for types 1, 2 and 5.
					if(DS_ZP_investori != null && DS_ZP_investori.Tables.Count>0 && DS_ZP_investori.Tables[0].Rows.Count>0 && !this.radioButton31.Checked && !this.radioButton5.Checked)
					{
						foreach (DataRow r in DS_ZP_investori.Tables[0].Rows)
						{
							// Each item reads "znacka - nazev" with both values trimmed, in
							// dataset row order. NaplnTabulku relies on that order for the index.
							cbObjednatel.Items.Add(r["znacka"].ToString().Trim() + " - " + r["nazev"].ToString().Trim());
						}
					}
					if(DS_ZP_investoriHPM != null && DS_ZP_investoriHPM.Tables.Count > 0 && DS_ZP_investoriHPM.Tables[0].Rows.Count > 0)
					{
						if(this.radioButton31.Checked || this.radioButton5.Checked)
						{
							foreach(DataRow r in DS_ZP_investoriHPM.Tables[0].Rows)
							{
								cbObjednatel.Items.Add(r["znacka"].ToString().Trim() + " - " + r["nazev"].ToString().Trim());
							}
						}
					}
					// With no items nothing is selected, so SelectedIndex stays -1 and the client
					// stays 0.
					if(cbObjednatel.Items.Count > 0)
					{
						cbObjednatel.SelectedIndex = 0;
					}
				}
				else
					this.cbObjednatel.Visible = false;
			}
			else
				this.cbObjednatel.Visible = false;
		}

		/// <summary>
		/// With a number, the label becomes "6.1." plus that number, for example "6.1.9" for
		/// radioButton18. With null, the number is derived from the period options for types 1, 2,
		/// 3 and 5.
		/// </summary>
		private void Zobrazeni_cisla_Sestavy(string cislo)
		{
			if(cislo != null)
			{
				this.cislo_sestavy.Text = "6.1." + cislo;
			}
			else
			{
				if(this.radioButton1.Checked == true && this.cb_NapoctyZPvObdobi.Enabled == true && this.cb_NapoctyZPvObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.1.1";
				}
				if(this.radioButton1.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.1.2";
				}
				if(this.radioButton1.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == false && this.cb_NapoctyZPvObdobi.Checked == false)
				{
					this.cislo_sestavy.Text = "6.1.1";
				}
				if(this.radioButton2.Checked == true && this.cb_NapoctyZPvObdobi.Enabled == true && this.cb_NapoctyZPvObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.2.1";
				}
				if(this.radioButton2.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.2.2";
				}
				if(this.radioButton2.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == false && this.cb_NapoctyZPvObdobi.Checked == false)
				{
					this.cislo_sestavy.Text = "6.1.2";
				}
				if(this.radioButton3.Checked == true && this.cb_NapoctyZPvObdobi.Enabled == true && this.cb_NapoctyZPvObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.3.1";
				}
				if(this.radioButton3.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.3.2";
				}
				if(this.radioButton3.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == false && this.cb_NapoctyZPvObdobi.Checked == false)
				{
					this.cislo_sestavy.Text = "6.1.3";
				}
				if(this.radioButton5.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == false)
				{
					this.cislo_sestavy.Text = "6.1.5.1";
				}
				if(this.radioButton5.Checked == true && this.chBTiskObdobi.Enabled == true && this.chBTiskObdobi.Checked == true)
				{
					this.cislo_sestavy.Text = "6.1.5.2";
				}
			}
		}

		private void dtpDatum_ValueChanged(object sender, EventArgs e)
		{
			// Each change is saved, and MyInit restores it on the next open as "DatumMesCerpani".
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("DatumMesCerpani",dtpDatum.Value,true);
		}

		/// <summary>
		/// The signature date is editable only while its option is checked.
		/// </summary>
		private void chBDatumPodpisu_CheckedChanged(object sender, EventArgs e)
		{
			this.dtpPodpisu.Enabled = chBDatumPodpisu.Checked;
		}

		/// <summary>
		/// For report 2 under GARROLIX, the signature-date option is available only while checkBox3
		/// is checked.
		/// </summary>
		private void checkBox3_CheckedChanged(object sender, EventArgs e)
		{
			if(this.radioButton2.Checked == true && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX)
			{
				if(this.checkBox3.Checked)
					this.chBDatumPodpisu.Enabled = true;
				else
					this.chBDatumPodpisu.Enabled = false;
			}
		}

		/// <summary>
		/// While JNC printing is on, the currency option is locked, and NaplnTabulku sends V_mene
		/// as "false".
		/// </summary>
		private void chBTiskJNC_CheckedChanged(object sender, EventArgs e)
		{
			if(this.chBTiskJNC.Enabled && this.chBTiskJNC.Checked)
			{
				this.checkBox7.Enabled = false;
			}
			else
				this.checkBox7.Enabled = true;
		}

		private void chBPodlePorCisla_CheckedChanged(object sender, EventArgs e)
		{
			// Ordering by number and the no-page-break option cannot both be on.
			chbNestrankovatPoSD.Enabled = !chBPodlePorCisla.Checked;
		}

		/// <summary>
		/// Acts only with the Dortevio module present.
		/// </summary>
		private void chBDortevio_CheckedChanged(object sender, EventArgs e)
		{
			if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
			{
				if(chBDortevio.Checked)
				{
					// The calculations option is briefly enabled, cleared and locked, and period
					// printing stays available.
					cb_NapoctyZPvObdobi.Enabled = true;
					cb_NapoctyZPvObdobi.Checked = false;
					cb_NapoctyZPvObdobi.Enabled = false;
					chBTiskObdobi.Enabled = true;
					// Dortevio excludes the alternate language, so its box is hidden.
					chBAltJazyk.Visible = false;
				}
				else
					chBAltJazyk.Visible = true;

				// Re-derived here so that unchecking Dortevio restores the usual exclusion with
				// chBTiskObdobi.
				cb_NapoctyZPvObdobi.Enabled = !chBDortevio.Checked && !chBTiskObdobi.Checked;
				// These options and the language panel are disabled together while Dortevio is
				// checked, and come back when it is unchecked.
				chbVzhledOMI.Enabled = checkBox13.Enabled = chBZadrzne.Enabled = chBSlovKrList.Enabled = asPanelDvojJazyk61.Enabled = (!chBDortevio.Checked || !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO);
				// Recapitulation is allowed only for cover sheets with Dortevio checked.
				chbDortevioRekapitulace.Enabled = chBDortevio.Checked && radioButton1.Checked;
			}
		}
	}
}

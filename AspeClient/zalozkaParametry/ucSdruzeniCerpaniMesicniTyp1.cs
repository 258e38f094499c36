/*
 * Collects the print options for a report tied to one month and turns them into a one-row
 * DataTable of parameters. The constructor stores the node, the amendment flag, the countable
 * value and the customer dataset. It fills the customer combo and period through cBOX_Objednatel,
 * applies runtime defaults in MyInit, then settles which options are enabled. CheckedChanged
 * handlers lock or clear options that exclude each other, and the language radios relabel the
 * heading choices through ZjistiNadpisy, NaplnNadpisy and NaplnTextBox. NaplnTabulku reads Enabled
 * as well as Checked on several boxes, so these enable rules decide what is sent, not just what
 * the user sees.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AspeSdilene;

using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.modulAspe;

using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    [ModifyAttribute("XY", "20.12.2004",  TypUpravy.Nova, Popis="pridani dalsich sestav")]
    public class ucSdruzeniCerpaniMesicniTyp1 : System.Windows.Forms.UserControl, SdileneCtrls.IParametrySestavy 
    {
        #region Controls
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNadpisKRL;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNadpisSoupisu;
        /// <summary>
        /// radioButton9, 10 and 11 pick the cover heading sent as Nadpis_kryc. Options 9 and 10
        /// send their own label text, and option 11 sends whatever is typed in textBox1.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton9;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton10;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton11;
        /// <summary>
        /// radioButton12, 13 and 14 pick the list heading sent as Nadpis_soup. Option 14 sends
        /// textBox2, option 13 sends its label, and option 12 copies the final cover heading.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton12;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton13;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton14;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDvojJazyk;
        /// <summary>
        /// radioButton15, 16 and 17 give Jazyk 0, 1 and 2 and decide how the heading labels combine
        /// localized and English text.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton15;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton16;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton17;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        /// <summary>
        /// Each of these boxes maps to one string flag in NaplnTabulku: checkBoxDateTime to
        /// Zahlavi, checkBox3 to Zapati, checkBox4 to Podpis, checkBox6 to Fakt_misto, checkBox7 to
        /// V_mene, checkBox8 to Cisl_partneru, checkBox9 to Vsechny_polozky and checkBox12 to
        /// Bez_podpisu. checkBox1 only unlocks dtpDatum.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDateTime;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox8;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox9;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox12;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTriditPolPod;        
        /// <summary>
        /// radioButton20 sends Trideni "znacka" with Trideni_new 0, and radioButton21 sends "por_c"
        /// with 1. radioButton20 is preselected.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton20;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton21;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotVZahl;
        /// <summary>
        /// Map to typ_firmy: radioButton25 gives 0, radioButton24 gives 1 and radioButton23 gives
        /// 2. radioButton24 is preselected, so the default is 1.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton23;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton24;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton25;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotNaZP;
        /// <summary>
        /// Map to typ_dodavatele: radioButton29 gives 0, radioButton28 gives 1, radioButton27 gives
        /// 2 and rbZeZjistProt gives 3. radioButton28 is preselected, so the default is 1.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton27;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton28;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton29;
        /// <summary>
        /// Holds non-control components, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Promenne

        /// <summary>
        /// The node the panel works for. Its TypPrvku decides whether the customer and period are
        /// preset from the node and whether the customer panel is usable, and VratPrvek hands it
        /// back.
        /// </summary>
        IPrvek prvek;
        /// <summary>
        /// Customer rows read through columns kod, znacka and nazev. The combo is filled from its
        /// first table in row order, so the rows must not be reordered or replaced after
        /// cBOX_Objednatel runs.
        /// </summary>
        DataSet DS_ZP_investori;

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbTiskZBV;
        /// <summary>
        /// True when the node is ZhotOd. It must be set before cBOX_Objednatel, which uses it to
        /// choose between node values and today's month.
        /// </summary>
        private bool x_akt_pozice_je_ZP = false;
        /// <summary>
        /// Shows the report number built by Zobrazeni_cisla_Sestavy.
        /// </summary>
        private Label cislo_sestavy;
        private int x_cislo_sestavy;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskProvedeno;
        /// <summary>
        /// The date sent as Datum. Each change is written to the configuration under
        /// DatumMesCerpani and restored from it in MyInit.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatum;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbNestrankovatPoSD;
        private System.Diagnostics.EventLog eventLog1;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskJNC;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBSpodrobnosti;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private Label label1;
        /// <summary>
        /// The period picker. It shows only month and year, and NaplnTabulku reads only Year and
        /// Month from it.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeDateTimePicker dtpObdobi;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbZeZjistProt;
        /// <summary>
        /// Sent directly as pouzeKL.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox aCHBPouzeKL;
        private Label label2;        
        private ComboBox cbObjednatel;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskZPVObdobi;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBRozpisValorPoClenech;
        /// <summary>
        /// Selects the DORTEVIO layout. It is shown only when that module is licensed, and while it
        /// is ticked the per-member breakdown, the detail print and the language and print options
        /// are locked.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chBDortevio;
        private SdileneCtrls.TextBoxs.AspeCheckBox chKRozdelenaMn;
        /// <summary>
        /// Sends Dortevio2 when ticked. It is enabled only while chBDortevio is both ticked and
        /// enabled.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chbDortevioRekapitulace;
        #endregion

        #region Construct + Init + Dispose

        /// <summary>
        /// Fills the customer combo from DS_ZP_investori and sets the period picker. When the
        /// current node is ZhotOd, the preselected customer and the period come from that node's
        /// stored k_investor, rok and mesic. Otherwise the first customer and the current month are
        /// used.
        /// </summary>
        private void cBOX_Objednatel()
        {
            this.cbObjednatel.Items.Clear();

            // Reset to 0 so that on a non-ZhotOd node no kod match is expected and the first
            // customer wins.
            this.k_investor = 0;
            int x_mesic = DateTime.Today.Month;
            int x_rok = DateTime.Today.Year;
            if (this.x_akt_pozice_je_ZP)
            {
                // Reads row 0 of the first table without a count check, so this path expects the
                // node to always return one row with these three columns.
                DataSet aRs = this.prvek.VratVlastnosti(new string[] { "k_investor", "rok", "mesic" });
                this.k_investor = GlobalObj.VratJakoIntIDBnull(aRs.Tables[0].Rows[0]["k_investor"]);
                x_mesic = Convert.ToInt32(aRs.Tables[0].Rows[0]["mesic"]);
                x_rok = Convert.ToInt32(aRs.Tables[0].Rows[0]["rok"]);
            }

            int cbo_akt_pozice = 0;

            // With a null, table-less or empty dataset the combo stays empty. DejParametry then
            // sends Objednatel = -1.
            if (this.DS_ZP_investori != null && this.DS_ZP_investori.Tables.Count > 0 && this.DS_ZP_investori.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow aRow in this.DS_ZP_investori.Tables[0].Rows)
                {
                    // Items are added in the same order as the dataset rows. DejParametry relies
                    // on this, using SelectedIndex directly as the row index into DS_ZP_investori.
                    this.cbObjednatel.Items.Add(aRow["znacka"].ToString().Trim() + " - " + aRow["nazev"].ToString().Trim());
                    // If no row's kod equals k_investor, cbo_akt_pozice stays 0 and the first
                    // customer is selected.
                    if (Convert.ToInt32(aRow["kod"]) == this.k_investor)
                    {
                        cbo_akt_pozice = cbObjednatel.Items.Count - 1;
                    }
                }
            }
            // The period is always pinned to the first day of the month. For example, rok 2014 and
            // mesic 9 give 1.9.2014, and only Year and Month are read back later.
            this.dtpObdobi.Value = new DateTime(x_rok, x_mesic, 1);

            if (!this.x_akt_pozice_je_ZP)
            {
                if(this.cbObjednatel.Items.Count > 0)
                    this.cbObjednatel.SelectedIndex = 0;
            }
            else
            {
                if(this.cbObjednatel.Items.Count > 0)
                    this.cbObjednatel.SelectedIndex = cbo_akt_pozice;
            }

            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
            {
                this.chBDortevio.Visible = true;
            }
            else
            {
                // The box is enabled, unticked and then disabled again, so it ends up unticked and
                // locked as well as hidden. The same enable, change, disable sequence is used for
                // every forced reset in this class.
                this.chBDortevio.Enabled = true;
                this.chBDortevio.Checked = false;
                this.chBDortevio.Visible = false;
                this.chBDortevio.Enabled = false;
            }


            // The detail option gates the split-quantity box. NaplnTabulku also requires
            // cerpaniDodatku, so enabling this box alone does not send RozdelenaMnozstvi = true.
            this.chKRozdelenaMn.Enabled = this.chBSpodrobnosti.Checked;

        }

        /// <summary>
        /// cBOX_Objednatel must run after DS_ZP_investori and x_akt_pozice_je_ZP are assigned,
        /// because it reads both.
        /// </summary>
        public ucSdruzeniCerpaniMesicniTyp1(IPrvek prvek, bool _sdruzeni, DataSet x_DS_ZP_investori, bool _cerpani_dodatku, int _zapocitatelne)
        {
            // Must come first, because every following statement reads or sets controls that it
            // creates.
            InitializeComponent();

            this.prvek = prvek;
            // Stored before MyInit, which reads it to decide whether chbTiskZBV is visible.
            this.cerpaniDodatku = _cerpani_dodatku;
            this.zapocitatelne= _zapocitatelne;

            this.DS_ZP_investori = x_DS_ZP_investori;
            this.x_akt_pozice_je_ZP = prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZhotOd;
            this.cBOX_Objednatel();


            this.sdruzeni = _sdruzeni;

            // MyInit queries the node tree and the stored configuration, so it runs only outside
            // the designer. In the designer the designer-set defaults stay in place.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.MyInit();

                // Re-enables the box even when cBOX_Objednatel hid it for a missing licence. It
                // then stays hidden and unticked, so the recap box on the next line still ends up
                // disabled.
                this.chBDortevio.Enabled = true;
                this.chbDortevioRekapitulace.Enabled = chBDortevio.Checked && chBDortevio.Enabled; 

                if (prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZhotOd)
                    this.x_akt_pozice_je_ZP = true;

                // The customer combo and period live on aspePanel1, so they are editable only on
                // these two node types. On a ZhotOd node they keep the node's preselected values
                // but are locked. NaplnTabulku sends the panel's state as Hromadny.
                if (this.prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZPDodavatele
                || this.prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZPOdberatele)
                    this.aspePanel1.Enabled = true;
                else
                    this.aspePanel1.Enabled = false;
            }
            // A per-member breakdown (chBRozpisValorPoClenech) and the JNC or executed-quantity
            // prints exclude each other.
            this.chBTiskJNC.Enabled = this.chBTiskProvedeno.Enabled = !chBRozpisValorPoClenech.Checked;
            // Chained assignment gives all four controls the same value. They are enabled unless
            // DORTEVIO is licensed and chBDortevio is ticked, in which case the bilingual choice
            // is locked as well.
            this.asPanelDvojJazyk.Enabled = this.chBTiskJNC.Enabled = (this.chBTiskProvedeno.Enabled = this.chbTiskZBV.Enabled = (!chBDortevio.Checked || !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO));

            // Mirrors the two CheckedChanged handlers below, so the initial enable state matches
            // what those handlers would produce.
            if (chBRozpisValorPoClenech.Checked)
            {
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
                {
                    this.chBDortevio.Enabled = true;
                    this.chBDortevio.Checked = false;
                    this.chBDortevio.Enabled = false;
                    this.chbDortevioRekapitulace.Enabled = chBDortevio.Checked && chBDortevio.Enabled;
                }
                
             }
            else
            {
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
                {
                    this.chBDortevio.Enabled = true;
                    this.chbDortevioRekapitulace.Enabled = chBDortevio.Checked && chBDortevio.Enabled;
                }
            }
            
            // A DORTEVIO layout and the per-member breakdown or detail print are mutually
            // exclusive. Those two boxes are cleared and locked while DORTEVIO is active.
            if (chBDortevio.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
            {
                this.chBRozpisValorPoClenech.Enabled = true;
                this.chBRozpisValorPoClenech.Checked = false;
                this.chBRozpisValorPoClenech.Enabled = false;
                this.chBSpodrobnosti.Enabled = true;
                this.chBSpodrobnosti.Checked = false;
                this.chBSpodrobnosti.Enabled = false;
            }
            else
            {
                this.chBRozpisValorPoClenech.Enabled = true;
                this.chBSpodrobnosti.Enabled = true;
            }
        }

        /// <summary>
        /// Moves the heading, language, sorting and naming panels onto a separate optional tab at
        /// fixed pixel positions. The combo and label of that tab are repositioned to sit beside
        /// them.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            // Each call builds a new Volitelne container. The coordinates are absolute pixel
            // positions: the left column starts at x 16, the middle at 226 and the right at 433,
            // with checkBoxDateTime (the Zahlavi flag) slightly indented at 445.
            ZalozkaVolitelne.Volitelne volitelne = new AspeClient.ZalozkaVolitelne.Volitelne();

            volitelne.pridejControl(asPanelNadpisSoupisu, new Point(16, 16));
            volitelne.pridejControl(asPanelNadpisKRL, new Point(16, 135));
            volitelne.pridejControl(asPanelZhotVZahl, new Point(16, 254));
            volitelne.comboBox1.Location = new Point(433, 270);
            volitelne.label1.Location = new Point(433, 253);
            volitelne.pridejControl(asPanelDvojJazyk, new Point(433, 135));
            volitelne.pridejControl(asPanelTriditPolPod, new Point(433, 16));
            volitelne.pridejControl(asPanelZhotNaZP, new Point(226, 254));
            volitelne.pridejControl(checkBoxDateTime, new Point(445, 304));

            return volitelne;
        }
        #region IParametrySestavy Members


        /// <summary>
        /// Returns the node passed to the constructor, unchanged.
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return this.prvek; }
        }
        #endregion

        /// <summary>
        /// Sets runtime defaults, which override the values written by InitializeComponent.
        /// </summary>
        void MyInit()
        {
            DataTable DS = new DataTable();
            DS.Columns.Add("mesic", typeof(String));

            DataRow ROW = DS.NewRow();
            ROW["mesic"] = StringResource.GetString("strLeden");
            DS.Rows.Add(ROW);
            ROW = DS.NewRow();
            ROW["mesic"] = StringResource.GetString("strUnor");
            DS.Rows.Add(ROW);
            
            // The handler is detached so that today's date does not overwrite the saved one
            // before it is read below.
            this.dtpDatum.ValueChanged -= new System.EventHandler(this.dtpDatum_ValueChanged);
            this.dtpDatum.Value = DateTime.Today;
            this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
            this.dtpDatum.Enabled = false;

            // Restores the default choices: localized-only headings, the first fixed cover
            // heading, and a list heading that follows the cover heading.
            this.radioButton15.Checked = true;
            this.radioButton9.Checked = true;

            this.radioButton12.Checked = true;

            // checkBox12 feeds Bez_podpisu and checkBox7 feeds V_mene, so V_mene defaults to
            // "true".
            this.checkBox12.Enabled = true;
            this.checkBox7.Checked = true;

            // The ZBV print option is only meaningful when the report draws down amendments.
            // NaplnTabulku sets TiskZBV only in that case.
            this.chbTiskZBV.Visible = this.cerpaniDodatku;

            // With this box disabled, NaplnTabulku sends NestrankovatPoSD = true regardless of its
            // tick.
            this.chbNestrankovatPoSD.Enabled = false;

            IPrvek aKryci;

            // Walks up Parent from the current node until it reaches a ZPOdberatele node. The loop
            // body is empty on purpose.
            for (aKryci = prvek; aKryci.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZPOdberatele; aKryci = aKryci.Parent) ;

            
            // Defaults used unless the node is ZhotOd.
            int x_mesic = DateTime.Today.Month;
            int x_rok = DateTime.Today.Year;

            if (prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZhotOd)
            {
                DataSet aRs = prvek.VratVlastnosti(new string[] { "k_investor", "rok", "mesic" });
                x_mesic = Convert.ToInt32(aRs.Tables[0].Rows[0]["mesic"]);
                x_rok = Convert.ToInt32(aRs.Tables[0].Rows[0]["rok"]);
                // For a ZhotOd node the period comes from the node's rok and mesic, matching
                // cBOX_Objednatel.
                this.dtpObdobi.Value = this.dtpObdobi.Value = new DateTime(x_rok, x_mesic, 1);
            }
            else
            {
                // Replaces the first-of-month value that cBOX_Objednatel set with today. Only Year
                // and Month are sent, so the month stays the same.
                this.dtpObdobi.Value = DateTime.Today;
            }

            // Passing null shows the fixed prefix alone.
            Zobrazeni_cisla_Sestavy(null);

            // Only a DateTime value from the configuration is applied. Any other stored type or a
            // missing value leaves today's date.
            object aConf = Tools.Konfigurace.VratKonfiguraci("DatumMesCerpani", false);
            // The handler is attached again by now, so restoring the saved date writes the same
            // value back to the configuration.
            if (aConf is DateTime) this.dtpDatum.Value = Convert.ToDateTime(aConf);

            // The constructor may still clear and lock this box afterwards when the DORTEVIO
            // layout is active.
            this.chBSpodrobnosti.Enabled = true;
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is released only on an explicit Dispose. base.Dispose
            // handles the child controls.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Vlatni kód generovaný Designerem

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSdruzeniCerpaniMesicniTyp1));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.aCHBPouzeKL = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbObjednatel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.chBSpodrobnosti = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskJNC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbNestrankovatPoSD = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelZhotNaZP = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbZeZjistProt = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton27 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton28 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton29 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.dtpDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.chBTiskProvedeno = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbTiskZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton23 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton24 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton25 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTriditPolPod = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton21 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton20 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox12 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelDvojJazyk = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton17 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton16 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton15 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox9 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox8 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxDateTime = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelNadpisSoupisu = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton13 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.radioButton14 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton12 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelNadpisKRL = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.radioButton11 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton10 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton9 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBTiskZPVObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBRozpisValorPoClenech = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBDortevio = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chKRozdelenaMn = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbDortevioRekapitulace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObdobi)).BeginInit();
            this.asPanelZhotNaZP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).BeginInit();
            this.asPanelZhotVZahl.SuspendLayout();
            this.asPanelTriditPolPod.SuspendLayout();
            this.asPanelDvojJazyk.SuspendLayout();
            this.asPanelNadpisSoupisu.SuspendLayout();
            this.asPanelNadpisKRL.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.cislo_sestavy.Tag = "";
            // 
            // eventLog1
            // 
            this.eventLog1.SynchronizingObject = this;
            // 
            // aCHBPouzeKL
            // 
            resources.ApplyResources(this.aCHBPouzeKL, "aCHBPouzeKL");
            this.aCHBPouzeKL.Name = "aCHBPouzeKL";
            this.aCHBPouzeKL.UseVisualStyleBackColor = true;
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.label2);
            this.aspePanel1.Controls.Add(this.cbObjednatel);
            this.aspePanel1.Controls.Add(this.label1);
            this.aspePanel1.Controls.Add(this.dtpObdobi);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(17, 19);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbObjednatel
            // 
            this.cbObjednatel.FormattingEnabled = true;
            resources.ApplyResources(this.cbObjednatel, "cbObjednatel");
            this.cbObjednatel.Name = "cbObjednatel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dtpObdobi
            // 
            this.dtpObdobi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpObdobi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpObdobi.Checked = true;
            this.dtpObdobi.CustomFormat = "MM.yyyy";
            resources.ApplyResources(this.dtpObdobi, "dtpObdobi");
            this.dtpObdobi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpObdobi.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpObdobi.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpObdobi.Name = "dtpObdobi";
            this.dtpObdobi.NullValue = " ";
            this.dtpObdobi.PovinnePole = false;
            this.dtpObdobi.ReadOnly = false;
            this.dtpObdobi.Tag = "X";
            this.dtpObdobi.Value = new System.DateTime(2014, 9, 25, 7, 48, 12, 440);
            //
            // chBSpodrobnosti
            // 
            resources.ApplyResources(this.chBSpodrobnosti, "chBSpodrobnosti");
            this.chBSpodrobnosti.Name = "chBSpodrobnosti";
            this.chBSpodrobnosti.UseVisualStyleBackColor = true;
            this.chBSpodrobnosti.CheckedChanged += new System.EventHandler(this.chBSpodrobnosti_CheckedChanged);
            // 
            // chBTiskJNC
            // 
            resources.ApplyResources(this.chBTiskJNC, "chBTiskJNC");
            this.chBTiskJNC.Name = "chBTiskJNC";
            this.chBTiskJNC.UseVisualStyleBackColor = true;
            this.chBTiskJNC.CheckedChanged += new System.EventHandler(this.chBTiskJNC_CheckedChanged);
            // 
            // chbNestrankovatPoSD
            // 
            resources.ApplyResources(this.chbNestrankovatPoSD, "chbNestrankovatPoSD");
            this.chbNestrankovatPoSD.Name = "chbNestrankovatPoSD";
            this.chbNestrankovatPoSD.UseVisualStyleBackColor = true;
            // 
            // asPanelZhotNaZP
            // 
            this.asPanelZhotNaZP.BackColor = System.Drawing.Color.White;
            this.asPanelZhotNaZP.Controls.Add(this.rbZeZjistProt);
            this.asPanelZhotNaZP.Controls.Add(this.radioButton27);
            this.asPanelZhotNaZP.Controls.Add(this.radioButton28);
            this.asPanelZhotNaZP.Controls.Add(this.radioButton29);
            resources.ApplyResources(this.asPanelZhotNaZP, "asPanelZhotNaZP");
            this.asPanelZhotNaZP.HeaderHeight = 24;
            this.asPanelZhotNaZP.HomeLocation = new System.Drawing.Point(745, 326);
            this.asPanelZhotNaZP.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.asPanelZhotNaZP.Name = "asPanelZhotNaZP";
            // 
            // rbZeZjistProt
            // 
            resources.ApplyResources(this.rbZeZjistProt, "rbZeZjistProt");
            this.rbZeZjistProt.Name = "rbZeZjistProt";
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
            // dtpDatum
            // 
            this.dtpDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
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
            // chBTiskProvedeno
            // 
            resources.ApplyResources(this.chBTiskProvedeno, "chBTiskProvedeno");
            this.chBTiskProvedeno.Name = "chBTiskProvedeno";
            this.chBTiskProvedeno.UseVisualStyleBackColor = true;
            // 
            // chbTiskZBV
            // 
            resources.ApplyResources(this.chbTiskZBV, "chbTiskZBV");
            this.chbTiskZBV.Name = "chbTiskZBV";
            this.chbTiskZBV.UseVisualStyleBackColor = true;
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.radioButton23);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton24);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton25);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(930, 130);
            this.asPanelZhotVZahl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
            // 
            // radioButton23
            // 
            resources.ApplyResources(this.radioButton23, "radioButton23");
            this.radioButton23.Name = "radioButton23";
            // 
            // radioButton24
            // 
            resources.ApplyResources(this.radioButton24, "radioButton24");
            this.radioButton24.Checked = true;
            this.radioButton24.Name = "radioButton24";
            this.radioButton24.TabStop = true;
            // 
            // radioButton25
            // 
            resources.ApplyResources(this.radioButton25, "radioButton25");
            this.radioButton25.Name = "radioButton25";
            // 
            // asPanelTriditPolPod
            // 
            this.asPanelTriditPolPod.BackColor = System.Drawing.Color.White;
            this.asPanelTriditPolPod.Controls.Add(this.radioButton21);
            this.asPanelTriditPolPod.Controls.Add(this.radioButton20);
            resources.ApplyResources(this.asPanelTriditPolPod, "asPanelTriditPolPod");
            this.asPanelTriditPolPod.HeaderHeight = 24;
            this.asPanelTriditPolPod.HomeLocation = new System.Drawing.Point(803, 10);
            this.asPanelTriditPolPod.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.asPanelTriditPolPod.Name = "asPanelTriditPolPod";
            // 
            // radioButton21
            // 
            resources.ApplyResources(this.radioButton21, "radioButton21");
            this.radioButton21.Name = "radioButton21";
            // 
            // radioButton20
            // 
            resources.ApplyResources(this.radioButton20, "radioButton20");
            this.radioButton20.Checked = true;
            this.radioButton20.Name = "radioButton20";
            this.radioButton20.TabStop = true;
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, "checkBox12");
            this.checkBox12.Name = "checkBox12";
            // 
            // asPanelDvojJazyk
            // 
            this.asPanelDvojJazyk.BackColor = System.Drawing.Color.White;
            this.asPanelDvojJazyk.Controls.Add(this.radioButton17);
            this.asPanelDvojJazyk.Controls.Add(this.radioButton16);
            this.asPanelDvojJazyk.Controls.Add(this.radioButton15);
            resources.ApplyResources(this.asPanelDvojJazyk, "asPanelDvojJazyk");
            this.asPanelDvojJazyk.HeaderHeight = 24;
            this.asPanelDvojJazyk.HomeLocation = new System.Drawing.Point(745, 213);
            this.asPanelDvojJazyk.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.asPanelDvojJazyk.Name = "asPanelDvojJazyk";
            // 
            // radioButton17
            // 
            resources.ApplyResources(this.radioButton17, "radioButton17");
            this.radioButton17.Name = "radioButton17";
            this.radioButton17.CheckedChanged += new System.EventHandler(this.radioButton17_CheckedChanged);
            // 
            // radioButton16
            // 
            resources.ApplyResources(this.radioButton16, "radioButton16");
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.CheckedChanged += new System.EventHandler(this.radioButton16_CheckedChanged);
            // 
            // radioButton15
            // 
            resources.ApplyResources(this.radioButton15, "radioButton15");
            this.radioButton15.Checked = true;
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.TabStop = true;
            this.radioButton15.CheckedChanged += new System.EventHandler(this.radioButton15_CheckedChanged);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.Name = "checkBox9";
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.Name = "checkBox8";
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Name = "checkBox7";
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // checkBoxDateTime
            // 
            resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
            this.checkBoxDateTime.Name = "checkBoxDateTime";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // asPanelNadpisSoupisu
            // 
            this.asPanelNadpisSoupisu.BackColor = System.Drawing.Color.White;
            this.asPanelNadpisSoupisu.Controls.Add(this.radioButton13);
            this.asPanelNadpisSoupisu.Controls.Add(this.textBox2);
            this.asPanelNadpisSoupisu.Controls.Add(this.radioButton14);
            this.asPanelNadpisSoupisu.Controls.Add(this.radioButton12);
            resources.ApplyResources(this.asPanelNadpisSoupisu, "asPanelNadpisSoupisu");
            this.asPanelNadpisSoupisu.HeaderHeight = 24;
            this.asPanelNadpisSoupisu.HomeLocation = new System.Drawing.Point(745, 481);
            this.asPanelNadpisSoupisu.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.asPanelNadpisSoupisu.Name = "asPanelNadpisSoupisu";
            // 
            // radioButton13
            // 
            resources.ApplyResources(this.radioButton13, "radioButton13");
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.CheckedChanged += new System.EventHandler(this.radioButton13_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // radioButton14
            // 
            resources.ApplyResources(this.radioButton14, "radioButton14");
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.CheckedChanged += new System.EventHandler(this.radioButton14_CheckedChanged);
            // 
            // radioButton12
            // 
            resources.ApplyResources(this.radioButton12, "radioButton12");
            this.radioButton12.Checked = true;
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.TabStop = true;
            this.radioButton12.CheckedChanged += new System.EventHandler(this.radioButton12_CheckedChanged);
            // 
            // asPanelNadpisKRL
            // 
            this.asPanelNadpisKRL.BackColor = System.Drawing.Color.White;
            this.asPanelNadpisKRL.Controls.Add(this.textBox1);
            this.asPanelNadpisKRL.Controls.Add(this.radioButton11);
            this.asPanelNadpisKRL.Controls.Add(this.radioButton10);
            this.asPanelNadpisKRL.Controls.Add(this.radioButton9);
            resources.ApplyResources(this.asPanelNadpisKRL, "asPanelNadpisKRL");
            this.asPanelNadpisKRL.HeaderHeight = 24;
            this.asPanelNadpisKRL.HomeLocation = new System.Drawing.Point(946, 324);
            this.asPanelNadpisKRL.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.DottedLine;
            this.asPanelNadpisKRL.Name = "asPanelNadpisKRL";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // radioButton11
            // 
            resources.ApplyResources(this.radioButton11, "radioButton11");
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.CheckedChanged += new System.EventHandler(this.radioButton11_CheckedChanged);
            // 
            // radioButton10
            // 
            resources.ApplyResources(this.radioButton10, "radioButton10");
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButton10_CheckedChanged);
            // 
            // radioButton9
            // 
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.radioButton9.Checked = true;
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.TabStop = true;
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // chBTiskZPVObdobi
            // 
            resources.ApplyResources(this.chBTiskZPVObdobi, "chBTiskZPVObdobi");
            this.chBTiskZPVObdobi.Name = "chBTiskZPVObdobi";
            this.chBTiskZPVObdobi.UseVisualStyleBackColor = true;
            // 
            // chBRozpisValorPoClenech
            // 
            resources.ApplyResources(this.chBRozpisValorPoClenech, "chBRozpisValorPoClenech");
            this.chBRozpisValorPoClenech.Name = "chBRozpisValorPoClenech";
            this.chBRozpisValorPoClenech.UseVisualStyleBackColor = true;
            this.chBRozpisValorPoClenech.CheckedChanged += new System.EventHandler(this.chBRozpisValorPoClenech_CheckedChanged);
            // 
            // chBDortevio
            // 
            resources.ApplyResources(this.chBDortevio, "chBDortevio");
            this.chBDortevio.Name = "chBDortevio";
            this.chBDortevio.UseVisualStyleBackColor = true;
            this.chBDortevio.CheckedChanged += new System.EventHandler(this.chBDortevio_CheckedChanged);
            // 
            // chKRozdelenaMn
            // 
            resources.ApplyResources(this.chKRozdelenaMn, "chKRozdelenaMn");
            this.chKRozdelenaMn.Name = "chKRozdelenaMn";
            this.chKRozdelenaMn.UseVisualStyleBackColor = true;
            // 
            // chbDortevioRekapitulace
            // 
            resources.ApplyResources(this.chbDortevioRekapitulace, "chbDortevioRekapitulace");
            this.chbDortevioRekapitulace.Name = "chbDortevioRekapitulace";
            // 
            // ucSdruzeniCerpaniMesicniTyp1
            // 
            this.Controls.Add(this.chbDortevioRekapitulace);
            this.Controls.Add(this.chKRozdelenaMn);
            this.Controls.Add(this.chBDortevio);
            this.Controls.Add(this.chBRozpisValorPoClenech);
            this.Controls.Add(this.chBTiskZPVObdobi);
            this.Controls.Add(this.aCHBPouzeKL);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.chBSpodrobnosti);
            this.Controls.Add(this.chBTiskJNC);
            this.Controls.Add(this.chbNestrankovatPoSD);
            this.Controls.Add(this.asPanelZhotNaZP);
            this.Controls.Add(this.dtpDatum);
            this.Controls.Add(this.chBTiskProvedeno);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chbTiskZBV);
            this.Controls.Add(this.asPanelZhotVZahl);
            this.Controls.Add(this.asPanelTriditPolPod);
            this.Controls.Add(this.checkBox12);
            this.Controls.Add(this.asPanelDvojJazyk);
            this.Controls.Add(this.checkBox9);
            this.Controls.Add(this.checkBox8);
            this.Controls.Add(this.checkBox7);
            this.Controls.Add(this.checkBox6);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBoxDateTime);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.asPanelNadpisSoupisu);
            this.Controls.Add(this.asPanelNadpisKRL);
            this.Name = "ucSdruzeniCerpaniMesicniTyp1";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObdobi)).EndInit();
            this.asPanelZhotNaZP.ResumeLayout(false);
            this.asPanelZhotNaZP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).EndInit();
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.asPanelTriditPolPod.ResumeLayout(false);
            this.asPanelTriditPolPod.PerformLayout();
            this.asPanelDvojJazyk.ResumeLayout(false);
            this.asPanelDvojJazyk.PerformLayout();
            this.asPanelNadpisSoupisu.ResumeLayout(false);
            this.asPanelNadpisSoupisu.PerformLayout();
            this.asPanelNadpisKRL.ResumeLayout(false);
            this.asPanelNadpisKRL.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region IParametrySestavy Member

        /// <summary>
        /// Builds a new single-row table on each call, so callers may keep or change it freely.
        /// </summary>
        public DataTable DejParametry()
        {
            DataTable Parametry;
            Parametry = NaplnTabulku();
            return Parametry;
        }

        /// <summary>
        /// Declares every column first and then fills a single row from control states and stored
        /// fields. Several declared columns, such as Subdodavatel, Prohlaseni, Max_Pocet_Objektu,
        /// prvek and typ_sdruzeni, are never assigned here and reach the caller as DBNull.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // Columns typed as string carry flags as the text "true" or "false", while the other
            // flags are bool. Consumers must read each column with its declared type.
            DataTable Parametry = new DataTable("Parametry");

            Parametry.Columns.Add("Typ_sestavy", typeof(int));
            Parametry.Columns.Add("Nadpis_kryc", typeof(string));
            Parametry.Columns.Add("Nadpis_soup", typeof(string));
            Parametry.Columns.Add("Jazyk", typeof(int));
            Parametry.Columns.Add("Zahlavi", typeof(string));
            Parametry.Columns.Add("Zapati", typeof(string));
            Parametry.Columns.Add("Podpis", typeof(string));
            Parametry.Columns.Add("K_datu", typeof(string));
            Parametry.Columns.Add("Subdodavatel", typeof(string));
            Parametry.Columns.Add("V_mene", typeof(string));
            Parametry.Columns.Add("Fakt_misto", typeof(string));
            Parametry.Columns.Add("Cisl_partneru", typeof(string));
            Parametry.Columns.Add("Vsechny_polozky", typeof(string));
            Parametry.Columns.Add("Obch_rej", typeof(string));
            Parametry.Columns.Add("Bez_podpisu", typeof(string));
            Parametry.Columns.Add("Datum", typeof(string));
            Parametry.Columns.Add("Rok", typeof(int));
            Parametry.Columns.Add("Mesic", typeof(int));
            Parametry.Columns.Add("Hromadny", typeof(string));
            Parametry.Columns.Add("Trideni", typeof(string));
            Parametry.Columns.Add("Trideni_new", typeof(int));
            Parametry.Columns.Add("Mnozstvi_celkem", typeof(string));
            Parametry.Columns.Add("Prohlaseni", typeof(string));
            Parametry.Columns.Add("Max_Pocet_Objektu", typeof(int));
            Parametry.Columns.Add("typ_dodavatele", typeof(int));
            Parametry.Columns.Add("typ_firmy", typeof(int));
            Parametry.Columns.Add("rezim_kompatibility_old", typeof(bool));
            Parametry.Columns.Add("TiskZadrzne", typeof(string));
            Parametry.Columns.Add("Tisk4mista", typeof(bool));
            Parametry.Columns.Add("KrListSlovensko", typeof(bool));
            Parametry.Columns.Add("ZamenaObjektu", typeof(bool));
            Parametry.Columns.Add("Objednatel", typeof(int));
            Parametry.Columns.Add("TiskZBV", typeof(bool));
            Parametry.Columns.Add("stredisko_MTS", typeof(bool));
            Parametry.Columns.Add("napocty_ZP_v_obdobi", typeof(byte));
            Parametry.Columns.Add("SortByZnackaZP", typeof(bool));
            Parametry.Columns.Add("ZPkFA", typeof(bool));
            Parametry.Columns.Add("VzhledOMI", typeof(bool));
            Parametry.Columns.Add("TiskKontrolniCislo", typeof(bool));
            Parametry.Columns.Add("TiskFakturovano", typeof(bool));
            Parametry.Columns.Add("TiskZPVObdobi", typeof(bool));
            Parametry.Columns.Add("Datum_podpisu", typeof(string));
            Parametry.Columns.Add("TiskDatum_podpisu", typeof(bool));
            Parametry.Columns.Add("NestrankovatPoSD", typeof(bool));
            Parametry.Columns.Add("podle_joc", typeof(bool));
            Parametry.Columns.Add("zapocitatelne", typeof(int));
            Parametry.Columns.Add("cerp_zapocitatelne", typeof(int));
            Parametry.Columns.Add("tiskDodatku", typeof(bool));
            Parametry.Columns.Add("cerpat_dodatky", typeof(bool));
            Parametry.Columns.Add("FinancovaniCEF", typeof(bool));
            Parametry.Columns.Add("prvek", typeof(object));
            Parametry.Columns.Add("TiskPodroznosti", typeof(bool));
            Parametry.Columns.Add("typ_sdruzeni", typeof(int));
            Parametry.Columns.Add("pouzeKL", typeof(bool));
            Parametry.Columns.Add("ValorSdruzeni",typeof(bool));
            Parametry.Columns.Add("Dortevio", typeof(bool));
            Parametry.Columns.Add("RozdelenaMnozstvi", typeof(bool));
            Parametry.Columns.Add("Dortevio2", typeof(bool));
            Parametry.Columns.Add("DortevioRek", typeof(bool));

            DataRow row = Parametry.NewRow();

            // The recap variant is sent in Dortevio2, and this column is always false.
            row["DortevioRek"] = false;

            row["pouzeKL"] = this.aCHBPouzeKL.Checked;

            row["ValorSdruzeni"] = this.chBRozpisValorPoClenech.Checked;
            // Split quantities are sent only when the box is enabled, amendments are drawn down
            // and the box is ticked.
            row["RozdelenaMnozstvi"] = this.chKRozdelenaMn.Enabled && cerpaniDodatku && this.chKRozdelenaMn.Checked;
            row["cerpat_dodatky"] = this.cerpaniDodatku;
            // A disabled box counts as ticked. MyInit always disables this box at runtime.
            row["NestrankovatPoSD"] = this.chbNestrankovatPoSD.Enabled ? this.chbNestrankovatPoSD.Checked : true;
            // Sent whether or not checkBox1 unlocked the picker. ToShortDateString formats with
            // the current culture, so the text depends on the user's regional settings.
            row["Datum"] = ((DateTime)this.dtpDatum.Value).ToShortDateString();
            row["TiskPodroznosti"] = this.chBSpodrobnosti.Checked;

            int i;
            // Typ_sestavy is always 1 for this panel.
            i = 1;
            row["Typ_sestavy"] = i;
            if (this.radioButton11.Checked)
            {
                // Every heading gets the suffix only when the executed-quantity box is both
                // enabled and ticked. That box is disabled under a per-member breakdown or
                // DORTEVIO.
                row["Nadpis_kryc"] = this.textBox1.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno" : "");
            }
            else if (this.radioButton10.Checked)
            {
                // For example, with radioButton10 selected and chBTiskProvedeno enabled and
                // ticked, Nadpis_kryc is radioButton10's label followed by " - množství
                // provedeno". Unticking the box sends the bare label.
                row["Nadpis_kryc"] = this.radioButton10.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno" : "");
            }
            else
            {
                row["Nadpis_kryc"] = this.radioButton9.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno" : "");
            }

            if (this.radioButton14.Checked)
            {
                row["Nadpis_soup"] = this.textBox2.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno" : "");
            }
            else if (this.radioButton13.Checked)
            {
                row["Nadpis_soup"] = this.radioButton13.Text + (chBTiskProvedeno.Enabled && chBTiskProvedeno.Checked ? " - množství provedeno" : "");
            }
            else
            {
                // The list heading reuses the cover heading together with any suffix already
                // appended.
                row["Nadpis_soup"] = row["Nadpis_kryc"];
            }

            // Always the complement of the suffix condition above, so exactly one of the invoiced
            // or executed views is sent.
            row["TiskFakturovano"] = !chBTiskProvedeno.Enabled || !chBTiskProvedeno.Checked;

            int Jazyk;
            // The numbers match the label modes in NaplnNadpisy: 0 is localized only, 1 is English
            // first and 2 is localized first. If no option is checked, 0 is used.
            if (this.radioButton15.Checked)
            {
                Jazyk = 0;
            }
            else if (this.radioButton16.Checked)
            {
                Jazyk = 1;
            }
            else if (this.radioButton17.Checked)
            {
                Jazyk = 2;
            }
            else Jazyk = 0;

            // The DORTEVIO layout always prints in language 0, whatever language choice the user
            // made.
            if(this.chBDortevio.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
            {
                row["Jazyk"] = 0;
            }
            else
            {
                row["Jazyk"] = Jazyk;
            }
            // These flags are stored as the strings "true" or "false", matching the string-typed
            // columns.
            row["Zahlavi"] = (this.checkBoxDateTime.Checked == true ? "true" : "false");
            row["Zapati"] = (this.checkBox3.Checked == true ? "true" : "false");
            row["Podpis"] = (this.checkBox4.Checked == true ? "true" : "false");
            // K_datu is always sent as "false", and no control feeds it.
            row["K_datu"] = "false";
            row["V_mene"] = (this.checkBox7.Checked == true ? "true" : "false");


            // Inverted: ticking chBTiskJNC sends podle_joc = false.
            row["podle_joc"] = !this.chBTiskJNC.Checked;
            // Without amendment drawdown, TiskZBV stays DBNull rather than false.
            if (this.cerpaniDodatku)
                row["TiskZBV"] = this.chbTiskZBV.Checked;


            // More string flags, each taken straight from one check box.
            row["Fakt_misto"] = (this.checkBox6.Checked == true ? "true" : "false");
            row["Cisl_partneru"] = (this.checkBox8.Checked == true ? "true" : "false");
            row["Vsechny_polozky"] = (this.checkBox9.Checked == true ? "true" : "false");
            row["Bez_podpisu"] = (this.checkBox12.Checked == true ? "true" : "false");
            // Only Year and Month of the period picker are used, so the day is irrelevant.
            row["Rok"] = Convert.ToDateTime(this.dtpObdobi.Value).Year;
            row["Mesic"] = Convert.ToDateTime(this.dtpObdobi.Value).Month;
            // Batch mode follows the panel's enabled state, which is true only for ZPDodavatele or
            // ZPOdberatele nodes.
            row["Hromadny"] = this.aspePanel1.Enabled;


            // If neither sort option is checked, Trideni and Trideni_new stay DBNull.
            if (this.radioButton20.Checked)
            {
                row["Trideni"] = "znacka";
                row["Trideni_new"] = 0;
            }
            else if (this.radioButton21.Checked)
            {
                row["Trideni"] = "por_c";
                row["Trideni_new"] = 1;
            }



            // Mnozstvi_celkem is always "false".
            row["Mnozstvi_celkem"] = "false";

            int aTypO;
            // The first checked option in this order wins. With the designer default radioButton28
            // this gives 1, and if none is checked the value falls back to 0.
            if (this.radioButton29.Checked)
            {
                aTypO = 0;
            }
            else if (this.radioButton28.Checked)
            {
                aTypO = 1;
            }
            else if (this.radioButton27.Checked)
            {
                aTypO = 2;
            }
            else if (this.rbZeZjistProt.Checked)
                aTypO = 3;
            else
                aTypO = 0;
            row["typ_dodavatele"] = aTypO;

            int TypV;
            // Same first-match pattern. The designer default radioButton24 gives 1, and no
            // selection gives 0.
            if (this.radioButton25.Checked)
            {
                TypV = 0;
            }
            else if (this.radioButton24.Checked)
            {
                TypV = 1;
            }
            else if (this.radioButton23.Checked)
            {
                TypV = 2;
            }
            else TypV = 0;
            row["typ_firmy"] = TypV;
            // Fixed values that no control on this panel can change.
            row["TiskZadrzne"] = "false";

            row["Tisk4mista"] = false;
            row["KrListSlovensko"] = false;
            row["ZamenaObjektu"] = false;

            // SelectedIndex maps one-to-one to a row of DS_ZP_investori because the combo was
            // filled from those rows in order. -1 means no customer is selected.
            int x_Objednatel = this.cbObjednatel.SelectedIndex;
            if (x_Objednatel > -1)
                row["Objednatel"] = Convert.ToInt32(this.DS_ZP_investori.Tables[0].Rows[x_Objednatel]["kod"]);
            else
                row["Objednatel"] = -1;

            // Values sent here are only 2 when ticked and 0 otherwise.
            if (this.chBTiskZPVObdobi.Checked)
                row["napocty_ZP_v_obdobi"] = 2;
            else 
                row["napocty_ZP_v_obdobi"] = 0;


            // Both are always false for this panel.
            row["VzhledOMI"] = false;
            row["TiskKontrolniCislo"] = false;

            // zapocitatelne is always -1. The value passed to the constructor goes to
            // cerp_zapocitatelne.
            row["zapocitatelne"] = -1;
            row["cerp_zapocitatelne"] = this.zapocitatelne;

            // Both DORTEVIO flags need the module licence, the box ticked and the box enabled.
            // Dortevio2 additionally needs the recap box.
            row["Dortevio"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO && this.chBDortevio.Checked && this.chBDortevio.Enabled;
            row["Dortevio2"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO && this.chBDortevio.Checked && this.chBDortevio.Enabled && this.chbDortevioRekapitulace.Checked;
            
            // The row is added only after every assignment, so the caller receives exactly one
            // fully built row.
            Parametry.Rows.Add(row);

            return Parametry;
        }

        /// <summary>
        /// No validation is done, so printing is always allowed.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            // Returns the resource key, not translated text.
            get { return "strNejsouParametry"; }
        }
        #endregion



        /// <summary>
        /// Switching language unchecks one radio and checks another, so CheckedChanged fires twice
        /// and the relabelling runs twice. The result depends only on which option ends up checked,
        /// so the second run gives the same labels.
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
        /// Option 12 makes the list heading follow the cover heading. The text box is locked and
        /// mirrors textBox1 from then on.
        /// </summary>
        private void radioButton12_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton12.Checked)
            {
                this.textBox2.Enabled = false;
                this.textBox2.Text = this.textBox1.Text;
            }
        }

        /// <summary>
        /// The fixed list heading locks textBox2 and shows the option's current label. NaplnTabulku
        /// reads that label directly rather than the text box.
        /// </summary>
        private void radioButton13_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton13.Checked)
            {
                this.textBox2.Enabled = false;
                this.textBox2.Text = this.radioButton13.Text;
            }
        }

        /// <summary>
        /// Only option 14 lets the user type the list heading, and NaplnTabulku reads textBox2 only
        /// while it is checked.
        /// </summary>
        private void radioButton14_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton14.Checked)
            {
                this.textBox2.Enabled = true;
            }
            else
                this.textBox2.Enabled = false;
        }

        /// <summary>
        /// Choosing a fixed cover heading copies its label into textBox1. If the list heading
        /// mirrors the cover heading, textBox2 is updated too.
        /// </summary>
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton9.Checked)
            {
                this.textBox1.Enabled = false;
                this.textBox1.Text = this.radioButton9.Text;
                if (this.radioButton12.Checked)
                {
                    this.textBox2.Text = this.textBox1.Text;
                }
            }
        }

        /// <summary>
        /// Same pattern as option 9. The chosen label replaces any text typed earlier in textBox1.
        /// </summary>
        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton10.Checked)
            {
                this.textBox1.Enabled = false;
                this.textBox1.Text = this.radioButton10.Text;
                if (this.radioButton12.Checked)
                {
                    this.textBox2.Text = this.textBox1.Text;
                }
            }
        }

        /// <summary>
        /// The custom cover heading unlocks textBox1 and keeps its current text as a starting point
        /// for editing. Through textBox1_TextChanged, further typing also reaches textBox2 while
        /// option 12 is selected.
        /// </summary>
        private void radioButton11_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton11.Checked)
            {
                this.textBox1.Enabled = true;
                if (this.radioButton12.Checked)
                {
                    this.textBox2.Text = this.textBox1.Text;
                }
            }
            else
                this.textBox1.Enabled = false;
        }

        /// <summary>
        /// This only gates editing. Datum is sent from the picker either way.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpDatum.Enabled = this.checkBox1.Checked;
        }

        /// <summary>
        /// Keeps textBox2 in step with typed cover headings while option 12 is selected.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.radioButton12.Checked)
            {
                this.textBox2.Text = this.textBox1.Text;
            }
        }

        /// <summary>
        /// Even indexes hold the localized heading and the next odd index holds its English
        /// counterpart: 0/1 is the report, 2/3 the record, 4/5 optional, 6/7 as cover list, 8/9 the
        /// work list, and 10/11 optional.
        /// </summary>
        private void ZjistiNadpisy()
        {
            // The pairs sit at fixed positions that NaplnNadpisy indexes directly, so adding a
            // heading means extending both methods in step.
            string[] nadpisy = new string[12];

            nadpisy[0] = StringResource.GetString("strZPoProvedenychPracich");
            nadpisy[1] = "Handover and takeover report";
            nadpisy[2] = StringResource.GetString("strZapisProvedenychPraci");
            nadpisy[3] = "Handover and takeover report";
            nadpisy[4] = StringResource.GetString("strVolitelny");
            nadpisy[5] = "Optional";
            nadpisy[6] = StringResource.GetString("strJakoKryciList");
            nadpisy[7] = "As cover list";
            nadpisy[8] = StringResource.GetString("strSoupisPraciDodavek");
            nadpisy[9] = "Work and supply completed list";
            nadpisy[10] = StringResource.GetString("strVolitelny");
            nadpisy[11] = "Optional";

            NaplnNadpisy(nadpisy);
        }

        /// <summary>
        /// Relabels the heading radio buttons for the chosen language mode. Option 15 uses the
        /// localized text only. Option 16 puts English first, for example "Optional / " followed by
        /// the localized word. Option 17 puts the localized text first.
        /// </summary>
        private void NaplnNadpisy(string[] nadpisy)
        {
            if (this.radioButton15.Checked)
            {
                this.radioButton9.Text = nadpisy[0];
                this.radioButton10.Text = nadpisy[2];
                this.radioButton11.Text = nadpisy[4];

                this.radioButton12.Text = nadpisy[6];

                this.radioButton13.Text = nadpisy[8];
                this.radioButton14.Text = nadpisy[10];
            }
            else if (this.radioButton16.Checked)
            {
                this.radioButton9.Text = nadpisy[1] + " / " + nadpisy[0];
                this.radioButton10.Text = nadpisy[3] + " / " + nadpisy[2];
                this.radioButton11.Text = nadpisy[5] + " / " + nadpisy[4];

                this.radioButton12.Text = nadpisy[7] + " / " + nadpisy[6];

                this.radioButton13.Text = nadpisy[9] + " / " + nadpisy[8];
                this.radioButton14.Text = nadpisy[11] + " / " + nadpisy[10];
            }
            else if (this.radioButton17.Checked)
            {
                this.radioButton9.Text = nadpisy[0] + " / " + nadpisy[1];
                this.radioButton10.Text = nadpisy[2] + " / " + nadpisy[3];
                this.radioButton11.Text = nadpisy[4] + " / " + nadpisy[5];

                this.radioButton12.Text = nadpisy[6] + " / " + nadpisy[7];

                this.radioButton13.Text = nadpisy[8] + " / " + nadpisy[9];
                this.radioButton14.Text = nadpisy[10] + " / " + nadpisy[11];
            }

            // Relabelling does not raise CheckedChanged, so the text boxes are refreshed
            // explicitly here.
            this.NaplnTextBox();
        }

        /// <summary>
        /// textBox1 is set before textBox2 because the radioButton12 branch copies the freshly set
        /// textBox1 into textBox2.
        /// </summary>
        private void NaplnTextBox()
        {
            if (this.radioButton9.Checked)
            {
                this.textBox1.Text = this.radioButton9.Text;
            }
            else if (this.radioButton10.Checked)
            {
                this.textBox1.Text = this.radioButton10.Text;
            }
            else if (this.radioButton11.Checked)
            {
                this.textBox1.Text = this.radioButton9.Text;
            }

            if (this.radioButton12.Checked)
            {
                this.textBox2.Text = this.textBox1.Text;
            }
            else if (this.radioButton13.Checked)
            {
                this.textBox2.Text = this.radioButton13.Text;
            }
            else if (this.radioButton14.Checked)
            {
                this.textBox2.Text = this.radioButton13.Text;
            }
        }

        /// <summary>
        /// The label shows the fixed text "6.16.1" followed by the argument. For example, passing
        /// "a" would show "6.16.1a".
        /// </summary>
        private void Zobrazeni_cisla_Sestavy(string cislo)
        {
            // The displayed report number is a fixed prefix followed by the argument. A null
            // argument shows the prefix alone.
            this.cislo_sestavy.Text = "6.16.1" + cislo;
        }




        /// <summary>
        /// Runs on every value change, so each change the user makes is saved at once and the last
        /// value wins.
        /// </summary>
        private void dtpDatum_ValueChanged(object sender, EventArgs e)
        {
            // Persists the chosen date so that MyInit can restore it the next time the panel
            // opens.
            Tools.Konfigurace.ZapisKonfiguraci("DatumMesCerpani", this.dtpDatum.Value, true);
        }

        /// <summary>
        /// Printing by JNC locks checkBox7, which is the source of V_mene. Its tick is still sent.
        /// </summary>
        private void chBTiskJNC_CheckedChanged(object sender, EventArgs e)
        {
            // The lock depends on the box being enabled too, so a ticked but disabled JNC box
            // leaves checkBox7 editable.
            if (this.chBTiskJNC.Enabled && this.chBTiskJNC.Checked)
                this.checkBox7.Enabled = false;
            else
                this.checkBox7.Enabled = true;
        }

        /// <summary>
        /// A per-member breakdown locks the JNC and executed-quantity options. With DORTEVIO
        /// licensed, it also clears and locks chBDortevio. Unticking only re-enables chBDortevio
        /// and does not re-tick it.
        /// </summary>
        private void chBRozpisValorPoClenech_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives both print options the same enabled state: locked while
            // the breakdown is ticked and free otherwise.
            this.chBTiskJNC.Enabled = this.chBTiskProvedeno.Enabled = !chBRozpisValorPoClenech.Checked;
            if(this.chBRozpisValorPoClenech.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
            {
                this.chBDortevio.Enabled = true;
                this.chBDortevio.Checked = false;
                this.chBDortevio.Enabled = false;
            }
            else
            {
                // Without the licence the box stays disabled, and it remains hidden from
                // cBOX_Objednatel.
                if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
                    this.chBDortevio.Enabled = true;
            }
        }

        /// <summary>
        /// Same rules as the end of the constructor. The recap box stays usable only while
        /// chBDortevio is both ticked and enabled.
        /// </summary>
        private void chBDortevio_CheckedChanged(object sender, EventArgs e)
        {
            this.asPanelDvojJazyk.Enabled = this.chBTiskJNC.Enabled = (this.chBTiskProvedeno.Enabled = this.chbTiskZBV.Enabled = (!chBDortevio.Checked || !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO));
            
            if(this.chBDortevio.Checked && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.DORTEVIO)
            {
                this.chBRozpisValorPoClenech.Enabled = true;
                this.chBRozpisValorPoClenech.Checked = false;
                this.chBRozpisValorPoClenech.Enabled = false;
                this.chBSpodrobnosti.Enabled = true;
                this.chBSpodrobnosti.Checked = false;
                this.chBSpodrobnosti.Enabled = false;
            }
            else
            {
                this.chBRozpisValorPoClenech.Enabled = true;
                this.chBSpodrobnosti.Enabled = true;
            }
            // Evaluated after the interlocks above, so it sees the final enabled state of
            // chBDortevio.
            this.chbDortevioRekapitulace.Enabled = chBDortevio.Checked && chBDortevio.Enabled; 
        }
        private bool sdruzeni;
        /// <summary>
        /// Customer code read from a ZhotOd node in cBOX_Objednatel and matched against each row's
        /// kod to preselect the combo. Otherwise it is 0.
        /// </summary>
        private int k_investor;
        /// <summary>
        /// Controls whether chbTiskZBV is shown and TiskZBV is set, whether split quantities can be
        /// sent, and the value of cerpat_dodatky.
        /// </summary>
        private bool cerpaniDodatku;

        /// <summary>
        /// Set by the constructor and sent unchanged as cerp_zapocitatelne.
        /// </summary>
        private int zapocitatelne;

        private bool FinancovanoCEF;

        /// <summary>
        /// Split quantities are offered only with the detail print and amendment drawdown.
        /// Otherwise the box is locked but keeps its tick, which NaplnTabulku ignores because it
        /// checks Enabled.
        /// </summary>
        private void chBSpodrobnosti_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chBSpodrobnosti.Checked && this.cerpaniDodatku)
                this.chKRozdelenaMn.Enabled = this.chBSpodrobnosti.Checked;
            else
                this.chKRozdelenaMn.Enabled = false;
        }

    }
}

/*
 * Collects print options for the per-object building recapitulation and hands them to the report
 * side as a one-row table built fresh by DejParametry. The two report-type radio buttons drive
 * radioButton_1_CheckedChanged, which resets the option controls, enables the per-object options
 * only for type 1, refreshes the report number label and, for type 2, forces export on. The export
 * check box handler reports the export state to the host stored through NastavHlavni and keeps the
 * paging box in step with the sort box. GetOptionalTab moves the language and header panels and
 * the date box into a separate optional tab, so after that call those controls no longer sit on
 * this control.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using AspeSdilene.Enums;
using AspeServer.Interface;

using AspeClient.Tools;

using QuareNia.SdileneCtrls;
using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;

#endregion

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Options panel for the per-object building recapitulation, reports 6.8.1 and 6.8.2. It also
    /// supplies spreadsheet export settings to the host set through NastavHlavni.
    /// </summary>
    public class ucRekapitulace_Stavby_po_objektech : System.Windows.Forms.UserControl, IParametrySestavy, SdileneCtrls.IParamXLS
    {
        public delegate void NastavEnableZalozkyVystup(bool _Enabled);
        public event NastavEnableZalozkyVystup ZmenaEnabled;

        #region Variables

        /// <summary>
        /// Its state becomes the "datum" string in DejParametry; GetOptionalTab moves it into the
        /// optional tab.
        /// </summary>
        private QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox checkBox_datum;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox checkBox_stranky;
        /// <summary>
        /// Holds the export, paging, sort, VAT and page-number check boxes, whose enabled states
        /// the handlers below switch together.
        /// </summary>
        private SdileneCtrls.Expander.AspePanel asPanelVlastnostiTisku;
		private SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private SdileneCtrls.Expander.AspePanel asPanelJazyk;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_jazyk_Ca;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_jazyk_Ba;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_jazyk_Aa;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBValorPoObj;
        private SdileneCtrls.TextBoxs.AspeCheckBox cb_tisk_s_dph;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBPoRadech;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBStrankovani;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBExportXLS;
        private SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private Label cislo_sestavy;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbVyseValorizace;
        /// <summary>
        /// Container for the language and header panels; GetOptionalTab moves it as a whole, so
        /// both panels travel together.
        /// </summary>
        private Panel panelVolitelne;
        private System.ComponentModel.Container components;
        private IPrvek prvek;              
        /// <summary>
        /// Assigned only through NastavHlavni and read by chBLeta_CheckedChanged.
        /// </summary>
        private IPArametryTiskXLS _hlavni;

		#endregion

        #region Interface Componenty

        #endregion

		#region GUI


        /// <summary>
        /// Metoda pro ovládací prvek v prostoru VOL
        /// </summary>
        public Control GetOptionalTab()
        {
            // Moves panelVolitelne and checkBox_datum out of this control into the optional tab,
            // so they are reparented once this is called.
            Volitelne res = new Volitelne();

            // The panel sits at the tab's left edge; the tab's own label and combo box and the
            // date box form a column at x = 395, stacked at y = 16, 33 and 61.
            res.pridejControl(panelVolitelne, new Point(16, 16));
            res.pridejControl(this.checkBox_datum, new Point(395, 61));
            res.label1.Location = new Point(395, 16);
            res.comboBox1.Location = new Point(395, 33);

            return res;
        }

        #region Konstruktory

        /// <summary>
        /// prásdný konstruktor používaný pøi tisku v JDC
        /// </summary>
        public ucRekapitulace_Stavby_po_objektech()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // The header panel caption depends on whether the firm is an investor or a
                // supplier.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.FirmaInvestor)
                {
                    asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
                }
                else
                {
                    asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
                }

                // At run time the report-type panel is shown whatever the firm type is.
                asPanelTypSestavy.Visible = true;

                // The language panel is enabled only for report type 1, and Aa is preselected so
                // that a language choice always exists.
                asPanelJazyk.Enabled = rBValorPoObj.Checked;
                rb_jazyk_Aa.Checked = true;
                rb_jazyk_Aa.Enabled = true;
                rb_jazyk_Ba.Enabled = true;
                rb_jazyk_Ca.Enabled = true;

                // Paging only applies when objects are sorted, so its enabled state follows
                // chBPoRadech.
                chBStrankovani.Enabled = chBPoRadech.Checked;
            }
            // Runs outside the designer check so the report number label is always set.
            this.NastavCisloSestavy();            
        }
        #endregion

        #region Properties

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }
        #endregion

        #region Methods
        #region Ostatní
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapitulace_Stavby_po_objektech));
            this.checkBox_datum = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.checkBox_stranky = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.asPanelVlastnostiTisku = new SdileneCtrls.Expander.AspePanel();
            this.chBExportXLS = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.chBStrankovani = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.chBPoRadech = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.cb_tisk_s_dph = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.asPanelTypSestavy = new SdileneCtrls.Expander.AspePanel();
            this.rbVyseValorizace = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBValorPoObj = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelJazyk = new SdileneCtrls.Expander.AspePanel();
            this.rb_jazyk_Ca = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_jazyk_Ba = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_jazyk_Aa = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_Zhotovitel_v_zahlavi = new SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panelVolitelne = new System.Windows.Forms.Panel();
            this.asPanelVlastnostiTisku.SuspendLayout();
            this.asPanelTypSestavy.SuspendLayout();
            this.asPanelJazyk.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.panelVolitelne.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_datum
            // 
            resources.ApplyResources(this.checkBox_datum, "checkBox_datum");
            this.checkBox_datum.Checked = true;
            this.checkBox_datum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_datum.Name = "checkBox_datum";
            this.checkBox_datum.CheckedChanged += new System.EventHandler(this.checkBox_datum_CheckedChanged);
            // 
            // checkBox_stranky
            // 
            resources.ApplyResources(this.checkBox_stranky, "checkBox_stranky");
            this.checkBox_stranky.Checked = true;
            this.checkBox_stranky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_stranky.Name = "checkBox_stranky";
            // 
            // asPanelVlastnostiTisku
            // 
            this.asPanelVlastnostiTisku.BackColor = System.Drawing.Color.White;
            this.asPanelVlastnostiTisku.Controls.Add(this.chBExportXLS);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBStrankovani);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBPoRadech);
            this.asPanelVlastnostiTisku.Controls.Add(this.cb_tisk_s_dph);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_stranky);
            resources.ApplyResources(this.asPanelVlastnostiTisku, "asPanelVlastnostiTisku");
            this.asPanelVlastnostiTisku.HeaderHeight = 24;
            this.asPanelVlastnostiTisku.HomeLocation = new System.Drawing.Point(16, 114);
            this.asPanelVlastnostiTisku.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelVlastnostiTisku.Name = "asPanelVlastnostiTisku";
            this.asPanelVlastnostiTisku.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // chBExportXLS
            // 
            resources.ApplyResources(this.chBExportXLS, "chBExportXLS");
            this.chBExportXLS.Name = "chBExportXLS";
            this.chBExportXLS.UseVisualStyleBackColor = true;
            this.chBExportXLS.CheckedChanged += new System.EventHandler(this.chBLeta_CheckedChanged);
            // 
            // chBStrankovani
            // 
            resources.ApplyResources(this.chBStrankovani, "chBStrankovani");
            this.chBStrankovani.Name = "chBStrankovani";
            this.chBStrankovani.UseVisualStyleBackColor = true;
            // 
            // chBPoRadech
            // 
            resources.ApplyResources(this.chBPoRadech, "chBPoRadech");
            this.chBPoRadech.Name = "chBPoRadech";
            this.chBPoRadech.UseVisualStyleBackColor = true;
            this.chBPoRadech.CheckedChanged += new System.EventHandler(this.chBPoRadech_CheckedChanged);
            // 
            // cb_tisk_s_dph
            // 
            resources.ApplyResources(this.cb_tisk_s_dph, "cb_tisk_s_dph");
            this.cb_tisk_s_dph.Name = "cb_tisk_s_dph";
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rbVyseValorizace);
            this.asPanelTypSestavy.Controls.Add(this.rBValorPoObj);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelTypSestavy.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // rbVyseValorizace
            // 
            resources.ApplyResources(this.rbVyseValorizace, "rbVyseValorizace");
            this.rbVyseValorizace.Name = "rbVyseValorizace";
            this.rbVyseValorizace.TabStop = true;
            this.rbVyseValorizace.UseVisualStyleBackColor = true;
            this.rbVyseValorizace.CheckedChanged += new System.EventHandler(this.radioButton_1_CheckedChanged);
            // 
            // rBValorPoObj
            // 
            resources.ApplyResources(this.rBValorPoObj, "rBValorPoObj");
            this.rBValorPoObj.Checked = true;
            this.rBValorPoObj.Name = "rBValorPoObj";
            this.rBValorPoObj.TabStop = true;
            this.rBValorPoObj.CheckedChanged += new System.EventHandler(this.radioButton_1_CheckedChanged);
            // 
            // asPanelJazyk
            // 
            this.asPanelJazyk.BackColor = System.Drawing.Color.White;
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_Ca);
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_Ba);
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_Aa);
            resources.ApplyResources(this.asPanelJazyk, "asPanelJazyk");
            this.asPanelJazyk.HeaderHeight = 24;
            this.asPanelJazyk.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelJazyk.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelJazyk.Name = "asPanelJazyk";
            this.asPanelJazyk.Enter += new System.EventHandler(this.groupBoxJazyk_Enter);
            // 
            // rb_jazyk_Ca
            // 
            resources.ApplyResources(this.rb_jazyk_Ca, "rb_jazyk_Ca");
            this.rb_jazyk_Ca.Name = "rb_jazyk_Ca";
            // 
            // rb_jazyk_Ba
            // 
            resources.ApplyResources(this.rb_jazyk_Ba, "rb_jazyk_Ba");
            this.rb_jazyk_Ba.Name = "rb_jazyk_Ba";
            // 
            // rb_jazyk_Aa
            // 
            resources.ApplyResources(this.rb_jazyk_Aa, "rb_jazyk_Aa");
            this.rb_jazyk_Aa.Name = "rb_jazyk_Aa";
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(188, 0);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.cislo_sestavy.Tag = "";
            // 
            // panelVolitelne
            // 
            this.panelVolitelne.Controls.Add(this.asPanelJazyk);
            this.panelVolitelne.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            resources.ApplyResources(this.panelVolitelne, "panelVolitelne");
            this.panelVolitelne.Name = "panelVolitelne";
            // 
            // ucRekapitulace_Stavby_po_objektech
            // 
            this.Controls.Add(this.panelVolitelne);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Controls.Add(this.checkBox_datum);
            this.Controls.Add(this.asPanelVlastnostiTisku);
            this.Name = "ucRekapitulace_Stavby_po_objektech";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucRekapitulace_Stavby_po_objektech_Load);
            this.asPanelVlastnostiTisku.ResumeLayout(false);
            this.asPanelVlastnostiTisku.PerformLayout();
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.asPanelJazyk.ResumeLayout(false);
            this.asPanelJazyk.PerformLayout();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.panelVolitelne.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        #endregion
        #endregion

		#endregion

		#region Interface IPTiskDila
		#region Write-Only
		#region Prostøedníci
		/// <summary>
		/// Must be set before chBExportXLS changes, because chBLeta_CheckedChanged calls _hlavni
		/// without a null check.
		/// </summary>
		public IPArametryTiskXLS NastavHlavni
		{
			set
			{
				_hlavni = (IPArametryTiskXLS)value;
			}
		}
		#endregion
		#endregion

		#endregion

		#region Interface IParametrySestavy
		#region Parametry

        /// <summary>
        /// Builds a one-row table; the columns and values are read by the report side by name.
        /// </summary>
        public DataTable DejParametry()
        {
            // A new table is created on each call, so repeated calls do not share columns or rows.
            DataTable parametry = new DataTable("Parametry");
            parametry.Columns.Add("datum", typeof(string));
            parametry.Columns.Add("stranky", typeof(string));
            parametry.Columns.Add("Typ_sestavy", typeof(int)); //1 Valorizace po objektech - výsek 2 Výsek z valorizace - výsek
            // Filled with 0, 1 or 2 from the language radio buttons below.
            parametry.Columns.Add("Jazyk", typeof(int));
            parametry.Columns.Add("tisk_s_DPH", typeof(bool));            
            parametry.Columns.Add("TriditObj", typeof(bool));
            parametry.Columns.Add("Strankovat", typeof(bool));
            // Holds a ZHOTOVITELVZAHLAVI value cast to int.
            parametry.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            parametry.Columns.Add("exportXLS", typeof(bool));
            
            DataRow dr = parametry.NewRow();
            // Date and page flags are stored as the strings "true"/"false", while the other flags
            // are real booleans.
            if (checkBox_datum.Checked)
                dr["datum"] = "true";
            else
                dr["datum"] = "false";

            if (checkBox_stranky.Checked)
                dr["stranky"] = "true";
            else
                dr["stranky"] = "false";

            // A disabled sort box counts as unchecked, so the valorization-cut type never sends
            // sorting or paging.
            dr["TriditObj"] = chBPoRadech.Enabled && chBPoRadech.Checked;
            // Paging uses the same gate as sorting: with sorting off or disabled, Strankovat is
            // false even if the paging box is still checked.
            if (chBPoRadech.Enabled && chBPoRadech.Checked)
                dr["Strankovat"] = chBStrankovani.Checked;
            else
                dr["Strankovat"] = false;

            // The expression yields the box state itself: true when checked, false otherwise.
            dr["tisk_s_DPH"] = cb_tisk_s_dph.Checked ? cb_tisk_s_dph.Checked : false;
            // Report type defaults to 1 when neither radio button is checked. The column is typed
            // int, and the string values are converted on assignment.
            dr["Typ_sestavy"] = "1";
            if (rBValorPoObj.Checked)
                dr["Typ_sestavy"] = "1";
            if (rbVyseValorizace.Checked)
                dr["Typ_sestavy"] = "2";

            // A disabled export box counts as off, the same way as the sort box.
            dr["exportXLS"] = chBExportXLS.Enabled && chBExportXLS.Checked;

            // Language index: Aa = 0, Ba = 1, and anything else, including Ca, = 2.
            if (rb_jazyk_Aa.Checked)
                dr["Jazyk"] = 0;
            else if (rb_jazyk_Ba.Checked)
                dr["Jazyk"] = 1;
            else dr["Jazyk"] = 2;

            // If none of the three header radio buttons is checked, ZhotovitelVZahlavi stays
            // DBNull.
            if (rbNetiknoutZ.Checked)
                dr["ZhotovitelVZahlavi"] = (int)ZHOTOVITELVZAHLAVI.ZhotovitelBezuvedeni;
            if (rBZKoreneZ.Checked)
                dr["ZhotovitelVZahlavi"] = (int)ZHOTOVITELVZAHLAVI.ZhotovitelZKoreneStromu;
            if (rBZeStavbyZ.Checked)
                dr["ZhotovitelVZahlavi"] = (int)ZHOTOVITELVZAHLAVI.ZhotovitelZeStavby;

            // The row is added only after every column is set, so the table holds exactly one row.
            parametry.Rows.Add(dr);
            return parametry;
        }

		/// <summary>
		/// No option combination is rejected, so printing is always allowed.
		/// </summary>
		public bool PovolTisk()
		{
			return true;
        }
        #endregion

        private void checkBox_datum_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void ucRekapitulace_Stavby_po_objektech_Load(object sender, EventArgs e)
        {
        }
        #region Súpis / Chyba
        /// <summary>
        /// Resource key of the message the caller would show if PovolTisk returned false.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }
        #endregion

        #endregion

        /// <summary>
        /// While export is on, paging stays disabled whatever the sort setting is.
        /// </summary>
        private void chBPoRadech_CheckedChanged(object sender, EventArgs e)
        {
            // Example: export off and sort checked gives an enabled paging box; sort unchecked
            // disables it; export on disables it either way.
            if (!chBExportXLS.Checked)
                chBStrankovani.Enabled = chBPoRadech.Checked;
            else chBStrankovani.Enabled = false;
        }

        /// <summary>
        /// Wired to chBExportXLS.CheckedChanged in InitializeComponent.
        /// </summary>
        private void chBLeta_CheckedChanged(object sender, EventArgs e)
        {
            // Output options on the host are enabled only when export is off.
            this._hlavni.NastavEnabledVystupu(!chBExportXLS.Checked);
            // The valorization-cut report always exports, so unchecking is undone. The nested
            // CheckedChanged call then runs the export-on path.
            if (this.rbVyseValorizace.Checked)
            {
                // Setting Checked re-enters this handler; the nested call reports export on to the
                // host and returns at this same branch, because assigning Checked its current
                // value raises no further event.
                this.chBExportXLS.Checked = true;
                return;
            }
            if (this.chBExportXLS.Checked)
            {
                // Export clears and locks paging.
                this.chBStrankovani.Checked = false;
                // Once locked here, chBPoRadech_CheckedChanged keeps paging disabled for as long
                // as export stays on.
                this.chBStrankovani.Enabled = false;
            }
            else
            {
                // In this branch export is off, so the paging box's enabled state follows the sort
                // box.
                if (!chBExportXLS.Checked)
                    chBStrankovani.Enabled = chBPoRadech.Checked;
                else chBStrankovani.Enabled = false;
            }
            
        }

        /// <summary>
        /// Called from the constructor and on every report-type change, so the label always matches
        /// the checked type: type 1 shows 6.8.1, anything else 6.8.2.
        /// </summary>
        private void NastavCisloSestavy()
        {
            if (rBValorPoObj.Checked)
            {
                cislo_sestavy.Text = "6.8.1";
            }
            else
            {
                cislo_sestavy.Text = "6.8.2";
            }
        }

        /// <summary>
        /// Every radio button in the group raises this, both the one being unchecked and the one
        /// being checked. The method first resets the control states, then enables the per-object
        /// options only for type 1.
        /// </summary>
        private void radioButton_1_CheckedChanged(object sender, EventArgs e)
        {
            // The date box stays enabled for both report types.
            this.checkBox_datum.Enabled = true;
            this.checkBox_stranky.Enabled = false;
            this.cb_tisk_s_dph.Enabled = false;
            this.chBPoRadech.Enabled = false;
            this.chBStrankovani.Enabled = false;
            this.asPanelJazyk.Enabled = false;
            // The header panel is enabled for both report types.
            this.asPanel_Zhotovitel_v_zahlavi.Enabled = true;
            this.NastavCisloSestavy();
            // Example: switching to type 2 leaves the page-number, VAT, sort and paging boxes and
            // the language panel disabled, so DejParametry then sends TriditObj and Strankovat as
            // false.
            if (this.rBValorPoObj.Checked)
            {
                this.checkBox_stranky.Enabled = true;
                this.cb_tisk_s_dph.Enabled = true;
                this.chBPoRadech.Enabled = true;
                this.chBStrankovani.Enabled = true;   
                this.asPanelJazyk.Enabled = true;
            }
            else
            {
                // Choosing the valorization cut forces export on, which also disables the host
                // output options through chBLeta_CheckedChanged.
                this.chBExportXLS.Checked = true;                
            }
        }

        private void groupBoxJazyk_Enter(object sender, EventArgs e)
        {

        }
    }
}

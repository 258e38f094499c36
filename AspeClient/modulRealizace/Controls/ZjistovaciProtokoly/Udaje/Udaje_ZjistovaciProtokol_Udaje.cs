/*
 * Edits the header of one report row held by the parent control `hlavni`: parties, contract
 * numbers, place, issue and valorisation dates, storno, EU phase, addendum drawing, creditable
 * flag and approval state. `ZobrazAktualniData` copies the first row of
 * `hlavni._dsUdaje_Save.Tables[0]` into the controls, and `UpdateUdajeDoDataSetu` writes them
 * back. Both map the party and contract fields crosswise by company type, so the two must change
 * together. Change handlers call `hlavni.AktivujJeZmena` to mark the record edited. The flags
 * `Init`, `InitZahajeni` and `hlavni._boolProbihaInicializace` keep those handlers quiet while
 * values are set by code. `hlavni` and `TypSdruzeni` must be set before loading, and `NastavStav`
 * fills the approval fields separately.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje {
	/// <summary>
	/// `errorProvider`, `helpProvider` and `toolTip` are used by `InitializeComponent` but not
	/// declared in this class, so they come from `AspeBaseControl`.
	/// </summary>
	public class Udaje_ZjistovaciProtokol_Udaje : AspeBaseControl {
		/// <summary>
		/// Obtained in the constructor only at run time. It supplies the joint-venture partner list
		/// and the state history, so both are unavailable in the designer.
		/// </summary>
		private ImodulRealizace modulRealizace = null;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR_Dodavatel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox1;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxObjednatel;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxOkresStavby;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxMistoStavby;
		private string komentarZP = null;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxCisloProtokolu;
		private System.Windows.Forms.Label labelDodavatel_x_FakturacniMisto;
		/// <summary>
		/// Created in `DesignerSafe_InitializeComponent`, not in `InitializeComponent`. It hosts
		/// `panel4` and `panel6` inside its own panels, and the constructor moves its two combos
		/// into `panel10`.
		/// </summary>
		public Udaje_ZjistovaciProtokol_Rekapitulace udaje_ZjistovaciProtokol_Rekapitulace1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxProtokolSmlouva;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxSmlouva;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR_Provadi;
		public GroupBox groupBox3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private ComboBox cbVyberDodatku;
		/// <summary>
		/// Parent control holding the datasets and shared state. Nearly every method dereferences
		/// it, so it must be assigned before loading, saving or any user edit.
		/// </summary>
		public Udaje_ZjistovaciProtokol hlavni = null;
		private AspeClient.SdileneCtrls.Forms.MsgTextBox msg = null;
		/// <summary>
		/// `InitZahajeni` guards only the date handlers. `Init` guards the checkbox, combo and
		/// radio handlers during the later part of loading.
		/// </summary>
		private bool InitZahajeni = false, Init = false;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1dateMesicARokProtokolu;
		/// <summary>
		/// Computed on each load. `UpdateUdajeDoDataSetu` writes the phase only while this is true.
		/// </summary>
		public bool TELDAREL_EU_Fondy = false;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Phase rows. Both loading and saving sort them with `Select("", "poradi")`, so a `cBFaze`
		/// item index is also an index into that sorted array.
		/// </summary>
		private DataTable dtVyctoveTypy = null;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucALookUpInvestor1;
		private System.Windows.Forms.GroupBox gBInvestor;
		public AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZapocitatelny;
		/// <summary>
		/// Last non-null issue date. Used to refill the picker when it is cleared.
		/// </summary>
		private DateTime StaryDatumVzstaveni = System.DateTime.Today;
		/// <summary>
		/// 0 means no joint venture. Types 1 and 2 load and filter by partners. Any non-zero value
		/// makes the second party lookup visible and saved.
		/// </summary>
		private int typSdruzeni = 0;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBstornoZP;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker tbStavDatum;
		/// <summary>
		/// Report code passed by `NastavStav`. -1 stands for an unsaved report.
		/// </summary>
		private int kodZjistProt;
		/// <summary>
		/// State code shown in `tbStav` and passed to the state-change dialog. `NastavStav` sets
		/// it.
		/// </summary>
		private int kodStavu;
		private string nazevZjistProt;
		/// <summary>
		/// Starts as a `DataSet` with no tables. `NAstavDodavatele` reads `Tables[0]` only for
		/// joint-venture types 1 and 2, after `ZobrazAktualniData` has reloaded it.
		/// </summary>
		private DataSet dsSdruzeni = new DataSet();
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBNerozlInv;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
	    private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label label14;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbStav;
		private System.Windows.Forms.Button bZmenaStav;
		private System.Windows.Forms.Button bHistorieStav;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dTPValorizace;
		private System.Windows.Forms.Label labelValorizace;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
		private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox cBFaze;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private DataSet dsDodatky;
		public int kod_prebiraneho_dodatku;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set true when the user edits the report number. Nothing in this control sets it back to
		/// false.
		/// </summary>
		public bool ZmenaCisla = false;
	    /// <summary>
	    /// Read-only view of the code last set by `NastavStav`.
	    /// </summary>
	    public int KodStavu { get { return kodStavu; }  }
		public bool Cerpat_dodatky = false;
		/// <summary>
		/// Addendum codes in the same order as `cbVyberDodatku` items, so `KodyDodatku[i]` is the
		/// code of item `i`.
		/// </summary>
		private ArrayList KodyDodatku = new ArrayList();
		/// <summary>
		/// True between the drop-down and close-up of the main date picker.
		/// `c1dateMesicARokProtokolu_ValueChanged_1` then skips its change check.
		/// </summary>
		private bool Otevreno = false;
		private bool menim = false;
		/// <summary>
		/// True while the valorisation picker's calendar is open. The change check then moves to
		/// `dTPValorizace_CloseUp`.
		/// </summary>
		private bool Otevreno1 = false;
		
		/// <summary>
		/// The designer-built controls are created first. Run-time lookups are skipped when a
		/// designer host is present.
		/// </summary>
		public Udaje_ZjistovaciProtokol_Udaje() {
			InitializeComponent();

			// Must follow `InitializeComponent`, because it moves `panel4` and `panel6` into the
			// recap control, and those panels exist only after the designer code ran.
			DesignerSafe_InitializeComponent();

			// Resource strings are applied only when there is no designer host and the license
			// mode is not design time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null && !(System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime))
			{
				bZmenaStav.Text = StringResource.GetString("strZmenaStavuZPbutton");
				// Every company type except `INVESTOR` gets the alternative caption for the
				// investor lookup.
				if (ModulASPESpravce.TypFirmy != AspeSdilene.Enums.TYP_FIRMY.INVESTOR)
					label13.Text = StringResource.GetString("strSpravceInv");
			}


			// The phase list is loaded from the enumeration table for column
			// `typ_teldarel_faze_ZP` of `z_zjist_prot`. The combo stays empty if no rows come
			// back.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) {
				modulRealizace = ModulASPESpravce.VratModulRealizace();

				this.ucAutoLookSR_Dodavatel._NastavOKEnabledTrue = true;
				this.ucAutoLookSR_Dodavatel.Visible = true;

				//Nactu kody zakladnich fazi ZP pro FDZP
				this.dtVyctoveTypy = ModulASPESpravce.VratSeznamVyctovychTypu("z_zjist_prot", "typ_teldarel_faze_ZP");
				// Items are added in `poradi` order, matching how the index is mapped back to a
				// `hodnota` on save.
				if (this.dtVyctoveTypy != null && this.dtVyctoveTypy.Rows.Count > 0) {
					foreach (DataRow r in this.dtVyctoveTypy.Select("", "poradi")) {
						this.cBFaze.Items.Add(r["popis"]);
					}
				}
			}

			
			// The two recap combos are placed in one row, `comboSazba` at x 0 and `comboTyp` at x
			// 316.
			this.udaje_ZjistovaciProtokol_Rekapitulace1.comboSazba.Location = new System.Drawing.Point(0,0);
		    this.udaje_ZjistovaciProtokol_Rekapitulace1.comboTyp.Location = new System.Drawing.Point(316,0);

			// Under the en-GB culture `comboTyp` is placed at x 351 instead.
			if(System.Globalization.CultureInfo.CurrentCulture.Name=="en-GB"){
				this.udaje_ZjistovaciProtokol_Rekapitulace1.comboTyp.Location = new System.Drawing.Point(351, 0);
			}
			
			// `Controls.Add` reparents each combo, so the combos leave the recap control and
			// appear in `panel10` next to the valorisation date.
			this.panel10.Controls.Add(this.udaje_ZjistovaciProtokol_Rekapitulace1.comboSazba);
			this.panel10.Controls.Add(this.udaje_ZjistovaciProtokol_Rekapitulace1.comboTyp);

			// Both ends of the double calendar are subscribed to
			// `c1dateMesicARokProtokolu_ValueChanged`.
			this.doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(c1dateMesicARokProtokolu_ValueChanged);
			this.doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(c1dateMesicARokProtokolu_ValueChanged);


		}

		/// <summary>
		/// Disposes the designer component container. The child controls are disposed by the base
		/// class.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Designer Safe InitializeComponent()
		//Do not modify code inside this method if you'd like to use a designer.
		private void DesignerSafe_InitializeComponent() {
			if (this.udaje_ZjistovaciProtokol_Rekapitulace1 == null)	this.udaje_ZjistovaciProtokol_Rekapitulace1 = new Udaje_ZjistovaciProtokol_Rekapitulace();
			this.SuspendLayout();

			// 
			// Pouze smena typu objektu Panel
			// 
			udaje_ZjistovaciProtokol_Rekapitulace1.Location = new System.Drawing.Point(0, 6);
			udaje_ZjistovaciProtokol_Rekapitulace1.Name = "udaje_ZjistovaciProtokol_Rekapitulace1";
			udaje_ZjistovaciProtokol_Rekapitulace1.Size = new System.Drawing.Size(900, 460);
			udaje_ZjistovaciProtokol_Rekapitulace1.TabIndex = 52;
			this.panel9.Controls.Add( this.udaje_ZjistovaciProtokol_Rekapitulace1 );

			//					-------------------------
			udaje_ZjistovaciProtokol_Rekapitulace1.vloz.Controls.Add(this.panel4);

			panel4.Location = new System.Drawing.Point(1, 24);
			//					-------------------------
			udaje_ZjistovaciProtokol_Rekapitulace1.vloz2.Controls.Add(this.panel6);

			panel6.Location = new System.Drawing.Point(1, 36);

			
			this.ResumeLayout( false );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-generated layout. Positions and texts come from the resource file. The
		/// contract, place, district and report-number boxes all share
		/// `textBoxCisloProtokolu_TextChanged`, and the main date picker is handled by
		/// `c1dateMesicARokProtokolu_ValueChanged_1`.
		/// </summary>
		private void InitializeComponent()
		{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Udaje_ZjistovaciProtokol_Udaje));
		this.ucAutoLookSR_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
		this.labelDodavatel_x_FakturacniMisto = new System.Windows.Forms.Label();
		this.ucAutoLookUpTextBoxObjednatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.label7 = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.textBoxProtokolSmlouva = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
		this.label8 = new System.Windows.Forms.Label();
		this.panel4 = new System.Windows.Forms.Panel();
		this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
		this.textBoxMistoStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
		this.textBoxOkresStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
		this.textBoxSmlouva = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
		this.ucAutoLookSR_Provadi = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
		this.label13 = new System.Windows.Forms.Label();
		this.cBFaze = new System.Windows.Forms.ComboBox();
		this.ucALookUpInvestor1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
		this.dTPValorizace = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
		this.labelValorizace = new System.Windows.Forms.Label();
		this.chBNerozlInv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
		this.gBInvestor = new System.Windows.Forms.GroupBox();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
		this.panel5 = new System.Windows.Forms.Panel();
		this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
		this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
		this.cbVyberDodatku = new System.Windows.Forms.ComboBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.textBoxCisloProtokolu = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
		this.panel2 = new System.Windows.Forms.Panel();
		this.panel11 = new System.Windows.Forms.Panel();
		this.panel6 = new System.Windows.Forms.Panel();
		this.panel12 = new System.Windows.Forms.Panel();
		this.panel3 = new System.Windows.Forms.Panel();
		this.chBZapocitatelny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
		this.c1dateMesicARokProtokolu = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
		this.chBstornoZP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
		this.panel7 = new System.Windows.Forms.Panel();
		this.label14 = new System.Windows.Forms.Label();
		this.panel8 = new System.Windows.Forms.Panel();
		this.bHistorieStav = new System.Windows.Forms.Button();
		this.label15 = new System.Windows.Forms.Label();
		this.bZmenaStav = new System.Windows.Forms.Button();
		this.tbStav = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
		this.tbStavDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
		this.panel10 = new System.Windows.Forms.Panel();
		this.label22 = new System.Windows.Forms.Label();
		this.panel9 = new System.Windows.Forms.Panel();
		this.panel13 = new System.Windows.Forms.Panel();
		this.label21 = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
		this.panel4.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dTPValorizace)).BeginInit();
		this.tableLayoutPanel1.SuspendLayout();
		this.dropDownPanel1.SuspendLayout();
		this.panel5.SuspendLayout();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.panel11.SuspendLayout();
		this.panel6.SuspendLayout();
		this.panel12.SuspendLayout();
		this.panel3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.c1dateMesicARokProtokolu)).BeginInit();
		this.panel7.SuspendLayout();
		this.panel8.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.tbStavDatum)).BeginInit();
		this.panel10.SuspendLayout();
		this.panel13.SuspendLayout();
		this.SuspendLayout();
		// 
		// errorProvider
		// 
		resources.ApplyResources(this.errorProvider, "errorProvider");
		// 
		// ucAutoLookSR_Dodavatel
		// 
		this.ucAutoLookSR_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.ucAutoLookSR_Dodavatel.ExpressionFilter = "";
		this.ucAutoLookSR_Dodavatel.FirstBoxWidth = 112;
		resources.ApplyResources(this.ucAutoLookSR_Dodavatel, "ucAutoLookSR_Dodavatel");
		this.ucAutoLookSR_Dodavatel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
		this.ucAutoLookSR_Dodavatel.Name = "ucAutoLookSR_Dodavatel";
		this.ucAutoLookSR_Dodavatel.ReadOnly = false;
		this.ucAutoLookSR_Dodavatel.SecondTextBoxVisible = true;
		this.ucAutoLookSR_Dodavatel.SecondTextExpression = "nazev";
		this.helpProvider.SetShowHelp(this.ucAutoLookSR_Dodavatel, ((bool)(resources.GetObject("ucAutoLookSR_Dodavatel.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.ucAutoLookSR_Dodavatel, resources.GetString("ucAutoLookSR_Dodavatel.ToolTipTitle"));
		this.ucAutoLookSR_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Externi;
		this.ucAutoLookSR_Dodavatel.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookSR_Dodavatel_OnKodXChanged);
		// 
		// labelDodavatel_x_FakturacniMisto
		// 
		resources.ApplyResources(this.labelDodavatel_x_FakturacniMisto, "labelDodavatel_x_FakturacniMisto");
		this.labelDodavatel_x_FakturacniMisto.Name = "labelDodavatel_x_FakturacniMisto";
		this.helpProvider.SetShowHelp(this.labelDodavatel_x_FakturacniMisto, ((bool)(resources.GetObject("labelDodavatel_x_FakturacniMisto.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.labelDodavatel_x_FakturacniMisto, resources.GetString("labelDodavatel_x_FakturacniMisto.ToolTipTitle"));
		// 
		// ucAutoLookUpTextBoxObjednatel
		// 
		this.ucAutoLookUpTextBoxObjednatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.ucAutoLookUpTextBoxObjednatel.ExpressionFilter = "";
		this.ucAutoLookUpTextBoxObjednatel.FirstBoxWidth = 112;
		resources.ApplyResources(this.ucAutoLookUpTextBoxObjednatel, "ucAutoLookUpTextBoxObjednatel");
		this.ucAutoLookUpTextBoxObjednatel.ForeColor = System.Drawing.SystemColors.AppWorkspace;
		this.ucAutoLookUpTextBoxObjednatel.Name = "ucAutoLookUpTextBoxObjednatel";
		this.ucAutoLookUpTextBoxObjednatel.ReadOnly = false;
		this.ucAutoLookUpTextBoxObjednatel.SecondTextBoxVisible = true;
		this.ucAutoLookUpTextBoxObjednatel.SecondTextExpression = "nazev";
		this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxObjednatel, ((bool)(resources.GetObject("ucAutoLookUpTextBoxObjednatel.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxObjednatel, resources.GetString("ucAutoLookUpTextBoxObjednatel.ToolTipTitle"));
		this.ucAutoLookUpTextBoxObjednatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Interni;
		this.ucAutoLookUpTextBoxObjednatel.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBoxObjednatel_OnKodXChanged);
		// 
		// label1
		// 
		resources.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
		// 
		// label6
		// 
		resources.ApplyResources(this.label6, "label6");
		this.label6.Name = "label6";
		this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
		// 
		// label3
		// 
		resources.ApplyResources(this.label3, "label3");
		this.label3.Name = "label3";
		this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
		// 
		// label4
		// 
		resources.ApplyResources(this.label4, "label4");
		this.label4.Name = "label4";
		this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
		// 
		// label5
		// 
		resources.ApplyResources(this.label5, "label5");
		this.label5.Name = "label5";
		this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
		// 
		// label7
		// 
		resources.ApplyResources(this.label7, "label7");
		this.label7.Name = "label7";
		this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
		// 
		// label9
		// 
		resources.ApplyResources(this.label9, "label9");
		this.label9.Name = "label9";
		this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
		// 
		// groupBox1
		// 
		resources.ApplyResources(this.groupBox1, "groupBox1");
		this.groupBox1.Name = "groupBox1";
		this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
		this.groupBox1.TabStop = false;
		this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
		// 
		// textBoxProtokolSmlouva
		// 
		this.textBoxProtokolSmlouva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxProtokolSmlouva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxProtokolSmlouva.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		this.textBoxProtokolSmlouva.EmptyORFull = true;
		resources.ApplyResources(this.textBoxProtokolSmlouva, "textBoxProtokolSmlouva");
		this.textBoxProtokolSmlouva.ForeColor = System.Drawing.SystemColors.WindowText;
		this.textBoxProtokolSmlouva.MaxLength = 60;
		this.textBoxProtokolSmlouva.Multiline = false;
		this.textBoxProtokolSmlouva.Name = "textBoxProtokolSmlouva";
		this.textBoxProtokolSmlouva.PasswordChar = '\0';
		this.textBoxProtokolSmlouva.PovinnePole = false;
		this.textBoxProtokolSmlouva.ReadOnly = false;
		this.textBoxProtokolSmlouva.SelectionStart = 0;
		this.helpProvider.SetShowHelp(this.textBoxProtokolSmlouva, ((bool)(resources.GetObject("textBoxProtokolSmlouva.ShowHelp"))));
		this.textBoxProtokolSmlouva.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		this.textBoxProtokolSmlouva.TextBoxColor = System.Drawing.SystemColors.Window;
		this.toolTip.SetToolTipTitle(this.textBoxProtokolSmlouva, resources.GetString("textBoxProtokolSmlouva.ToolTipTitle"));
		this.textBoxProtokolSmlouva.TextChanged += new System.EventHandler(this.textBoxCisloProtokolu_TextChanged);
		// 
		// label8
		// 
		resources.ApplyResources(this.label8, "label8");
		this.label8.Name = "label8";
		this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
		// 
		// panel4
		// 
		this.panel4.Controls.Add(this.doubleCalendarPanel1);
		this.panel4.Controls.Add(this.ucAutoLookSR_Dodavatel);
		this.panel4.Controls.Add(this.textBoxMistoStavby);
		this.panel4.Controls.Add(this.labelDodavatel_x_FakturacniMisto);
		this.panel4.Controls.Add(this.label3);
		this.panel4.Controls.Add(this.textBoxOkresStavby);
		this.panel4.Controls.Add(this.label5);
		this.panel4.Controls.Add(this.label4);
		this.panel4.Controls.Add(this.textBoxSmlouva);
		this.panel4.Controls.Add(this.ucAutoLookSR_Provadi);
		resources.ApplyResources(this.panel4, "panel4");
		this.panel4.Name = "panel4";
		this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
		// 
		// doubleCalendarPanel1
		// 
		this.doubleCalendarPanel1.JenMesice = false;
		resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
		this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
		this.helpProvider.SetShowHelp(this.doubleCalendarPanel1, ((bool)(resources.GetObject("doubleCalendarPanel1.ShowHelp"))));
		this.doubleCalendarPanel1.ShowText = true;
		this.toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
		// 
		// textBoxMistoStavby
		// 
		this.textBoxMistoStavby.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxMistoStavby.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxMistoStavby.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		this.textBoxMistoStavby.EmptyORFull = true;
		resources.ApplyResources(this.textBoxMistoStavby, "textBoxMistoStavby");
		this.textBoxMistoStavby.ForeColor = System.Drawing.SystemColors.WindowText;
		this.textBoxMistoStavby.MaxLength = 60;
		this.textBoxMistoStavby.Multiline = false;
		this.textBoxMistoStavby.Name = "textBoxMistoStavby";
		this.textBoxMistoStavby.PasswordChar = '\0';
		this.textBoxMistoStavby.PovinnePole = false;
		this.textBoxMistoStavby.ReadOnly = false;
		this.textBoxMistoStavby.SelectionStart = 0;
		this.helpProvider.SetShowHelp(this.textBoxMistoStavby, ((bool)(resources.GetObject("textBoxMistoStavby.ShowHelp"))));
		this.textBoxMistoStavby.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		this.textBoxMistoStavby.TextBoxColor = System.Drawing.SystemColors.Window;
		this.toolTip.SetToolTipTitle(this.textBoxMistoStavby, resources.GetString("textBoxMistoStavby.ToolTipTitle"));
		this.textBoxMistoStavby.TextChanged += new System.EventHandler(this.textBoxCisloProtokolu_TextChanged);
		// 
		// textBoxOkresStavby
		// 
		this.textBoxOkresStavby.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxOkresStavby.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxOkresStavby.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		this.textBoxOkresStavby.EmptyORFull = true;
		resources.ApplyResources(this.textBoxOkresStavby, "textBoxOkresStavby");
		this.textBoxOkresStavby.ForeColor = System.Drawing.SystemColors.WindowText;
		this.textBoxOkresStavby.MaxLength = 60;
		this.textBoxOkresStavby.Multiline = false;
		this.textBoxOkresStavby.Name = "textBoxOkresStavby";
		this.textBoxOkresStavby.PasswordChar = '\0';
		this.textBoxOkresStavby.PovinnePole = false;
		this.textBoxOkresStavby.ReadOnly = false;
		this.textBoxOkresStavby.SelectionStart = 0;
		this.helpProvider.SetShowHelp(this.textBoxOkresStavby, ((bool)(resources.GetObject("textBoxOkresStavby.ShowHelp"))));
		this.textBoxOkresStavby.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		this.textBoxOkresStavby.TextBoxColor = System.Drawing.SystemColors.Window;
		this.toolTip.SetToolTipTitle(this.textBoxOkresStavby, resources.GetString("textBoxOkresStavby.ToolTipTitle"));
		this.textBoxOkresStavby.TextChanged += new System.EventHandler(this.textBoxCisloProtokolu_TextChanged);
		// 
		// textBoxSmlouva
		// 
		this.textBoxSmlouva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxSmlouva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.textBoxSmlouva.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		this.textBoxSmlouva.EmptyORFull = true;
		resources.ApplyResources(this.textBoxSmlouva, "textBoxSmlouva");
		this.textBoxSmlouva.ForeColor = System.Drawing.SystemColors.WindowText;
		this.textBoxSmlouva.MaxLength = 60;
		this.textBoxSmlouva.Multiline = false;
		this.textBoxSmlouva.Name = "textBoxSmlouva";
		this.textBoxSmlouva.PasswordChar = '\0';
		this.textBoxSmlouva.PovinnePole = false;
		this.textBoxSmlouva.ReadOnly = false;
		this.textBoxSmlouva.SelectionStart = 0;
		this.helpProvider.SetShowHelp(this.textBoxSmlouva, ((bool)(resources.GetObject("textBoxSmlouva.ShowHelp"))));
		this.textBoxSmlouva.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		this.textBoxSmlouva.TextBoxColor = System.Drawing.SystemColors.Window;
		this.toolTip.SetToolTipTitle(this.textBoxSmlouva, resources.GetString("textBoxSmlouva.ToolTipTitle"));
		this.textBoxSmlouva.TextChanged += new System.EventHandler(this.textBoxCisloProtokolu_TextChanged);
		// 
		// ucAutoLookSR_Provadi
		// 
		this.ucAutoLookSR_Provadi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.ucAutoLookSR_Provadi.ExpressionFilter = "";
		this.ucAutoLookSR_Provadi.FirstBoxWidth = 112;
		resources.ApplyResources(this.ucAutoLookSR_Provadi, "ucAutoLookSR_Provadi");
		this.ucAutoLookSR_Provadi.Name = "ucAutoLookSR_Provadi";
		this.ucAutoLookSR_Provadi.ReadOnly = false;
		this.ucAutoLookSR_Provadi.SecondTextBoxVisible = true;
		this.ucAutoLookSR_Provadi.SecondTextExpression = "nazev";
		this.helpProvider.SetShowHelp(this.ucAutoLookSR_Provadi, ((bool)(resources.GetObject("ucAutoLookSR_Provadi.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.ucAutoLookSR_Provadi, resources.GetString("ucAutoLookSR_Provadi.ToolTipTitle"));
		this.ucAutoLookSR_Provadi.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Interni;
		this.ucAutoLookSR_Provadi.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookSR_Provadi_OnKodXChanged);
		// 
		// label13
		// 
		resources.ApplyResources(this.label13, "label13");
		this.label13.Name = "label13";
		this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
		// 
		// cBFaze
		// 
		this.cBFaze.FormattingEnabled = true;
		resources.ApplyResources(this.cBFaze, "cBFaze");
		this.cBFaze.Name = "cBFaze";
		this.helpProvider.SetShowHelp(this.cBFaze, ((bool)(resources.GetObject("cBFaze.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.cBFaze, resources.GetString("cBFaze.ToolTipTitle"));
		this.cBFaze.SelectedIndexChanged += new System.EventHandler(this.cBFaze_SelectedIndexChanged);
		// 
		// ucALookUpInvestor1
		// 
		this.ucALookUpInvestor1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.ucALookUpInvestor1.ExpressionFilter = "";
		this.ucALookUpInvestor1.FirstBoxWidth = 112;
		resources.ApplyResources(this.ucALookUpInvestor1, "ucALookUpInvestor1");
		this.ucALookUpInvestor1.ForeColor = System.Drawing.SystemColors.HotTrack;
		this.ucALookUpInvestor1.Name = "ucALookUpInvestor1";
		this.ucALookUpInvestor1.ReadOnly = false;
		this.ucALookUpInvestor1.SecondTextBoxVisible = true;
		this.ucALookUpInvestor1.SecondTextExpression = "nazev";
		this.helpProvider.SetShowHelp(this.ucALookUpInvestor1, ((bool)(resources.GetObject("ucALookUpInvestor1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.ucALookUpInvestor1, resources.GetString("ucALookUpInvestor1.ToolTipTitle"));
		this.ucALookUpInvestor1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Externi;
		this.ucALookUpInvestor1.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucALookUpInvestor1_OnKodXChanged);
		// 
		// dTPValorizace
		// 
		this.dTPValorizace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.dTPValorizace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.dTPValorizace.Checked = true;
		this.dTPValorizace.CustomFormat = null;
		resources.ApplyResources(this.dTPValorizace, "dTPValorizace");
		this.dTPValorizace.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
		this.dTPValorizace.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
		this.dTPValorizace.Name = "dTPValorizace";
		this.dTPValorizace.NullValue = " ";
		this.dTPValorizace.PovinnePole = false;
		this.dTPValorizace.ReadOnly = false;
		this.helpProvider.SetShowHelp(this.dTPValorizace, ((bool)(resources.GetObject("dTPValorizace.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.dTPValorizace, resources.GetString("dTPValorizace.ToolTipTitle"));
		this.dTPValorizace.Value = new System.DateTime(2014, 8, 19, 8, 11, 55, 197);
		this.dTPValorizace.CloseUp += new System.EventHandler(this.dTPValorizace_CloseUp);
		this.dTPValorizace.DropDown += new System.EventHandler(this.dTPValorizace_DropDown);
		this.dTPValorizace.ValueChanged += new System.EventHandler(this.dTPValorizace_ValueChanged);
		// 
		// labelValorizace
		// 
		resources.ApplyResources(this.labelValorizace, "labelValorizace");
		this.labelValorizace.Name = "labelValorizace";
		this.helpProvider.SetShowHelp(this.labelValorizace, ((bool)(resources.GetObject("labelValorizace.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.labelValorizace, resources.GetString("labelValorizace.ToolTipTitle"));
		// 
		// chBNerozlInv
		// 
		resources.ApplyResources(this.chBNerozlInv, "chBNerozlInv");
		this.chBNerozlInv.Name = "chBNerozlInv";
		this.helpProvider.SetShowHelp(this.chBNerozlInv, ((bool)(resources.GetObject("chBNerozlInv.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.chBNerozlInv, resources.GetString("chBNerozlInv.ToolTipTitle"));
		this.chBNerozlInv.UseVisualStyleBackColor = true;

		// 
		// gBInvestor
		// 
		resources.ApplyResources(this.gBInvestor, "gBInvestor");
		this.gBInvestor.Name = "gBInvestor";
		this.helpProvider.SetShowHelp(this.gBInvestor, ((bool)(resources.GetObject("gBInvestor.ShowHelp"))));
		this.gBInvestor.TabStop = false;
		this.toolTip.SetToolTipTitle(this.gBInvestor, resources.GetString("gBInvestor.ToolTipTitle"));
		// 
		// groupBox3
		// 
		resources.ApplyResources(this.groupBox3, "groupBox3");
		this.groupBox3.Name = "groupBox3";
		this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
		this.groupBox3.TabStop = false;
		this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
		this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 4);
		this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
		this.tableLayoutPanel1.Controls.Add(this.panel11, 0, 6);
		this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 1);
		this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 3);
		this.tableLayoutPanel1.Controls.Add(this.panel8, 1, 3);
		this.tableLayoutPanel1.Controls.Add(this.panel10, 1, 2);
		this.tableLayoutPanel1.Controls.Add(this.panel9, 0, 5);
		this.tableLayoutPanel1.Controls.Add(this.panel13, 0, 2);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
		// 
		// dropDownPanel1
		// 
		this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
		this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel1, 2);
		this.dropDownPanel1.Controls.Add(this.panel5);
		resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
		this.dropDownPanel1.ExpandedHeight = 71;
		this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
		this.dropDownPanel1.Name = "dropDownPanel1";
		this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
		this.dropDownPanel1.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownPanel1_StatusChanged);
		// 
		// panel5
		// 
		this.panel5.Controls.Add(this.radioButton2);
		this.panel5.Controls.Add(this.radioButton1);
		this.panel5.Controls.Add(this.cbVyberDodatku);
		resources.ApplyResources(this.panel5, "panel5");
		this.panel5.Name = "panel5";
		this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
		// 
		// radioButton2
		// 
		resources.ApplyResources(this.radioButton2, "radioButton2");
		this.radioButton2.Name = "radioButton2";
		this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
		this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
		// 
		// radioButton1
		// 
		this.radioButton1.Checked = true;
		resources.ApplyResources(this.radioButton1, "radioButton1");
		this.radioButton1.Name = "radioButton1";
		this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
		this.radioButton1.TabStop = true;
		this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
		this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
		// 
		// cbVyberDodatku
		// 
		resources.ApplyResources(this.cbVyberDodatku, "cbVyberDodatku");
		this.cbVyberDodatku.Name = "cbVyberDodatku";
		this.helpProvider.SetShowHelp(this.cbVyberDodatku, ((bool)(resources.GetObject("cbVyberDodatku.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.cbVyberDodatku, resources.GetString("cbVyberDodatku.ToolTipTitle"));
		this.cbVyberDodatku.SelectedIndexChanged += new System.EventHandler(this.cbVyberDodatku_SelectedIndexChanged);
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.textBoxCisloProtokolu);
		resources.ApplyResources(this.panel1, "panel1");
		this.panel1.Name = "panel1";
		this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
		// 
		// textBoxCisloProtokolu
		// 
		this.textBoxCisloProtokolu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
		this.textBoxCisloProtokolu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		this.textBoxCisloProtokolu.EmptyORFull = true;
		resources.ApplyResources(this.textBoxCisloProtokolu, "textBoxCisloProtokolu");
		this.textBoxCisloProtokolu.ForeColor = System.Drawing.SystemColors.WindowText;
		this.textBoxCisloProtokolu.MaxLength = 15;
		this.textBoxCisloProtokolu.Multiline = false;
		this.textBoxCisloProtokolu.Name = "textBoxCisloProtokolu";
		this.textBoxCisloProtokolu.PovinnePole = false;
		this.textBoxCisloProtokolu.ReadOnly = false;
		this.textBoxCisloProtokolu.SelectionStart = 0;
		this.helpProvider.SetShowHelp(this.textBoxCisloProtokolu, ((bool)(resources.GetObject("textBoxCisloProtokolu.ShowHelp"))));
		this.textBoxCisloProtokolu.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		this.toolTip.SetToolTipTitle(this.textBoxCisloProtokolu, resources.GetString("textBoxCisloProtokolu.ToolTipTitle"));
		this.textBoxCisloProtokolu.TextChanged += new System.EventHandler(this.textBoxCisloProtokolu_TextChanged);
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.label7);
		resources.ApplyResources(this.panel2, "panel2");
		this.panel2.Name = "panel2";
		this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
		// 
		// panel11
		// 
		this.tableLayoutPanel1.SetColumnSpan(this.panel11, 3);
		this.panel11.Controls.Add(this.panel6);
		this.panel11.Controls.Add(this.panel12);
		this.panel11.Controls.Add(this.panel4);
		resources.ApplyResources(this.panel11, "panel11");
		this.panel11.Name = "panel11";
		this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
		// 
		// panel6
		// 
		this.panel6.Controls.Add(this.label1);
		this.panel6.Controls.Add(this.ucAutoLookUpTextBoxObjednatel);
		this.panel6.Controls.Add(this.textBoxProtokolSmlouva);
		this.panel6.Controls.Add(this.ucALookUpInvestor1);
		this.panel6.Controls.Add(this.cBFaze);
		this.panel6.Controls.Add(this.label8);
		this.panel6.Controls.Add(this.label13);
		this.panel6.Controls.Add(this.label6);
		resources.ApplyResources(this.panel6, "panel6");
		this.panel6.Name = "panel6";
		this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
		// 
		// panel12
		// 
		this.panel12.Controls.Add(this.groupBox3);
		this.panel12.Controls.Add(this.groupBox1);
		resources.ApplyResources(this.panel12, "panel12");
		this.panel12.Name = "panel12";
		this.helpProvider.SetShowHelp(this.panel12, ((bool)(resources.GetObject("panel12.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
		// 
		// panel3
		// 
		this.panel3.Controls.Add(this.chBNerozlInv);
		this.panel3.Controls.Add(this.chBZapocitatelny);
		this.panel3.Controls.Add(this.label9);
		this.panel3.Controls.Add(this.c1dateMesicARokProtokolu);
		this.panel3.Controls.Add(this.chBstornoZP);
		resources.ApplyResources(this.panel3, "panel3");
		this.panel3.Name = "panel3";
		this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
		// 
		// chBZapocitatelny
		// 
		resources.ApplyResources(this.chBZapocitatelny, "chBZapocitatelny");
		this.chBZapocitatelny.BigSquare = true;
		this.chBZapocitatelny.Name = "chBZapocitatelny";
		this.helpProvider.SetShowHelp(this.chBZapocitatelny, ((bool)(resources.GetObject("chBZapocitatelny.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.chBZapocitatelny, resources.GetString("chBZapocitatelny.ToolTipTitle"));
		this.chBZapocitatelny.CheckedChanged += new System.EventHandler(this.chBZapocitatelny_CheckedChanged);
		// 
		// c1dateMesicARokProtokolu
		// 
		this.c1dateMesicARokProtokolu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.c1dateMesicARokProtokolu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.c1dateMesicARokProtokolu.Checked = true;
		this.c1dateMesicARokProtokolu.CustomFormat = null;
		resources.ApplyResources(this.c1dateMesicARokProtokolu, "c1dateMesicARokProtokolu");
		this.c1dateMesicARokProtokolu.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
		this.c1dateMesicARokProtokolu.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
		this.c1dateMesicARokProtokolu.Name = "c1dateMesicARokProtokolu";
		this.c1dateMesicARokProtokolu.NullValue = " ";
		this.c1dateMesicARokProtokolu.PovinnePole = false;
		this.c1dateMesicARokProtokolu.ReadOnly = false;
		this.helpProvider.SetShowHelp(this.c1dateMesicARokProtokolu, ((bool)(resources.GetObject("c1dateMesicARokProtokolu.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.c1dateMesicARokProtokolu, resources.GetString("c1dateMesicARokProtokolu.ToolTipTitle"));
		this.c1dateMesicARokProtokolu.Value = new System.DateTime(2014, 7, 24, 10, 3, 39, 921);
		this.c1dateMesicARokProtokolu.ValueChanged += new System.EventHandler(this.c1dateMesicARokProtokolu_ValueChanged_1);
		this.c1dateMesicARokProtokolu.Validating += new System.ComponentModel.CancelEventHandler(this.c1dateMesicARokProtokolu_Validating);
		// 
		// chBstornoZP
		// 
		resources.ApplyResources(this.chBstornoZP, "chBstornoZP");
		this.chBstornoZP.Name = "chBstornoZP";
		this.helpProvider.SetShowHelp(this.chBstornoZP, ((bool)(resources.GetObject("chBstornoZP.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.chBstornoZP, resources.GetString("chBstornoZP.ToolTipTitle"));
		this.chBstornoZP.UseVisualStyleBackColor = true;
		this.chBstornoZP.CheckedChanged += new System.EventHandler(this.chBstornoZP_CheckedChanged);
		// 
		// panel7
		// 
		this.panel7.Controls.Add(this.label14);
		resources.ApplyResources(this.panel7, "panel7");
		this.panel7.Name = "panel7";
		this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
		// 
		// label14
		// 
		resources.ApplyResources(this.label14, "label14");
		this.label14.Name = "label14";
		this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
		this.label14.Click += new System.EventHandler(this.label14_Click);
		// 
		// panel8
		// 
		this.tableLayoutPanel1.SetColumnSpan(this.panel8, 2);
		this.panel8.Controls.Add(this.bHistorieStav);
		this.panel8.Controls.Add(this.label15);
		this.panel8.Controls.Add(this.bZmenaStav);
		this.panel8.Controls.Add(this.tbStav);
		this.panel8.Controls.Add(this.tbStavDatum);
		resources.ApplyResources(this.panel8, "panel8");
		this.panel8.Name = "panel8";
		this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
		// 
		// bHistorieStav
		// 
		resources.ApplyResources(this.bHistorieStav, "bHistorieStav");
		this.bHistorieStav.ForeColor = System.Drawing.Color.Black;
		this.bHistorieStav.Name = "bHistorieStav";
		this.helpProvider.SetShowHelp(this.bHistorieStav, ((bool)(resources.GetObject("bHistorieStav.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.bHistorieStav, resources.GetString("bHistorieStav.ToolTipTitle"));
		this.bHistorieStav.UseVisualStyleBackColor = true;
		this.bHistorieStav.Click += new System.EventHandler(this.bHistorieStav_Click);
		// 
		// label15
		// 
		resources.ApplyResources(this.label15, "label15");
		this.label15.Name = "label15";
		this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
		// 
		// bZmenaStav
		// 
		resources.ApplyResources(this.bZmenaStav, "bZmenaStav");
		this.bZmenaStav.Name = "bZmenaStav";
		this.helpProvider.SetShowHelp(this.bZmenaStav, ((bool)(resources.GetObject("bZmenaStav.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.bZmenaStav, resources.GetString("bZmenaStav.ToolTipTitle"));
		this.bZmenaStav.UseVisualStyleBackColor = true;
		this.bZmenaStav.Click += new System.EventHandler(this.bZmenaStav_Click);
		// 
		// tbStav
		// 
		this.tbStav.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.tbStav.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.tbStav.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		this.tbStav.EmptyORFull = true;
		resources.ApplyResources(this.tbStav, "tbStav");
		this.tbStav.ForeColor = System.Drawing.SystemColors.WindowText;
		this.tbStav.MaxLength = 32767;
		this.tbStav.Multiline = false;
		this.tbStav.Name = "tbStav";
		this.tbStav.PasswordChar = '\0';
		this.tbStav.PovinnePole = false;
		this.tbStav.ReadOnly = true;
		this.tbStav.SelectionStart = 0;
		this.helpProvider.SetShowHelp(this.tbStav, ((bool)(resources.GetObject("tbStav.ShowHelp"))));
		this.tbStav.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
		this.tbStav.TextBoxColor = System.Drawing.SystemColors.Control;
		this.toolTip.SetToolTipTitle(this.tbStav, resources.GetString("tbStav.ToolTipTitle"));
		// 
		// tbStavDatum
		// 
		this.tbStavDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.tbStavDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
		this.tbStavDatum.Checked = true;
		this.tbStavDatum.CustomFormat = null;
		resources.ApplyResources(this.tbStavDatum, "tbStavDatum");
		this.tbStavDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
		this.tbStavDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
		this.tbStavDatum.Name = "tbStavDatum";
		this.tbStavDatum.NullValue = " ";
		this.tbStavDatum.PovinnePole = false;
		this.tbStavDatum.ReadOnly = false;
		this.helpProvider.SetShowHelp(this.tbStavDatum, ((bool)(resources.GetObject("tbStavDatum.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.tbStavDatum, resources.GetString("tbStavDatum.ToolTipTitle"));
		this.tbStavDatum.Value = new System.DateTime(2015, 3, 13, 10, 8, 42, 933);
		// 
		// panel10
		// 
		this.tableLayoutPanel1.SetColumnSpan(this.panel10, 2);
		this.panel10.Controls.Add(this.dTPValorizace);
		this.panel10.Controls.Add(this.label22);
		this.panel10.Controls.Add(this.labelValorizace);
		resources.ApplyResources(this.panel10, "panel10");
		this.panel10.Name = "panel10";
		this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
		// 
		// label22
		// 
		resources.ApplyResources(this.label22, "label22");
		this.label22.Name = "label22";
		this.helpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label22, resources.GetString("label22.ToolTipTitle"));
		// 
		// panel9
		// 
		resources.ApplyResources(this.panel9, "panel9");
		this.tableLayoutPanel1.SetColumnSpan(this.panel9, 3);
		this.panel9.Name = "panel9";
		this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
		// 
		// panel13
		// 
		this.panel13.Controls.Add(this.label21);
		resources.ApplyResources(this.panel13, "panel13");
		this.panel13.Name = "panel13";
		this.helpProvider.SetShowHelp(this.panel13, ((bool)(resources.GetObject("panel13.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.panel13, resources.GetString("panel13.ToolTipTitle"));
		// 
		// label21
		// 
		resources.ApplyResources(this.label21, "label21");
		this.label21.Name = "label21";
		this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
		// 
		// Udaje_ZjistovaciProtokol_Udaje
		// 
		resources.ApplyResources(this, "$this");
		this.Controls.Add(this.tableLayoutPanel1);
		this.Name = "Udaje_ZjistovaciProtokol_Udaje";
		this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
		((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
		this.panel4.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dTPValorizace)).EndInit();
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.dropDownPanel1.ResumeLayout(false);
		this.panel5.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.panel11.ResumeLayout(false);
		this.panel6.ResumeLayout(false);
		this.panel6.PerformLayout();
		this.panel12.ResumeLayout(false);
		this.panel3.ResumeLayout(false);
		this.panel3.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.c1dateMesicARokProtokolu)).EndInit();
		this.panel7.ResumeLayout(false);
		this.panel7.PerformLayout();
		this.panel8.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.tbStavDatum)).EndInit();
		this.panel10.ResumeLayout(false);
		this.panel10.PerformLayout();
		this.panel13.ResumeLayout(false);
		this.panel13.PerformLayout();
		this.ResumeLayout(false);

		}


		#endregion

		/// <summary>
		/// Metoda slouzi k pronaseni pri ukladani
		/// </summary>
		public void UpdateUdajeDoDataSetu() {
			// Writes into the same row `ZobrazAktualniData` read. The table must already hold at
			// least one row.
			DataRow rwUdajeZProtokolu = hlavni._dsUdaje_Save.Tables[0].Rows[0];

			// The phase is written only for EU-fund orders, and the stored value is left unchanged
			// otherwise.
			if (this.TELDAREL_EU_Fondy) {
				// The sorted rows are indexed with `cBFaze.SelectedIndex`, so a phase must be
				// selected when this runs.
				if (this.dtVyctoveTypy != null && dtVyctoveTypy.Rows.Count > 0)
					rwUdajeZProtokolu["typ_teldarel_faze_ZP"] = this.dtVyctoveTypy.Select("", "poradi")[this.cBFaze.SelectedIndex]["hodnota"];
			}

			// `k_provadi` comes from the same lookup for every company type.
			rwUdajeZProtokolu["k_provadi"] = this.ucAutoLookSR_Dodavatel.likeTextBox.KodX;
			// The two parties and the two contract fields are stored crosswise depending on the
			// company type. This must match the reading in ZobrazAktualniData, or the values swap
			// on every save.
			if (ModulASPESpravce.TypFirmy == TYP_FIRMY.ASPEDEVELOPERSTUDIO || ModulASPESpravce.TypFirmy == TYP_FIRMY.SPRAVCE_INVESTORA) {
				//Aspe Developer Studio

				rwUdajeZProtokolu["k_investor"] = this.ucALookUpInvestor1.likeTextBox.KodX == null ? DBNull.Value : this.ucALookUpInvestor1.likeTextBox.KodX;
				// A null `KodX` is stored as `DBNull` so the column accepts it.
				rwUdajeZProtokolu["k_dodavatel"] = this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX == null ? DBNull.Value : this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX;
				// In this branch the second contract box goes to `smlouva` and the first to
				// `smlouva_objednatel`. The other branch swaps them.
				rwUdajeZProtokolu["smlouva"] = this.textBoxProtokolSmlouva.Text.Trim();
				rwUdajeZProtokolu["smlouva_objednatel"] = this.textBoxSmlouva.Text.Trim();
			}
			else {
				//Aspe

				rwUdajeZProtokolu["k_investor"] = this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX;
				// Here the two contract boxes are mapped the opposite way to the first branch.
				rwUdajeZProtokolu["smlouva"] = this.textBoxSmlouva.Text.Trim();
				rwUdajeZProtokolu["smlouva_objednatel"] = this.textBoxProtokolSmlouva.Text.Trim();

				// k_dodavatel is written only for a joint venture (typSdruzeni != 0). Otherwise
				// the stored value is left untouched.
				if (this.typSdruzeni != 0)

					rwUdajeZProtokolu["k_dodavatel"] = this.ucALookUpInvestor1.likeTextBox.KodX == null ? DBNull.Value : this.ucALookUpInvestor1.likeTextBox.KodX;
			}

			// For a normal report the main date is the issue date. For a valorisation report the
			// valorisation picker supplies the issue date, and the main picker becomes
			// datum_valor_vyprac.
			if (!hlavni.ValorizacniZP){
				// The cast needs a date in the picker. `c1dateMesicARokProtokolu_ValueChanged_1`
				// refills a cleared picker, so the value is normally present.
				DateTime dtDatum = (DateTime)this.c1dateMesicARokProtokolu.Value;
				rwUdajeZProtokolu["rok"] = dtDatum.Year;
				// The month is stored as two-digit text. Example: March gives "03", October gives
				// "10".
				rwUdajeZProtokolu["mesic"] = dtDatum.Month >= 10 ? dtDatum.Month.ToString() : "0" + dtDatum.Month.ToString();
				// `vystaveni` keeps the full picker value, time included. `rok` and `mesic` hold
				// only its parts.
				rwUdajeZProtokolu["vystaveni"] = dtDatum;
							}
			else{
				// The valorisation picker is read the same way as the main picker in the normal
				// case.
				DateTime dtDatum = (DateTime)this.dTPValorizace.Value;
				rwUdajeZProtokolu["rok"] = dtDatum.Year;
				rwUdajeZProtokolu["mesic"] = dtDatum.Month >= 10 ? dtDatum.Month.ToString() : "0" + dtDatum.Month.ToString();
				rwUdajeZProtokolu["vystaveni"] = dtDatum;
				// The main picker's date is kept separately so `ZobrazAktualniData` can show it
				// again in the main picker.
				rwUdajeZProtokolu["datum_valor_vyprac"] =(DateTime)this.c1dateMesicARokProtokolu.Value;
			}

			// The four values below are saved the same way for every company type. The texts are
			// trimmed of surrounding spaces.
			rwUdajeZProtokolu["storno"] = this.chBstornoZP.Checked;
			rwUdajeZProtokolu["okres"] = this.textBoxOkresStavby.Text.Trim();
			rwUdajeZProtokolu["misto_stavby"] = this.textBoxMistoStavby.Text.Trim();
			rwUdajeZProtokolu["znacka"] = this.textBoxCisloProtokolu.Text.Trim();

			//Pokud zap_uplat_na_zp v Sazbach DPH je NULL, pak by to melo byt vzdy zapocitatelne.
			if (AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(((IRstrom)hlavni._var).VratVlastnost ("cerp_zapocitatelne"))!= 0) 
				rwUdajeZProtokolu ["zapocitatelne"] = this.chBZapocitatelny.Checked;
			else
				rwUdajeZProtokolu ["zapocitatelne"] = true;
		}
		/// <summary>
		/// Vyczisti formular
		/// </summary>
		public void VycistiForm() {
		    // Resets the form to the values a new report starts with. `ZobrazAktualniData` calls
		    // it first and then overwrites from the row.
		    this.ucAutoLookSR_Dodavatel.likeTextBox.KodX = DBNull.Value;
			this.textBoxSmlouva.Text = "";
		    DateTime zahajeni;                  
            // For a new normal report the issue date defaults to the parent's start date, or to
            // now when it is DBNull. A valorisation report always starts from now.
            if (!hlavni.ValorizacniZP)  
                if (((IRstrom)hlavni._etParent).VratVlastnost("zahajeni") == DBNull.Value) zahajeni = DateTime.Now; else zahajeni = (DateTime)((IRstrom)hlavni._etParent).VratVlastnost("zahajeni");
            else
                zahajeni = System.DateTime.Now;
			// InitZahajeni suppresses the closed-period check and the VAT rate reset in the
			// ValueChanged handlers while the default is being set.
			this.InitZahajeni = true;
            // Both `ValueChanged` handlers of the main picker return early here because
            // `InitZahajeni` is set.
            this.c1dateMesicARokProtokolu.Value = zahajeni;
			this.InitZahajeni = false; 
			// The customer lookup and the remaining text fields are cleared.
			this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX= DBNull.Value;
			this.textBoxProtokolSmlouva.Text = "";
			this.textBoxOkresStavby.Text = "";
			this.textBoxMistoStavby.Text = "";
			this.textBoxCisloProtokolu.Text = "";
			// Storno starts unchecked. `ZobrazAktualniData` decides later whether it is editable.
			this.chBstornoZP.Checked = false;

			// The box is enabled before it is hidden so it starts in a neutral state.
			// `ZobrazAktualniData` sets the final visibility from `nerozl_inv`.
			this.chBNerozlInv.Enabled = true;
			this.chBNerozlInv.Visible = false;

			// The numeric company type from the module controls the captions below. Other methods
			// compare `ModulASPESpravce.TypFirmy` against enum values instead.
			int typFirmy = hlavni._ImodulAspe.VratTypFirmy();


			// These catalog types replace the designer settings. The designer had the supplier
			// lookup external and the customer lookup internal, and here the supplier becomes
			// internal and the customer external.
			this.ucAutoLookSR_Dodavatel.typCiselniku = TypCiselnika.Interni;
			this.labelDodavatel_x_FakturacniMisto.Text = StringResource.GetString("strInvoicingPlace");
			this.ucAutoLookUpTextBoxObjednatel.typCiselniku = TypCiselnika.Externi;
			this.ucALookUpInvestor1.typCiselniku = TypCiselnika.Externi;
			//Upravim texty a viditelnost gBInvestor podle typu firmy
			if (typFirmy == 0) {
				this.labelDodavatel_x_FakturacniMisto.Text = StringResource.GetString("strInvoicingPlace");
				this.label1.Text = StringResource.GetString("strInvest");
				this.gBInvestor.Visible = false;	//ASPE schovam
			}
			else {								
				// For a non-zero company type the labels switch to unit and supplier captions.
				this.labelDodavatel_x_FakturacniMisto.Text = StringResource.GetString("strUtvar");
				this.label1.Text = StringResource.GetString("strSupplier");
				this.gBInvestor.Visible = true;	//Aspe Developer Studio zobrazim
			}

		}

		/// <summary>
		/// Must be set before `ZobrazAktualniData`, which uses it for the partner filter, for field
		/// mapping and for the investor lookup's visibility.
		/// </summary>
		public int TypSdruzeni {
			get { return this.typSdruzeni; }
			set { this.typSdruzeni = value; }
		}

		/// <summary>
		/// Loads the row in a fixed order: reset, dates, partner filter, phase, storno, parties,
		/// texts, period, addenda, creditable flag and lookup visibility.
		/// `_boolProbihaInicializace` stays true throughout, so lookup and text handlers do not
		/// treat loaded values as user edits.
		/// </summary>
		public void ZobrazAktualniData() {
			//Stopnu prijem zprav od radioButtonu

			hlavni._boolProbihaInicializace = true;

			// `VycistiForm` runs while loading is flagged, so clearing the report number does not
			// set `ZmenaCisla`.
			this.VycistiForm();

			// The row that `UpdateUdajeDoDataSetu` will later write back to.
			DataRow rwUdajeZProtokolu = hlavni._dsUdaje_Save.Tables[0].Rows[0];

            // The `KodX` setter may raise `OnKodXChanged`, whose handler marks a change without
            // checking the loading flag.
            this.ucAutoLookSR_Dodavatel.likeTextBox.KodX = rwUdajeZProtokolu["k_provadi"];
			this.InitZahajeni = true;
			if (!hlavni.ValorizacniZP) {
				DateTime dtDatumVystaveni = Convert.ToDateTime(rwUdajeZProtokolu["vystaveni"]);
				InitZahajeni = true;
				this.c1dateMesicARokProtokolu.Value = dtDatumVystaveni;
				InitZahajeni = false;
				// A normal report hides the valorisation picker and its label.
				this.dTPValorizace.Visible = false;
				this.labelValorizace.Visible = false;

		    }
		    else{
				this.dTPValorizace.Visible = true;
				this.labelValorizace.Visible = true;
				DateTime dtDatumVystaveni = Convert.ToDateTime(rwUdajeZProtokolu["vystaveni"]);
				// For a valorisation report the main picker shows datum_valor_vyprac when it is
				// stored, and otherwise the issue date. The valorisation picker always shows the
				// issue date.
				if (rwUdajeZProtokolu["datum_valor_vyprac"] is DateTime) {
					dtDatumVystaveni = Convert.ToDateTime(rwUdajeZProtokolu["datum_valor_vyprac"]);
					InitZahajeni = true;
					this.c1dateMesicARokProtokolu.Value = dtDatumVystaveni;
					InitZahajeni = false;

				}
				else {	
					InitZahajeni = true;
                    this.c1dateMesicARokProtokolu.Value = Convert.ToDateTime(rwUdajeZProtokolu["vystaveni"]);
					InitZahajeni = false;
				}
				// This runs with `InitZahajeni` already false, so `dTPValorizace_ValueChanged`
				// resets the VAT rate. The value equals `vystaveni`, so no change is marked.
				this.dTPValorizace.Value = Convert.ToDateTime(rwUdajeZProtokolu["vystaveni"]);
		    }                              
            // Keeps the fallback date in step with whatever the main picker now shows.
            StaryDatumVzstaveni = Convert.ToDateTime(this.c1dateMesicARokProtokolu.Value);
			this.InitZahajeni = false;

 //===========================
			DataSet dsKontrola = ((IPrvek)(hlavni._var)).VratVlastnosti(new string[] { "kod", "k_zakazka", "rozlisovat_stornoZP", "cerp_zapocitatelne" });

			// The query filter is built from the k_zakazka code of the variant. The cast throws if
			// that column is DBNull.
			DataSet dsZak = hlavni._var.VratVlastnostiZTabulky("r_zakazky", new string[] { "znacka", "nazev", "teldarel_EUfondy" }, "kod = " + (int)dsKontrola.Tables[0].Rows[0]["k_zakazka"]);

			// Only joint-venture types 1 and 2 load the partner list. NAstavDodavatele reads
			// dsSdruzeni, which keeps its earlier contents for other types.
			if (typSdruzeni == 1 || typSdruzeni == 2) {
				// Partners are fetched by the variant's record code, replacing the earlier
				// `dsSdruzeni`.
				dsSdruzeni = modulRealizace.VratDodavateleStavby(((IRstrom)hlavni._var).KodVety);

				// The filter is rebuilt from the fresh partner list.
				NAstavDodavatele();
			}
			else {
				// For other types `NAstavDodavatele` clears the filter without reading
				// `dsSdruzeni`.
				NAstavDodavatele();
			}

			// Reads `g_param` from `teldarel_parametry`. The result may be DBNull or another
			// non-bool value, which the next line treats as false.
			object teldarel_EUvnitrnostat = modulAspe.GlobalObj.modulAspeI.VratHodnotu("teldarel_parametry", "g_param", "kod>0");

			// The cBFaze phase list is shown only when both apply: VAT parameters are on
			// (ModulASPESpravce.TELDAREL, or a bool g_param in teldarel_parametry), and the order's
			// teldarel_EUfondy flag is true. A non-bool value in either place counts as false.
			TELDAREL_EU_Fondy = ((ModulASPESpravce.TELDAREL || (teldarel_EUvnitrnostat is bool ? Convert.ToBoolean(teldarel_EUvnitrnostat) : false))) ? (dsZak.Tables[0].Rows[0]["teldarel_EUfondy"] is bool ? Convert.ToBoolean(dsZak.Tables[0].Rows[0]["teldarel_EUfondy"]) : false) : false;
			// Only EU-fund orders show the phase combo and its label.
			if (TELDAREL_EU_Fondy) {
				cBFaze.Visible = true;
				label8.Visible = true;
				// A stored phase is matched by `hodnota`. If no row matches, the combo keeps its
				// previous selection.
				if (rwUdajeZProtokolu["typ_teldarel_faze_ZP"] is int) {
					if (this.dtVyctoveTypy != null && dtVyctoveTypy.Rows.Count > 0) {
						int iIndex = 0;
						foreach (DataRow r in this.dtVyctoveTypy.Select("", "poradi")) {
							if ((int)r["hodnota"] == (int)rwUdajeZProtokolu["typ_teldarel_faze_ZP"]) {
								cBFaze.SelectedIndex = iIndex;
								break;
							}
							iIndex++;
						}
					}
				}
				else {
					// With no stored phase, the second item in "poradi" order is the default. This
					// assumes the list has at least two rows.
					cBFaze.SelectedIndex = 1;
				}
			}
			else {
				// -1 clears the selection. The phase is not saved in this case anyway.
				cBFaze.SelectedIndex = -1;
				label8.Visible = false;
				cBFaze.Visible = false;
			}
			// Enabled first, so the checked state can be loaded before the rules below decide
			// editability.
			this.chBstornoZP.Enabled = true;
			// Storno is editable only when the order distinguishes cancelled reports. Even then,
			// _zjiPr decides via AktivovatStornoZP whether this report may be cancelled.
			if (dsKontrola.Tables[0].Rows[0]["rozlisovat_stornoZP"] != DBNull.Value && (bool)dsKontrola.Tables[0].Rows[0]["rozlisovat_stornoZP"]) {
				// The cast requires `storno` to be a non-null bool in the row.
				this.chBstornoZP.Checked = (bool)rwUdajeZProtokolu["storno"];

				if (hlavni._zjiPr != null) {
					//Storno mozne nastavit jen pro posledni ZP v regionu
					this.chBstornoZP.Enabled = hlavni._zjiPr.AktivovatStornoZP();
				}
			}
			else {
				// Orders that do not distinguish storno show it unchecked and locked.
				this.chBstornoZP.Checked = false;
				this.chBstornoZP.Enabled = false;
			}

			// This mirrors the mapping in `UpdateUdajeDoDataSetu`. `k_dodavatel` goes to the
			// customer lookup and `k_investor` to the investor lookup.
			if (ModulASPESpravce.TypFirmy == TYP_FIRMY.ASPEDEVELOPERSTUDIO || ModulASPESpravce.TypFirmy == TYP_FIRMY.SPRAVCE_INVESTORA) {

				ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = rwUdajeZProtokolu["k_dodavatel"];

				//Zapamatuju si puvodni stav pro validaci
				ucALookUpInvestor1.likeTextBox.KodX = rwUdajeZProtokolu["k_investor"];
				// kod_inv and kod_dod keep the last accepted parties. The OnKodXChanged handlers
				// restore them when the reverse-charge check fails.
				hlavni.kod_inv = rwUdajeZProtokolu["k_investor"];
				// Remembered codes can be DBNull. The checks convert them with
				// `VratJakoIntIDBnull`.
				hlavni.kod_dod = rwUdajeZProtokolu["k_dodavatel"];

                // Contract fields are read crosswise exactly as they are written on save.
                textBoxSmlouva.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["smlouva_objednatel"]);
                textBoxProtokolSmlouva.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["smlouva"]);

			}
			else {
				// For other company types the customer lookup shows `k_investor`.
				ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = rwUdajeZProtokolu["k_investor"];

				//Zapamatuju si puvodni stav pro validaci
				hlavni.kod_inv = rwUdajeZProtokolu["k_investor"];

				// The second lookup is filled only for a joint venture, matching the save rule for
				// `k_dodavatel`.
				if (this.typSdruzeni != 0) {
                    ucALookUpInvestor1.likeTextBox.KodX = rwUdajeZProtokolu["k_dodavatel"];
					hlavni.kod_dod = rwUdajeZProtokolu["k_dodavatel"];   
				}
				else {
					// Without a joint venture there is no second party to compare, so kod_dod is
					// cleared.
					hlavni.kod_dod = null;
				}
				
				// Contract numbers are read here in the reverse of the first branch, matching the
				// save.
				textBoxSmlouva.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["smlouva"]);
                textBoxProtokolSmlouva.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["smlouva_objednatel"]);
			}

			// A non-bool value, such as DBNull, is treated as not set: the box is hidden,
			// unchecked and locked.
			if (rwUdajeZProtokolu["nerozl_inv"] is bool) {
                this.chBNerozlInv.Enabled =  true;
				// nerozl_inv is shown only when true, and never as an editable box: it is always
				// left disabled.
				this.chBNerozlInv.Visible = (bool)rwUdajeZProtokolu["nerozl_inv"];
				this.chBNerozlInv.Checked = (bool)rwUdajeZProtokolu["nerozl_inv"];
				this.chBNerozlInv.Enabled = false;
			}
			else {
                this.chBNerozlInv.Enabled = true;
				this.chBNerozlInv.Visible = false;
				this.chBNerozlInv.Checked = false;
				this.chBNerozlInv.Enabled = false;
			}

            // DBNull columns become text through `VratJakoTextIDBnull`.
            textBoxOkresStavby.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["okres"]);
            textBoxMistoStavby.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["misto_stavby"]);
            textBoxCisloProtokolu.Text = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rwUdajeZProtokolu["znacka"]);

			
			// Init blocks the checkbox, combo and radio handlers from marking a change while
			// values are set below. It is cleared again at the end of the method.
			this.Init = true;
			// The double calendar is enabled only while its dates are set below, and disabled
			// again further down.
			this.doubleCalendarPanel1.Enabled = true;

			// Without a linked production invoice, the period runs from the day after the closing
			// date (or today) to the drawing deadline (or today). Otherwise it is taken from the
			// r_vyr_fak row.
			if (rwUdajeZProtokolu["k_vyr_fak"] == DBNull.Value) {
				// Example: a closing date of 31.3. puts the period start at 1.4.
				object dtDatum = ((IRstrom)hlavni._var).VratVlastnost("dat_uzaverky");
				if (dtDatum is DateTime) {
						this.doubleCalendarPanel1.dateTimeOd.Value = Convert.ToDateTime(dtDatum).AddDays(1);
				}
				else {
					this.doubleCalendarPanel1.dateTimeOd.Value = DateTime.Now;
				}
				// The end of the period is the drawing deadline, or today when none is stored.
				dtDatum = ((IRstrom)hlavni._var).VratVlastnost("termin_cerpani");
				if (dtDatum is DateTime) {
					this.doubleCalendarPanel1.dateTimeDo.Value = Convert.ToDateTime(dtDatum);
				}
				else {
					this.doubleCalendarPanel1.dateTimeDo.Value = DateTime.Now;
				}
			}
			else {
				// The invoice code is concatenated into the filter text.
				DataSet dsVyrFak = hlavni._var.VratVlastnostiZTabulky("r_vyr_fak", new string[] { "od", "do" }, "kod = " + rwUdajeZProtokolu["k_vyr_fak"].ToString());
				// With no matching row the calendar keeps its previous dates.
				if (dsVyrFak != null && dsVyrFak.Tables[0].Rows.Count > 0) {
					this.doubleCalendarPanel1.dateTimeOd.Value = Convert.ToDateTime(dsVyrFak.Tables[0].Rows[0]["od"]);
					this.doubleCalendarPanel1.dateTimeDo.Value = Convert.ToDateTime(dsVyrFak.Tables[0].Rows[0]["do"]);
				}
			}

			//vycerpavat dodatky
			bool cerpat_dodatky_zp = false;
			try {
				// Addenda are drawn only if the query returns a true `cerpani_dodatku` for the
				// order that owns this variant.
				DataTable dtZak = hlavni._var.VratUdajeZeZakazky();
				// Any failure while reading the addendum-drawing flag is swallowed and treated as
				// "do not draw addenda".
				cerpat_dodatky_zp = Convert.ToBoolean(hlavni._var.ProvedPrikazVracejiciData("select cerpani_dodatku from r_zakazky where kod in (select k_zakazka from r_zakazky_var where kod=" + ((IRstrom)hlavni._var).KodVety + " )").Tables[0].Rows[0]["cerpani_dodatku"]);
			}
			catch {

			}
			// When addenda are drawn, a stored `k_dodatek` selects addendum mode and loads the
			// list.
			if (cerpat_dodatky_zp) {
				panel5.Enabled = true;
				if (rwUdajeZProtokolu["k_dodatek"] != DBNull.Value) {
					radioButton2.Checked = true;
					cbVyberDodatku.Text = string.Empty;
					cbVyberDodatku.Items.Clear();
					cbVyberDodatku.Enabled = true;
					// `Tables[1]` of the parent's addenda holds the rows listed below.
					this.dsDodatky = this.hlavni._etParent.VratDodatky();
					KodyDodatku.Clear();
					foreach (DataRow rd in this.dsDodatky.Tables[1].Rows) {
						// Only addendum types 1 and 2 are offered. KodyDodatku is filled in the
						// same order as the combo items, so an item index maps to its code.
						if ((Convert.ToInt16(rd["typ_dodatku"]) == 2 || Convert.ToInt16(rd["typ_dodatku"]) == 1)) {
							cbVyberDodatku.Items.Add(rd["znacka"].ToString().Trim() + "-" + rd["nazev"].ToString().Trim());
							KodyDodatku.Add(rd["kod"]);
							// The match is made against `k_dodatek` in `hlavni._dsUdaje`, not in
							// the save dataset. Both `kod` columns must be int for the casts.
							if ((int)rd["kod"] == (int)hlavni._dsUdaje.Tables[0].Rows[0]["k_dodatek"]) {
								cbVyberDodatku.Text = rd["znacka"].ToString().Trim() + "-" + rd["nazev"].ToString().Trim();
								// `KodyDodatku` already holds this code when the index is set, so
								// `cbVyberDodatku_SelectedIndexChanged` writes it to both
								// datasets.
								cbVyberDodatku.SelectedIndex = cbVyberDodatku.Items.Count - 1;
							}
						}
					}
					// With no match, only the first item's text is shown and no index is selected.
					if (cbVyberDodatku.Text == string.Empty && cbVyberDodatku.Items.Count != 0) {
						cbVyberDodatku.Text = cbVyberDodatku.Items[0].ToString();
					}
				}
				else {
					// Without a stored addendum, contract drawing is selected and the addendum
					// combo is locked.
					radioButton1.Checked = true;
					cbVyberDodatku.Text = string.Empty;
					cbVyberDodatku.Items.Clear();
					cbVyberDodatku.Enabled = false;
				}
			}
			else {
				// The panel ends disabled, with contract drawing selected and an empty list.
				panel5.Enabled = true;
				radioButton1.Checked = true;
				cbVyberDodatku.Text = string.Empty;
				cbVyberDodatku.Items.Clear();
				panel5.Enabled = false;
			}

			// The period is shown read-only once its dates are loaded.
			doubleCalendarPanel1.Enabled = false;

			//Schovam zapocitatelny pokud nema byt na zapocitatelnosti
			int iZapo = modulAspe.GlobalObj.VratJakoIntIDBnull(((IRstrom)hlavni._var).VratVlastnost("cerp_zapocitatelne"));
			// The creditable box is hidden and unchecked when the variant has no creditable
			// drawing and addenda are not drawn.
			if ((iZapo == 0) && !cerpat_dodatky_zp) {
				// Enabled before unchecking and hiding, so the box is left in a plain state.
				chBZapocitatelny.Enabled = true;
				chBZapocitatelny.Checked = false;
				chBZapocitatelny.Visible = false;
			}
			else {
				//Kontrola zda jiz nebylo cerpano
				if (hlavni._zjiPr != null) {
					// Codes of items already drawn on this report. The result decides whether the
					// creditable flag may still change.
					DataSet ds = hlavni._zjiPr.VratKodyCerpanychPolozek();
					// Once items have been drawn, both the addendum choice and the creditable flag
					// are locked. An empty result, with no table or no rows, leaves them editable.
					if (ds.Tables.Count == 0) {
						if (cerpat_dodatky_zp) panel5.Enabled = true;
						chBZapocitatelny.Enabled = true;				//Pokud neprobehla inicializace
					}
					else if (ds.Tables[0].Rows.Count == 0) {
						if (cerpat_dodatky_zp) panel5.Enabled = true;
						chBZapocitatelny.Enabled = true;				//Pokud neprobehla inicializace
					}
					else {
							//Uz se pocita na zapocitatelnost
							panel5.Enabled = false;
							chBZapocitatelny.Enabled = false;
					}
				}
				else {
					//Priprava vkladani - tam vyplnim vychozi hodnoty
					if (iZapo == 1) {
						chBZapocitatelny.Enabled = true;
						chBZapocitatelny.Checked = true;
					}
					else {
						chBZapocitatelny.Enabled = true;				//Pokud neprobehla inicializace
						chBZapocitatelny.Checked = false;
						chBZapocitatelny.Visible = false;
					}
				}


				// Only value 1 shows the box with its stored value. Any other value hides it
				// unchecked, whatever the earlier branches set.
				if (iZapo == 1) {
					chBZapocitatelny.Visible = true;
					// Enabled is opened only long enough to load the stored value, then put back
					// to what the checks above decided.
					bool bEnabled = chBZapocitatelny.Enabled;
					chBZapocitatelny.Enabled = true;
                    chBZapocitatelny.Checked = Convert.ToBoolean(rwUdajeZProtokolu["zapocitatelne"]);
					chBZapocitatelny.Enabled = bEnabled;
					
					
	
				}
				else {
					chBZapocitatelny.Enabled = true;
					chBZapocitatelny.Checked = false;
					chBZapocitatelny.Visible = false;
				}

			}

			//Aspe Developer Studio
			if (ModulASPESpravce.TypFirmy != TYP_FIRMY.ASPEDEVELOPERSTUDIO && ModulASPESpravce.TypFirmy != TYP_FIRMY.SPRAVCE_INVESTORA && typSdruzeni == 0) {
				// Plain company types without a joint venture have no second party, so the
				// investor lookup and its label are hidden.
				ucALookUpInvestor1.Visible = false;
				this.label13.Visible = false;
			}
			else {
				ucALookUpInvestor1.Visible = true;
				this.label13.Visible = true;
			}

			//Opetovne povoleni reakce na prijem zprav z radioButtonu
			this.Init = false;
			// From here on, handler events count as user edits again.
			hlavni._boolProbihaInicializace = false;
		}

		/// <summary>
		/// Marks a change on every code change, with no loading check.
		/// </summary>
		private void ucAutoLookSR_Dodavatel_OnKodXChanged(object zdroj) {
			hlavni.AktivujJeZmena(true);
		}


		/// <summary>
		/// Every bound text box marks the record changed, even during loading.
		/// </summary>
		private void textBoxCisloProtokolu_TextChanged(object sender, System.EventArgs e) {
			hlavni.AktivujJeZmena (true);
			// ZmenaCisla marks a user edit of the report number only. The shared handler also
			// serves the location and contract boxes, and changes made during loading are ignored.
			if (!hlavni._boolProbihaInicializace) {
				if (sender.Equals(this.textBoxCisloProtokolu)) ZmenaCisla = true;
			}
		}

		private void c1dateMesicARokProtokolu_ValueChanged(object sender, System.EventArgs e) {
        }  

		/// <summary>
		/// Checks the reverse-charge rule for the customer lookup and keeps `hlavni.kod_inv` and
		/// `hlavni.kod_dod` as the last accepted pair.
		/// </summary>
		private void ucAutoLookUpTextBoxObjednatel_OnKodXChanged(object zdroj) {
			if (hlavni._boolProbihaInicializace)
				return;
			hlavni.AktivujJeZmena(true);
			//Aspe Developer Studio
			if (ModulASPESpravce.TypFirmy == TYP_FIRMY.ASPEDEVELOPERSTUDIO || ModulASPESpravce.TypFirmy == TYP_FIRMY.SPRAVCE_INVESTORA) {
				//Pokud je v ZP preneseny DPH, pak je nutne kontrolovat, zda nektery z nekterych spolu ja platcem DPH
				byte iPreneseni = (hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] : (byte)0);
				// With reverse-charge VAT (prenes_DPH 1 or 2), the new party pair must pass
				// PreneseniDPH. If it fails, the previous code is put back and the remembered code
				// is not updated.
				if (iPreneseni == 1 || iPreneseni == 2) {
					// This inner check repeats the early return above, so it is always true here.
					if (!hlavni._boolProbihaInicializace) {
						// In this branch the lookup holds the supplier. The check pairs the
						// remembered investor with the new code. Example: `kod_inv` 10 and a new
						// code 20 are tested as the pair (10, 20).
						if (hlavni._zjiPr.PreneseniDPH(modulAspe.GlobalObj.VratJakoIntIDBnull(hlavni.kod_inv), modulAspe.GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX))) {
							//Vse je OK
						}
						else {
							MessageBox.Show(StringResource.GetString("strHlasNejsouPl"), StringResource.GetString("strASPE"));
							// Puts back the last accepted supplier. The nested event then
							// re-checks that earlier pair.
							this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = hlavni.kod_dod;
							return;
						}
					}
				}
				// Becomes the accepted supplier only after the check passed or was not required.
				hlavni.kod_dod = this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX;
			}
			else {
				//Aspe
				byte iPreneseni = (hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] : (byte)0);
				if (iPreneseni == 1 || iPreneseni == 2) {
					if (!hlavni._boolProbihaInicializace) {
						// In the other branch this lookup is the investor, so the pair is (new
						// code, `kod_dod`).
						if (hlavni._zjiPr.PreneseniDPH(modulAspe.GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX), modulAspe.GlobalObj.VratJakoIntIDBnull(hlavni.kod_dod))) {
							//Vse je OK
						}
						else {
							MessageBox.Show(StringResource.GetString("strHlasNejsouPl"), StringResource.GetString("strASPE"));
							// Restoring the code raises this handler again. The restored pair is
							// the one already accepted, so the check passes the second time.
							this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = hlavni.kod_inv;
							return;
						}
					}
				}
				// Becomes the accepted investor.
				hlavni.kod_inv = this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX;
			}
		}


		/// <summary>
		/// Switches between contract drawing (`radioButton1`) and addendum drawing. During loading,
		/// `Init` makes it return at once.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
			if (this.Init)
				return;

			if (this.radioButton1.Checked) {
				this.Cerpat_dodatky = false;
				// Choosing "no addendum" clears k_dodatek in both datasets, so saving and the
				// recalculation see the same value.
				this.hlavni._dsUdaje_Save.Tables[0].Rows[0]["k_dodatek"] = DBNull.Value;
				hlavni._dsUdaje.Tables[0].Rows[0]["k_dodatek"] = DBNull.Value;
				// Clearing the list also empties `KodyDodatku`'s counterpart in the combo. Stale
				// indices then fail the check in `cbVyberDodatku_SelectedIndexChanged`.
				cbVyberDodatku.Text = string.Empty;
				cbVyberDodatku.Items.Clear();
				cbVyberDodatku.Enabled = false;

				hlavni.AktivujJeZmena(true, true);
			}
			else {
				//----------------------------
				cbVyberDodatku.Text = string.Empty;
				cbVyberDodatku.Enabled = true;
				cbVyberDodatku.Items.Clear();

				// The list is rebuilt with the same type 1 and 2 filter as in
				// `ZobrazAktualniData`.
				this.dsDodatky = this.hlavni._etParent.VratDodatky();
				KodyDodatku.Clear();
				foreach (DataRow rd in this.dsDodatky.Tables[1].Rows) {
					if ((Convert.ToInt16(rd["typ_dodatku"]) == 2 || Convert.ToInt16(rd["typ_dodatku"]) == 1)) {
						cbVyberDodatku.Items.Add(rd["znacka"].ToString().Trim() + "-" + rd["nazev"].ToString().Trim());
						if (hlavni._dsUdaje.Tables[0].Rows[0]["k_dodatek"] != DBNull.Value) {
							if ((int)rd["kod"] == (int)hlavni._dsUdaje.Tables[0].Rows[0]["k_dodatek"]) {
								cbVyberDodatku.Text = rd["znacka"].ToString().Trim() + "-" + rd["nazev"].ToString().Trim();
								// Here the code is appended after the index is set. Example: the
								// third matching item gives the combo 3 items and `KodyDodatku` 2,
								// so the selection handler returns early and nothing is rewritten.
								cbVyberDodatku.SelectedIndex = cbVyberDodatku.Items.Count - 1;
							}
						}
						// Stored as `Int32`, whereas `ZobrazAktualniData` stores the raw column
						// value. The selection handler converts both with `Convert.ToInt32`.
						KodyDodatku.Add(Convert.ToInt32(rd["kod"]));
					}
				}
				// When no stored addendum matches, the first item's text is shown without setting
				// SelectedIndex, so k_dodatek stays unchanged until the user picks an item.
				if (cbVyberDodatku.Text == string.Empty && cbVyberDodatku.Items.Count > 0) {
					cbVyberDodatku.Text = cbVyberDodatku.Items[0].ToString().Trim();
				}
				// Marks a change with recalculation even if no addendum is chosen yet.
				hlavni.AktivujJeZmena(true, true);
			}

		}

		/// <summary>
		/// Maps the selected item to its addendum code and writes it to both datasets.
		/// </summary>
		private void cbVyberDodatku_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The index is checked against KodyDodatku, because the combo can briefly hold items
			// without matching codes while it is being refilled.
			if (cbVyberDodatku.SelectedIndex < 0 || cbVyberDodatku.SelectedIndex >= KodyDodatku.Count) return;
			// Example: selecting item 1 writes `KodyDodatku[1]`.
			int iDodatek = Convert.ToInt32(KodyDodatku[cbVyberDodatku.SelectedIndex]);
			hlavni._dsUdaje_Save.Tables[0].Rows[0]["k_dodatek"] = iDodatek;
			hlavni._dsUdaje.Tables[0].Rows[0]["k_dodatek"] = iDodatek;
			hlavni.AktivujJeZmena(true, true);
		}


		/// <summary>
		/// Selecting addendum drawing is allowed only while the list already has items. The check
		/// is skipped during loading.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e) {

			// Choosing addenda when none of types 1 or 2 exist shows a message and switches back
			// to contract drawing.
			if (this.radioButton2.Checked && cbVyberDodatku.Items.Count == 0 && !hlavni._boolProbihaInicializace) {
				MessageBox.Show(StringResource.GetString("strZadnyZBV"), "Aspe");
				// Setting `radioButton1` raises its handler, which clears `k_dodatek` and locks
				// the combo.
				this.radioButton1.Checked = true;
			}
		}

		/// <summary>
		/// `groupBox3` is only ever disabled here. Passing true leaves it as it was.
		/// </summary>
		public void NastavEnable(bool povol) {
			this.udaje_ZjistovaciProtokol_Rekapitulace1.NastavEnabled(povol);
			groupBox1.Enabled = povol;
			if (!povol) groupBox3.Enabled = povol;
		}

		/// <summary>
		/// Focus goes to the report number only for a new report, when `_zjiPr` is null.
		/// </summary>
		public void NastavFokus() {
			//Nastaveni focusu
			if (hlavni._zjiPr == null) {
				// Focus is set on the inner `box` of the custom text box.
				textBoxCisloProtokolu.box.Focus();
				textBoxCisloProtokolu.SelectAll();
			}
		}

		#region prace s poli pro storno a stav ZP
		public void NastavStav(DataSet povol, DataSet dsDataStavZP, int kodZP) {
            // Every state control follows the `sledovat_stav_zp` flag of `povol`. The flag must be
            // a non-null bool.
            label14.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
            tbStav.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
            label15.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
            tbStavDatum.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
            bZmenaStav.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
            bHistorieStav.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);

			this.panel8.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
			this.panel7.Visible = ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]);
            // The addendum expander follows `cerpani_dodatku`.
            dropDownPanel1.Visible = ((bool)povol.Tables[0].Rows[0]["cerpani_dodatku"]);

			kodZjistProt = kodZP;

			// -1 marks a report not yet saved: it shows as in progress and its state cannot be
			// changed.
			if (kodZP == -1) {
				this.kodStavu = 0;
				this.tbStav.Text = StringResource.GetString("strRozpracovanoZP");
				// A null value leaves the state date empty.
				this.tbStavDatum.Value = null;
				this.bZmenaStav.Enabled = false;
			}
			else this.bZmenaStav.Enabled = true;

			// With no state row, the values from the -1 branch or from an earlier call remain.
			if (dsDataStavZP.Tables[0].Rows.Count > 0) {

				// The cast requires `vystaveni` to be a stored date.
				DateTime dtm = (DateTime)dsDataStavZP.Tables[0].Rows[0]["vystaveni"];
				// The report name used in the dialogs is its mark plus the issue date as d.m.yyyy,
				// for example "ZP-7 (3.4.2015)".
				this.nazevZjistProt = dsDataStavZP.Tables[0].Rows[0]["znacka"].ToString().TrimEnd().TrimStart() + " (" + dtm.Day.ToString() + "." + dtm.Month.ToString() + "." + dtm.Year.ToString() + ")";

				// State codes: 0 in progress, 1 waiting for approval, 2 approved, 3 not approved.
				// The later checks override them with 4 for a locked period and 5 for use on an
				// invoice or a joint report.
				if ((bool)povol.Tables[0].Rows[0]["sledovat_stav_zp"]) {
					if (dsDataStavZP.Tables[0].Rows[0]["teldarel_schvaleno"] == DBNull.Value) {
						//nula proto ze se to jmenuje rozpracovane
						if (dsDataStavZP.Tables[0].Rows[0]["datum_neschvaleno"] == DBNull.Value) {

							this.kodStavu = 0;
							this.tbStav.Text = StringResource.GetString("strRozpracovanoZP");
							this.tbStavDatum.Value = null;
						}
						else {
							this.kodStavu = 3;
							this.tbStav.Text = StringResource.GetString("strNeschvalenoZP");
							this.tbStavDatum.Value = null;

						}
					}
					else if ((bool)dsDataStavZP.Tables[0].Rows[0]["teldarel_schvaleno"]) {
						this.kodStavu = 2;
						this.tbStav.Text = StringResource.GetString("strSchvalenoZP");
						// Both DBNull and blank text mean no approval date.
						if (dsDataStavZP.Tables[0].Rows[0]["datum_schvaleno"] == DBNull.Value || dsDataStavZP.Tables[0].Rows[0]["datum_schvaleno"].ToString().Trim() == "") {
							this.tbStavDatum.Value = null;
						}
						else {
							this.tbStavDatum.Value = (DateTime)dsDataStavZP.Tables[0].Rows[0]["datum_schvaleno"];
						}
					}
					else {
						//neschvaleno takže je až ke schvalení

						this.kodStavu = 1;
						// The date field is not updated for state 1, so it keeps its previous
						// content.
						this.tbStav.Text = StringResource.GetString("strKeSchvaleniZP");
					}
				}
				// The overrides run in order and the last one wins. A report on both an invoice
				// and a joint report ends with the joint-report text.
				if (hlavni.uzavirat_cerpani) {
					this.kodStavu = 4;
					this.tbStav.Text = "ZP z uzamčeného obdobi";
				}
				// Any positive invoice code marks the report as used.
				if (modulAspe.GlobalObj.VratJakoIntIDBnull(dsDataStavZP.Tables[0].Rows[0]["k_faktura"]) > 0) {
					this.kodStavu = 5;
					this.tbStav.Text = "ZP použit na fakture";
				}
				if (modulAspe.GlobalObj.VratJakoIntIDBnull(dsDataStavZP.Tables[0].Rows[0]["k_ZP_sdruzeni"]) > 0) {
					this.kodStavu = 5;
					this.tbStav.Text = "ZP použit na společném ZP";
				}
			}
		}
		#endregion
		/// <summary>
		/// Any change of the executing-party lookup marks the record changed.
		/// </summary>
		private void ucAutoLookSR_Provadi_OnKodXChanged(object zdroj) {
			hlavni.AktivujJeZmena(true);
		}


		/// <summary>
		/// Runs the change check deferred while the calendar was open, then clears `Otevreno`.
		/// </summary>
		private void c1dateMesicARokProtokolu_CloseUp(object sender, System.EventArgs e) {
			// Period type 2 repeats the od..do range check from `ValueChanged_1`.
			if (hlavni.typ_obdobi_cerpani == 2) {
				if (!Init && !hlavni.ValorizacniZP) {
					if (Convert.ToDateTime(doubleCalendarPanel1.dateTimeOd.Value) <= Convert.ToDateTime(c1dateMesicARokProtokolu.Value) &&
						Convert.ToDateTime(doubleCalendarPanel1.dateTimeDo.Value) >= Convert.ToDateTime(c1dateMesicARokProtokolu.Value)) {
						// Same range rule as in ValueChanged, applied when the calendar closes.
						// Valorisation reports skip it.
						if (Convert.ToDateTime(c1dateMesicARokProtokolu.Value) <= Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"])) {
							hlavni.AktivujJeZmena(true);
						}
					}
					else {
						MessageBox.Show(StringResource.GetString("strDatumVystaveni"), StringResource.GetString("strASPE"));
						// Resetting raises `ValueChanged` again with `Init` and `InitZahajeni`
						// unset, so that handler runs its checks on the restored date.
						c1dateMesicARokProtokolu.Value = Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"]);
					}
				}
			}
			else {
				if (!hlavni.ValorizacniZP) {
					// Otherwise any difference from the saved `vystaveni` marks a change.
					if (Convert.ToDateTime(c1dateMesicARokProtokolu.Value) != Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"])) {

						hlavni.AktivujJeZmena(true);
					}
				}
				else {
					// For a valorisation report the stored datum_valor_vyprac is the reference. If
					// it is not yet a date, any close counts as a change.
					if (hlavni._dsUdaje_Save.Tables[0].Rows[0]["datum_valor_vyprac"] is DateTime && Convert.ToDateTime(c1dateMesicARokProtokolu.Value) != Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["datum_valor_vyprac"]))
						hlavni.AktivujJeZmena(true);
					if (!(hlavni._dsUdaje_Save.Tables[0].Rows[0]["datum_valor_vyprac"] is DateTime))
						hlavni.AktivujJeZmena(true);
				}
			}
			this.Otevreno = false;
		}

		/// <summary>
		/// Starts deferring the main picker's change check until close-up.
		/// </summary>
		private void c1dateMesicARokProtokolu_DropDown(object sender, System.EventArgs e) {
			this.Otevreno = true;
		}

		/// <summary>
		/// Mirrors the customer handler for the second party lookup. It returns early during
		/// loading.
		/// </summary>
		private void ucALookUpInvestor1_OnKodXChanged(object zdroj) {
			if (hlavni._boolProbihaInicializace)
				return;
			hlavni.AktivujJeZmena(true);
			if (ModulASPESpravce.TypFirmy == TYP_FIRMY.ASPEDEVELOPERSTUDIO || ModulASPESpravce.TypFirmy == TYP_FIRMY.SPRAVCE_INVESTORA) {
				//Pokud je v ZP preneseny DPH, pak je nutne kontrolovat, zda nektery z nekterych spolu ja platcem DPH
				byte iPreneseni = (hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] : (byte)0);
				if (iPreneseni == 1 || iPreneseni == 2) {
					if (!hlavni._boolProbihaInicializace) {
						// In this branch the lookup is the investor, tested as (new code,
						// `kod_dod`).
						if (hlavni._zjiPr.PreneseniDPH(modulAspe.GlobalObj.VratJakoIntIDBnull(this.ucALookUpInvestor1.likeTextBox.KodX), modulAspe.GlobalObj.VratJakoIntIDBnull(hlavni.kod_dod))) {
							//Vse je OK
						}
						else {
							MessageBox.Show(StringResource.GetString("strHlasNejsouPl"), StringResource.GetString("strASPE"));
							// Restores the last accepted investor.
							this.ucALookUpInvestor1.likeTextBox.KodX = hlavni.kod_inv;
							return;
						}
					}
				}
				// Becomes the accepted investor.
				hlavni.kod_inv = this.ucALookUpInvestor1.likeTextBox.KodX;
			}
			else {
				byte iPreneseni = (hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] : (byte)0);
				if (iPreneseni == 1 || iPreneseni == 2) {
					if (!hlavni._boolProbihaInicializace) {
						// In the other branch the lookup is the joint-venture supplier, tested as
						// (`kod_inv`, new code).
						if (hlavni._zjiPr.PreneseniDPH(modulAspe.GlobalObj.VratJakoIntIDBnull(hlavni.kod_inv), modulAspe.GlobalObj.VratJakoIntIDBnull(this.ucALookUpInvestor1.likeTextBox.KodX))) {
							//Vse je OK
						}
						else {
							MessageBox.Show(StringResource.GetString("strHlasNejsouPl"), StringResource.GetString("strASPE"));
							// menim is set before restoring the previous supplier code, which
							// raises this handler again.
							menim = true;
							this.ucALookUpInvestor1.likeTextBox.KodX = hlavni.kod_dod;
							return;
						}
					}
				}
				// Becomes the accepted supplier.
				hlavni.kod_dod = this.ucALookUpInvestor1.likeTextBox.KodX;
			}
		}

		private void chBZapocitatelny_CheckedChanged(object sender, System.EventArgs e) {
			if (!Init) {
				// The second argument forces a recalculation, because the creditable flag changes
				// the totals.
				hlavni.AktivujJeZmena(true, true); //vynuceni prepoctu
			}
		}

		/// <summary>
		/// A storno change marks the record changed without forcing recalculation.
		/// </summary>
		private void chBstornoZP_CheckedChanged(object sender, System.EventArgs e) {
			if (!Init) {
				hlavni.AktivujJeZmena(true);
			}
		}

		/// <summary>
		/// Loading sets this picker while `InitZahajeni` is true, so this handler returns early
		/// then.
		/// </summary>
		private void dTPValorizace_ValueChanged(object sender, System.EventArgs e) {
			if (InitZahajeni) return;

			// The VAT rate follows the main picker's date even when the valorisation date changes.
			udaje_ZjistovaciProtokol_Rekapitulace1.NastavNovuSazbuDPH(Convert.ToDateTime(c1dateMesicARokProtokolu.Value));

			// While the calendar is open, the change check waits for `dTPValorizace_CloseUp`.
			if (Otevreno1) return;
			// A change is marked only when the date differs from the saved `vystaveni`.
			if (Convert.ToDateTime(this.dTPValorizace.Value) != Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"])) {
				hlavni.AktivujJeZmena(true);
			}
		}

		private void dTPValorizace_DropDown(object sender, System.EventArgs e) {
			this.Otevreno1 = true;
		}

		/// <summary>
		/// Compares the final choice with the saved `vystaveni` and ends the deferral.
		/// </summary>
		private void dTPValorizace_CloseUp(object sender, System.EventArgs e) {
			if (Convert.ToDateTime(this.dTPValorizace.Value) != Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"])) {
				hlavni.AktivujJeZmena(true);
			}
			this.Otevreno1 = false;
		}

		/// <summary>
		/// Opens the state-change dialog with the code, state and name filled in by `NastavStav`.
		/// </summary>
		private void bZmenaStav_Click(object sender, System.EventArgs e) {

			//Dialogove okno pro zmenu stavu ZP

			AspeClient.SdileneCtrls.Akce.ZmenaStavuZP zm = new AspeClient.SdileneCtrls.Akce.ZmenaStavuZP(kodZjistProt, kodStavu, nazevZjistProt, true);
			zm.ShowDialog();
			// The state may have changed in the dialog, so all data is reloaded whatever the
			// dialog result.
			hlavni.RefreshVsechnaData();

		}

		private void bHistorieStav_Click(object sender, System.EventArgs e) {

			// Only the first history row's `komentar` is shown. With no rows the dialog gets an
			// array holding one null entry.
			DataSet dsZmeny = this.modulRealizace.VratDataStavZP(kodZjistProt);
			string[] sZmeny = new string[1];
			if (dsZmeny.Tables[0].Rows.Count > 0) sZmeny[0] = dsZmeny.Tables[0].Rows[0]["komentar"].ToString();
			msg = new AspeClient.SdileneCtrls.Forms.MsgTextBox();
			msg.ShowDialog(StringResource.GetString("strTextLogHistorieSchval") + " " + nazevZjistProt, sZmeny);

		}

		/// <summary>
		/// Enables or locks all editable fields together, for example when the report may not be
		/// changed.
		/// </summary>
		public void enabledPrvku(bool povol) {
			this.udaje_ZjistovaciProtokol_Rekapitulace1.NastavEnabled(povol);
            groupBox1.Enabled = povol;
            gBInvestor.Enabled = povol;
            this.radioButton1.Enabled = povol;
            this.radioButton2.Enabled = povol;
			
			if (!povol) {
				this.cbVyberDodatku.Enabled = false;
				this.doubleCalendarPanel1.Enabled = false;
			}
			else {
				// On enabling, the addendum combo opens only in addendum mode.
				if (this.radioButton2.Checked) this.cbVyberDodatku.Enabled = true; else this.cbVyberDodatku.Enabled = false;
			}

		    // The creditable box below is only ever disabled here, never enabled, so a lock set
		    // during loading is kept.
		    c1dateMesicARokProtokolu.Enabled = chBNerozlInv.Enabled = ucALookUpInvestor1.Enabled = ucAutoLookUpTextBoxObjednatel.Enabled = ucAutoLookSR_Provadi.Enabled = dTPValorizace.Enabled = povol;
			
			// Only a currently enabled box is changed, so a lock from loading is not lifted.
			if (chBZapocitatelny.Enabled) chBZapocitatelny.Enabled = povol;

			// The recap combos moved into `panel10` are switched here as well.
			this.udaje_ZjistovaciProtokol_Rekapitulace1.comboSazba.Enabled = povol;
			this.udaje_ZjistovaciProtokol_Rekapitulace1.comboTyp.Enabled = povol;

		}

		private void label14_Click(object sender, System.EventArgs e) {

		}

		/// <summary>
		/// Any phase change after loading marks the record changed.
		/// </summary>
		private void cBFaze_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (!Init) {
				hlavni.AktivujJeZmena(true);
			}
		}

		/// <summary>
		/// Collapsed, the header names the current mode: contract drawing or addenda. Expanded, it
		/// shows the general caption.
		/// </summary>
		private void dropDownPanel1_StatusChanged(object sender, AspeClient.SdileneCtrls.Expander.AspeExpanderEventArgs e) {
			if (!this.dropDownPanel1.Expanded && this.radioButton1.Checked) dropDownPanel1.HeaderText = StringResource.GetString("strCeprMnSOD"); else if (!dropDownPanel1.Expanded && !this.radioButton1.Checked) dropDownPanel1.HeaderText = StringResource.GetString("strCeprMnZBV"); else if (dropDownPanel1.Expanded) dropDownPanel1.HeaderText = StringResource.GetString("strCeprMn");
		}

		private void c1dateMesicARokProtokolu_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
		}

		/// <summary>
		/// Main issue-date handler: restores a cleared value, enforces the closing date, updates
		/// the VAT rate and marks a change.
		/// </summary>
		private void c1dateMesicARokProtokolu_ValueChanged_1(object sender, EventArgs e) {
			// Remembers the last non-null date, so clearing the picker puts the previous issue
			// date back instead of leaving it empty.
			if (!c1dateMesicARokProtokolu.ValueIsDbNull) StaryDatumVzstaveni = Convert.ToDateTime(c1dateMesicARokProtokolu.Value);
			else c1dateMesicARokProtokolu.Value = StaryDatumVzstaveni;

			// Period types other than 2 use the closing-date rule. Type 2 uses the od..do range
			// further down.
			if (!(hlavni.typ_obdobi_cerpani == 2)) {
				// The closed-period check is skipped when the drawing period type is 2, and during
				// loading, so a stored date earlier than the closing date never raises the
				// message.
				if (InitZahajeni || Init) return;



				// The check applies only when drawing is closed for the parent.
				if (hlavni.uzavirat_cerpani) {
					// A date on the closing day itself is also rejected. Example: closing date
					// 31.3. gives the message and resets the date to 1.4.
					if (hlavni.dat_uzaverky.Date>=Convert.ToDateTime(c1dateMesicARokProtokolu.Value).Date) {
						// InitZahajeni is raised around the message and the reset so that the
						// nested ValueChanged caused by the reset returns early and does not
						// repeat the check.
						InitZahajeni = true;
						MessageBox.Show("Není možné zvolit datum menší než datum uzavření fakturace.", "Aspe", MessageBoxButtons.OK);
						c1dateMesicARokProtokolu.Value = hlavni.dat_uzaverky.Date.AddDays(1);
						this.InitZahajeni = false;
					}
				}
			}
			// The VAT rate follows every accepted date. With period type 2 this also happens
			// during loading, because the early return above is skipped.
			udaje_ZjistovaciProtokol_Rekapitulace1.NastavNovuSazbuDPH(Convert.ToDateTime(c1dateMesicARokProtokolu.Value));

			// While the drop-down calendar is open (Otevreno), the change check waits for CloseUp,
			// so browsing days does not mark the record dirty.
			if (Otevreno) return;
			// Example for type 2: with od 1.4. and do 30.4., 15.5. is refused and reset, while
			// 10.4. is accepted.
			if (hlavni.typ_obdobi_cerpani == 2) {
				if (!Init && !hlavni.ValorizacniZP) {
					// With period type 2, the issue date must lie within the od..do range of the
					// double calendar. A date outside it shows a message and is reset to the saved
					// vystaveni.
					if (Convert.ToDateTime(doubleCalendarPanel1.dateTimeOd.Value) <= Convert.ToDateTime(c1dateMesicARokProtokolu.Value) &&
						Convert.ToDateTime(doubleCalendarPanel1.dateTimeDo.Value) >= Convert.ToDateTime(c1dateMesicARokProtokolu.Value)) {
						// Inside the range, only a date no later than the saved one marks a
						// change.
						if (Convert.ToDateTime(c1dateMesicARokProtokolu.Value) <= Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"])) {
							hlavni.AktivujJeZmena(true);
						}
					}
					else {
						MessageBox.Show(StringResource.GetString("strDatumVystaveni"), StringResource.GetString("strASPE"));
						// The guard stops the reset from re-running the closing-date check and the
						// VAT update inside the nested event.
						InitZahajeni = true;
						c1dateMesicARokProtokolu.Value = Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"]);
						InitZahajeni = false;
					}
				}
			}
			else {
				// Other period types mark a change whenever the date differs from the saved
				// `vystaveni`.
				if (Convert.ToDateTime(c1dateMesicARokProtokolu.Value) != Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"])) {
					hlavni.AktivujJeZmena(true);
				}
			}

		}

		/// <summary>
		/// Builds a row filter on `c_partneri.kod` from the partner rows. Example: partners 5 and 8
		/// give "c_partneri.kod =5 or c_partneri.kod =8".
		/// </summary>
		private void NAstavDodavatele() {
			// Investors restrict the investor lookup to the joint-venture partners. Others
			// restrict the customer lookup. With no partner rows the filter is empty, so no
			// restriction applies.
			if (ModulASPESpravce.TypFirmy == TYP_FIRMY.INVESTOR) {

				if (typSdruzeni == 1 || typSdruzeni == 2) {

					string exp = string.Empty;
					// `dsSdruzeni` must already hold a table here. `ZobrazAktualniData` reloads it
					// before calling for types 1 and 2.
					if (dsSdruzeni != null) {
						foreach (DataRow r in dsSdruzeni.Tables[0].Rows) {
							if (exp == string.Empty) {
								exp = "c_partneri.kod =" + r["kod"].ToString();
							}
							else {
								exp = exp + " or c_partneri.kod =" + r["kod"].ToString();
							}
						}
					}
					ucALookUpInvestor1.ExpressionFilter = exp;
				}
				else {
					// Without a joint venture, the investor lookup is left unfiltered.
					ucALookUpInvestor1.ExpressionFilter = String.Empty;
				}
			}
			else {
				// Non-investor firms apply the same partner filter to the customer lookup instead.
				if (typSdruzeni == 1 || typSdruzeni == 2) {

					string exp = string.Empty;
					if (dsSdruzeni != null) {
						foreach (DataRow r in dsSdruzeni.Tables[0].Rows) {
							if (exp == string.Empty) {
								exp = "c_partneri.kod =" + r["kod"].ToString();
							}
							else {
								exp = exp + " or c_partneri.kod =" + r["kod"].ToString();
							}
						}
					}
					
					ucAutoLookUpTextBoxObjednatel.ExpressionFilter = exp;

				}
				else {
												
					// Without a joint venture, the customer lookup is left unfiltered.
					ucAutoLookUpTextBoxObjednatel.ExpressionFilter = String.Empty;

				}
			}
		}
	}
}

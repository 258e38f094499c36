/*
 * Holds the invoice detail control. Its constructor builds the designer layout, links two
 * VypocetFakturace calculation panels back to it, and adjusts labels, tabs and visible fields to
 * the firm type and the TELDAREL setting. Invoice values are read from the DataSet ds: the
 * paid-date logic uses its "f_faktury" table, while dcCena and the year check use row 0 of its
 * first table. The paid-date handler guards the VELNEVIO funding split: it refuses to clear the
 * date once a split or linked contract exists, keeps the date in the split's year, and drives the
 * report date field. Loading code sets NacitamData so these handlers skip their work.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Collections.Generic;

using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Command;
using C1.Win.C1Input;

using AspeSdilene;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using ICSharpCode.SharpZipLib.Zip;

using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.C1Ex;

using AspeServer.Interface;

using AspeShared.Fakturace;

using Console = System.Console;
using System.Data.SqlClient;
using AspeClient.SdileneCtrls.TextBoxs;
using C1.Win.C1FlexGrid.Design;
namespace AspeClient.modulRealizace.Controls.Fakturace
{
	public partial class udajeFakturace : ProVypocetFA
	{
		
		/// <summary>
		/// Returns the backing field typSdruzeni, which starts at 0.
		/// </summary>
		public override int TypSdruzeni
		{
			get { return typSdruzeni; }
		}
		#region private Promenne ...
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_vystaveni;
		private C1.Win.C1Input.C1TextBox tb_znacka;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tb_rok;
		protected internal AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
		protected internal C1.Win.C1Input.C1TextBox tb_fak_obd;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_odeslani;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_zdan_obd;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_splatnost;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
        protected internal System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
        protected internal System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cb_mesic;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox5;
		private System.Windows.Forms.Button button1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox6;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblBU;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tb_k_zakazka;
		private C1.Win.C1Input.C1TextBox tb_za_objednatele;
		private C1.Win.C1Input.C1TextBox tb_smlouva;
		private System.Windows.Forms.ComboBox cb_typ_zadani;
		private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private C1.Win.C1Input.C1TextBox c1TextBox36;
		private C1.Win.C1Input.C1TextBox c1TextBox37;
		private C1.Win.C1Input.C1TextBox c1TextBox38;
		private C1.Win.C1Input.C1TextBox c1TextBox39;
		private C1.Win.C1Input.C1TextBox c1TextBox40;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Button button4;
		
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panelHorni;
		private AspeClient.modulRealizace.Controls.Fakturace.VypocetFakturace vypocetFakturace2;
		private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPolozky;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button7;
		
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button12;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
		private System.Windows.Forms.ComboBox comboBox3;
		
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        protected internal System.Windows.Forms.Label label21;
        public ucRozpis ucRozpis;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tb_isprofin;
        protected internal System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private C1.Win.C1Input.C1TextBox tb_doklad;
        private byte prenes_DPH = 0;
        private System.ComponentModel.IContainer components = null;
        
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        /// <summary>
        /// Maps item type codes to display text. The constructor adds only byte keys, so a lookup
        /// with a boxed int 0 or 1 finds nothing, because a boxed byte and a boxed int never
        /// compare equal.
        /// </summary>
        private System.Collections.Hashtable htTypPolozky;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbVRN;
        private System.Windows.Forms.Label label29;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dt_zaplaceno;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateDatumSmlouvy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateDatumSmlouvyObj;
        private System.Collections.Hashtable htTypySR;
        private AspeClient.modulRealizace.Controls.Fakturace.UdajeTORLADOR_CDS ucUdajeTORLADOR_CDS;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZapocitatelna;
        private System.Windows.Forms.ComboBox cBsazbaDPH;
        private System.Windows.Forms.Label label31;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbID;
        protected internal System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblDokument;
        private System.Windows.Forms.LinkLabel link;
        private SdileneCtrls.VyberObjektu vyberObjektu1;
        private modulRealizace.HeliosWS.Data data1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cBTypFa;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cBTypDph;
        protected internal AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tBCZCPA;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.CheckBox checkBoxKonecnaFaktura;
        private C1.Win.C1Input.C1TextBox c1TBSpravceFa77;
        private System.Windows.Forms.Label label34;
		private AspeClient.Rozpocet.ucUdaje.PR.buttonSTeckou btnPoznamka;
		private Panel panel1;
		private Panel panel5;
		private SdileneCtrls.Expander.AspeExpander dropDownPanel5;
		private Panel panel6;
		private Controls.Fakturace.VypocetFakturace vypocetFakturace1;
		private TableLayoutPanel tableLayoutPanel2;
		private SdileneCtrls.Expander.AspeExpander dropDownPanel6;
		private Panel panel11;
		private Panel panel9;
		private Panel panel10;
		private TableLayoutPanel tableLayoutPanel4;
		private SdileneCtrls.Expander.AspeDescriptionExpander aspeDescriptionDDP1;
		private SdileneCtrls.Expander.AspeExpander dropDownPanel3;
		private Panel panel12;
		private SdileneCtrls.Expander.AspeExpander dropDownPanel8;
		private Panel panel8;
		private Panel panel4;
		private Label label43;
		private Label label42;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox9;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox7;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox10;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox8;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox5;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox6;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox3;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox2;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox4;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox1;
		private Label label41;
		private Label label40;
		private Label label39;
		private Label label38;
		private Label label37;
		private Label label36;
		private Label label35;
		private Label label44;
		private Label lblSS;
		private Label lblIBAN;
		private Label lblBICSWIFT;
		private Label lblKS;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox14;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox13;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox12;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox11;
		protected internal modulCiselniky.ucAutoLookUpTextBox tb_k_investor1;
		private modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox3;
		protected internal Label label4;
        private Label label30;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox15;
		private TableLayoutPanel tableLayoutPanel1;
		protected internal Label label45;
		protected internal SdileneCtrls.TextBoxs.AspeDateTimePicker aspeDateTimePicker1;
		private SdileneCtrls.TextBoxs.AspeTextBox tBVarSymbol1;
		private Label label46;
		private TabPage tbCDS;
		protected internal Label label47;
		private Label label48;
		private UdajeTORLADOR_CDS button2;
		public SdileneCtrls.TextBoxs.AspeCheckBox chBNEzaokrouhlovatDPH;
		private SdileneCtrls.Expander.AspeExpander dropDownPanel1;
		protected internal ComboBox cBFaze;
		protected internal Label FazeTELDAREL;
		private modulCiselniky.ucAutoLookUpTextBox textBox4;
		private SdileneCtrls.C1Ex.C1ExTextBox c1TextBox12;
		private TabPage tabRozpis;
		private SdileneCtrls.Expander.AspePanel asPanelRozpisPodleZdroju;
		private SdileneCtrls.C1Ex.C1ExTextBox aspeTextBox16;
		private Label label49;
		private Button button3;
		private Button button8;
		private Label l8;
		private SdileneCtrls.C1Ex.C1ExTextBox rozpis_zd_lbl;
		private C1FlexGrid c1FlexGrid3;
		protected internal modulCiselniky.ucAutoLookUpTextBox tbk_investorPravy;
		private Label label50;

        //rozpisVELNEVIO v2
        protected internal modulCiselniky.ucAutoLookUpTextBox ucLookUpSmlouvaVELNEVIO;
		private Button button13;
		private SdileneCtrls.C1Ex.C1ExTextBox tbZbyvaSmlouva;
		private Label label51;
		private Label label52;
		private SdileneCtrls.C1Ex.C1ExTextBox tbCelkemZaSmlouvu;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox17;
		private Label label53;
		private Label label54;
		private SdileneCtrls.TextBoxs.AspeTextBox aspeTextBox18;
		private Label label55;
		private SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox1;
		protected internal Label label56;
		protected internal SdileneCtrls.TextBoxs.AspeDateTimePicker dt_zprava;
		private bool _negative;
		private decimal _originalPrice;
		private TextBox _editingBox;
		private Label label57;
		private SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox2;
		/// <summary>
		/// The invoice data. The paid-date logic reads kod and dat_platby from row 0 of its
		/// "f_faktury" table, and dcCena saves into row 0 of table 0, so that row must exist before
		/// either runs.
		/// </summary>
		private DataSet ds;
		public AspeServer.Interface.ImodulRealizace modulRealizace;
		private Hashtable htEtapy;
		private Hashtable htPolozky;
		private Hashtable htPKV;
		private Hashtable htPKVTyp;
		private DataSet dsEtapy;
		private StromFakturace stromFakturace;
		private DataView dvPolozky;
		private DateTime dat_uzaverky;
		/// <summary>
		/// Last accepted paid date, or null when the field was empty or held no DateTime.
		/// kontrolaNaRozpisZdroju restores it when a new date falls in another year than the split.
		/// </summary>
		private DateTime? dtm_platby_predchozi;
		private DataRow AktRow;
		private DateTime DateOd;
		private DateTime DateDo;
		private DataSet RozpisVELNEVIO;
		private DataSet dsTemp;
		private DateTime oldVystaveni;
		#endregion
        /// <summary>
        /// True after a handled change left the paid date empty. It starts false, and handlers skip
        /// during loading, so right after load the report date is copied only once the paid date
        /// has been cleared and then filled again.
        /// </summary>
        private bool dt_zaplacenoIsNull = false;
        /// <summary>
        /// Last non-empty report date seen by dt_zprava_ValueChanged. It starts null, and the
        /// picker falls back to it whenever it is cleared.
        /// </summary>
        private object dt_zpravaValue = null;
		private DataTable dtVyctoveTypy = null;
		bool btbCDS_Nastaveno = false;
		bool zmeneno = false;
		public bool rozpis_aktual = true;
		decimal cenaRozpis = 0;

		private DataTable dtPolozky = null;
		private DataTable dtSubdodavky = null;
		private Hashtable htDodavatele = new Hashtable();
		/// <summary>
		/// Rate configuration handed to the prepocti call made by the dcCena setter.
		/// </summary>
		private Conf _conf = new Conf(0m, 5m, 19m);
		private int _pocet = 0;
		/// <summary>
		/// Set by loading code; while it is true, dt_zaplaceno_ValueChanged returns at once.
		/// c1TextBox12_VisibleChanged raises and lowers it itself around its own text update.
		/// </summary>
		public bool NacitamData = false;
		private bool ValorizaceZvlast = false;
		public bool NePrepocitavejZalohu = false;
		private bool SlevaBezValor = false;
		private int ZaokrDesOcPrCerp = 0;
		public bool TELDAREL_EU_Fondy = false;
		private bool uzavirat_cerpani = false;
		private int typSdruzeni = 0;
		private DataSet dsClenoveSdruzeni = null;
		private string filtr = string.Empty;
		private bool typ_pozastavka = false;
		private int POcetPridanychPolozek = -1;
		private bool ValorizacniFA = false;
		private string FormatZ = "### ### ### ##0.00";
		[ModifyAttribute("AB", "1.12.2004", default(TypUpravy))]
		public bool prepocitavaSe = false;
		private int zaokrMnozstvi = 0;
		private int zaokrCenu = 0;
		private int zaokrJOC = 0;
		private System.Xml.XmlDocument xmlDocConfig = new System.Xml.XmlDocument();
		private bool Vracim = false;
		private DataSet dsVELNEVIO = null;
		private bool mazanoVELNEVIO = false;

		/// <summary>
		/// Casts the box value straight to string, so any value that is neither a string nor null
		/// makes the getter throw InvalidCastException.
		/// </summary>
		public string strZnacka
		{
			get { return (string)tb_znacka.Value; }
			set { tb_znacka.Value = value; }
		}

		/// <summary>
		/// Assigning selects a matching item already in cb_mesic. A null assignment is ignored, so
		/// the previous month stays selected instead of being cleared.
		/// </summary>
		public string strMesic
		{
			get { return (string)cb_mesic.SelectedItem; }
			set
			{
				if (value != null)
				{
					cb_mesic.SelectedItem = value;
					cb_mesic.Refresh();
				}
			}
		}

		/// <summary>
		/// Convert.ToString turns a null value into an empty string, so the getter never returns
		/// null.
		/// </summary>
		public string strRok
		{
			get { return Convert.ToString(tb_rok.Value); }
			set
			{
				tb_rok.Value = value;
				tb_rok.Refresh();
			}
		}

		/// <summary>
		/// Reads and writes the price base that vypocetFakturace1 holds as dcZaklad1. The setter
		/// then stores the panel values into row 0 of table 0 and recalculates from c1TextBox12
		/// with the rounding checkbox and the pozastavka flag, so ds must already hold that row.
		/// </summary>
		public decimal dcCena
		{
			#region notInst
			get
			{
                return vypocetFakturace1.dcZaklad1;
			}
			#endregion
			set
			{
				vypocetFakturace1.dcZaklad1 = value;
                vypocetFakturace1.UlozData(this.ds.Tables[0].Rows[0]);
                vypocetFakturace1.prepocti(vypocetFakturace1.c1TextBox12, _conf, this.chBNEzaokrouhlovatDPH.Checked,
               this.ds.Tables[0].Rows[0], typ_pozastavka, true, true, 1);
			}
		}

        public UdajeTORLADOR_CDS _UdajeTORLADOR_CDS
        {
            get { return ucUdajeTORLADOR_CDS; }
        }
		
        /// <summary>
        /// Exposes the no-rounding VAT checkbox; the dcCena setter passes the same checked state to
        /// prepocti.
        /// </summary>
        public override bool _chBNEzaokrouhlovatDPH
        {
            get
            {
                return this.chBNEzaokrouhlovatDPH.Checked;
            }
            set
            {
                this.chBNEzaokrouhlovatDPH.Checked = value;
            } 
        }
		public udajeFakturace()
		{
            
			// prepocitavaSe stays true while the designer setup and the extra handler wiring run.
			// The finally block clears it even if that setup throws.
			prepocitavaSe = true;
			try
			{

				InitializeComponent();
                // Hooked only after InitializeComponent, because the child controls do not exist
                // until it has run.
                this.c1TextBox12.box.TextChanged += new EventHandler(c1TextBox12_TextChanged);
                this.c1TextBox12.VisibleChanged += new EventHandler(c1TextBox12_VisibleChanged);
                this.dt_zaplaceno.ValueChanged += new EventHandler(dt_zaplaceno_ValueChanged);
                this.dt_zprava.ValueChanged += new EventHandler(dt_zprava_ValueChanged);

				((TextBox)this.tb_k_investor1.likeTextBox).ReadOnly = true;
				((TextBox)this.tbk_investorPravy.likeTextBox).ReadOnly = true;
			}

			finally
			{
				prepocitavaSe = false;
			}
			#region Nezobrazovat v DesignMode
			// The rest of the setup runs only when no designer host service is found. This keeps
			// server lookups and global settings out of that path.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// Each calculation panel is given this control as Udaje before _Init is called
				// with its own number: 1 for vypocetFakturace1 and 2 for vypocetFakturace2.
				vypocetFakturace1.Udaje = this;
                vypocetFakturace1._Init(1);
				vypocetFakturace2.Udaje = this;
                vypocetFakturace2._Init(2);

				htTypPolozky = new Hashtable(2);
				htTypPolozky.Add((byte)0, "Objekt");
				htTypPolozky.Add((byte)1, "VRN");

                btnPoznamka.NastavLocalizaceTecky(btnPoznamka.Width - 20);

                // For the SONB firm type, the left lookup is labelled as supplier, and the right
                // lookup is shown with its orderer label. Any other type labels the left lookup as
                // investor and hides the right label and lookup.
                if (ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.SONB)
                {
                    label4.Text = StringResource.GetString("strSupplier");
                    label21.Visible = true;
                    tbk_investorPravy.Visible = true;

                    label21.Text = StringResource.GetString("strObjedn");
                }
                else
                {
                    label4.Text = StringResource.GetString("strInvest");
                    label21.Visible = false;
                    tbk_investorPravy.Visible = false;
                }
                


                // The CDS tab is removed in every case, so the loop below never visits it.
                tabControl1.TabPages.Remove(tbCDS);




                // The TELDAREL setting shows or hides the ID, the document link and the
                // final-invoice checkbox together.
                if (ModulASPESpravce.TELDAREL)
                {
                    lblID.Visible = true;
                    tbID.Visible = true;
                    lblDokument.Visible = true;
                    link.Visible = true;
                    checkBoxKonecnaFaktura.Visible = true;
                }
                else
                {
                    lblID.Visible = false;
                    this.tbID.Visible = false;
                    lblDokument.Visible = false;
                    link.Visible = false;
                    checkBoxKonecnaFaktura.Visible = false;
                }
                // Selects each page once while setting AutoScroll, then returns to the first page.
                // The control therefore opens on tab index 0 after every page has been shown.
                foreach (TabPage tabPage in tabControl1.TabPages)
                {
                    tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(tabPage);
                    tabPage.AutoScroll = true;
                }
                tabControl1.SelectedIndex = 0;
                // Appends to the phase combo the popis text of each enumerated type for
                // f_faktury.typ_teldarel_faze_ZP, sorted by poradi. A null or empty table adds
                // nothing.
                dtVyctoveTypy = ModulASPESpravce.VratSeznamVyctovychTypu("f_faktury", "typ_teldarel_faze_ZP");
                if (dtVyctoveTypy != null && dtVyctoveTypy.Rows.Count > 0)
                {
                    foreach (DataRow rWrk in dtVyctoveTypy.Select("", "poradi"))
                    {
                        cBFaze.Items.Add(rWrk["popis"]);
                    }
                }
            }
			#endregion
                // These handlers are wired outside the designer check, so they attach in every
                // case. tb_isprofin gets two TextChanged handlers, which run in the order they
                // were added.
                this.tbID.txtBox.TextChanged += new EventHandler(this.txtBox_TextChanged);
                this.tBVarSymbol1.txtBox.TextChanged += new EventHandler(this.tbChanged);
                this.tBVarSymbol1.txtBox.KeyPress += new KeyPressEventHandler(this.tBVarSymbol1_KeyPress);
                this.tb_isprofin.txtBox.TextChanged += new EventHandler(this.tbChanged);
                this.tb_isprofin.txtBox.TextChanged += new EventHandler(this.box_TextChanged);
                this.ucAutoLookUpTextBox3.likeTextBox.TextChanged += new EventHandler(this.tbChanged);


		}
        /// <summary>
        /// Handles edits of the paid date. For a saved invoice, clearing it is refused once a
        /// VELNEVIO contract or split exists. With velnevio on, the year is then checked and the
        /// report date follows the paid date. The null flag and the previous date are updated last,
        /// so the checks above compare against the state before this change.
        /// </summary>
        private void dt_zaplaceno_ValueChanged(object sender, EventArgs e)
        {
            // Values written while loading skip every check and leave dt_zaplacenoIsNull and
            // dtm_platby_predchozi untouched.
            if (this.NacitamData)
            {
                return;
            }
            #region Checkni jestli ma rozpis nebo ne
            // Only an emptied date on an invoice whose kod is already an int is checked. A DBNull
            // kod skips both rollbacks below.
            if ((this.dt_zaplaceno.Value == DBNull.Value || this.dt_zaplaceno.Value == null) && ds.Tables["f_faktury"].Rows[0]["kod"] is int)
            {
                // A non-null Tag on the VELNEVIO contract lookup means a contract is already linked,
                // which alone is enough to block clearing the paid date, with no server check.
                if (this.ucLookUpSmlouvaVELNEVIO.Tag != null)
                {
                    //chtějí změnit na neuhrazené, ale fakturu už mají rozepsanou v zadání, tudíž ji na neuhrazena změnit nelze
                    this.dt_zaplaceno.Value = ds.Tables["f_faktury"].Rows[0]["dat_platby"];
                    MessageBox.Show(StringResource.GetString("strAlarmUhr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Global parameters are read again on every value change; the "velnevio" flag counts
                // only when it is stored as a bool and set to true, so a DBNull value turns the
                // split-based checks off.
                DataSet gParam = ModulASPESpravce.VratGParam();
                //check if is on the schedule
                if (gParam.Tables[0].Rows[0]["velnevio"] is bool && (bool)gParam.Tables[0].Rows[0]["velnevio"]
                    && varianta.ExistujeRozpisNaFaktureVELNEVIO((int)ds.Tables["f_faktury"].Rows[0]["kod"]))
                {
                    //chtějí změnit na neuhrazené, ale fakturu už mají rozepsanou v zadání, tudíž ji na neuhrazena změnit nelze
                    this.dt_zaplaceno.Value = ds.Tables["f_faktury"].Rows[0]["dat_platby"];
                    MessageBox.Show("Nelze smazat Uhrazeno, na záložce Rozpis jsou již rozepsány zdroje financování.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            #endregion
            // The year check and the report date field run only when the "velnevio" global flag is on;
            // with it off, only the null flag and the previous date below are updated.
            DataSet gParam1 = ModulASPESpravce.VratGParam();
            if (gParam1.Tables[0].Rows[0]["velnevio"] is bool && (bool)gParam1.Tables[0].Rows[0]["velnevio"])
            {
                // Runs before the report date logic, so a date rolled back here is the one that
                // gets copied into dt_zprava.
                kontrolaNaRozpisZdroju();

                if (dt_zaplaceno.Value != DBNull.Value && dt_zaplaceno.Value != null)
                {

                    // The report date label and picker are shown together. The paid date is copied
                    // only when the field was empty before this change. For example, clearing the
                    // paid date and then choosing a new one copies it, while moving an existing
                    // date leaves the report date as it was.
                    label56.Visible = dt_zprava.Visible = true;
                    if (this.dt_zaplacenoIsNull == true)
                    {
                        dt_zprava.Value = dt_zaplaceno.Value;
                    }
                }
                else
                {
                    // With no paid date, the report date is hidden and set to DBNull, which
                    // dt_zprava_ValueChanged answers by restoring its remembered value.
                    label56.Visible = dt_zprava.Visible = false;
                    dt_zprava.Value = DBNull.Value;
                }


            }



            if (this.dt_zaplaceno.Value == null || this.dt_zaplaceno.Value == System.DBNull.Value)
            {
                this.dt_zaplacenoIsNull = true;
            }
            else
            {
                this.dt_zaplacenoIsNull = false;
            }
            //jestli rozpis zdroju, pak chci vedet, jestli je datum uhrazeno v tom roce, ve kterym je rozpis zdroju

            if (dt_zaplaceno.Value is DateTime)
                dtm_platby_predchozi = DateTime.Parse(dt_zaplaceno.Value.ToString());
            else
                dtm_platby_predchozi = null;
        }
        
        /// <summary>
        /// Keeps the paid date in the same calendar year as the VELNEVIO funding split, for example a
        /// split for 2023 with a new date in 2024 is rolled back. It does nothing when no split
        /// year is known or the paid date is not a DateTime.
        /// </summary>
        private void kontrolaNaRozpisZdroju()
        {
            // The year is taken from the date just written. The rollback prefers the previous
            // accepted date and uses the stored dat_platby of row 0 only when there is none.
            if (this.RokRozpisuZdrojuVELNEVIO.HasValue && dt_zaplaceno.Value is DateTime)
            {
                int rok = DateTime.Parse(dt_zaplaceno.Value.ToString()).Year;
                if (rok != RokRozpisuZdrojuVELNEVIO.Value)
                {
                    if (dtm_platby_predchozi != null)
                        dt_zaplaceno.Value = dtm_platby_predchozi;
                    else
                        dt_zaplaceno.Value = ds.Tables[0].Rows[0]["dat_platby"];
                    MessageBox.Show(StringResource.GetString("uhrazeno_fakturaMaRozpisZdroju"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Keeps the report date from staying empty. Clearing it puts back the last non-empty
        /// value, and any other value is remembered for that purpose. Before any value has been
        /// seen, clearing leaves it null.
        /// </summary>
        private void dt_zprava_ValueChanged(object sender, EventArgs e)
        {
            if (this.dt_zprava.Value == DBNull.Value || this.dt_zprava.Value == null)
            {
                this.dt_zprava.Value = dt_zpravaValue;
            }
            else
                dt_zpravaValue = dt_zprava.Value;
        }
        
        /// <summary>
        /// When the box becomes visible, it is filled with the cena of the row that najdiRow finds
        /// for c1FlexGrid2.Row - 1 and left read-only. NacitamData is raised around this so
        /// handlers that check it ignore the write. Hiding the box only toggles the flag.
        /// </summary>
        private void c1TextBox12_VisibleChanged(object sender, EventArgs e)
        {
            #region Pokud je viditelny nacist
            this.NacitamData = true;
            DataRow r= this.najdiRow(c1FlexGrid2.DataSource as DataTable, c1FlexGrid2.Row - 1);
            if (c1TextBox12.Visible)
            {
                // ReadOnly is lifted just for the assignment. When no row is found, the text stays
                // as it was.
                c1TextBox12.ReadOnly = false;
                if (r != null)
                    this.c1TextBox12.box.Text = r["cena"].ToString();
                c1TextBox12.ReadOnly = true;
                
            }
             
            this.NacitamData = false;
            #endregion
        }




        private void txtBox_TextChanged(object sender, EventArgs e)
        {
        }
       
        private void box_TextChanged(object sender, EventArgs e)
        {
        }
		/// <summary>
		/// Recalculation goes to the main calculation panel only; vypocetFakturace2 is not called.
		/// </summary>
		public void PrepocetFaktury()
		{
            this.vypocetFakturace1.PrepocetFaktury();
		}
		#region Usings
		/// <summary>
		/// varianta is the interface asked whether a VELNEVIO split exists for an invoice kod.
		/// </summary>
		AspeServer.Interface.IFakturace modFakturace;
		AspeServer.Interface.IVarianta varianta;

		#endregion
        #region Clean up any resources being used.
        /// <summary>
        /// Designer components are disposed only on an explicit Dispose call, not from a finalizer,
        /// before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion
	}
}

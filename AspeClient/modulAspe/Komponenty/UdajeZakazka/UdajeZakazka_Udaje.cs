/*
 * Shows and edits the data of an order (zakazka) and its variant as a Windows Forms control,
 * reading from and writing to the parent form held in hlavni. The constructor picks labels and
 * which price or financial-summary expanders are visible from the company's role and from the ASPE
 * module flags. VycistiForm resets every input and then calls NastavFinRekap, which shows or hides
 * the waste amounts and resizes the expanders around them. NastavTypStavby writes the chosen order
 * type into the parent's save dataset, and Zaokrouhli applies a shared number format to all amount
 * boxes. Every method except the constructor and the focus helpers reads hlavni, so hlavni must be
 * set before they are called.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
	public partial class UdajeZakazka_Udaje : AspeBaseControl
	{
		#region WinControls
        public bool _boolBlok;

        private System.ComponentModel.IContainer components;

        private Label label1;
        private Label label2;

        private Label label5;
        
        private Label label6;

		public AspeTextBox2 textBoxNazevZakazky;
		public AspeTextBox textBoxAnglickyNazev;

        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;

        private AspeTextBox textBoxPopisTypuZakazky;
		public AspeTextBox textBoxZnackaZakazka;

        private Label label31;
        private Label label33;

		public ASPEdbCombo comboBoxTypCeny;

		private AspeTextBox2 textBoxNazevVarianta;
		private AspeTextBox textBoxZnackaVarianta;
        
        private Label labelZahajeni;
        private Label label35;
        private Label label29;
		
		private Label label15;
        private Label label19;
        private Label label20;
        private Label label13;

        private AspeExpander dropDownKontakty;
		private AspeExpander dropDownZaruka;

		public C1ExTextBox c1TextBoxCenaSDPH;
		public C1ExTextBox c1TextBoxDPH;

		public C1ExTextBox c1TextBoxNC;
		public C1ExTextBox c1TextBoxMarze;

		public C1ExTextBox c1TextBoxOC;

		private ucAutoLookUpTextBox ucAutoLookSR_Dodavatel;
		private ucAutoLookUpTextBox ucAutoLookUp_ZastupceDodavatele;
		private ucAutoLookUpTextBox ucAutoLookUp_Investor;

		private AspeDateTimePicker c1dateTimeZarukaDo;
		private AspeDateTimePicker c1dateTimeDatumPredani;

		public AspeDateTimePicker c1dateTimePickerZahajeniVarianta;
		public AspeDateTimePicker c1dateTimePickerDokonceniVarianta;

        private Label label7;
        private Label label16;

		public C1ExTextBox c1TextBoxCerpano_KC;
		public C1ExTextBox c1TextBoxZbyva_KC;

		private Label label21;
        private Label label27;
        private Label label36;

		public AspeTextBox textBoxPopisTypuVar;
		private AspeTextBox textBoxEviCisloRenvevo;
		private Label labelEvidCisloDorrivo;
        private Label label38;

        private ucAutoLookUpTextBox ucAutoLookUp_GenProj;
        private Label label39;
        private Label labelDokumenty;
        private LinkLabel linkLabel1;
        private TableLayoutPanel tableLayoutPanel1;

        private Panel panel1;
		private Panel panelLblZnacka;
		private Panel panelLblNazev;
        private Label labelNazev;
		private Panel panel12;
		private Panel panel14;
		private Panel panel15;
		private Panel panel16;
		private Panel panelDokumenty;
		private Panel panel18;
		private Label label42;

        private AspeExpander dropDownFinRek;
        private AspeExpander dropDownCerpano;
		
		public C1ExTextBox c1TextBoxSubd;	
		public C1ExTextBox c1TextBoxVlVykony;	
        private Label label43;
		
		public C1ExTextBox c1TextBoxZbyvaProv;
		public C1ExTextBox c1TextBoxProvedeno;	
        private Label label45;
        private Label label3;
        private Label label46;
		
		private AspeExpander dropDownVarianta;
        private Panel groupBox2;
		
		private AspeDateTimePicker c1DateEdit_dat_uzaverky;
		private AspeDateTimePicker c1DateEdit_termin_cerpani;
        private C1.Win.C1Input.C1NumericEdit c1NumericEditKoef;
        private C1.Win.C1Input.C1NumericEdit c1NumericEditKurz;

        private AspeExpander dropDownCena;
        private AspeExpander dropDownCenabezDPH;
        private AspeExpander dropDownPanel3;

		public C1ExTextBox cBoxCenaSDPH;
		public C1ExTextBox cBoxAktCena; 
        private Label label47;
		public C1ExTextBox cBoxDPH;
        private Label label48;
        private Label label49;
        private Label label51;
		
		public C1ExTextBox cBoxZBVProc; 
        private Label label52;
		
		public C1ExTextBox cBoxFaktProc;
        private Label label54;
		
		public C1ExTextBox cBoxZBV; 
        private Label label55;
        private Label label56;
        private Label label57;

		public C1ExTextBox cBoxZbyvFakt;
		public C1ExTextBox cBoxFakt; 
        private Label label58;
        
        private Label label59;
		public C1ExTextBox cBoxSOD;
        private Label label50;
		
		private ucAutoLookUpTextBox ucAutoLookUpTextBox1;
		private ucAutoLookUpTextBox ucAutoLookUpTextBox2;

        private AspeIntegerTextBox aspeTextBox1;
        private Label label60;
		private Label label61;
        private Label label63;
        private AspeDescriptionExpander DDPPoznamka;
        /// <summary>
        /// Parent form whose state this control uses: _zak for the order state, _var for the
        /// variant, _dsUdajeSave for the row that is saved, and _boolJeFiktivniVar.
        /// </summary>
        public AspeClient.modulAspe.UdajeZakazka hlavni;
        private bool probihaZobrazeniDat;
        private Label label37;
        private Panel panelLblDatUzaverky;
        private Label labelDatUzaverky;
        private Label lblZnakJaz;
        private AspeCheckBox checkBoxKontrolovatCasy;

        private Panel panelSpravce;

        private AspeCheckBox chbArchivovat;
        private Button button1;
        private AspeTextBox textBoxJmenoUzivatele;
        private Panel panelLblSpravce;
        private Label labelSpravce;
        private AspeExpander aspeExpander1;
        private Label label41;
        private Button btnHistorie;
        public C1ExTextBox c1TBDatumOdeslanikeKontrole;
        private Label label4;
        private AspeTextBox tBStavKontroly;
        private AspeCheckBox chbKeKontrole;

        private string puvodniPozn = "";
		   
		#endregion

        #region BIDIM

        private bool NastavujiFalse = false;
        
        #endregion

        #region Odkaz
        
        private Panel panelOdkaz2;
        private LinkLabel linkLabelOdkaz;
        private Panel panelOdkaz1;
        private Label labelOdkaz;
        private PictureBox pictureBoxOdkaz;
        private bool NastavujiFalseKeKontrole=false;
        private Label label14;
        private Label label12;
        public C1ExTextBox c1ExTextBoxOdpadyBezDPH;
        public C1ExTextBox c1TextBoxCenaSOdpadyBezDPH;
        private Label label18;
        private Label label17;
        public C1ExTextBox cBoxCenaSOdpadyBezDPH;
        public C1ExTextBox cBoxOdpadyBezDPH;
        
        private string linkLabelOdkazText="";
        #endregion

        #region BIDIM
        private bool ZmenaMeny=false;
		private bool blokniPropojene = false;
		private DataSet _dsSpravce;

        private int count;

        #endregion

        /// <summary>
        /// Exposes the main layout panel; the setter only replaces the field reference and does not
        /// re-parent or re-add any control.
        /// </summary>
        public TableLayoutPanel tableLayout
        {
            get
            {
                return tableLayoutPanel1;
            }
            set
            {
                tableLayoutPanel1 = value;
            }
        }

        public int old_typ_ceny = -1;

		public UdajeZakazka_Udaje()
		{
			InitializeComponent();

            // Keeps the designer text of linkLabelOdkaz so it can be read after the visible text
            // is changed.
            this.linkLabelOdkazText = this.linkLabelOdkaz.Text;

            count = 0;

            // The supplier lookup is read-only in this control, so its text box cannot be typed
            // into.
            this.ucAutoLookSR_Dodavatel.likeTextBox.ReadOnly = true;
            // Changes to the note expander are routed to the same handler as aspeTextBox1.
            this.DDPPoznamka.TextChanged += new AspeDescriptionExpander.OnTextChanged(aspeTextBox1_TextChanged);

			// Runtime-only setup: in the designer, RoleFirmy and the module flags are not queried,
			// so the designer keeps its own labels and visibility.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
                ucAutoLookUp_Investor.SecondTextExpression = "nazev";

				#region nastaveni viditelnosti pro vlastnika a nevlastnika firmy
				// For the company's own role (VLASTNI) label5 and label2 name the supplier and the
				// unit, and the price expanders replace the financial summary; any other role
				// shows the financial summary and names the investor and who carries the work out.
				if (RoleFirmy.TypFirmy() == TYP_FIRMY.VLASTNI)
				{
					label5.Text = StringResource.GetString("STR_Dodavatel");
					label2.Text = StringResource.GetString("strUtvar");
                    
                    dropDownFinRek.Visible = false;
                    dropDownCena.Visible = true;
                    dropDownCenabezDPH.Visible = true;
                }
				else
				{
					label5.Text = StringResource.GetString("strInverstor");
					label2.Text = StringResource.GetString("strProvadi");

					dropDownFinRek.Visible = true;
                    dropDownCena.Visible = false;
                    dropDownCenabezDPH.Visible = false;
                }
				
				// Purchase price and margin boxes with their labels follow the same rule as
				// dropDownFinRek: visible only when the role is not VLASTNI.
				label16.Visible = 
                label7.Visible =
                c1TextBoxNC.Visible = 
                c1TextBoxMarze.Visible = RoleFirmy.TypFirmy() != TYP_FIRMY.VLASTNI;

				// Document controls are shown only when the TELDAREL module is enabled.
				if (SdileneObjekty.ModulASPESpravce.TELDAREL)
				{
					labelDokumenty.Visible = true;
					linkLabel1.Visible = true;
					panelDokumenty.Visible = true;
					panel18.Visible = true;
				}
				else
				{
					labelDokumenty.Visible = false;
					linkLabel1.Visible = false;
					panelDokumenty.Visible = false;
					panel18.Visible = false;
				}

				// Only with the PVL module does label1 get the strCislo text; otherwise it keeps
				// its designer text.
				if (SdileneObjekty.ModulASPESpravce.PVL)
				{
					label1.Text = StringResource.GetString("strCislo");
				}
				#endregion
			}
		}

		#region Metody

		/// <summary>
		/// Resets the control for a new or empty order; it needs hlavni to be set because it reads
		/// hlavni._boolJeFiktivniVar and, through NastavFinRekap, hlavni._zak.
		/// </summary>
		public void VycistiForm()
		{
			// Warranty and handover dates are cleared with DBNull, while the variant dates further
			// down are cleared with null.
			c1dateTimeDatumPredani.Value = DBNull.Value;
			c1dateTimeZarukaDo.Value = DBNull.Value;
			// DBNull.Value.ToString() returns an empty string, so this clears the box like the
			// lines below.
			this.aspeTextBox1.Text = DBNull.Value.ToString();
			
			this.textBoxNazevZakazky.Text = "";
			this.textBoxAnglickyNazev.Text = "";

			this.textBoxPopisTypuZakazky.Text = "";
			this.textBoxEviCisloRenvevo.Text = "";
			this.ucAutoLookUpTextBox1.likeTextBox.Text = "";

			this.textBoxZnackaZakazka.Text = "";
			
			this.ucAutoLookSR_Dodavatel.ResetText();
			this.ucAutoLookUp_ZastupceDodavatele.ResetText();
			this.ucAutoLookUp_Investor.ResetText();
			this.ucAutoLookUp_GenProj.ResetText();

			this.ucAutoLookUpTextBox2.likeTextBox.Text = "";
            this.tBStavKontroly.Text = string.Empty;
            c1TBDatumOdeslanikeKontrole.Value = DBNull.Value;

			// Called here so the waste boxes and expander sizes match the current order state
			// before the variant fields are cleared.
			this.NastavFinRekap();
		
			this.textBoxZnackaVarianta.Text = "";
			this.textBoxNazevVarianta.Text = "";
		
			this.c1dateTimePickerZahajeniVarianta.Value = null;
			this.c1dateTimePickerDokonceniVarianta.Value = null;

			this.c1NumericEditKoef.Value = 0m;

			this.c1TextBoxCenaSDPH.Value = 0m;

			this.c1TextBoxDPH.Value = 0m;
			this.c1TextBoxNC.Value = 0m;
			this.c1TextBoxMarze.Value = 0m;
			this.c1TextBoxOC.Value = 0m;
            this.cBoxAktCena.Value = 0m;
			
            // The time-check box is always unchecked, and it is enabled only when the parent marks
            // the variant as fictitious.
            this.checkBoxKontrolovatCasy.Checked = false;
			if (hlavni._boolJeFiktivniVar)
                this.checkBoxKontrolovatCasy.Enabled = true;
            else
            {
                this.checkBoxKontrolovatCasy.Enabled = false;
            }
		}

		/// <summary>
		/// Each call sets one of four layouts, one per combination of waste shown or hidden and own
		/// or other role; calling it again with the same state gives the same sizes.
		/// </summary>
		public void NastavFinRekap()
		{
            // Waste amounts are shown only for an order in the ODBAVOVANA state when the SELDARO
            // module is on; the role of the company then decides which set of boxes and which
            // expander is resized.
            if (SdileneObjekty.ModulASPESpravce.SELDARO && hlavni._zak != null && hlavni._zak.TypStav == Zakazky_typ_stav.ODBAVOVANA)
            {
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.VLASTNI)
                {
                    label17.Visible = true;
                    label18.Visible = true;
                    cBoxOdpadyBezDPH.Visible = true;
                    cBoxCenaSOdpadyBezDPH.Visible = true;

                    // With waste shown, dropDownPanel3 moves from y 135 to 215 and dropDownCena
                    // grows from 185 to 266 px, making room for the two extra rows of boxes.
                    dropDownPanel3.Location = new System.Drawing.Point(0, 215);
                    dropDownCena.Size = new Size(395, 266);
                    dropDownCena.ExpandedHeight = 266;
                    dropDownCenabezDPH.Size = new Size(397, 216);
                    // The expander's StatusChanged handler is called directly with null sender and
                    // arguments, so it runs without an actual status change.
                    dropDownCena_StatusChanged(null, null);
                }
                else
                {
                    label14.Visible = true;
                    label12.Visible = true;
                    c1ExTextBoxOdpadyBezDPH.Visible = true;
                    c1TextBoxCenaSOdpadyBezDPH.Visible = true;

                    // For other roles the financial summary grows from 254 to 297 px and
                    // dropDownCerpano moves from y 163 to 205.
                    dropDownCerpano.Location = new System.Drawing.Point(0, 205);
                    dropDownFinRek.Size = new Size(804, 297);
                    dropDownFinRek.ExpandedHeight = 297;
                    // Same direct call with null arguments as in the own-company branch, here for
                    // the financial-summary handler.
                    dropDownFinRek_StatusChanged(null, null);
                }
            }
            else
            {
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.VLASTNI)
                {
                    label17.Visible = false;
                    label18.Visible = false;
                    cBoxOdpadyBezDPH.Visible = false;
                    cBoxCenaSOdpadyBezDPH.Visible = false;

                    dropDownPanel3.Location = new System.Drawing.Point(0, 135);
                    dropDownCena.Size = new Size(395, 185);
                    dropDownCena.ExpandedHeight = 185;
                    dropDownCenabezDPH.Size = new Size(397, 185);
                    dropDownCena_StatusChanged(null, null);
                }
                else
                {
                    label14.Visible = false;
                    label12.Visible = false;
                    c1ExTextBoxOdpadyBezDPH.Visible = false;
                    c1TextBoxCenaSOdpadyBezDPH.Visible = false;

                    dropDownCerpano.Location = new System.Drawing.Point(0, 163);
                    dropDownFinRek.Size = new Size(804, 254);
                    dropDownFinRek.ExpandedHeight = 254;
                    dropDownFinRek_StatusChanged(null, null);
                }
            }
		}
       
		/// <summary>
		/// The variant mark box is focused as a whole, while the order mark focuses its inner
		/// txtBox.
		/// </summary>
		public void NastavitFocusNaZnackuVarianty()
		{
			this.textBoxZnackaVarianta.Focus();
		}
				
		public void NastavitFocusNaZnackuZakazky()
		{
			this.textBoxZnackaZakazka.txtBox.Focus();
		}

		/// <summary>
		/// True when PocetEtap on the parent's variant returns more than zero.
		/// </summary>
		private bool VariantaSNasledniky()
		{
			return (hlavni._var.PocetEtap() > 0);
		}

		#endregion

        /// <summary>
        /// Stores typ_stav in the first r_zakazky row of the save dataset and flags the parent as
        /// changed before the description is shown.
        /// </summary>
        public void NastavTypStavby(byte typ_stav)
		{

            this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["typ_stav"] = typ_stav;
            this.hlavni.AktivujJeZmena(true);

            DataTable tbl = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_stav");
            // The description is looked up by row position, not by a key column, so typ_stav 2
            // shows the popis of the third row of the enumeration list.
            this.textBoxPopisTypuZakazky.Text = (string)tbl.Rows[typ_stav]["popis"];			
		}

		/// <summary>
		/// Builds one display format for all amount boxes from the number of decimal places for
		/// totals.
		/// </summary>
		private void Zaokrouhli()
		{
            DataRow zakRow = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
			// The global parameter gives the default number of decimals; the order's own value
			// replaces it only when that column holds a byte, so a DBNull or any other type keeps
			// the global value.
			int pocetDesCelk = Convert.ToInt32(SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["pocet_des_celk_oc_pr"]);

			if (zakRow["pocet_des_celk_oc_pr"] is byte)
			{
				pocetDesCelk = Convert.ToInt32(zakRow["pocet_des_celk_oc_pr"]);
			}
			// Worked example: with 2 decimals the loop turns "###########,0" into
			// "###########,0.00"; with 0 decimals no point is added and the format stays
			// "###########,0".
			string format = "###########,0";
			if (pocetDesCelk > 0)
				format = format+".";

			for (int i = 1; i <= pocetDesCelk; i++)
				format = format+"0";

            C1ExTextBox[] castky = new C1ExTextBox[] { cBoxAktCena, cBoxFakt, cBoxDPH, cBoxZbyvFakt, cBoxCenaSDPH, cBoxZBV, cBoxSOD,
                        c1TextBoxOC, c1TextBoxNC, c1TextBoxDPH, c1TextBoxMarze, c1TextBoxCenaSDPH, c1TextBoxVlVykony,
                        c1TextBoxSubd, c1TextBoxCerpano_KC, c1TextBoxProvedeno };

            // The remaining-amount boxes are set apart from the array but get the same decimals
            // and format as every box in it.
            this.c1TextBoxZbyva_KC.CultureInfo.NumberFormat.NumberDecimalDigits
                = this.c1TextBoxZbyvaProv.CultureInfo.NumberFormat.NumberDecimalDigits = pocetDesCelk;

            foreach (C1ExTextBox castka in castky)
                castka.CultureInfo.NumberFormat.NumberDecimalDigits = pocetDesCelk;

            this.c1TextBoxZbyva_KC.CustomFormat = this.c1TextBoxZbyvaProv.CustomFormat = format;

            foreach (C1ExTextBox castka in castky)
                castka.CustomFormat = format;

            // The two percent boxes share the amount format string, yet their culture decimal
            // digits are fixed at 2 and do not follow the order setting.
            this.cBoxFaktProc.CustomFormat = this.cBoxZBVProc.CustomFormat = format;

            this.cBoxFaktProc.CultureInfo.NumberFormat.NumberDecimalDigits 
                = this.cBoxZBVProc.CultureInfo.NumberFormat.NumberDecimalDigits = 2;
		}
    }
}

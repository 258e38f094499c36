/*
 * A user control that gathers print parameters for a tree-based report. MyInit puts a
 * ucObecnyStromKV tree into panel1 for picking items, and enableGrupovani enables the grouping
 * options that fit the node type and stores the matching level code in typPrvku. PovolTisk must
 * run first: it copies the tree's parameter table into parametryTab, which is the only place that
 * field is set. DejParametry and TextChyby both read parametryTab. With EPD__CERPACI_PLAN, the
 * two-argument constructor limits the month pickers to the schedule span and shows the date panel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.SdileneCtrls
{
    [Modify("XY", "18.10.2004", TypUpravy.Vznik, Popis = "zalozka Parametry pro Limitky")]
    [Modify("XY", "21.10.2004", TypUpravy.Uprava, Popis = "enable radiobuttonu v groupboxu - Grupovani podle typu uzlu a doplneni Parametru typ uzlu")]

    #region ucStromLimitky
    //<summary>Implementace pro uzivatelske rozhrani pro stromove parametry (pro limitky) tiskovych sestav</summary>
    public class ucStromLimitky : System.Windows.Forms.UserControl, IParametrySestavy
	{
		#region propriety
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// The tree is created in MyInit. Its DejParametry table supplies row 0's "Zvoleno" int
		/// array, which holds the selected items.
		/// </summary>
		private ucObecnyStromKV strom;
		/// <summary>
		/// A snapshot of the tree's parameters, taken on each PovolTisk call. NaplnTabulku and
		/// TextChyby index Rows[0] of it.
		/// </summary>
		private System.Data.DataTable parametryTab;
		/// <summary>
		/// A level code from 0 to 4, set by enableGrupovani and written to Typ_uzlu. It stays 0 for
		/// CD and other node types.
		/// </summary>
		private int typPrvku;
        private AspePanel asPanelTypSestavy;
        private AspePanel asPanelGrupovani;
        private AspePanel asPanelSetriditPodle;

        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton3;
        private AspeRadioButton radioButton4;
        private AspeRadioButton radioButton5;
        private AspeRadioButton radioButton6;
        private AspeRadioButton radioButton7;
        private AspeRadioButton radioButton8;
        private AspeRadioButton radioButton9;
        private AspeRadioButton radioButton10;
        private AspeRadioButton radioButton11;
        private AspeRadioButton radioButton12;
        private AspePanel asPanelKumulovatPodle;
        private AspeRadioButton radioButton14;
        private AspeRadioButton radioButton13;
        private Panel panel3;
        private MesicRokKalendar.MonthPicker2 dateTimePicker1;
        private MesicRokKalendar.MonthPicker2 dateTimePicker2;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown2;
        private AspeCheckBox checkBox1;
        private AspeCheckBox chBNestrankovat;
        private AspePanel asPanelTisknout;
        private NumericUpDown UpDwCena_v_Intervalu;
        private AspeCheckBox chB_Cena_v_intervalu;
        private AspeCheckBox chB_sort_desc;
        private AspeCheckBox chBPoDodavatelich;
        private Label cisloSestavy;
        /// <summary>
        /// zah and dok are set only for EPD__CERPACI_PLAN. NaplnTabulku uses them to keep the exact
        /// first and last schedule days instead of month boundaries.
        /// </summary>
        private DateTime zah;
        private DateTime dok;
        /// <summary>
        /// Only the two-argument constructor sets this. With the one-argument constructor it keeps
        /// the enum's default value, so the plan branches are skipped.
        /// </summary>
        private TISK_TYP_SESTAVY _jmeno;
        private IPrvek prvek;
        #endregion

        #region konstruktory
        public ucStromLimitky(IPrvek prvek, TISK_TYP_SESTAVY jmeno)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.MyInit(prvek);

            // Both pickers are reset to the full DateTimePicker range, which is the range that
            // stays in effect for every report other than the plan.
            this.dateTimePicker2.MinDate = this.dateTimePicker1.MinDate = DateTimePicker.MinDateTime;
            this.dateTimePicker2.MaxDate = this.dateTimePicker1.MaxDate = DateTimePicker.MaxDateTime;
            this.cisloSestavy.Text = "4.3.1";

            this._jmeno = jmeno;
            if (jmeno == TISK_TYP_SESTAVY.EPD__CERPACI_PLAN)
            {
                // For this report, prvek must be castable to IVarianta and then IPrvekHarmonogram.
                // Otherwise the cast throws InvalidCastException.
                this.zah = ((IPrvekHarmonogram)((IVarianta)prvek)).Zahajeni; this.dok = ((IPrvekHarmonogram)((IVarianta)prvek)).Dokonceni;
                // Limits are month-aligned. For example, a start of 15 Mar and an end of 10 Sep
                // restrict both pickers to 1 Mar through 1 Sep.
                this.dateTimePicker1.MinDate = new DateTime(zah.Year, zah.Month, 1);
                this.dateTimePicker1.MaxDate = new DateTime(dok.Year, dok.Month, 1);
                this.dateTimePicker2.MinDate = new DateTime(zah.Year, zah.Month, 1);
                this.dateTimePicker2.MaxDate = new DateTime(dok.Year, dok.Month, 1);

                // The initial selection covers the whole schedule, from the start month to the end
                // month.
                this.dateTimePicker1.Datum = new DateTime(zah.Year, zah.Month, 1);
                this.dateTimePicker2.Datum = new DateTime(dok.Year, dok.Month, 1);


                // panel3 is shown here so that PovolTisk's range check applies. Disabling
                // radioButton14 and radioButton2 leaves the designer's default choices,
                // radioButton13 and radioButton1, in place.
                this.panel3.Visible = true;
                this.radioButton14.Enabled = false;
                this.radioButton2.Enabled = false;

                this.cisloSestavy.Text = "9.2";
            }
        }

        public System.Windows.Forms.Control GetOptionalTab() {
            return null;
        }

        public ucStromLimitky(IPrvek prvek) 
        {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            cisloSestavy.Text = "4.3.1";
			this.MyInit(prvek);
		}
		#endregion


		//para. strom.Prvek
		public IPrvek VratPrvek
		{
			get{return this.prvek;}
		}

		/// <summary>
		/// Builds a new one-row table on each call. It depends on parametryTab already being filled
		/// by PovolTisk.
		/// </summary>
		public DataTable DejParametry()
		{
			return this.NaplnTabulku();
		}

        private DataTable NaplnTabulku()
        {
            DataTable dt = new DataTable("Parametry");

            dt.Columns.Add("Typ_sestavy", typeof(string));
            dt.Columns.Add("Kumulovat_podle", typeof(int));
            
            dt.Columns.Add("Grupovani", typeof(int));
            dt.Columns.Add("Setridit_podle", typeof(int));

            dt.Columns.Add("Zvoleno", typeof(int[]));

            dt.Columns.Add("Typ_uzlu", typeof(int));

            dt.Columns.Add("Od", typeof(DateTime));
            dt.Columns.Add("Do", typeof(DateTime));

            dt.Columns.Add("Kalkulace_des_mista", typeof(Int32));
            dt.Columns.Add("Jen_nenulove", typeof(string));
            dt.Columns.Add("Nestrankovat", typeof(Boolean));

            dt.Columns.Add("pouzit_cena_v_intervalu", typeof(Boolean));
            dt.Columns.Add("cena_v_intervalu", typeof(Decimal));
            dt.Columns.Add("sort_desc", typeof(Boolean));
            dt.Columns.Add("triditPodleDodavatele", typeof(Boolean));

            DataRow dr;
            dr = dt.NewRow();

            // Stored as the string "true" or "false", not as a Boolean.
            dr["Typ_sestavy"]= radioButton1.Checked ? "true":"false";

            // Kumulovat_podle is 0 or 1 for radioButton13 or radioButton14, and 3 or 4 when the
            // supplier checkbox is ticked. For example, radioButton13 with suppliers ticked gives
            // 4.
            if (chBPoDodavatelich.Checked)
            {
                dr["Kumulovat_podle"] = radioButton13.Checked ? 4 : 3;
            }
            else
            {
                dr["Kumulovat_podle"] = radioButton13.Checked ? 0 : 1;
            }

            // radioButton3 to radioButton7 map to 0 to 4. If none is checked, the cell stays
            // DBNull. The same holds for Setridit_podle, where radioButton8 to radioButton12 map
            // to 0 to 4.
            if (radioButton3.Checked) { dr["Grupovani"] = 0; }
            else if (radioButton4.Checked) { dr["Grupovani"] = 1; }
            else if (radioButton5.Checked) { dr["Grupovani"] = 2; }
            else if (radioButton6.Checked) { dr["Grupovani"] = 3; }
            else if (radioButton7.Checked) { dr["Grupovani"] = 4; }

            if (radioButton8.Checked) { dr["Setridit_podle"] = 0; }
            else if (radioButton9.Checked) { dr["Setridit_podle"] = 1; }
            else if (radioButton10.Checked) { dr["Setridit_podle"] = 2; }
            else if (radioButton11.Checked) { dr["Setridit_podle"] = 3; }
            else if (radioButton12.Checked) { dr["Setridit_podle"] = 4; }

            if (checkBox1.Checked)
            {
                dr["Jen_nenulove"] = "true";
            }
            else
            {
                dr["Jen_nenulove"] = "false";
            }
            // The designer limits this to 0 to 6, with a default of 6.
            dr["Kalkulace_des_mista"] = numericUpDown2.Value;

            // Copied from the snapshot that PovolTisk took, not read from the tree again.
            dr["Zvoleno"] = parametryTab.Rows[0]["Zvoleno"];
            dr["Typ_uzlu"] = typPrvku;

            if (_jmeno == TISK_TYP_SESTAVY.EPD__CERPACI_PLAN)
            {
                // If the chosen start month is the schedule's first month, the exact start date is
                // used. For example, with zah of 15 Mar 2020 and March 2020 picked, Od is 15 Mar.
                // For any other month, the picker's value is used as returned.
                if ((Convert.ToDateTime(dateTimePicker1.Vysledek)).Month == zah.Month && (Convert.ToDateTime(dateTimePicker1.Vysledek)).Year == zah.Year)
                { dr["Od"] = zah; }
                else
                {
                    dr["Od"] = Convert.ToDateTime(dateTimePicker1.Vysledek);
                }

                // The end works the same way with dok. For any other month, the last day of that
                // month is used. For example, June 2020 gives 30 Jun 2020 via DaysInMonth.
                if ((Convert.ToDateTime(dateTimePicker2.Vysledek)).Month == dok.Month && (Convert.ToDateTime(dateTimePicker2.Vysledek)).Year == dok.Year)
                { dr["Do"] = dok; }
                else
                {
                    DateTime x=Convert.ToDateTime(dateTimePicker2.Vysledek);
                    dr["Do"] = new DateTime(x.Year, x.Month, (DateTime.DaysInMonth(x.Year, x.Month)));
                }
            }
            else
            {
                // Other reports pass the picker values unchanged.
                dr["Od"] = Convert.ToDateTime(dateTimePicker1.Vysledek);
                dr["Do"] = Convert.ToDateTime(dateTimePicker2.Vysledek);
            }

            dr["Nestrankovat"] = chBNestrankovat.Checked;
            dr["pouzit_cena_v_intervalu"] = chB_Cena_v_intervalu.Checked;
            dr["cena_v_intervalu"] = UpDwCena_v_Intervalu.Value;
            dr["sort_desc"] = chB_sort_desc.Checked;
            dr["triditPodleDodavatele"] = chBPoDodavatelich.Checked;

            dt.Rows.Add(dr);
            return dt;
		}

        /// <summary>
        /// Returns false when nothing is selected in the tree. When panel3 is visible, it also
        /// returns false if the range is longer than five calendar months. Jan–May gives y = 1 Jan
        /// and z = 31 May, and 1 Jun is not earlier than 31 May, so it passes. Jan–Jun gives z = 30
        /// Jun, and 1 Jun &lt; 30 Jun, so it fails.
        /// </summary>
        public Boolean PovolTisk()
        {
            // This refresh must happen before DejParametry or TextChyby is called.
            parametryTab = strom.DejParametry();
            Int32 zvoleno = ((Int32[])parametryTab.Rows[0]["Zvoleno"]).Length;
            if (zvoleno == 0)
            {
                return false; 
            }

                if (panel3.Visible)
                {          //Limitka4
                    DateTime y = (DateTime)dateTimePicker1.Vysledek;
                    DateTime z = (DateTime)dateTimePicker2.Vysledek;
                    // Both ends are normalised to month boundaries: y to the first day and z to
                    // the last day of its month.
                    y=new DateTime(y.Year,y.Month,1);
                    z = new DateTime(z.Year, z.Month, 1); 
                    z=z.AddMonths(1).AddDays(-1);
                    
                    if (y.AddMonths(5) < z) {
                        return false;
                    }
                }
            
            return true;
        }

        /// <summary>
        /// Returns a message key rather than text. It is meant to be read after PovolTisk returns
        /// false. An empty selection gives the selection key, and any other failure is treated as a
        /// date-range error.
        /// </summary>
        public string TextChyby
        {
            get{
                int zvoleno = ((Int32[])parametryTab.Rows[0]["Zvoleno"]).Length;
                if (zvoleno == 0)
                {
                    return "strZadnyPKV";
                }
                else return "strRozsahDatumu";
            }
        }
       
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region kod generovany vyvojovym prostredim
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromLimitky));

      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.asPanelTisknout = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.UpDwCena_v_Intervalu = new System.Windows.Forms.NumericUpDown();
      this.chB_Cena_v_intervalu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.chBNestrankovat = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
      this.panel3 = new System.Windows.Forms.Panel();
      this.dateTimePicker2 = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
      this.label2 = new System.Windows.Forms.Label();
      this.dateTimePicker1 = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
      this.label1 = new System.Windows.Forms.Label();
      this.asPanelKumulovatPodle = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.radioButton14 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton13 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.asPanelSetriditPodle = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.chB_sort_desc = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.radioButton12 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton11 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton10 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton9 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.asPanelGrupovani = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.chBPoDodavatelich = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
      this.label3 = new System.Windows.Forms.Label();
      this.cisloSestavy = new System.Windows.Forms.Label();
      this.panel2.SuspendLayout();
      this.asPanelTisknout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.UpDwCena_v_Intervalu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
      this.panel3.SuspendLayout();
      this.asPanelKumulovatPodle.SuspendLayout();
      this.asPanelSetriditPodle.SuspendLayout();
      this.asPanelGrupovani.SuspendLayout();
      this.asPanelTypSestavy.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.asPanelTisknout);
      this.panel2.Controls.Add(this.numericUpDown2);
      this.panel2.Controls.Add(this.panel3);
      this.panel2.Controls.Add(this.asPanelKumulovatPodle);
      this.panel2.Controls.Add(this.asPanelSetriditPodle);
      this.panel2.Controls.Add(this.asPanelGrupovani);
      this.panel2.Controls.Add(this.asPanelTypSestavy);
      this.panel2.Controls.Add(this.label3);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // asPanelTisknout
      // 
      this.asPanelTisknout.BackColor = System.Drawing.Color.White;
      this.asPanelTisknout.Controls.Add(this.UpDwCena_v_Intervalu);
      this.asPanelTisknout.Controls.Add(this.chB_Cena_v_intervalu);
      this.asPanelTisknout.Controls.Add(this.checkBox1);
      this.asPanelTisknout.Controls.Add(this.chBNestrankovat);
      resources.ApplyResources(this.asPanelTisknout, "asPanelTisknout");
      this.asPanelTisknout.HeaderHeight = 24;
      this.asPanelTisknout.HomeLocation = new System.Drawing.Point(12, 381);
      this.asPanelTisknout.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
      this.asPanelTisknout.Name = "asPanelTisknout";
      // 
      // UpDwCena_v_Intervalu
      // 
      this.UpDwCena_v_Intervalu.DecimalPlaces = 2;
      resources.ApplyResources(this.UpDwCena_v_Intervalu, "UpDwCena_v_Intervalu");
      this.UpDwCena_v_Intervalu.Maximum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            0});
      this.UpDwCena_v_Intervalu.Minimum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            -2147483648});
      this.UpDwCena_v_Intervalu.Name = "UpDwCena_v_Intervalu";
      this.UpDwCena_v_Intervalu.Tag = "X";
      // 
      // chB_Cena_v_intervalu
      // 
      resources.ApplyResources(this.chB_Cena_v_intervalu, "chB_Cena_v_intervalu");
      this.chB_Cena_v_intervalu.Name = "chB_Cena_v_intervalu";
      this.chB_Cena_v_intervalu.UseVisualStyleBackColor = true;
      // 
      // checkBox1
      // 
      resources.ApplyResources(this.checkBox1, "checkBox1");
      this.checkBox1.Name = "checkBox1";
      // 
      // chBNestrankovat
      // 
      resources.ApplyResources(this.chBNestrankovat, "chBNestrankovat");
      this.chBNestrankovat.Name = "chBNestrankovat";
      this.chBNestrankovat.UseVisualStyleBackColor = true;
      // 
      // numericUpDown2
      // 
      resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
      this.numericUpDown2.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
      this.numericUpDown2.Name = "numericUpDown2";
      this.numericUpDown2.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.dateTimePicker2);
      this.panel3.Controls.Add(this.label2);
      this.panel3.Controls.Add(this.dateTimePicker1);
      this.panel3.Controls.Add(this.label1);
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Name = "panel3";
      // 
      // dateTimePicker2
      // 
      resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
      this.dateTimePicker2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dateTimePicker2.box.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dateTimePicker2.box.CustomFormat = "MMMM yyyy";
      this.dateTimePicker2.box.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker2.box.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.dateTimePicker2.box.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dateTimePicker2.Name = "dateTimePicker2";
      this.dateTimePicker2.box.ReadOnly = false;
      this.dateTimePicker2.box.Value = new System.DateTime(2012, 1, 24, 0, 0, 0, 0);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // dateTimePicker1
      // 
      resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
      this.dateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dateTimePicker1.box.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dateTimePicker1.box.CustomFormat = "MMMM yyyy";
      this.dateTimePicker1.box.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.box.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.dateTimePicker1.box.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.box.ReadOnly = false;
      this.dateTimePicker1.box.Value = new System.DateTime(2014, 8, 28, 8, 31, 29, 730);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // asPanelKumulovatPodle
      // 
      this.asPanelKumulovatPodle.BackColor = System.Drawing.Color.White;
      this.asPanelKumulovatPodle.Controls.Add(this.radioButton14);
      this.asPanelKumulovatPodle.Controls.Add(this.radioButton13);
      resources.ApplyResources(this.asPanelKumulovatPodle, "asPanelKumulovatPodle");
      this.asPanelKumulovatPodle.HeaderHeight = 24;
      this.asPanelKumulovatPodle.HomeLocation = new System.Drawing.Point(12, 259);
      this.asPanelKumulovatPodle.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
      this.asPanelKumulovatPodle.Name = "asPanelKumulovatPodle";
      // 
      // radioButton14
      // 
      resources.ApplyResources(this.radioButton14, "radioButton14");
      this.radioButton14.Name = "radioButton14";
      // 
      // radioButton13
      // 
      resources.ApplyResources(this.radioButton13, "radioButton13");
      this.radioButton13.Checked = true;
      this.radioButton13.Name = "radioButton13";
      this.radioButton13.TabStop = true;
      // 
      // asPanelSetriditPodle
      // 
      this.asPanelSetriditPodle.BackColor = System.Drawing.Color.White;
      this.asPanelSetriditPodle.Controls.Add(this.chB_sort_desc);
      this.asPanelSetriditPodle.Controls.Add(this.radioButton12);
      this.asPanelSetriditPodle.Controls.Add(this.radioButton11);
      this.asPanelSetriditPodle.Controls.Add(this.radioButton10);
      this.asPanelSetriditPodle.Controls.Add(this.radioButton9);
      this.asPanelSetriditPodle.Controls.Add(this.radioButton8);
      resources.ApplyResources(this.asPanelSetriditPodle, "asPanelSetriditPodle");
      this.asPanelSetriditPodle.HeaderHeight = 24;
      this.asPanelSetriditPodle.HomeLocation = new System.Drawing.Point(174, 77);
      this.asPanelSetriditPodle.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
      this.asPanelSetriditPodle.Name = "asPanelSetriditPodle";
      // 
      // chB_sort_desc
      // 
      resources.ApplyResources(this.chB_sort_desc, "chB_sort_desc");
      this.chB_sort_desc.Name = "chB_sort_desc";
      this.chB_sort_desc.UseVisualStyleBackColor = true;
      // 
      // radioButton12
      // 
      resources.ApplyResources(this.radioButton12, "radioButton12");
      this.radioButton12.Name = "radioButton12";
      // 
      // radioButton11
      // 
      resources.ApplyResources(this.radioButton11, "radioButton11");
      this.radioButton11.Name = "radioButton11";
      // 
      // radioButton10
      // 
      resources.ApplyResources(this.radioButton10, "radioButton10");
      this.radioButton10.Name = "radioButton10";
      // 
      // radioButton9
      // 
      resources.ApplyResources(this.radioButton9, "radioButton9");
      this.radioButton9.Name = "radioButton9";
      // 
      // radioButton8
      // 
      resources.ApplyResources(this.radioButton8, "radioButton8");
      this.radioButton8.Checked = true;
      this.radioButton8.Name = "radioButton8";
      this.radioButton8.TabStop = true;
      // 
      // asPanelGrupovani
      // 
      this.asPanelGrupovani.BackColor = System.Drawing.Color.White;
      this.asPanelGrupovani.Controls.Add(this.chBPoDodavatelich);
      this.asPanelGrupovani.Controls.Add(this.radioButton7);
      this.asPanelGrupovani.Controls.Add(this.radioButton6);
      this.asPanelGrupovani.Controls.Add(this.radioButton5);
      this.asPanelGrupovani.Controls.Add(this.radioButton4);
      this.asPanelGrupovani.Controls.Add(this.radioButton3);
      resources.ApplyResources(this.asPanelGrupovani, "asPanelGrupovani");
      this.asPanelGrupovani.HeaderHeight = 24;
      this.asPanelGrupovani.HomeLocation = new System.Drawing.Point(12, 77);
      this.asPanelGrupovani.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
      this.asPanelGrupovani.Name = "asPanelGrupovani";
      // 
      // chBPoDodavatelich
      // 
      resources.ApplyResources(this.chBPoDodavatelich, "chBPoDodavatelich");
      this.chBPoDodavatelich.Name = "chBPoDodavatelich";
      this.chBPoDodavatelich.UseVisualStyleBackColor = true;
      // 
      // radioButton7
      // 
      resources.ApplyResources(this.radioButton7, "radioButton7");
      this.radioButton7.Name = "radioButton7";
      // 
      // radioButton6
      // 
      resources.ApplyResources(this.radioButton6, "radioButton6");
      this.radioButton6.Name = "radioButton6";
      // 
      // radioButton5
      // 
      resources.ApplyResources(this.radioButton5, "radioButton5");
      this.radioButton5.Name = "radioButton5";
      // 
      // radioButton4
      // 
      resources.ApplyResources(this.radioButton4, "radioButton4");
      this.radioButton4.Name = "radioButton4";
      // 
      // radioButton3
      // 
      resources.ApplyResources(this.radioButton3, "radioButton3");
      this.radioButton3.Checked = true;
      this.radioButton3.Name = "radioButton3";
      this.radioButton3.TabStop = true;
      // 
      // asPanelTypSestavy
      // 
      this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
      this.asPanelTypSestavy.Controls.Add(this.radioButton2);
      this.asPanelTypSestavy.Controls.Add(this.radioButton1);
      resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
      this.asPanelTypSestavy.HeaderHeight = 24;
      this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 0);
      this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
      this.asPanelTypSestavy.Name = "asPanelTypSestavy";
      // 
      // radioButton2
      // 
      resources.ApplyResources(this.radioButton2, "radioButton2");
      this.radioButton2.Name = "radioButton2";
      // 
      // radioButton1
      // 
      resources.ApplyResources(this.radioButton1, "radioButton1");
      this.radioButton1.Checked = true;
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.TabStop = true;
      this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // cisloSestavy
      // 
      resources.ApplyResources(this.cisloSestavy, "cisloSestavy");
      this.cisloSestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.cisloSestavy.Name = "cisloSestavy";
      // 
      // ucStromLimitky
      // 
      this.Controls.Add(this.cisloSestavy);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Name = "ucStromLimitky";
      resources.ApplyResources(this, "$this");
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.asPanelTisknout.ResumeLayout(false);
      this.asPanelTisknout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.UpDwCena_v_Intervalu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
      this.panel3.ResumeLayout(false);
      this.asPanelKumulovatPodle.ResumeLayout(false);
      this.asPanelKumulovatPodle.PerformLayout();
      this.asPanelSetriditPodle.ResumeLayout(false);
      this.asPanelSetriditPodle.PerformLayout();
      this.asPanelGrupovani.ResumeLayout(false);
      this.asPanelGrupovani.PerformLayout();
      this.asPanelTypSestavy.ResumeLayout(false);
      this.asPanelTypSestavy.PerformLayout();
      this.ResumeLayout(false);

        }
        #endregion

		//<summary>
		// parametry pro tvorbu stromu PCVaV
		//</summary>
		private void MyInit( IPrvek prvek)
		{	
			// Kept for the VratPrvek property.
			this.prvek = prvek;
			strom=new ucObecnyStromKV(prvek,true,3,1);
			Control strtemp=strom as Control;
			// Clearing first ensures panel1 holds only the newly created tree.
			panel1.Controls.Clear();
			// Only adds the tree when it is a Control. It then fills panel1 completely.
			if (strtemp!= null)
			{
				panel1.Controls.Add(strtemp as Control);
				strtemp.Location= new Point(0,0);
				strtemp.Dock=DockStyle.Fill;
			}

            // Called after the tree is created, so it works from the same prvek and sets typPrvku
            // before any parameters are read.
            enableGrupovani(prvek);
		}

        /// <summary>
        /// For each node type this enables a contiguous range of grouping buttons ending with
        /// radioButton7. It checks the first enabled button, and its Grupovani code (0 to 4) equals
        /// typPrvku. For example, TYM enables only radioButton6 and radioButton7, checks
        /// radioButton6, and sets typPrvku to 3.
        /// </summary>
        private void enableGrupovani(IPrvek prvek)
        {
            switch (prvek.TypPrvku)
            {
                case TYP_UZLU.ZAKAZKA:
                    radioButton3.Enabled=false;
                        radioButton4.Enabled=false;
                        radioButton5.Enabled=false;
                        radioButton6.Enabled=false;
                        radioButton7.Enabled=true; 
                        radioButton7.Checked=true;
                        typPrvku = 4;
                    break;
                case TYP_UZLU.TYM:
                    radioButton3.Enabled = false;
                    radioButton4.Enabled = false;
                    radioButton5.Enabled = false;
                    radioButton6.Enabled = true;
                    radioButton7.Enabled = true; 
                    radioButton6.Checked = true;
                    typPrvku = 3;
                    break;
                case TYP_UZLU.VYROBA:
                    // If Reset() on the VYROBA child iterator returns null, grouping starts at
                    // radioButton5 with code 2. Otherwise it starts at radioButton4 with code 1.
                    if (prvek.CreateChildIterator(TYP_UZLU.VYROBA).Reset() == null)
                    {
                        radioButton3.Enabled=false;
                        radioButton4.Enabled=false;
                        radioButton5.Enabled=true;
                        radioButton6.Enabled=true;
                        radioButton7.Enabled=true; 
                        radioButton5.Checked=true;
                        typPrvku = 2;
                    }
                    else
                    {
                        radioButton3.Enabled=false;
                        radioButton4.Enabled=true;
                        radioButton5.Enabled=true;
                        radioButton6.Enabled=true;
                        radioButton7.Enabled=true; 
                        radioButton4.Checked=true;
                        typPrvku = 1;
                    }
                    break;
                case TYP_UZLU.VARIANTA:
                    radioButton3.Enabled = true;
                    radioButton4.Enabled = true;
                    radioButton5.Enabled = true;
                    radioButton6.Enabled = true;
                    radioButton7.Enabled = true; 
                    radioButton3.Checked = true;
                    typPrvku = 0;
                    break;
                // CD and unlisted types change nothing. The designer defaults stay: every grouping
                // button enabled, radioButton3 checked, and typPrvku 0.
                case TYP_UZLU.CD:
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// checkBox1 is enabled only while radioButton1 is checked. NaplnTabulku still reads its
        /// Checked state when it is disabled, so a previous tick is still passed on.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                checkBox1.Enabled = true;
            }
            else
            {
                checkBox1.Enabled = false;
            }
        }
        #endregion
    }
}

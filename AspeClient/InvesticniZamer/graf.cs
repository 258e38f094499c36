/*
 * Plots an investment plan's cumulative expenses, incomes and their balance over time on a Dundas
 * chart, adjusted by yearly inflation relative to a reference date, and marks start, completion,
 * reference and break-even dates. NastavArgumenty loads expense and income items into lists and
 * merges them with incomes negated. It turns each list into dated points through
 * SpocitejHodnotyVeVrcholech, inflates them with AplikujInflaci, finds break-even dates and draws
 * with NakresliGraf. Three date pickers bound to the dataset's i_inv_zamer row set the visible
 * range and reference date, and their handlers redraw from the cached points. The static
 * prekresliGraf flag blocks reloading until UlozZmeny sets it back to true after saving.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using AspeServer;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient;
using Dundas.Charting.WinControl;

namespace AspeClient.InvesticniZamer
{
	/// <summary>
	/// Summary description for graf.
	/// </summary>
	public class graf : UserControl
	{
		/// <summary>
		/// Until something sets this to true, the three date picker handlers ignore value changes,
		/// so binding and initial loading do not trigger validation or redraws.
		/// </summary>
		public bool bModulIZControlInitialized = false;
		private System.ComponentModel.Container components = null;

		private ImodulInvesticniZamer modulInvesticniZamer = null;
		private int kodInvZameru;
		private IInvZamer invZamer = null;
		private DateTime zahajeni, dokonceni;
		/// <summary>
		/// Break-even dates (DateTime) from HledejBEPBody, or null when the sum series has fewer
		/// than four points; every redraw passes it to NakresliGraf.
		/// </summary>
		private ArrayList BEP;
		/// <summary>
		/// Static, so shared by every instance: NastavArgumenty returns at once while it is false
		/// and sets it false after a full computation; UlozZmeny sets it true after saving existing
		/// properties.
		/// </summary>
		public static bool prekresliGraf = true;
		/// <summary>
		/// Reference date taken from the Stred picker when NastavArgumenty runs; the inflated point
		/// lists are computed against it, and the picker handlers redraw those lists without
		/// recomputing them.
		/// </summary>
		private DateTime refDatum;

		protected CurrencyManager myCM;
		/// <summary>
		/// Dataset from invZamer.VratGraf, loaded only while null, bound to the pickers, and
		/// replaced after an existing record is saved.
		/// </summary>
		public DataSet data;
		private System.Windows.Forms.DateTimePicker dateTimePickerDo;
		private System.Windows.Forms.DateTimePicker dateTimePickerOd;
		private System.Windows.Forms.DateTimePicker dateTimePickerStred;
		private System.Windows.Forms.ErrorProvider errorStred;
		private System.Windows.Forms.ErrorProvider errorOd;
		private System.Windows.Forms.ErrorProvider errorDo;
		private System.Windows.Forms.Label labelDo;
		private System.Windows.Forms.Label labelOd;
		private System.Windows.Forms.Label labelStred;

		#region
		/// <summary>
		/// Two lists: One representing list of VYDAJES, the other one represents list of PRIJMI (income).
		/// The third one SUM holds sum of: negatieved income and expenses sorted by date of occurance.
		/// </summary>
		ArrayList vydaj = null;
		ArrayList prijem = null;
		ArrayList sum = null;

		/// <summary>
		/// Lists of bods.
		/// </summary>
		ArrayList vydajBod = null;
		ArrayList prijemBod = null;
		ArrayList sumBod = null;

		/// <summary>
		/// Lists of inflated bods. Necessary for showing investment profitability.
		/// </summary>
		ArrayList vydajInfl = null;
		ArrayList prijemInfl = null;
		ArrayList sumInfl = null;

		/// <summary>
		/// Structure of array Objects.
		/// </summary>
		private struct SortedArrayObject
		{
			public TYP_POHYBU pohyb;
			/// <summary>
			/// Sort key used by comp; ZaradNaslednikyDoPole always sets it equal to zahajeni.
			/// </summary>
			public DateTime date;
			public DateTime zahajeni;
			public DateTime dokonceni;
			public double cena;
			public double aktCena;
			public TYP_INTERVALU interval;

			public SortedArrayObject(TYP_POHYBU p, TYP_INTERVALU i, DateTime d, DateTime zacatek, DateTime konec, double cena, double aktCena)
			{
				this.pohyb = p;
				this.date = d;
				this.zahajeni = zacatek;
				this.dokonceni = konec;
				this.cena = cena;
				this.aktCena = aktCena;
				this.interval = i;
			}
		}

		/// <summary>
		/// Compares the two SortedArrayObjects according to their DATES. This to keep them sorted.
		/// </summary>
		private class comp : IComparer
		{
			/// <summary>
			/// Orders by date ascending. ArrayList.Sort is not stable, so items with equal dates
			/// may end up in any order.
			/// </summary>
			int IComparer.Compare(Object x, Object y) 
			{
				SortedArrayObject o1 = (SortedArrayObject)x;
				SortedArrayObject o2 = (SortedArrayObject)y;

				if (o1.date == o2.date) return 0;
				else if (o1.date > o2.date) return 1;
				else return -1;
			}
		}
        
		/// <summary>
		/// Compares by date exactly as comp does.
		/// </summary>
		private class compDokonceni : IComparer
		{
			int IComparer.Compare(Object x, Object y) 
			{
				SortedArrayObject o1 = (SortedArrayObject)x;
				SortedArrayObject o2 = (SortedArrayObject)y;

				if (o1.date == o2.date) return 0;
				else if (o1.date > o2.date) return 1;
				else return -1;
			}
		}

		/// <summary>
		/// Bod: After all the inflations the bod is created. Could be a representation of
		/// an income/expense at given date or sum etc.
		/// </summary>
		private struct Bod
		{
			public DateTime date;
			public double cena;
			public Bod(DateTime d, double c)
			{
				this.date = d;
				this.cena = c;
			}
			public Bod(Bod b)
			{
				this.date = b.date;
				this.cena = b.cena;
			}
		}

		/// <summary>
		/// Represents interval of one constant inflatio on given interval.
		/// </summary>
		private class inflace_rozsah
		{
			/// <summary>
			/// One yearly inflation rate p, in percent, valid strictly between odD and doD as
			/// InflacePribliznaVBode tests it.
			/// </summary>
			public DateTime odD;
			public DateTime doD;
			public double p;
			public inflace_rozsah(DateTime odD, DateTime doD, double p)
			{
				this.odD = odD;
				this.doD = doD;
				this.p = p;
			}
		}

		/// <summary>
		/// Holds an array of all the inflace_rozsah objects to be able to find the proper one.
		/// </summary>
		private class inflace
		{
			inflace_rozsah[] pole;
			/// <summary>
			/// Obtains data from DataSet and creates the array of inflace_rozsah.
			/// </summary>
			/// <param name="ds"></param>
			public inflace(DataSet ds)
			{
				// Only the first table is checked; with no tables or no rows pole stays null and
				// every factor is 1.
				if(ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return;
				pole = new inflace_rozsah[ds.Tables["c_inflace"].Rows.Count];

				for(int i = 0; i < ds.Tables["c_inflace"].Rows.Count; i++)
				{
					DataRow row = ds.Tables["c_inflace"].Rows[i];
					pole[i] = new inflace_rozsah(Convert.ToDateTime(row["od"]), Convert.ToDateTime(row["do"]), Convert.ToDouble(row["procento"]));
				}
			}

			/// <summary>
			/// Estimates the inflation at given DateTime.
			/// </summary>
			/// <param name="dt"></param>
			/// <returns></returns>
			public double InflacePribliznaVBode(DateTime dt)
			{
				// Returns 1 + p/100 for the first range strictly containing dt, so p = 3 gives
				// 1.03; no match or no ranges gives 1.
				if(pole == null) return (double)1;
				foreach(inflace_rozsah inf in pole)
				{
					if(inf.odD < dt && dt < inf.doD)
						return ((double)1+(inf.p/(double)100));
				}
				return (double)1;
			}

			/// <summary>
			/// Returns the inflation to the given DateTime starting from refDate.
			/// </summary>
			/// <param name="dt"></param>
			/// <returns></returns>
			public double SpocitejUrokoveProcentoVBode(DateTime dt, DateTime stred, double castka)
			{
				// Multiplies one factor per yearly step, starting a year after the earlier of dt
				// and stred, while the step's year is at most the later date's year. Example: dt
				// 2010-06-01, stred 2012-03-01 steps at 2011-06-01 and 2012-06-01 (year 2012 ≤
				// 2012); two factors of 1.03 give 1.0609, and a dt after stred would return
				// 1/1.0609. When dt equals stred the loop does not run and the result is 1.
				DateTime startDate = (dt < stred) ? dt.AddYears(1) : stred.AddYears(1);
				DateTime endDate = (dt < stred) ? stred : dt;
				double final = 1;
				for(; startDate.Year <= endDate.Year; startDate = startDate.AddYears(1))
					final *= InflacePribliznaVBode(startDate);
				if(dt < stred) return final;
				else return final = 1 / final;
			}
		}

		/// <summary>
		/// Integer values read from the typ_interval column; SplatkovyHodnotaVBodu counts whole
		/// units of this kind, and NEDEFINOVANO contributes nothing.
		/// </summary>
		private enum TYP_INTERVALU : int
		{
			TI_DNY = 0,
			TI_TYDNY = 1,
			TI_MESICE = 2,
			TI_CTVRTLETI = 3,
			TI_ROKY = 4,
			NEDEFINOVANO = 5,
		}

		/// <summary>
		/// Read from typ_vydaj or typ_prijem: JEDNORAZOVY is a one-time step, DLOUHODOBY is spread
		/// linearly over its period, and SPLATKOVY repeats its price per interval.
		/// </summary>
		private enum TYP_POHYBU : int
		{
			TFP_JEDNORAZOVY = 0,
			TFP_DLOUHODOBY = 1,
			TFP_SPLATKOVY = 2,
			TFP_NEDEFINOVANO = 3,
		}
        #endregion

		/// <summary>
		/// Builds the controls in code. Series order matters: NakresliGraf addresses them by index,
		/// with 0 expenses, 1 incomes, 2 the balance and 3 the labelled marker points.
		/// </summary>
		private void DesignerSafe_InitializeComponent()
		{
            // vytvoreno rucne podle designer scriptu
            this.dateTimePickerStred = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerOd = new System.Windows.Forms.DateTimePicker();
            this.errorStred = new System.Windows.Forms.ErrorProvider();
            this.errorOd = new System.Windows.Forms.ErrorProvider();
            this.errorDo = new System.Windows.Forms.ErrorProvider();
            this.labelStred = new System.Windows.Forms.Label();
            this.labelDo = new System.Windows.Forms.Label();
            this.labelOd = new System.Windows.Forms.Label();

            this.gbox.Location = new System.Drawing.Point(5, 5);
            this.gbox.Name = "groupBoxGraf";
            this.gbox.TabIndex = 31;
            this.gbox.TabStop = false;

            this.gbox.Text = StringResource.GetString("strGraph");
            this.gbox.Resize += new System.EventHandler(this.groupBox_Resize);

            //Graf
            #region
            //Chart Area Basic
            Dundas.Charting.WinControl.ChartArea chartAreaBasic = new Dundas.Charting.WinControl.ChartArea();
            //
            // series1
            // 
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            //
            // series2
            // 
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            //
            // series3
            // 
            Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
            //
            // series4
            //
            Dundas.Charting.WinControl.Series series4 = new Dundas.Charting.WinControl.Series();
            // 
            // chartAreaBasic
            // 
            chartAreaBasic.Name = "IZ";
            //
            // axisX
            // 
            chartAreaBasic.AxisX.LabelsAutoFit = false;
            chartAreaBasic.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            chartAreaBasic.AxisX.LabelStyle.Format = "Y";
            chartAreaBasic.AxisX.LabelStyle.Interval = 0;
            chartAreaBasic.AxisX.MajorTickMark.Style = TickMarkStyle.Cross;
            chartAreaBasic.AxisX.Margin = false;
            chartAreaBasic.AxisX.Title = StringResource.GetString("strTime");
            chartAreaBasic.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartAreaBasic.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            //
            // axisY
            // 
            chartAreaBasic.AxisY.LabelsAutoFit = false;
            chartAreaBasic.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            chartAreaBasic.AxisY.LabelStyle.Format = "C2";
            chartAreaBasic.AxisY.LabelStyle.Interval = 0;
            chartAreaBasic.AxisY.MajorTickMark.Style = TickMarkStyle.Cross;
            chartAreaBasic.AxisY.StartFromZero = false;
            chartAreaBasic.AxisY.Title = StringResource.GetString("strCurrency");
            chartAreaBasic.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartAreaBasic.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            chartAreaBasic.EquallySizedAxesFont = true;

            this.chart.AntiAliasing = Dundas.Charting.WinControl.AntiAliasing.Graphics;
            this.chart.BorderSkin.PageColor = System.Drawing.SystemColors.Control;
            this.chart.BorderLineColor = System.Drawing.SystemColors.ControlLight;
            this.chart.BackColor = System.Drawing.SystemColors.ControlLight;
            this.chart.ChartData = "";
            this.chart.Legend.LegendStyle = Dundas.Charting.WinControl.LegendStyle.Row;
            this.chart.Legend.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
            this.chart.Legend.Alignment = System.Drawing.StringAlignment.Center;
            this.chart.Legend.InsideChartArea = "";
            this.chart.Name = "chart";
            this.chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.BrightPastel;
            this.chart.TabIndex = 0;
            this.chart.Location = new System.Drawing.Point(8, 60);

            //
            // series
            //
            series1.BorderColor = System.Drawing.Color.FromArgb(((Byte)(64)), ((Byte)(64)), ((Byte)(64)));
            series1.BorderWidth = 2;
            series1.ChartType = "Line";
            series1.Name = StringResource.GetString("strExpenses");
            series1.ShadowOffset = 1;
            series1.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            
            //
            // series
            //
            series2.BorderColor = System.Drawing.Color.FromArgb(((Byte)(64)), ((Byte)(64)), ((Byte)(64)));
            series2.BorderWidth = 2;
            series2.ChartType = "Line";
            series2.Name = StringResource.GetString("strAcceptances");
            series2.ShadowOffset = 1;
            series2.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;

            //
            // series
            //
            series3.BorderColor = System.Drawing.Color.FromArgb(((Byte)(64)), ((Byte)(64)), ((Byte)(64)));
            series3.BorderWidth = 2;
            series3.ChartType = "Line";
            series3.Name = StringResource.GetString("strSum");
            series3.ShadowOffset = 1;
            series3.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            
            //
            // series
            //
            series4.BorderColor = System.Drawing.Color.FromArgb(((Byte)(64)), ((Byte)(64)), ((Byte)(64)));
            series4.BorderWidth = 2;
            series4.ChartType = "Point";
            series4.Name = StringResource.GetString("strPoints");
            series4.ShadowOffset = 1;
            series4.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            
            #endregion

            //
            // labelFixup
            // 
            this.labelFixup.BackColor = System.Drawing.SystemColors.Control;

            //
            // errorStred
            //
            this.errorStred.SetIconAlignment(this.dateTimePickerStred, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.errorStred.SetIconPadding(this.dateTimePickerStred, 2);
            this.errorStred.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;

            //
            // errorOd
            //
            this.errorOd.SetIconAlignment(this.dateTimePickerOd, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.errorOd.SetIconPadding(this.dateTimePickerOd, 2);
            this.errorOd.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;

            //
            // errorDo
            //
            this.errorDo.SetIconAlignment(this.dateTimePickerDo, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.errorDo.SetIconPadding(this.dateTimePickerDo, 2);
            this.errorDo.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;

            //
            // dateTimePickerStred
            // 
            this.dateTimePickerStred.Location = new System.Drawing.Point(544, 24);
            this.dateTimePickerStred.Name = "dateTimePickerStred";
            this.dateTimePickerStred.Size = new System.Drawing.Size(128, 20);
            this.dateTimePickerStred.TabIndex = 34;

            //
            // labelStred
            // 
            this.labelStred.Location = new System.Drawing.Point(464, 24);
            this.labelStred.Name = "labelStred";
            this.labelStred.Size = new System.Drawing.Size(102, 23);
            this.labelStred.TabIndex = 12;

            this.labelStred.Text = StringResource.GetString("strReferencePoint");
            this.labelStred.TextAlign = System.Drawing.ContentAlignment.TopRight;

            //
            // dateTimePickerDo
            // 
            this.dateTimePickerDo.Location = new System.Drawing.Point(272, 24);
            this.dateTimePickerDo.Name = "dateTimePickerDo";
            this.dateTimePickerDo.Size = new System.Drawing.Size(128, 20);
            this.dateTimePickerDo.TabIndex = 33;

            //
            // dateTimePickerOd
            // 
            this.dateTimePickerOd.Location = new System.Drawing.Point(64, 24);
            this.dateTimePickerOd.Name = "dateTimePickerOd";
            this.dateTimePickerOd.Size = new System.Drawing.Size(128, 20);
            this.dateTimePickerOd.TabIndex = 32;
            
            //
            // labelDo
            // 
            this.labelDo.Location = new System.Drawing.Point(200, 24);
            this.labelDo.Name = "labelDo";
            this.labelDo.Size = new System.Drawing.Size(20, 23);
            this.labelDo.TabIndex = 10;

            this.labelDo.Text = StringResource.GetString("strTo2");
            this.labelDo.TextAlign = System.Drawing.ContentAlignment.TopRight;

            //
            // labelOd
            // 
            this.labelOd.Location = new System.Drawing.Point(8, 24);
            this.labelOd.Name = "labelOd";
            this.labelOd.Size = new System.Drawing.Size(40, 23);
            this.labelOd.TabIndex = 8;

            this.labelOd.Text = StringResource.GetString("strFrom");
            this.labelOd.TextAlign = System.Drawing.ContentAlignment.TopRight;

            //
            // graf
            // 
            this.Name = "graf";
            this.Resize += new System.EventHandler(this.graf_Resize);

            this.gbox.Controls.Add(this.dateTimePickerStred);
            this.gbox.Controls.Add(this.labelStred);
            this.gbox.Controls.Add(this.dateTimePickerDo);
            this.gbox.Controls.Add(this.dateTimePickerOd);
            this.gbox.Controls.Add(this.labelDo);
            this.gbox.Controls.Add(this.labelOd);
            this.gbox.Controls.Add(this.labelFixup);
            this.gbox.Controls.Add(this.chart);

            this.chart.ChartAreas.Add(chartAreaBasic);
            this.chart.Series.Add(series1);
            this.chart.Series.Add(series2);
            this.chart.Series.Add(series3);
            this.chart.Series.Add(series4);
            this.Controls.Add(this.gbox);

            this.dateTimePickerOd.ValueChanged += new System.EventHandler(this.dateTimePickerOd_ValueChanged);
            this.dateTimePickerDo.ValueChanged += new System.EventHandler(this.dateTimePickerDo_ValueChanged);
            this.dateTimePickerStred.ValueChanged += new System.EventHandler(this.dateTimePickerStred_ValueChanged);

		}

		/// <summary>
		/// Applies resource-stored properties; the constructor calls
		/// DesignerSafe_InitializeComponent instead of this.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(graf));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "graf";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
        
        #region
        /// <summary>
        /// Created at field initialisation so DesignerSafe_InitializeComponent can configure them;
        /// groupBox_Resize keeps labelFixup as a strip over the chart's bottom edge.
        /// </summary>
        private GroupBox gbox = new GroupBox();
        private Dundas.Charting.WinControl.Chart chart = new Dundas.Charting.WinControl.Chart();
        private System.Windows.Forms.Label labelFixup = new System.Windows.Forms.Label();
        #endregion
        
        public graf()
		{
            DesignerSafe_InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are unhooked first so no redraw runs against the chart and lists that are
			// released below.
			dateTimePickerOd.ValueChanged -= new EventHandler(dateTimePickerOd_ValueChanged);
			dateTimePickerDo.ValueChanged -= new EventHandler(dateTimePickerDo_ValueChanged);
			dateTimePickerStred.ValueChanged -= new EventHandler(dateTimePickerStred_ValueChanged);

            this.invZamer = null;
            this.vydaj = null;
            this.prijem = null;
            this.sum = null;
            this.vydajBod = null;
            this.prijemBod = null;
            this.sumBod = null;
            this.vydajInfl = null;
            this.prijemInfl = null;
            this.sumInfl = null;

            // These child controls are disposed whatever the disposing flag is, and the null
            // checks let the method run again after the fields have been cleared.
            if (this.chart != null)
                this.chart.Dispose();
            this.chart = null;
            if (this.labelFixup != null)
                this.labelFixup.Dispose();
            this.labelFixup = null;
            if (this.gbox != null)
                this.gbox.Dispose();
            this.gbox = null;
            this.BEP = null;
            
            if(disposing) if(components != null) components.Dispose();
            base.Dispose(disposing);
		}

		/// <summary>
		/// Full pipeline; the order matters. Source lists are sorted before
		/// SpocitejHodnotyVeVrcholech because its one-time-item pass walks them in order and keeps
		/// a running total. BEP is searched before the balance's sign is flipped.
		/// </summary>
		public void NastavArgumenty(int kodInvZameru, IInvZamer invZamer, ImodulInvesticniZamer modulInvesticniZamer, DateTime zahajeni, DateTime dokonceni)
		{
			// While the shared flag is false, nothing is reloaded or redrawn, and the arguments
			// are not stored.
			if(prekresliGraf == false) return;
			this.kodInvZameru = kodInvZameru;
			this.invZamer = invZamer;
			this.zahajeni = zahajeni;
			this.dokonceni = dokonceni;
			this.modulInvesticniZamer = modulInvesticniZamer;

			vydaj = new ArrayList();
			prijem = new ArrayList();
			this.kodInvZameru = kodInvZameru;

			// Only the first call fetches; later calls reuse the cached dataset.
			// modulIZControl.grafDS receives a separate copy, so edits to the bound data do not
			// reach it.
			if(data == null) 
			{
				// obtaining all data
				data = invZamer.VratGraf();
                // copy the Dataset for later usage (parse dates)
                modulIZControl.grafDS = data.Copy();
				// and setting right databindings
				NastavDataBindings();
			}

			// After NastavDataBindings this picker shows i_inv_zamer.stred, so the reference date
			// comes from the stored record.
			refDatum = Convert.ToDateTime(dateTimePickerStred.Value);

			// obtaining inflation matrix
			inflace inf = new inflace(invZamer.VratInflaci());

			// inserting VYDAJE into right array
			ZaradNaslednikyDoPole(TYP_UZLU.TU_INVESTICNI_VYDAJ, vydaj);
			// inserting PRIJMY into right array
			ZaradNaslednikyDoPole(TYP_UZLU.TU_INVESTICNI_PRIJEM, prijem);
			// merging of source arrays into one. PRIJMY on the left side are turned to negative values.
			sum = MergePoli(vydaj, prijem);
			// sorting of source arrays 
			IComparer compare = new comp();
			// Sorted by date so the running total of one-time items in SpocitejHodnotyVeVrcholech
			// grows in date order.
			vydaj.Sort(compare);
			prijem.Sort(compare);
			// sorting of the merged array
			sum.Sort(compare);

			// sum each item in source array with the other ones so we get points
			// where there was increased or diminished value
			SpocitejHodnotyVeVrcholech(vydaj, ref vydajBod);
			SpocitejHodnotyVeVrcholech(prijem, ref prijemBod);
			SpocitejHodnotyVeVrcholech(sum, ref sumBod);

			// and then for each point we count inflation
			AplikujInflaci(vydajBod, ref vydajInfl, inf, refDatum);
			AplikujInflaci(prijemBod, ref prijemInfl, inf, refDatum);
			AplikujInflaci(sumBod, ref sumInfl, inf, refDatum);
			// Here sumInfl holds expenses minus incomes, so a sign change marks where incomes
			// overtake expenses or fall back below them.
			BEP = HledejBEPBody(sumInfl);
			// Flips the balance for drawing: expenses 100 and incomes 30 give a point of 70,
			// plotted as -70, so the sum series reads incomes minus expenses.
			for(int i = 0; i < sumInfl.Count; i++)
				sumInfl[i] = new Bod(((Bod)sumInfl[i]).date, -((Bod)sumInfl[i]).cena);

			// and finaly draw them on graph
			NakresliGraf(Convert.ToDateTime(dateTimePickerOd.Value), Convert.ToDateTime(dateTimePickerDo.Value), Convert.ToDateTime(dateTimePickerStred.Value), zahajeni, dokonceni, BEP);

			// every value was obtained so we set the prekresliGraf to false 
			// againg we dont want to ask de database again for all teh values
			prekresliGraf = false;
		}

		/// <summary>
		/// Gets the SortedArrayObject with given arguments.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="p"></param>
		/// <param name="i"></param>
		/// <param name="d"></param>
		/// <param name="z"></param>
		/// <param name="k"></param>
		/// <param name="ce"></param>
		/// <param name="ace"></param>
		private static void saAdd(ArrayList target, TYP_POHYBU p, TYP_INTERVALU i, DateTime d, DateTime z, DateTime k, double ce, double ace)
		{
			SortedArrayObject o = new SortedArrayObject(p, i, d, z, k, ce, ace);
			target.Add(o);
		}

		/// <summary>
		/// Reads all the VYDAJ(PRIJEM) items according to their typPrvku which could be Vydaj or Prijem. Each read object is then added into source array.
		/// </summary>
		/// <param name="typPrvku"></param>
		/// <param name="target"></param>
		private void ZaradNaslednikyDoPole(TYP_UZLU typPrvku, ArrayList target)
		{
			// Filter for the plan's items, with the code written as a quoted literal.
			string _strWhere = string.Format("k_inv_zamer='{0}'", kodInvZameru);
		
			// Reads i_vydaje for expenses and i_prijmy otherwise, choosing the matching type
			// column; rows with skupina 1 and rows priced 0 are skipped below.
			foreach(DataRow row in modulInvesticniZamer.VratDataTabulky(typPrvku == TYP_UZLU.TU_INVESTICNI_VYDAJ ? "i_vydaje" : "i_prijmy", new string[]{"kod", "zahajeni", "dokonceni", typPrvku == TYP_UZLU.TU_INVESTICNI_PRIJEM ? "typ_prijem" : "typ_vydaj", "cena", "razitko", "typ_interval", "skupina"} , _strWhere).Tables[0].Rows)
			{
				// only non-group itmes
				if (Convert.ToInt32(row["skupina"]) == 1) continue;

				TYP_POHYBU pohyb = (TYP_POHYBU)Convert.ToInt32(row[typPrvku == TYP_UZLU.TU_INVESTICNI_PRIJEM ? "typ_prijem" : "typ_vydaj"]);
				DateTime d = Convert.ToDateTime(row["zahajeni"]);
				DateTime z = Convert.ToDateTime(row["dokonceni"]);
				double cena = Convert.ToDouble(row["cena"]);
				TYP_INTERVALU ti = (TYP_INTERVALU)Convert.ToInt32(row["typ_interval"]);
				// if there's a costless item -> ignore it
				if (cena == 0) continue;

				// if it's a DEPOSIT (okamzita uhrada) we create it as that type
				if ((int)ti > (int)TYP_INTERVALU.TI_DNY && d == z) pohyb = TYP_POHYBU.TFP_JEDNORAZOVY;

				// By now an item whose interval is above days and whose start equals its end has
				// become JEDNORAZOVY. Only SPLATKOVY items keep their interval; the others get
				// NEDEFINOVANO, and both date and zahajeni receive the start date.
				saAdd(target, pohyb, (TYP_INTERVALU)(pohyb == TYP_POHYBU.TFP_SPLATKOVY ? (int)ti : (int)TYP_INTERVALU.NEDEFINOVANO), d, d, z, cena, 0);
			}
		}

		/// <summary>
		/// We have to merge the arrays into one. We also have to turn income values
		/// to negative in order to be able to find the points of BEP.
		/// </summary>
		/// <param name="v"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		public ArrayList MergePoli(ArrayList v, ArrayList p)
		{
			// proste nasype PRIJEM's do VYDAJES
			// oba jsou v kladnych hodnotach, PRIJEM se otoci do zaporna
			ArrayList src2 = (ArrayList)p.Clone();
			// Clone copies only the list. Unboxing each struct into o makes a copy, so negating
			// o.cena leaves the entries in p unchanged.
			ArrayList src1 = (ArrayList)v.Clone();
			foreach(var item in src2)
			{
				SortedArrayObject o = (SortedArrayObject)item;
				o.cena = -o.cena;
				src1.Add(o);
			}
			return src1;
		}

		/// <summary>
		/// Creates bod and adds it to desired ArrayList.
		/// </summary>
		/// <param name="dst"></param>
		/// <param name="d"></param>
		/// <param name="c"></param>
		void bAdd(ArrayList dst, DateTime d, double c)
		{
			Bod bod = new Bod(d, c);
			dst.Add(bod);
		}

		#region Interval recognize procedures
		/// <summary>
		/// Approximates a year as 365.25 days plus the day of year and truncates toward zero;
		/// within one year, 1 March versus 1 January (days 60 and 1) gives 59.
		/// </summary>
		private static int DaysBetween(DateTime d1, DateTime d2)
		{
			return (int)((double)d1.Year*365.25 + d1.DayOfYear - ((double)d2.Year*365.25 + d2.DayOfYear));
		}

		/// <summary>
		/// The same approximation in weeks: day 60 versus day 1 of one year gives 59/7 = 8.43,
		/// truncated to 8.
		/// </summary>
		private static int WeeksBetween(DateTime d1, DateTime d2)
		{
			double weekday = 365.25 / 7.0;
			return (int)((double)d1.Year*weekday + ((double)d1.DayOfYear)/7 - ((double)d2.Year*weekday + ((double)d2.DayOfYear)/7));
		}

		/// <summary>
		/// Counts calendar month changes and ignores the day, so 31 January to 1 February is 1 and
		/// 1 to 31 January is 0.
		/// </summary>
		private static int MonthsBetween(DateTime d1 /*other(later)*/, DateTime d2 /*earlier*/)
		{
			return d1.Year*12 + d1.Month - (d2.Year*12 + d2.Month);
		}

		/// <summary>
		/// Uses Year*4 + Month/3 and truncates the difference, so January to April gives 1 and
		/// January to March gives 0.67, that is 0.
		/// </summary>
		private static int QuartersBetween(DateTime d1 /*other(later)*/, DateTime d2 /*earlier*/)
		{
			return (int)((double)d1.Year*4 + ((double)d1.Month)/(double)3 - ((double)d2.Year*4 + ((double)d2.Month)/(double)3));
		}
		#endregion

		/// <summary>
		/// Counts the DlouhodobyHodnotaVBodu of the given Bod. Casts all DLOUHODOBY
		/// items into one value.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="when"></param>
		private static double DlouhodobyHodnotaVBodu(ref ArrayList list, DateTime when)
		{
			// Sums DLOUHODOBY items that start strictly before when: a finished item counts in
			// full, and a running one is prorated by elapsed days. Example: 1000 over 100 days
			// with 50 days elapsed gives 1000/100*50 = 500.
			double ret = 0;
            foreach (SortedArrayObject o in list)
            {
                if (o.pohyb == TYP_POHYBU.TFP_DLOUHODOBY)
                    if (o.zahajeni < when)
                    {
                        if (o.dokonceni < when)
                            ret += o.cena;
                        else
                            ret += (o.cena / DaysBetween(o.dokonceni, o.zahajeni)) * DaysBetween(when, o.zahajeni);
                    }
            }
			return ret;
		}
		
		/// <summary>
		/// Counst the SplatkovyHodnotaVBodu of the given Bod. Casts all SPLATKOVY
		/// items into one value.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="when"></param>
		private static double SplatkovyHodnotaVBodu(ref ArrayList list, DateTime when)
		{
			// Each SPLATKOVY item started before when adds its price times the whole intervals
			// between its start and the earlier of its end and when. Example: 200 monthly from 15
			// January, evaluated on 3 April, gives 3 * 200 = 600; on the start date itself it adds
			// nothing.
			double ret = 0;
			foreach(SortedArrayObject o in list)
			{
				if (o.pohyb != TYP_POHYBU.TFP_SPLATKOVY) continue;
				if(o.zahajeni >= when) continue;

				DateTime endDate = (o.dokonceni < when) ? o.dokonceni : when;

				if(o.interval == TYP_INTERVALU.TI_DNY) ret += DaysBetween(endDate, o.zahajeni) * o.cena;
				if(o.interval == TYP_INTERVALU.TI_TYDNY) ret += WeeksBetween(endDate, o.zahajeni) * o.cena;
				if(o.interval == TYP_INTERVALU.TI_MESICE) ret += MonthsBetween(endDate, o.zahajeni) * o.cena;
				if(o.interval == TYP_INTERVALU.TI_CTVRTLETI) ret += QuartersBetween(endDate, o.zahajeni) * o.cena;
				if(o.interval == TYP_INTERVALU.TI_ROKY) ret += (endDate.Year - o.zahajeni.Year) * o.cena;
			}
			return ret;
		}

		/// <summary>
		/// Counts the times of inflation and multiplies each bod with the appropriate quantity.
		/// </summary>
		/// <param name="src"></param>
		/// <param name="dst"></param>
		/// <param name="inf"></param>
		/// <param name="stred"></param>
		private void AplikujInflaci(ArrayList src, ref ArrayList dst, inflace inf, DateTime stred)
		{
			// Builds a new list, leaving src unchanged; each value is scaled by the factor
			// relative to stred, so points before the reference date are compounded up and later
			// ones are discounted.
			dst = new ArrayList();
			// if inflace is null we do nothing so the input is the same as output
			// as if all quantities would be equal to 1
			foreach(Bod b in src)
				dst.Add(new Bod(b.date, b.cena * inf.SpocitejUrokoveProcentoVBode(b.date, stred, b.cena)));
		}

		/// <summary>
		/// Sums all the DlouhodobyHodnotaVBodu, SplatkovyHodnotaVBodu items
		/// </summary>
		/// <param name="src"></param>
		/// <param name="dst"></param>
		private void SpocitejHodnotyVeVrcholech(ArrayList src, ref ArrayList dst)
		{
			// Three phases: collect start and end dates of non-one-time items as zero points, sort
			// them, value them, then insert a vertical step for each one-time item and raise every
			// later point by its price.
			dst = new ArrayList();
			double aktCena;
			foreach(SortedArrayObject obj in src)
			{
				if(obj.pohyb == TYP_POHYBU.TFP_JEDNORAZOVY) continue;
				dst.Add(new Bod(obj.zahajeni, 0));
				dst.Add(new Bod(obj.dokonceni, 0));
			}
			// some ugly bubblesort :) lol

			for(int x = 0; x < dst.Count - 1; x++)
				for(int y = 0; y < dst.Count - 1; y++)
				{
					// Bubble sort by date ascending, with struct copies; the insertion search
					// below relies on dst being ordered.
					Bod b1 = new Bod((Bod)dst[y]);			// hmm, thats right, indexer procedures doenst work in ASP :) LOL
					Bod b2 = new Bod((Bod)dst[y+1]);		// so making one helping variable
					if(b1.date > b2.date)
					{
						dst[y] = new Bod(b2);
						dst[y+1] = new Bod(b1);
					}
				}
			// after we get all the first and last date of each element to our array
			// we need to get the value of the cost in each point
			for(int i = 0; i < dst.Count; i++)
			{
				Bod b = new Bod((Bod)dst[i]);
				// Each point's value is the cumulative long-term plus installment total at that
				// date; one-time items are not included yet.
				b.cena = DlouhodobyHodnotaVBodu(ref src, b.date) + SplatkovyHodnotaVBodu(ref src, b.date);
				dst[i] = new Bod(b);
				
			}

			// the next code is kinda unefficient
			// I am aware of it but this was what was easy for me
			// to do. To do it better I would have to change the fundamental structure of the array
			// which is possible to do but lets say people are lazy
			aktCena = 0;
			// One-time items are taken in src order, sorted by date, and aktCena holds the total
			// of those already placed, so each new step starts on top of them.
			foreach(SortedArrayObject so in src)
			{
				if(so.pohyb != TYP_POHYBU.TFP_JEDNORAZOVY) continue;
				// this hodnota is cena + hodnota on the beginning of the 
				// CENOVA polozka
				double hodnota = DlouhodobyHodnotaVBodu(ref src, so.zahajeni) + SplatkovyHodnotaVBodu(ref src, so.zahajeni);
				// Index from which existing points get this item's price added; 0 means no later
				// points exist.
				int mode = 0;
				// until we find the right place in the ary where the following bod should be set
				if(dst.Count == 0 || so.zahajeni >= ((Bod)dst[dst.Count - 1]).date)
				{
					// At or after the last point the pair is appended. Example: base value 300,
					// earlier one-time total 50 and price 100 give (d, 350) then (d, 450).
					dst.Add(new Bod(so.zahajeni, hodnota + aktCena));
					dst.Add(new Bod(so.zahajeni, hodnota + aktCena + so.cena));
				}
                else if (so.zahajeni <= ((Bod)dst[0]).date)
                {
                    // At or before the first point the pair starts at 0 and ignores hodnota and
                    // aktCena; mode 2 then raises every original point by the price.
                    dst.Insert(0, new Bod(so.zahajeni, 0));
                    dst.Insert(1, new Bod(so.zahajeni, so.cena));
                    mode = 2;
                }
				else
				{
					// Finds the i where dst[i].date ≤ the date < dst[i+1].date and inserts after
					// it. Example: points A 0, B 500, C 1000, base 200 and price 100 give (d,
					// 200), (d, 300); mode i+3 then makes B 600 and C 1100.
					for(int i = 0; i < dst.Count - 1; i++)
					{
						if(so.zahajeni >= ((Bod)dst[i]).date && so.zahajeni < ((Bod)dst[i+1]).date)
						{
							dst.Insert(i + 1, new Bod(so.zahajeni, hodnota + aktCena));
							dst.Insert(i + 2, new Bod(so.zahajeni, hodnota + aktCena + so.cena));
							mode = i + 3;
							break;
						}
					}
				}
				if(mode > 0)
				{
					// Later points get this price so they include the one-time item.
					for(int i = mode; i < dst.Count; i++)
					{
						Bod bod = new Bod((Bod)dst[i]);
						bod.cena += so.cena;
						dst[i] = new Bod(bod);
					}
				}
				aktCena += so.cena;
			}
		}

		/// <summary>
		/// Gets an arraay of dates where break even point will occur.
		/// </summary>
		/// <param name="arr"></param>
		/// <returns></returns>
		private ArrayList HledejBEPBody(ArrayList arr)
		{
			// Returns null below four points and starts at index 2, so the first two points never
			// count. sign follows the last non-zero value, and a crossing is reported only when q
			// has the opposite sign and p is non-zero, so a pass through an exact zero point is
			// not reported.
			ArrayList target = new ArrayList();
			if(arr.Count < 4) return null;
			int i = 2;
			Bod p = new Bod((Bod)arr[i]);
			double sign = System.Math.Sign(p.cena);
			for(i = 3; i < arr.Count; i++)
			{
				Bod q = new Bod((Bod)arr[i]);
				if(!double.IsNaN(q.cena) && System.Math.Sign(q.cena) == -sign && p.cena != 0)
				{
					DateTime zero;
					if(p.date == q.date) zero = p.date;
					else if(p.cena > q.cena)
					{
						// Linear interpolation: the zero lies at p.cena / (p.cena - q.cena) of the
						// tick span after p. Example: 50 at day 0 and -50 at day 10 give 5 days.
						// The intermediate DateTime only carries the tick offset.
						zero = new DateTime((long)(((q.date.Ticks - p.date.Ticks) / (p.cena - q.cena)) * p.cena));
						zero = p.date.AddTicks(zero.Ticks);
					}
					else
					{
						zero = new DateTime((long)(((q.date.Ticks - p.date.Ticks) / (q.cena - p.cena)) * -p.cena));
						zero = p.date.AddTicks(zero.Ticks);
						
					}
					target.Add(zero);
				}
				p = q;
				if(!double.IsNaN(p.cena) && p.cena != 0)
					sign = System.Math.Sign(p.cena);
			}
			return target;
		}

		/// <summary>
		/// Prints the graph. 
		/// </summary>
		private void NakresliGraf(DateTime valueOd, DateTime valueDo, DateTime stred, DateTime zahajeni, DateTime dokonceni, ArrayList BEP)
		{
			// A reversed range is swapped so the filters and axis limits below work.
			if(valueOd > valueDo)
			{
				DateTime t = valueOd;
				valueOd = valueDo;
				valueDo = t;
			}

			this.chart.BeginInit();
			chart.Invalidate();
			// The first three series restart with a point at (valueOd, 0); only points inside the
			// range are added, so any value held before valueOd is not carried to the left edge.
			for(int i = 0; i < 3; i++)
			{
				chart.Series[i].Points.Clear();
				chart.Series[i].Points.AddXY(valueOd, 0);
			}

			foreach(Bod b in vydajInfl)
				if(b.date <= valueDo && b.date >= valueOd)
					chart.Series[0].Points.AddXY(b.date, b.cena);

			foreach(Bod b in prijemInfl)
				if(b.date <= valueDo && b.date >= valueOd)
					chart.Series[1].Points.AddXY(b.date, b.cena);

			foreach(Bod b in sumInfl)
				if(b.date <= valueDo && b.date >= valueOd)
					chart.Series[2].Points.AddXY(b.date, b.cena);

			// Each line is extended to valueDo at its last value, so every series reaches the
			// right edge.
			for(int i = 0; i < 3; i++)
				chart.Series[i].Points.AddXY(valueDo, chart.Series[i].Points[chart.Series[i].Points.Count - 1].YValues[0]);

			((Axis)chart.ChartAreas[0].AxisX).Maximum = valueDo.ToOADate();
			((Axis)chart.ChartAreas[0].AxisX).Minimum = valueOd.ToOADate();

			// Markers are rebuilt at y 0: start and completion in light blue, the reference date
			// in yellow, and break-even dates in red. Break-even dates must lie strictly inside
			// the range, while the others may sit on its bounds.
			chart.Series[3].Points.Clear();

			if(zahajeni >= valueOd && zahajeni <= valueDo)
			{
				chart.Series[3].Points.AddXY(zahajeni, 0.0);
				chart.Series[3].Points[chart.Series[3].Points.Count - 1].Label = StringResource.GetString("strCommencement");
				chart.Series[3].Points[chart.Series[3].Points.Count - 1].Color = Color.LightSkyBlue;
			}
			if(dokonceni >= valueOd && dokonceni <= valueDo)
			{
				chart.Series[3].Points.AddXY(dokonceni, 0.0);
				chart.Series[3].Points[chart.Series[3].Points.Count - 1].Label = StringResource.GetString("strCompleted");
				chart.Series[3].Points[chart.Series[3].Points.Count - 1].Color = Color.LightSkyBlue;
			}
			if(stred >= valueOd && stred <= valueDo)
			{
				chart.Series[3].Points.AddXY(stred, 0.0);
				chart.Series[3].Points[chart.Series[3].Points.Count - 1].Label = StringResource.GetString("strReferenceN_Point");
				chart.Series[3].Points[chart.Series[3].Points.Count - 1].Color = Color.Yellow;
			}

			if(BEP != null)
			{
				foreach(DateTime date in BEP)
				{
					if(date > valueOd && date < valueDo)
					{
						chart.Series[3].Points.AddXY(date, 0.0);
						chart.Series[3].Points[chart.Series[3].Points.Count - 1].Label = "BEP = " + date.ToShortDateString();
						chart.Series[3].Points[chart.Series[3].Points.Count - 1].Color = Color.Red;
					}
				}
			}
			OptimalizujPoziceNapisu(chart.Series[3]);
			this.chart.EndInit();	
		}

		/// <summary>
		/// The proximity window is a fifth of the X and Y spans. When a point lies within it of the
		/// previous point in insertion order, its label goes below and the next point is skipped,
		/// so that point keeps its earlier label style. Any exception, such as on an empty series,
		/// is swallowed.
		/// </summary>
		private void OptimalizujPoziceNapisu(Series series)
		{
			try
			{
				// optimalizovat pozice String fields, nejaky algoritmus...ale uz nemam chut nadale myslet LOL
                double vymin = series.Points.FindMinValue().YValues[0];
                double vymax = series.Points.FindMaxValue().YValues[0];
                double xmin = series.Points.FindMinValue("X").XValue;
                double deltax = (series.Points.FindMaxValue("X").XValue - xmin) / 5;
                double deltaVy = (vymax - vymin) / 5;
				for(int i = 1; i < series.Points.Count; i++)
				{
					series.Points[i]["LabelStyle"] = "Top";
					if(series.Points[i-1].XValue >= (series.Points[i].XValue - deltax) && series.Points[i-1].XValue <= (series.Points[i].XValue + deltax) && 
                       series.Points[i-1].YValues[0] >= (series.Points[i].YValues[0] - deltaVy) && series.Points[i-1].YValues[0] <= (series.Points[i].YValues[0] + deltaVy))
					{
						series.Points[i]["LabelStyle"] = "Bottom";
						i++;
					}
				}
			}
            catch
            { }
		}

		#region Data bindings stuff
        /// <summary>
        /// Existing bindings are cleared first, so repeated calls to NastavDataBindings do not add
        /// a second binding to the same property.
        /// </summary>
        protected void BindControl(Control c, string propertyName, DataSet ds, string navigationPath)
        {
            c.DataBindings.Clear();
            c.DataBindings.Add(propertyName, ds, navigationPath);
        }

        /// <summary>
        /// myCM must be set before UlozZmeny, which calls EndCurrentEdit on it; the pickers follow
        /// the zahajeni, dokonceni and stred columns of the current i_inv_zamer row.
        /// </summary>
        public void NastavDataBindings()
        {
            if (BindingContext[data, "i_inv_zamer"] != null)
                myCM = (CurrencyManager)BindingContext[data, "i_inv_zamer"];
            #region Grafy

            BindControl(dateTimePickerOd, "Value", data, "i_inv_zamer.zahajeni");
            BindControl(dateTimePickerDo, "Value", data, "i_inv_zamer.dokonceni");
            BindControl(dateTimePickerStred, "Value", data, "i_inv_zamer.stred");
            #endregion
        }

		public void UlozZmeny(bool force)
		{
            DialogResult Answer = DialogResult.Cancel;
			
            if (data == null) return;

			// Validate and EndCurrentEdit push picker values into the row first, so the change
			// check below sees them.
			this.Validate();
            myCM.EndCurrentEdit();
			if(Tools.SdileneObjekty.HasDSChanges(data) == false)
				return;
			// tot este musime sedlat jestli ma sense cpat data na server ci ne
            DataSet dschanges = data.GetChanges();

			if (dschanges == null) return;
			string question = StringResource.GetString("strSaveChanges");
			string cabtion = StringResource.GetString("strSaveGraphSettings");
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			// With force the question is skipped and saving proceeds; otherwise only Yes saves.
			if(force == false) Answer = MessageBox.Show(this, question, cabtion, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

			if(force || Answer == DialogResult.Yes)
			{
               	// A missing kod means the record was never stored. It is created, and the new key
               	// is written into the changes, the bound dataset and the selected tree node.
               	if(dschanges.Tables["i_inv_zamer"].Rows[0]["kod"] == System.DBNull.Value)
               	{
					((TreeNode)modulIZControl.treeViewStrom.SelectedNode).Tag = data.Tables["i_inv_zamer"].Rows[0]["kod"] = dschanges.Tables["i_inv_zamer"].Rows[0]["kod"] = modulInvesticniZamer.UlozZalozenouVetu(dschanges);
					data.AcceptChanges();
               	}
				else
				{
					// An existing record is saved and then reloaded and rebound. prekresliGraf
					// becomes true so the next NastavArgumenty call recomputes everything.
					invZamer.UlozVlastnosti(dschanges);
					data = invZamer.VratGraf();
                    modulIZControl.grafDS = data.Copy();

					NastavDataBindings();

					prekresliGraf = true;
				}
				// The node text comes from columns 1 and 2 of the first r_zakazky row; any failure
				// leaves the text as it was.
				try
				{
					((TreeNode)modulIZControl.treeViewStrom.SelectedNode).Text = data.Tables["r_zakazky"].Rows[0][1].ToString().TrimEnd() + " - " + data.Tables["r_zakazky"].Rows[0][2].ToString().TrimEnd();
				}
				catch
				{
				}
			}
			else
			{
				// Declining reverts every pending edit, so the pickers return to their stored
				// dates.
				data.RejectChanges();
			}
			
		}
        #endregion

		/// <summary>
		/// When Od is after Do, Stred is moved to Do, which raises its own ValueChanged handler,
		/// and Od gets focus and an error.
		/// </summary>
		private bool ErrorTestOd()
		{
			if(dateTimePickerOd.Value <= dateTimePickerDo.Value == false)
			{
				dateTimePickerStred.Value = dateTimePickerDo.Value;
				dateTimePickerOd.Select();
				errorOd.SetError(dateTimePickerOd, StringResource.GetString("strDateFromHigherThanDateTo"));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirror of ErrorTestOd: Stred is moved to Od and the error is shown on Do.
		/// </summary>
		private bool ErrorTestDo()
		{
			if(dateTimePickerDo.Value >= dateTimePickerOd.Value == false)
			{
				dateTimePickerStred.Value = dateTimePickerOd.Value;
				dateTimePickerDo.Select();
				errorDo.SetError(dateTimePickerDo, StringResource.GetString("strDateToSmallerThanDateFrom"));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stred must lie within Od and Do inclusive.
		/// </summary>
		private bool ErrorTestStred()
		{
			if((dateTimePickerStred.Value >= dateTimePickerOd.Value && dateTimePickerStred.Value <= dateTimePickerDo.Value) == false)
			{
				dateTimePickerStred.Select();
				errorStred.SetError(dateTimePickerStred, StringResource.GetString("strRefPointDoesntAppearBetweenFromTo"));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clears all three errors and tests the picker that changed first, so its message wins;
		/// then Od, Do and Stred are tested in order, stopping at the first failure. Example: 2
		/// tests Do first.
		/// </summary>
		private void ObnovErrorProvidery(int whichOne)
		{
			errorOd.SetError(dateTimePickerOd, "");
			errorDo.SetError(dateTimePickerDo, "");
			errorStred.SetError(dateTimePickerStred, "");
			switch(whichOne)
			{
				case 1: if(ErrorTestOd()) return; break;
				case 2: if(ErrorTestDo()) return; break;
				case 3: if(ErrorTestStred()) return; break;
			}
			if(ErrorTestOd()) return;
			if(ErrorTestDo()) return;
			if(ErrorTestStred()) return;
		}
		#region Redesign events
		private void groupBox_Resize(object sender, System.EventArgs e)
		{
			// Leaves 8 px on each side and the top 60 px for the picker row; the fixup label
			// covers the chart's bottom 19 px.
			chart.Size = new Size(gbox.Size.Width - 16, gbox.Size.Height - 62);
			labelFixup.Size = new Size(chart.Size.Width, 19);
			labelFixup.Location = new Point(8, chart.Location.Y + chart.Size.Height - labelFixup.Size.Height);
		}

		private void graf_Resize(object sender, System.EventArgs e)
		{
			gbox.Size = new Size(Size.Width - 10, Size.Height - 10);
			int leftBorder = 30;
			int horSpacing = 10; // horizontal spacing
			// Splits the width left after the three labels, four 30 px borders and three 10 px
			// gaps; width 700 with labels 20, 40 and 102 gives (700 - 312) / 3 = 129.
			int fieldWidth = (int)((Size.Width - (labelDo.Size.Width + labelOd.Size.Width + labelStred.Size.Width + 4 * leftBorder + 3 * horSpacing)) / 3);
			
			labelOd.Location = new Point(leftBorder, labelOd.Location.Y);
			// Positions are built from left to right, each from the previous control's location
			// and width.
			dateTimePickerOd.Location = new Point(labelOd.Location.X + labelOd.Size.Width + horSpacing, dateTimePickerOd.Location.Y);
			
			labelDo.Location = new Point(dateTimePickerOd.Location.X + dateTimePickerOd.Size.Width + leftBorder, labelDo.Location.Y);
			dateTimePickerDo.Location = new Point(labelDo.Location.X + labelDo.Size.Width + horSpacing, dateTimePickerDo.Location.Y);

			labelStred.Location = new Point(dateTimePickerDo.Location.X + dateTimePickerDo.Size.Width + leftBorder, labelStred.Location.Y);
			dateTimePickerStred.Location = new Point(labelStred.Location.X + labelStred.Size.Width + horSpacing, dateTimePickerStred.Location.Y);

			dateTimePickerDo.Size = new Size(fieldWidth, dateTimePickerDo.Size.Height);
			dateTimePickerOd.Size = new Size(fieldWidth, dateTimePickerOd.Size.Height);
			dateTimePickerStred.Size = new Size(fieldWidth, dateTimePickerStred.Size.Height);
		}

		private void dateTimePickerOd_ValueChanged(object sender, System.EventArgs e)
		{
			if(bModulIZControlInitialized == false) return;
            // Pulling Stred up to Od raises the Stred handler as well, which validates and redraws
            // before this handler does.
            if (dateTimePickerStred.Value < dateTimePickerOd.Value)
                dateTimePickerStred.Value = dateTimePickerOd.Value;
			ObnovErrorProvidery(1);

			NakresliGraf(Convert.ToDateTime(dateTimePickerOd.Value), Convert.ToDateTime(dateTimePickerDo.Value), Convert.ToDateTime(dateTimePickerStred.Value), zahajeni, dokonceni, BEP);
		}

        private void dateTimePickerDo_ValueChanged(object sender, System.EventArgs e)
		{
			if(bModulIZControlInitialized == false) return;
			
            // Pulling Stred down to Do triggers the Stred handler first, as with Od.
            if (dateTimePickerStred.Value > dateTimePickerDo.Value)
                dateTimePickerStred.Value = dateTimePickerDo.Value;
			ObnovErrorProvidery(2);


			NakresliGraf(Convert.ToDateTime(dateTimePickerOd.Value), Convert.ToDateTime(dateTimePickerDo.Value), Convert.ToDateTime(dateTimePickerStred.Value), zahajeni, dokonceni, BEP);
		}

		private void dateTimePickerStred_ValueChanged(object sender, System.EventArgs e)
		{
			if(bModulIZControlInitialized == false) return;
			ObnovErrorProvidery(3);

			// Redraws from the cached inflated lists; the new reference date moves only the yellow
			// marker.
			NakresliGraf(Convert.ToDateTime(dateTimePickerOd.Value), Convert.ToDateTime(dateTimePickerDo.Value), Convert.ToDateTime(dateTimePickerStred.Value), zahajeni, dokonceni, BEP);
		}

		#endregion
	}
}

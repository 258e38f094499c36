/*
 * Provides a report-parameter panel where the user picks a month range, a programme code and an
 * optional investor, and exposes the chosen values through its properties. On load, the range is
 * set to the current month and the programme list is filled from the server module. Selecting a
 * programme raises SelectedIndexChanged, which stores its key and reloads the investor list for
 * that programme and range. Validating either month picker recomputes the range and refills both
 * lists through the same cascade.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.MesicRokKalendar;
using AspeServer.Interface;


namespace AspeClient.zalozkaParametry
{
	public class ucFASilnicVELNEVIO : UserControl, IParametrySestavy
	{
		private ImodulAspe modul;
		/// <summary>
		/// Maps each displayed znacka to its k_isprofond key, and is rebuilt on every refill. If a
		/// label repeats, the first row's key is kept because later duplicates are skipped.
		/// </summary>
		private Dictionary<string, int> isprofondy;
		private Dictionary<string, int> investori;
		private AspePanel aspePanel2;
		private ComboBox cbINVESTOR;
		private Container components;
		private IPrvek prvek;
		private Panel panel3;
		private Panel panel1;
		private Label cislo_sestavy;
		private AspePanel aspePanel1;
		private ComboBox cbISPROFOND;
		private AspePanel asPanel_zahlavi_fa;
		private Label label2;
		private Label label1;
		private MonthPicker2 dateTimePickerDO;
		private MonthPicker2 dateTimePickerOD;
		/// <summary>
		/// Shown for investor rows with a null k_investor. It has no entry in investori, so
		/// choosing it maps to a null K_INVESTOR.
		/// </summary>
		private string zadnyInvestor = "Není uveden";

		public DateTime DateFrom { get; private set; }
		public DateTime DateTo { get; private set; }
		public int K_ISPROFOND { get; private set; }
		public int? K_INVESTOR { get; private set; }

		public ucFASilnicVELNEVIO()
		{
			InitializeComponent();
			modul = SdileneObjekty.ModulASPESpravce.VratModulAspe();
		}
		public ucFASilnicVELNEVIO(IPrvek prvek, bool nactiDataDodavatelu) : this()
		{
			this.prvek = prvek;
		}

		/// <summary>
		/// Both combos are cleared because the investor list depends on the programme. The query
		/// uses years only, so 2023-11 to 2024-02 asks for 2023 through 2024. With no rows,
		/// K_ISPROFOND keeps its previous value.
		/// </summary>
		private void setIsprodonf()
		{
			cbISPROFOND.Items.Clear();
			cbINVESTOR.Items.Clear();
			isprofondy = new Dictionary<string, int>();

			DataSet ds = modul.VratSeznamIsprofondProTisk1_13(DateFrom.Year, DateTo.Year);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					int isprofond = (int)row["k_isprofond"];
					string isprofondZnacka = row["znacka"].ToString();
					if (!String.IsNullOrEmpty(isprofondZnacka))
					{
						if (!cbISPROFOND.Items.Contains(isprofondZnacka))
						{
							cbISPROFOND.Items.Add(isprofondZnacka);
							isprofondy.Add(isprofondZnacka, isprofond);
						}
					}
				}

				if (cbISPROFOND.Items.Count > 0)
				{
					// Setting the index raises SelectedIndexChanged, which stores K_ISPROFOND
					// and loads that programme's investors.
					cbISPROFOND.SelectedIndex = 0;
				}
			}
		}

		private void setInvestor()
		{
			cbINVESTOR.Items.Clear();
			investori = new Dictionary<string, int>();
			// The end is stretched to the month's last day, so a DateTo of 2024-02 becomes
			// 2024-02-29.
			DataSet ds = modul.VratSeznamInvestoruProTisk1_13(DateFrom, new DateTime(DateTo.Year, DateTo.Month, DateTime.DaysInMonth(DateTo.Year, DateTo.Month)), K_ISPROFOND);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					if (row["k_investor"] != DBNull.Value)
					{
						int investor = int.Parse(row["k_investor"].ToString());
						string investorNazev = row["investor"].ToString();
						if (!String.IsNullOrEmpty(investorNazev))
						{
							if (!cbINVESTOR.Items.Contains(investorNazev))
							{
								cbINVESTOR.Items.Add(investorNazev);
								investori.Add(investorNazev, investor);
							}
						}
					}
					else
					{
						// Any number of null-investor rows add the placeholder only once.
						if (!cbINVESTOR.Items.Contains(zadnyInvestor))
							cbINVESTOR.Items.Add(zadnyInvestor);
					}
				}

				if (cbINVESTOR.Items.Count > 0)
				{
					cbINVESTOR.SelectedIndex = 0;
				}
			}
		}

		private void UcFASilnicVELNEVIO_Load(object sender, EventArgs e)
		{
			cbISPROFOND.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
			cbINVESTOR.SelectedIndexChanged += CbINVESTOR_SelectedIndexChanged;

			// The default range is the whole current month. On 2024-05-14 it runs from 2024-05-01
			// to 2024-05-31, while the DO picker is given the first of the month.
			DateFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			DateTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));

			dateTimePickerOD.Datum = DateFrom;
			dateTimePickerDO.Datum = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

			K_ISPROFOND = 0;
			setIsprodonf();

			// The picker handlers are attached after the initial fill. From then on, each
			// validated month change refills both lists.
			dateTimePickerOD.Validated += dateTimePickerOD_ValueChanged;
			dateTimePickerDO.Validated += dateTimePickerDO_ValueChanged;
		}

		private void CbINVESTOR_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Calls raised by a combo box with a different name are ignored.
			if (sender is ComboBox && !(sender as ComboBox).Name.Equals(cbINVESTOR.Name))
				return;

			if (cbINVESTOR.SelectedItem != null && !cbINVESTOR.SelectedItem.Equals(zadnyInvestor))
			{
				K_INVESTOR = investori[cbINVESTOR.Items[cbINVESTOR.SelectedIndex].ToString()];
			}
			else
				K_INVESTOR = null;
		}

		private void dateTimePickerOD_ValueChanged(object sender, EventArgs e)
		{
			// DateFrom takes the picker value as it is, while DateTo is extended to the end of its
			// month.
			DateFrom = (DateTime)dateTimePickerOD.Vysledek;
			setIsprodonf();
		}

		private void dateTimePickerDO_ValueChanged(object sender, EventArgs e)
		{
			// For example, a picker month of 2024-02 gives a DateTo of 2024-02-29.
			DateTo = new DateTime(((DateTime)dateTimePickerDO.Vysledek).Year, ((DateTime)dateTimePickerDO.Vysledek).Month, DateTime.DaysInMonth(((DateTime)dateTimePickerDO.Vysledek).Year, ((DateTime)dateTimePickerDO.Vysledek).Month));
			setIsprodonf();
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (sender is ComboBox && !(sender as ComboBox).Name.Equals(cbISPROFOND.Name))
				return;

			if (cbISPROFOND.SelectedIndex != -1)
			{
				// K_ISPROFOND is set before setInvestor because that method passes it to the
				// investor query.
				K_ISPROFOND = isprofondy[cbISPROFOND.Items[cbISPROFOND.SelectedIndex].ToString()];
				setInvestor();
			}
		}
		#region IParametrySestavy Members

		public Control GetOptionalTab()
		{
			return null;
		}

		public IPrvek VratPrvek { get { return prvek; } }

		public DataTable DejParametry()
		{
			return NaplnTabulku();
		}

		/// <summary>
		/// Returns one row whose only column, TiskNulPolozky, is left unset, so the dates and
		/// selections are not part of this table.
		/// </summary>
		private DataTable NaplnTabulku()
		{
			DataTable dt = new DataTable("Parametry");
			dt.Columns.Add("TiskNulPolozky", typeof(string));

			DataRow nw = dt.NewRow();
			dt.Rows.Add(nw);

			return dt;
		}

		public bool PovolTisk()
		{
			return true;
		}

		/// <summary>
		/// Returns a fixed resource-style key rather than a message.
		/// </summary>
		public string TextChyby { get { return "strRozsahDatumu"; } }

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Resources supply the text and positions. The Load handler wired at the end of this
		/// method starts the whole data flow.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFASilnicVELNEVIO));
			this.panel3 = new Panel();
			this.panel1 = new Panel();
			this.aspePanel2 = new AspePanel();
			this.cbINVESTOR = new ComboBox();
			this.cislo_sestavy = new Label();
			this.aspePanel1 = new AspePanel();
			this.cbISPROFOND = new ComboBox();
			this.asPanel_zahlavi_fa = new AspePanel();
			this.label2 = new Label();
			this.label1 = new Label();
			this.dateTimePickerDO = new MonthPicker2();
			this.dateTimePickerOD = new MonthPicker2();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.aspePanel2.SuspendLayout();
			this.aspePanel1.SuspendLayout();
			this.asPanel_zahlavi_fa.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.BackColor = Color.Transparent;
			this.panel3.Controls.Add(this.panel1);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.Transparent;
			this.panel1.Controls.Add(this.aspePanel2);
			this.panel1.Controls.Add(this.cislo_sestavy);
			this.panel1.Controls.Add(this.aspePanel1);
			this.panel1.Controls.Add(this.asPanel_zahlavi_fa);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// aspePanel2
			// 
			this.aspePanel2.BackColor = Color.White;
			this.aspePanel2.Controls.Add(this.cbINVESTOR);
			resources.ApplyResources(this.aspePanel2, "aspePanel2");
			this.aspePanel2.HeaderHeight = 24;
			this.aspePanel2.HomeLocation = new Point(17, 187);
			this.aspePanel2.HotTrackStyle = HotTrackStyle.None;
			this.aspePanel2.Name = "aspePanel2";
			// 
			// cbINVESTOR
			// 
			this.cbINVESTOR.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbINVESTOR.FormattingEnabled = true;
			resources.ApplyResources(this.cbINVESTOR, "cbINVESTOR");
			this.cbINVESTOR.Name = "cbINVESTOR";
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
			this.cislo_sestavy.Name = "cislo_sestavy";
			// 
			// aspePanel1
			// 
			this.aspePanel1.BackColor = Color.White;
			this.aspePanel1.Controls.Add(this.cbISPROFOND);
			resources.ApplyResources(this.aspePanel1, "aspePanel1");
			this.aspePanel1.HeaderHeight = 24;
			this.aspePanel1.HomeLocation = new Point(17, 103);
			this.aspePanel1.HotTrackStyle = HotTrackStyle.None;
			this.aspePanel1.Name = "aspePanel1";
			// 
			// cbISPROFOND
			// 
			this.cbISPROFOND.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbISPROFOND.FormattingEnabled = true;
			resources.ApplyResources(this.cbISPROFOND, "cbISPROFOND");
			this.cbISPROFOND.Name = "cbISPROFOND";
			// 
			// asPanel_zahlavi_fa
			// 
			this.asPanel_zahlavi_fa.BackColor = Color.White;
			this.asPanel_zahlavi_fa.Controls.Add(this.label2);
			this.asPanel_zahlavi_fa.Controls.Add(this.label1);
			this.asPanel_zahlavi_fa.Controls.Add(this.dateTimePickerDO);
			this.asPanel_zahlavi_fa.Controls.Add(this.dateTimePickerOD);
			resources.ApplyResources(this.asPanel_zahlavi_fa, "asPanel_zahlavi_fa");
			this.asPanel_zahlavi_fa.HeaderHeight = 24;
			this.asPanel_zahlavi_fa.HomeLocation = new Point(17, 19);
			this.asPanel_zahlavi_fa.HotTrackStyle = HotTrackStyle.None;
			this.asPanel_zahlavi_fa.Name = "asPanel_zahlavi_fa";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// dateTimePickerDO
			// 
			this.dateTimePickerDO.BackColor = Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.dateTimePickerDO, "dateTimePickerDO");
			this.dateTimePickerDO.Name = "dateTimePickerDO";
			// 
			// dateTimePickerOD
			// 
			this.dateTimePickerOD.BackColor = Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.dateTimePickerOD, "dateTimePickerOD");
			this.dateTimePickerOD.Name = "dateTimePickerOD";
			// 
			// ucFASilnicVELNEVIO
			// 
			this.Controls.Add(this.panel3);
			this.Name = "ucFASilnicVELNEVIO";
			resources.ApplyResources(this, "$this");
			this.Load += new EventHandler(this.UcFASilnicVELNEVIO_Load);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.aspePanel2.ResumeLayout(false);
			this.aspePanel1.ResumeLayout(false);
			this.asPanel_zahlavi_fa.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

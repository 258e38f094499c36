/*
 * Windows Forms dialog that moves data between the ASPE database and a second SQL Server database
 * whose server, catalog and login come from g_param. It works in one of two modes chosen by
 * SeznamAkci, Karat or Helios. Init must run before any button is used: it fixes the mode and the
 * zakazka, reads the connection settings and, in Helios mode with a zakazka, fills the dodatky
 * list and the period combo. Each export or import handler opens its own SqlConnection and log
 * file, mostly through NastavSQL, and reads source rows through TabKarat or TabHelios. It then
 * writes them with SQL text or stored procedures and closes the connection and the log at the end.
 * Within button5_Click the sections share state: category and classification keys, and the
 * partner, bank and rate tables loaded by earlier sections, feed later ones.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.GALVOTO;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Globalization;
using AspeSdilene;
using Enums = AspeSdilene.Enums;

namespace AspeClient.modulAspe
{
	/// <summary>
	/// Builds on AspeBaseForm, whose errorProvider, helpProvider and toolTip members the designer
	/// code configures for every control.
	/// </summary>
	public class frmKarat : AspeBaseForm
	{
		public const string HELIOS_KOD = "id";

		/// <summary>
		/// Maps each checkedListBox1 item index to the kod of the r_dodatky row shown at that
		/// position. button6_Click looks up the indexes of checked items here, so the list and this
		/// table must always be filled together.
		/// </summary>
		private Hashtable htDodatky;
		/// <summary>
		/// Maps each comboBox2 index to a r_vyr_fak kod. The extra whole-term entry that Init
		/// appends maps to 0. button7_Click passes the selected value to HeliosVratFaktury.
		/// </summary>
		private Hashtable htObdobi;
		/// <summary>
		/// Current variant of _zakazka. Only Init sets it, in Helios mode when a zakazka is given,
		/// and button7_Click dereferences it without a check.
		/// </summary>
		private IVarianta var;

		/// <summary>
		/// Must be called once after construction and before the dialog is shown. It stores the
		/// mode and the zakazka, switches panels, loads the Helios-only lists and reads the
		/// connection settings that NastavSQL and button4_Click later use. A null zakazka is
		/// allowed: dependent controls are then left disabled.
		/// </summary>
		public void Init(IZakazka zakazka, SeznamAkci akce)
		{
			this._akce = akce;
			this._zakazka = zakazka;
			#region Helios X Aspe
			// Helios mode hides the Karat export panel (panel1) and uses panel2 with the dodatky
			// list and panel3 with the invoice period controls.
			if(this._akce == SeznamAkci.Helios)
			{
				this.Text = StringResource.GetString("strHelios");
				this.panel1.Enabled = false;
				this.panel2.Enabled = true;

				#region Dodatky
				// The dodatky and invoice controls need a variant to work on, so they are enabled
				// and filled only when a zakazka exists.
				if(_zakazka != null)
				{
					this.button6.Enabled = true;
					this.button7.Enabled = true;
					this.dateTimePicker3.Enabled = true;
					this.radioButton1.Enabled = true;
					this.radioButton2.Enabled = true;
					this.checkedListBox1.Enabled = true;
					this.comboBox2.Enabled = true;
					var = _zakazka.VratAktualniVariantu();
					int varKod = var.KodRStrom;
					// Keeps r_dodatky rows of typ_dodatku 2 whose kod is among the k_vety returned
					// by dbo.uf_nasledniky for the variant's KodRStrom and the fixed second
					// argument.
					string sql = string.Format("select * from r_dodatky where typ_dodatku = 2 and kod = any(select k_vety from dbo.uf_nasledniky({0}, {1}))", varKod, 17);
					DataSet ds = var.ProvedPrikazVracejiciData(sql);
					htDodatky = new Hashtable(ds.Tables[0].Rows.Count);
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						checkedListBox1.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
						// Items.Count - 1 right after the add is the index of the new item.
						// Because the list starts empty, key n in htDodatky always matches list
						// position n.
						htDodatky.Add(checkedListBox1.Items.Count - 1, dr["kod"]);
					}

					// Loads the variant's r_vyr_fak periods ordered by the od column, so the combo
					// shows them earliest first.
					sql = "select * from r_vyr_fak where k_varianta = " + var.KodVety + " order by od asc";
					ds = var.ProvedPrikazVracejiciData(sql);
					// A synthetic row with kod 0 is appended after the loaded periods. It spans
					// dat_uzaverky to termin_cerpani of the variant, so the combo always has at
					// least one entry.
					DataRow drv = ds.Tables[0].NewRow();
					drv["kod"] = 0;
					drv["od"] = var.VratVlastnost("dat_uzaverky");
					drv["do"] = var.VratVlastnost("termin_cerpani");
					// If dat_uzaverky is not a DateTime (for example DBNull), zahajeni is used
					// instead. If a usable end date is missing, the current time is used.
					if(!(drv["od"] is DateTime)) drv["od"] = var.VratVlastnost("zahajeni");
					if(!(drv["do"] is DateTime)) drv["do"] = DateTime.Now;
					ds.Tables[0].Rows.Add(drv);
					htObdobi = new Hashtable(ds.Tables[0].Rows.Count);
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// Both ends are cast to DateTime, so a row whose od or do is still not a
						// date throws here. ToString("d") uses the current culture's short date
						// pattern.
						comboBox2.Items.Add(((DateTime)dr["od"]).ToString("d").Trim() + " - " + ((DateTime)dr["do"]).ToString("d").Trim());
						htObdobi.Add(comboBox2.Items.Count - 1, dr["kod"]);
					}

					// Index 0 always exists because of the synthetic row. With loaded periods it
					// is the earliest one, since the synthetic row is added last.
					comboBox2.SelectedIndex = 0;
				}

				#endregion
			}
			// Defaults for the Karat date range run from today to one month ahead, for example the
			// 5th of one month to the 5th of the next.
			this.doubleCalendarPanel1.dateTimeOd.Value = DateTime.Today;
			this.doubleCalendarPanel1.dateTimeDo.Value = DateTime.Today.AddMonths(1);
			this.dateTimePicker3.Value = DateTime.Today;
			#endregion

			if(this._zakazka != null)
			{
				try
				{
					// Any failure while building the description is ignored, and label1 then keeps
					// its designer text.
					this.label1.Text = StringResource.GetString("strZakazka") + _zakazka.VratPopisDoStromu();
				}
				catch{}
			}
			else
			{
				// Without a zakazka, the Karat export button is disabled because button3_Click
				// reads _zakazka.KodVety. In both modes, panel1 with button4 is disabled.
				if(this._akce == SeznamAkci.Karat)this.button3.Enabled = false;
				this.panel1.Enabled = false;
			}

			// The same button3 acts as export in Karat mode and import in Helios mode. Only its
			// caption and the visible panels change here.
			if(this._akce == SeznamAkci.Karat)
			{
				this.button3.Text = StringResource.GetString("strZakazkaExport");
				this.panel2.Visible = false;
				this.panel1.Visible = true;
				this.panel3.Visible = false;
			}
			else
			{
				this.button3.Text = StringResource.GetString("strZakazkaImport");
				this.panel1.Visible = false;
				this.panel3.Visible = true;
			}

			// Reads the first g_param row, so an empty table throws. The four strings and the flag
			// are later put together into a connection string by NastavSQL and button4_Click.
			DataSet ds2 = SdileneObjekty.ModulASPESpravce.VratGParam();
			isServer = ds2.Tables[0].Rows[0]["is_server"].ToString();
			isDatabaze = ds2.Tables[0].Rows[0]["is_database"].ToString();
			isJmeno = ds2.Tables[0].Rows[0]["is_jmeno"].ToString();
			isHeslo = ds2.Tables[0].Rows[0]["is_heslo"].ToString();
			// A typ_is_prihlaseni of 0 selects Windows integrated security. Any other value
			// selects a SQL login with is_jmeno and is_heslo.
			isWindows = ((byte)ds2.Tables[0].Rows[0]["typ_is_prihlaseni"] == (byte)0)?(true):(false);
		}
		/// <summary>
		/// Resource texts loaded when the form is built. They serve as the znacka of the root
		/// category and of the system classification types that button5_Click looks up or creates.
		/// Changing a text makes the import create new nodes instead of finding the old ones.
		/// </summary>
		private string consporadi = StringResource.GetString("strKaratSequence");
		private string consUcty = StringResource.GetString("strKaratBill");
		private string consporadiKO = StringResource.GetString("strKaratSequencePerson");
		private string consporadiParBU = StringResource.GetString("strKaratSequenceBUpartner");
		private string consporadiKurz = StringResource.GetString("strKaratRate");
		private string consporadiBU = StringResource.GetString("strKaratSequenceBU");

		/// <summary>
		/// Shared ADO.NET objects for the second database. Each handler replaces them through
		/// NastavSQL or its own setup, and every command below runs on sqlConn.
		/// </summary>
		SqlTransaction myTrans;
		SqlDataAdapter sqlAdapter;
		SqlConnection sqlConn;
		SqlCommand sqlCommKarat;
		
		/// <summary>
		/// Connection settings copied from g_param by Init. They are empty until Init has run.
		/// </summary>
		string isJmeno;
		string isHeslo;
		string isServer;
		string isDatabaze;
		bool isWindows;

		/// <summary>
		/// Writer and path for the current run's log. NastavSQL recreates both, and the handlers
		/// close the writer when they finish.
		/// </summary>
		private StreamWriter strLogFile;
		private string filename;

		#region Karat
		private IZakazka _zakazka;
		private SeznamAkci _akce;
		/// <summary>
		/// Starts as the cs-CZ number format. NastavSQL and button4_Click change it in place to
		/// four decimals, a "." separator and no grouping, so 1234.5 formatted with "N" becomes
		/// "1234.5000". Before either runs, cs-CZ formatting applies.
		/// </summary>
		NumberFormatInfo nficislo = new System.Globalization.CultureInfo("cs-CZ", false).NumberFormat;
		#endregion

		#region Helios
		/// <summary>
		/// ASPE data access used by the import. button5_Click fetches it every time, and
		/// button3_Click fetches it only when it is still null. NactiParametryTabulky needs it.
		/// </summary>
		private AspeServer.Interface.ImodulDatoveZakladny modulDZ;
		/// <summary>
		/// Target c_partneri column name mapped to a Prirazovac. It is built in the partner section
		/// of button5_Click and read by VratNazevSloupce, VratInsertString and VratUpdateString.
		/// </summary>
		private Hashtable ht;
		/// <summary>
		/// Column name mapped to the syscolumns length of the table last loaded by
		/// NactiParametryTabulky. Every VratVelikostSloupce call refers to that table.
		/// </summary>
		private Hashtable htASPE;
		#endregion

		private System.Windows.Forms.Panel groupBox1;
		private System.Windows.Forms.Panel groupBox2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label5;
		private AspeClient.SdileneCtrls.Expander.AspePanel panel1;
		private System.Windows.Forms.Button button6;
		private AspeClient.SdileneCtrls.Expander.AspePanel panel2;
		private AspeClient.SdileneCtrls.Expander.AspePanel panel3;
		private System.Windows.Forms.Button button7;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private System.Windows.Forms.ComboBox comboBox2;
		private AspeClient.SdileneCtrls.TextBoxs.MonthPicker dateTimePicker3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeListCheckBox checkedListBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button8;
		private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
		private System.ComponentModel.Container components = null;

		// Structures 

		private struct Prirazovac
		{
			/// <summary>
			/// Source column names in Karat mode. When there are several, string values are joined
			/// with spaces and numeric values are added up.
			/// </summary>
			public string[]  _Karat;
			/// <summary>
			/// Source column names in Helios mode. An empty array leaves the target column out of
			/// the statements in that mode.
			/// </summary>
			public string[]  _Helios;
			/// <summary>
			/// Maximum length of the target column, used to truncate joined string values.
			/// </summary>
			public int _Velikost;
			public Prirazovac(string[] Karat, string[] Helios, int Velikost)
			{
				this._Karat = Karat;
				this._Helios = Helios;
				this._Velikost = Velikost;
			}
		}

		public frmKarat()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKarat));
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.Panel();
			this.panel3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.dateTimePicker3 = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.button7 = new System.Windows.Forms.Button();
			this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.panel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
			this.button4 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.button8 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.checkedListBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeListCheckBox();
			this.button6 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.button5 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel3);
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Controls.Add(this.panel2);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.progressBar1);
			this.groupBox2.Controls.Add(this.button5);
			this.groupBox2.Controls.Add(this.button3);
			this.groupBox2.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.dateTimePicker3);
			this.panel3.Controls.Add(this.comboBox2);
			this.panel3.Controls.Add(this.radioButton1);
			this.panel3.Controls.Add(this.button7);
			this.panel3.Controls.Add(this.radioButton2);
			this.panel3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.panel3.HeaderHeight = 24;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.HomeLocation = new System.Drawing.Point(17, 71);
			this.panel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
			this.panel3.Name = "panel3";
			this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
			// 
			// dateTimePicker3
			// 
			resources.ApplyResources(this.dateTimePicker3, "dateTimePicker3");
			this.dateTimePicker3.Name = "dateTimePicker3";
			this.helpProvider.SetShowHelp(this.dateTimePicker3, ((bool)(resources.GetObject("dateTimePicker3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.dateTimePicker3, resources.GetString("dateTimePicker3.ToolTipTitle"));
			this.dateTimePicker3.Value = new System.DateTime(2014, 9, 17, 14, 49, 36, 890);
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox2, "comboBox2");
			this.comboBox2.Name = "comboBox2";
			this.helpProvider.SetShowHelp(this.comboBox2, ((bool)(resources.GetObject("comboBox2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.comboBox2, resources.GetString("comboBox2.ToolTipTitle"));
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Name = "radioButton1";
			this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
			// 
			// button7
			// 
			resources.ApplyResources(this.button7, "button7");
			this.button7.Name = "button7";
			this.helpProvider.SetShowHelp(this.button7, ((bool)(resources.GetObject("button7.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button7, resources.GetString("button7.ToolTipTitle"));
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// radioButton2
			// 
			this.radioButton2.Checked = true;
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
			this.radioButton2.TabStop = true;
			this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.doubleCalendarPanel1);
			this.panel1.Controls.Add(this.button4);
			this.panel1.Controls.Add(this.label2);
			this.panel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.panel1.HeaderHeight = 24;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.HomeLocation = new System.Drawing.Point(16, 16);
			this.panel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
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
			// button4
			// 
			resources.ApplyResources(this.button4, "button4");
			this.button4.Name = "button4";
			this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.button8);
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.checkedListBox1);
			this.panel2.Controls.Add(this.button6);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.panel2.HeaderHeight = 24;
			this.panel2.HomeLocation = new System.Drawing.Point(17, 183);
			this.panel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// button8
			// 
			resources.ApplyResources(this.button8, "button8");
			this.button8.Name = "button8";
			this.helpProvider.SetShowHelp(this.button8, ((bool)(resources.GetObject("button8.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button8, resources.GetString("button8.ToolTipTitle"));
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// checkedListBox1
			// 
			resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
			this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.checkedListBox1.HeaderText = "Dodatky";
			this.checkedListBox1.Name = "checkedListBox1";
			this.helpProvider.SetShowHelp(this.checkedListBox1, ((bool)(resources.GetObject("checkedListBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.checkedListBox1, resources.GetString("checkedListBox1.ToolTipTitle"));
			this.checkedListBox1.videtPanel = true;
			// 
			// button6
			// 
			resources.ApplyResources(this.button6, "button6");
			this.button6.Name = "button6";
			this.helpProvider.SetShowHelp(this.button6, ((bool)(resources.GetObject("button6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.helpProvider.SetShowHelp(this.progressBar1, ((bool)(resources.GetObject("progressBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.progressBar1, resources.GetString("progressBar1.ToolTipTitle"));
			// 
			// button5
			// 
			resources.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// frmKarat
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.button2;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmKarat";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Sets DialogResult to OK, which closes a modally shown form.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// In Karat mode, sends the current zakazka to the second database through dba.aspe_zak and
		/// stores the returned code in evid_cis. In Helios mode, lets the user pick rows from
		/// tab_aspe_zakazka and creates an ASPE zakazka with a default variant for each one. Both
		/// modes end by closing the connection and the log opened by NastavSQL.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			#region Export dat do Karatu
			string sKod = "";
			string varKod = "";
			// Opens sqlConn and the log file that this handler closes at its end, and switches
			// nficislo to the "." format used by the sazba values below.
			this.NastavSQL();
			if(this._akce == SeznamAkci.Karat)
			{
				int kod = _zakazka.KodVety;
				varKod = kod.ToString();
				DataSet dsst = new DataSet("dsStavba");
				// Builds one row from r_zakazky with its base variant, partners and executing
				// unit. The contact persons are replaced by the znacka of the category they are
				// classified under in type 'pořadí KARAT kont.osoby'. Because variant and unit are
				// inner joins, a zakazka without them gives no row, and Rows[0] below throws.
				string sqlDStavba = 
					@"set ansi_warnings off; set dateformat dmy;select 
						s.kod, s.znacka, s.nazev, d.znacka as id_dodavatel, (select k.znacka 
						from c_kategorie k 
						inner join c_zatrideni zatr on zatr.k_veta2 = k.kod 
						inner join c_typy_zatrideni tz on tz.kod = zatr.k_typ_zatrideni 
						where tz.znacka = 'pořadí KARAT kont.osoby' 
							and zatr.k_veta1 = s.k_zast_dod) 
					as id_zast_dod, i.znacka as id_investor, (select k.znacka 
						from c_kategorie k 
						inner join c_zatrideni zatr on zatr.k_veta2 = k.kod 
						inner join c_typy_zatrideni tz on tz.kod = zatr.k_typ_zatrideni 
						where tz.znacka = 'pořadí KARAT kont.osoby' 
							and zatr.k_veta1 = s.k_zast_inv) 
					as id_zast_inv, u.znacka as stredisko_real, v.zahajeni, v.dokonceni, s.typ_stav, s.sazba1, s.sazba2, s.sazba3 from r_zakazky s inner join r_zakazky_var v on s.k_var_zakl = v.kod left join c_partneri d on s.k_dodavatel = d.kod left join c_partneri i on s.k_investor = i.kod inner join c_utvary u on s.k_provadi = u.kod " + 
					" where s.kod = " + varKod;

				DataRow dr = _zakazka.ProvedPrikazVracejiciData(sqlDStavba).Tables[0].Rows[0];

				#region Doplneni predefinovanych hodnot
				// Columns that must hold numbers for the stored procedure. When null, these get
				// "0", and every other null column gets an empty string.
				ArrayList al = new ArrayList();
				al.Add("sazba1");
				al.Add("sazba2");
				al.Add("sazba3");
				al.Add("id_zast_dod");
				al.Add("id_zast_inv");
				al.Add("typ_stav");
				dr.BeginEdit();
				foreach(DataColumn dc in dr.Table.Columns)
				{
					// For example, a null sazba2 becomes "0" so that Convert.ToDecimal below
					// succeeds, while a null zahajeni becomes "" and is sent as an empty string.
					if(dr.IsNull(dc.ColumnName))
					{
						if(al.Contains(dc.ColumnName)) dr[dc.ColumnName] = "0";
						else dr[dc.ColumnName] = "";
					}

				}
				dr.EndEdit();
				#endregion

				#region Nastaveni Karat dotazu
				// The procedure receives every value as a named parameter, and its scalar result
				// is the code assigned in the second database.
				sqlCommKarat.CommandText = @"set ansi_warnings off; set dateformat dmy;exec dba.aspe_zak
						@zak_kod = @zak_kod, @znacka = @znacka, @nazev = @nazev, @id_dodavatel = @id_dodavatel, @id_zast_dod = @id_zast_dod, @id_investor = @id_investor, @id_zast_inv = @id_zast_inv, @stredisko_real = @stredisko_real, @zahajeni = @zahajeni, @dokonceni = @dokonceni, @typ_stav = @typ_stav, @sazba_dph1 = @sazba_dph1, @sazba_dph2 = @sazba_dph2, @sazba_dph3 = @sazba_dph3 ";
				sqlCommKarat.Parameters.Clear();
				sqlCommKarat.Parameters.AddWithValue("@zak_kod", _zakazka.KodVety.ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@znacka", dr["znacka"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@nazev", dr["nazev"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@id_dodavatel", dr["id_dodavatel"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@id_zast_dod", dr["id_zast_dod"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@id_investor", dr["id_investor"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@id_zast_inv", dr["id_zast_inv"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@stredisko_real", dr["stredisko_real"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@zahajeni", dr["zahajeni"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@dokonceni", dr["dokonceni"].ToString().Trim());
				sqlCommKarat.Parameters.AddWithValue("@typ_stav", dr["typ_stav"].ToString().Trim());
				// With the format set by NastavSQL, a rate of 21 is sent as the string "21.0000".
				sqlCommKarat.Parameters.AddWithValue("@sazba_dph1", Convert.ToDecimal(dr["sazba1"]).ToString("N", nficislo).Trim());
				sqlCommKarat.Parameters.AddWithValue("@sazba_dph2", Convert.ToDecimal(dr["sazba2"]).ToString("N", nficislo).Trim());
				sqlCommKarat.Parameters.AddWithValue("@sazba_dph3", Convert.ToDecimal(dr["sazba3"]).ToString("N", nficislo).Trim());
				#endregion

				// The procedure call runs inside this transaction, which is committed only after
				// the result message.
				myTrans = sqlConn.BeginTransaction();
				sqlCommKarat.Transaction = myTrans;
				try
				{
					try
					{
						// Failures of the procedure are shown and swallowed, leaving sKod empty so
						// that evid_cis is not touched. A null result makes sKod null, the Trim
						// below then throws, and the outer catch rolls back and rethrows.
						sKod = (string)(sqlCommKarat.ExecuteScalar());
					}
					catch(Exception exep)
					{
						exep.ZobrazVyjimku(StringResource.GetString("strNastalaChyba"));
					}
					if(sKod.Trim() != "")
					{
						// The returned code, with quotes doubled, is written to
						// r_zakazky.evid_cis. This goes through _zakazka and not through sqlConn,
						// so it is not part of myTrans.
						_zakazka.ProvedPrikazVracejiciData(@" update r_zakazky set evid_cis = '" + sKod.Trim().Replace("'", "''") + "' where kod = " + varKod);
					}
				}
				catch(SqlException exs)
				{
					exs.ZobrazVyjimku(StringResource.GetString("strNastalaChyba"));
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
					myTrans.Rollback();
					throw;
				}

				// The success message appears before the commit, and any commit failure is
				// ignored.
				MessageBox.Show(StringResource.GetString("strExportProveden") + "\n" + sKod);
				try
				{
					myTrans.Commit();
				}
				catch{}
			}
			#endregion
			#region Vezmi a Zpracuj Data Heliosu do Zakazek
			else if(this._akce == SeznamAkci.Helios)
			{
				// Fetched once and kept in the field for later clicks.
				if(modulDZ == null) modulDZ = SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
				// In Helios mode this reads tab_aspe_zakazka from the second database. The
				// selection dialog marks the rows to import with vyber = 1.
				DataTable dt1 = this.VratTabulku("zakazky");
				frmKarat_Zakazka frm = new frmKarat_Zakazka();
				frm.MyInit(modulDZ, dt1);
				if(frm.ShowDialog() == DialogResult.OK)
				{
					#region Zpracuj Data
					this.progressBar1.Value = 0;
					this.progressBar1.Visible = true;
					Cursor crr = this.Cursor;
					this.Cursor = Cursors.WaitCursor;
					Application.DoEvents();

					DataRow[] drc = frm._dsOut.Tables[0].Select("vyber = 1");

					int ip1 = 0;
					// Progress step per row in whole percent. With 3 rows the step is 33, giving
					// 33, 66 and 99, and 100 is set after the loop. With no rows the step is 0.
					int ip2 = (drc.Length == 0)?(0):(100/drc.Length);

					foreach(DataRow drr in drc)
					{
						ip1++;
						progressBar1.Value = ip1 * ip2;
						// Starts from the default r_zakazky row and overwrites the fields taken
						// from the source row.
						DataSet dsNovaZak = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_zakazky");
						dsNovaZak.Tables[0].TableName = "r_zakazky";
						DataRow drk = dsNovaZak.Tables[0].Rows[0];
						drk["znacka"] = drr["znacka"].ToString();
						drk["nazev"] = drr["nazev"].ToString();
						drk["evid_cis"] = drr["znacka"].ToString();
						drk["predani"] = System.DBNull.Value;
						drk["konec_zaruky"] = System.DBNull.Value;
						drk["doba_zaruky"] = 0;
						// The representative is copied only when it is present and positive.
						// Otherwise the default value stays.
						if(drr["k_zastupce"] != System.DBNull.Value && (int)drr["k_zastupce"] > 0) drk["k_zast_dod"] = drr["k_zastupce"];
						object o1 = GlobalObj.modulAspeI.VratHodnotu("sazba1", "g_param");
						// Each rate comes from g_param when set there. Otherwise fixed fallbacks
						// apply: 0, 5 and 22 for sazba1, sazba2 and sazba3.
						if(o1 != System.DBNull.Value) drk["sazba1"] = (decimal)o1; else drk["sazba1"] = 0m;
						o1 = GlobalObj.modulAspeI.VratHodnotu("sazba2", "g_param");
						if(o1 != System.DBNull.Value) drk["sazba2"] = (decimal)o1; else drk["sazba2"] = 5m;
						o1 = GlobalObj.modulAspeI.VratHodnotu("sazba3", "g_param");
						if(o1 != System.DBNull.Value) drk["sazba3"] = (decimal)o1; else drk["sazba3"] = 22m;
						// Cast to int, so a DBNull k_investor throws here.
						if((int)drr["k_investor"] > 0) drk["k_investor"] = drr["k_investor"];
						drk["pocet_des_mnoz_pr"] = GlobalObj.modulAspeI.VratHodnotu("pocet_des_mnoz_pr", "g_param");
						drk["pocet_des_mnoz_pr_cerp"] = GlobalObj.modulAspeI.VratHodnotu("pocet_des_mnoz_pr_cerp", "g_param");
						drk["k_provadi"] =  drr["k_provadi"];
						string ss = drr["za_objedn"].ToString().Trim();
						// za_objedn is capped at 60 characters, so a 75-character text keeps its
						// first 60.
						if(ss.Length > 60) ss = ss.Substring(0, 60);
						drk["za_objedn"] = ss;
						drk["za_obje_f"] = drr["za_obje_f"].ToString().Trim();
						drk["smlouva"] = drr["smlouva"].ToString().Trim();

						DataSet dsNovaVer = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_zakazky_var");
						dsNovaVer.Tables[0].TableName = "r_zakazky_var";
						drk = dsNovaVer.Tables[0].Rows[0];

						drk["znacka"] = StringResource.GetString("strBI");
						drk["nazev"] = StringResource.GetString("strBasicImplementation");
						drk["zahajeni"] = drr["zahajeni"];
						drk["dokonceni"] = drr["dokonceni"];
						// The closing date is the day before zahajeni, for example a start on the
						// 10th gives the 9th. A DBNull zahajeni makes the cast throw.
						drk["dat_uzaverky"] = ((DateTime)drk["zahajeni"]).AddDays(-1);
						drk["typ_hgm"] = Typ_Hgm.Zadny;
						drk["typ_varianty"] = Enums.Typ_Varianty.VyrobniVarianta;
						drk["typ_ceny"] = (byte)0;
						// Price type 0 is used when asking for the implicit calculation and SR
						// formulas.
						drk["k_kv"] = GlobalObj.modulAspeI.VratKodImplicitnihoKalkVzorce(Convert.ToInt32(drk["typ_ceny"]));
						drk["k_sr"] = GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSR(Convert.ToInt32(drk["typ_ceny"]));
						drk["k_sr_inv"] = GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSRINV();
						drk["koef_uspechu"] = 1f;
						drk["kurz"] = 1f;
						drk["k_mena"] = GlobalObj.modulAspeI.VratHodnotu("k_mena", "g_param");
						drk["kop_vv_dod"] = GlobalObj.modulAspeI.VratHodnotu("kop_vv_dod", "g_param");
						drk["VKLAD_PR_DZ"] = GlobalObj.modulAspeI.VratHodnotu("VKLAD_PR_DZ", "g_param");
						drk["PRIRAZ_PR_SD"] = GlobalObj.modulAspeI.VratHodnotu("PRIRAZ_PR_SD", "g_param");
						drk["k_dz_def"] = GlobalObj.modulAspeI.VratHodnotu("k_dz_def", "g_param");
						drk["typ_ceny_pr_def"] = GlobalObj.modulAspeI.VratHodnotu("typ_ceny_pr_def", "g_param");
						drk["typ_sazby_def"] = GlobalObj.modulAspeI.VratHodnotu("typ_sazby", "g_param");
						drk["typ_pcis"] = GlobalObj.modulAspeI.VratHodnotu("typ_pcis", "g_param");
						drk["typ_setrpc"] = GlobalObj.modulAspeI.VratHodnotu("typ_setrpc", "g_param");
						drk["typ_udrpc"] = GlobalObj.modulAspeI.VratHodnotu("typ_udrpc", "g_param");
						drk["cerp_zapocitatelne"] = GlobalObj.modulAspeI.VratHodnotu("cerp_zapocitatelne", "g_param");

						// The zakazka is created under the unit named by k_provadi, from the two
						// prepared datasets.
						AspeServer.Interface.IUtvar utvar = GlobalObj.modulAspeI.OtevriUtvar((int)drr["k_provadi"]);
						utvar.NovaZakazka(dsNovaZak, dsNovaVer);
					}
					this.progressBar1.Value = 100;
					this.progressBar1.Visible = false;
					this.Cursor = crr;
					#endregion
					// ip1 equals the number of selected rows processed.
					MessageBox.Show(StringResource.GetString("strExportProveden") + " \n" + StringResource.GetString("strNumOfExported") + ip1);
				}
			}
			#endregion
			// The connection and the log opened by NastavSQL are closed here for both modes,
			// whether or not the Helios dialog was confirmed.
			try
			{
				sqlConn.Close();
			}
			catch{}
			this.strLogFile.Close();
		}

		/// <summary>
		/// Exports the ZP data of the current zakazka for the date range in doubleCalendarPanel1.
		/// Objects go to dba.aspe_obj and items to dba.aspe_prt, all inside one transaction. It
		/// builds its own connection and writes its log to karat_log.log in the application folder
		/// instead of calling NastavSQL.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			String sKod = "";
			String varKod = "";
			//Export ZP
			int kod = _zakazka.KodVety;
			sKod = kod.ToString();
			// Same number format as NastavSQL sets: four decimals, "." separator, no grouping.
			nficislo.NumberDecimalDigits = 4;
			nficislo.NumberDecimalSeparator = ".";
			nficislo.NumberGroupSeparator = "";
			sqlAdapter = new SqlDataAdapter();
			string sqlConnString;
			if(isWindows == true)
			{
				sqlConnString = "Integrated Security=SSPI;";
			}
			else
			{
				sqlConnString = "user id=" + isJmeno + ";Password=" + isHeslo + ";";
			}
			// Same connection string as NastavSQL builds, from the g_param values read by Init.
			sqlConn = new SqlConnection(sqlConnString + "data source=" + isServer + ";persist security info=False;initial catalog=" + isDatabaze);
			sqlCommKarat = new SqlCommand();
			sqlCommKarat.Connection = sqlConn;
			sqlConn.Open();
			// File.Create overwrites any earlier karat_log.log. The writer is closed only on the
			// path that reaches the end of this method.
			strLogFile = new StreamWriter(File.Create(Application.StartupPath + "\\karat_log.log"));
			// Both the ASPE session and sqlConn switch to day-month-year, so the dd-MM-yyyy
			// strings built below are read in that order.
			_zakazka.ProvedPrikazVracejiciData(@"set dateformat dmy");
			sqlCommKarat.CommandText = @"set dateformat dmy";
			sqlCommKarat.ExecuteNonQuery();
			DataSet dsexp = new DataSet("dsExpZP");

			try
			{
				// The procedure works on the base variant, so its kod is read from r_zakazky
				// first.
				varKod = _zakazka.ProvedPrikazVracejiciData(@"select k_var_zakl from r_zakazky where kod = " + sKod).Tables[0].Rows[0][0].ToString().Trim();
				// Calls usp_Zp_za_obd with the variant and the range, for example from 01-03-… to
				// 31-03-… in dd-MM-yyyy. The result carries items in table 0 and objects in table
				// 1.
				string sqlSF = "set ansi_warnings off; set dateformat dmy;exec usp_Zp_za_obd " + varKod + @", '" + 
					((DateTime)(doubleCalendarPanel1.dateTimeOd.Value)).ToString("dd-MM-yyyy") + @"','" + 
					((DateTime)(doubleCalendarPanel1.dateTimeDo.Value)).ToString("dd-MM-yyyy") + @"'";

				dsexp = _zakazka.ProvedPrikazVracejiciData(sqlSF);
			}
			catch(SqlException ex)
			{
				// A database error is shown and rethrown, so nothing is sent to the second
				// database.
				ex.ZobrazVyjimku(StringResource.GetString("strError"));
				throw;
			}
			catch(Exception ex)
			{
				ex.ZobrazVyjimku(StringResource.GetString("strError"));
				myTrans.Rollback();
				throw;
			}
			#region Vyhledejme Obdobi
			// dtm holds the items and dtp the objects. Objects are sent first, then items, all
			// within one transaction.
			DataTable dtm = dsexp.Tables[0];
			DataTable dtp = dsexp.Tables[1];
			myTrans = sqlConn.BeginTransaction();
			sqlCommKarat.Transaction = myTrans;

			sqlCommKarat.CommandText = "dba.aspe_obj";
			sqlCommKarat.CommandType = CommandType.StoredProcedure;
			sqlCommKarat.Parameters.Clear();
			// Parameters are declared once with types and sizes. Only their values change for each
			// row.
			sqlCommKarat.Parameters.Add("@zak_kod", SqlDbType.VarChar, 32);
			sqlCommKarat.Parameters.Add("@obj_kod", SqlDbType.VarChar, 32);
			sqlCommKarat.Parameters.Add("@znacka", SqlDbType.VarChar, 15);
			sqlCommKarat.Parameters.Add("@popis", SqlDbType.VarChar, 60);
			sqlCommKarat.Parameters.Add("@mj", SqlDbType.VarChar, 15);
			sqlCommKarat.Parameters.Add("@mnozstvi", SqlDbType.Decimal, 20);
			sqlCommKarat.Parameters.Add("@cena", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad1", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad2", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad3", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dodavatel", SqlDbType.VarChar);
			sqlCommKarat.Parameters.Add("@investor", SqlDbType.VarChar);
			sqlCommKarat.Parameters.Add("@zahajeni", SqlDbType.DateTime);
			sqlCommKarat.Parameters.Add("@dokonceni", SqlDbType.DateTime);
			// Each object row is sent separately. A failing row is shown and the loop goes on with
			// the next one.
			foreach(DataRow dr in dtp.Rows)
			{
				sqlCommKarat.Parameters["@zak_kod"].Value = sKod;
				sqlCommKarat.Parameters["@obj_kod"].Value = dr["KOD"];
				sqlCommKarat.Parameters["@znacka"].Value = dr["ZNACKA"];
				sqlCommKarat.Parameters["@popis"].Value = dr["NAZEV"];
				sqlCommKarat.Parameters["@mj"].Value = dr["MJ"];
				sqlCommKarat.Parameters["@mnozstvi"].Value = dr["MNOZSTVI"]; 
				sqlCommKarat.Parameters["@cena"].Value = dr["CENA"]; 
				sqlCommKarat.Parameters["@zaklad1"].Value = dr["ZAKLAD1"]; 
				sqlCommKarat.Parameters["@zaklad2"].Value = dr["ZAKLAD2"]; 
				sqlCommKarat.Parameters["@zaklad3"].Value = dr["ZAKLAD3"]; 
				sqlCommKarat.Parameters["@dodavatel"].Value = dr["DODAVATEL"]; 
				sqlCommKarat.Parameters["@investor"].Value = dr["INVESTOR"]; 
				sqlCommKarat.Parameters["@zahajeni"].Value = dr["ZAHAJENI"]; 
				sqlCommKarat.Parameters["@dokonceni"].Value = dr["DOKONCENI"]; 
				try
				{
					// Per-row errors are only shown, so the commit at the end still runs for the
					// rows that succeeded.
					sqlCommKarat.ExecuteNonQuery();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
				}
			}
			#endregion

			#region Vyhledejme Polozky
			sqlCommKarat.CommandText = "dba.aspe_prt";
			sqlCommKarat.CommandType = CommandType.StoredProcedure;
			sqlCommKarat.Parameters.Clear();
			sqlCommKarat.Parameters.Add("@zak_kod", SqlDbType.VarChar, 32);
			sqlCommKarat.Parameters.Add("@obj_kod", SqlDbType.VarChar, 32);
			sqlCommKarat.Parameters.Add("@cis_zp", SqlDbType.VarChar, 15);
			sqlCommKarat.Parameters.Add("@obdobi", SqlDbType.VarChar, 6);
			sqlCommKarat.Parameters.Add("@valorizace_proc", SqlDbType.Decimal, 20);
			sqlCommKarat.Parameters.Add("@pozastavka_proc", SqlDbType.Decimal, 20);
			sqlCommKarat.Parameters.Add("@pozastavka", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@cena_celkem", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@sazba_dph1", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@sazba_dph2", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@sazba_dph3", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad1", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dph1", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad2", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dph2", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad3", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dph3", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad1_valor", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dph1_valor", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad2_valor", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dph2_valor", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@zaklad3_valor", SqlDbType.Money);
			sqlCommKarat.Parameters.Add("@dph3_valor", SqlDbType.Money);
			foreach(DataRow dr in dtm.Rows)
			{
				sqlCommKarat.Parameters["@zak_kod"].Value = sKod;
				sqlCommKarat.Parameters["@obj_kod"].Value = dr["K_ETAPA"];
				sqlCommKarat.Parameters["@cis_zp"].Value = dr["ZNACKA"];
				sqlCommKarat.Parameters["@obdobi"].Value = dr["OBDOBI"];
			
				// Any value that is not a decimal, such as DBNull, is sent as 0.
				sqlCommKarat.Parameters["@valorizace_proc"].Value = (dr["VALORIZACE_P"] is decimal)?(dr["VALORIZACE_P"]):((object)0);
				sqlCommKarat.Parameters["@pozastavka_proc"].Value = (dr["POZASTAVKA_P"] is decimal)?(dr["POZASTAVKA_P"]):((object)0);
				sqlCommKarat.Parameters["@pozastavka"].Value = (dr["POZASTAVKA"] is decimal)?(dr["POZASTAVKA"]):((object)0);
				sqlCommKarat.Parameters["@cena_celkem"].Value = (dr["CENA_CELKEM"] is decimal)?(dr["CENA_CELKEM"]):((object)0);
				sqlCommKarat.Parameters["@sazba_dph1"].Value = (dr["SAZBA1"] is decimal)?(dr["SAZBA1"]):((object)0);
				sqlCommKarat.Parameters["@sazba_dph2"].Value = (dr["SAZBA2"] is decimal)?(dr["SAZBA2"]):((object)0);
				sqlCommKarat.Parameters["@sazba_dph3"].Value = (dr["SAZBA3"] is decimal)?(dr["SAZBA3"]):((object)0);
				sqlCommKarat.Parameters["@zaklad1"].Value = (dr["ZAKLAD1"] is decimal)?(dr["ZAKLAD1"]):((object)0);
				sqlCommKarat.Parameters["@dph1"].Value = (dr["DPH1"] is decimal)?(dr["DPH1"]):((object)0);
				sqlCommKarat.Parameters["@zaklad2"].Value = (dr["ZAKLAD2"] is decimal)?(dr["ZAKLAD2"]):((object)0);
				sqlCommKarat.Parameters["@dph2"].Value = (dr["DPH2"] is decimal)?(dr["DPH2"]):((object)0);
				sqlCommKarat.Parameters["@zaklad3"].Value = (dr["ZAKLAD3"] is decimal)?(dr["ZAKLAD3"]):((object)0);
				sqlCommKarat.Parameters["@dph3"].Value = (dr["DPH3"] is decimal)?(dr["DPH3"]):((object)0);
				sqlCommKarat.Parameters["@zaklad1_valor"].Value = (dr["ZAKLAD1_VALOR"] is decimal)?(dr["ZAKLAD1_VALOR"]):((object)0);
				sqlCommKarat.Parameters["@dph1_valor"].Value = (dr["DPH1_VALOR"] is decimal)?(dr["DPH1_VALOR"]):((object)0);
				sqlCommKarat.Parameters["@zaklad2_valor"].Value = (dr["ZAKLAD2_VALOR"] is decimal)?(dr["ZAKLAD2_VALOR"]):((object)0);
				sqlCommKarat.Parameters["@dph2_valor"].Value = (dr["DPH2_VALOR"] is decimal)?(dr["DPH2_VALOR"]):((object)0);
				sqlCommKarat.Parameters["@zaklad3_valor"].Value = (dr["ZAKLAD3_VALOR"] is decimal)?(dr["ZAKLAD3_VALOR"]):((object)0);
				sqlCommKarat.Parameters["@dph3_valor"].Value = (dr["DPH3_VALOR"] is decimal)?(dr["DPH3_VALOR"]):((object)0);
				try
				{
					sqlCommKarat.ExecuteNonQuery();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
				}
			}
			#endregion
			// Commits both loops together, then closes the connection and the log.
			myTrans.Commit();
			sqlConn.Close();
			strLogFile.Close();
			MessageBox.Show(StringResource.GetString("strExportProveden"));
		}

		/// <summary>
		/// Returns true for every input, so each test that combines it with another condition
		/// depends only on that other condition.
		/// </summary>
		private bool MamPrevadet(string ciselnik)
		{
			return true;
		}

		/// <summary>
		/// Imports code lists into the ASPE database, either from the Karat source through
		/// dba.aspe_csl or from the tab_aspe_* tables of the Helios source. frmKaratCisOt chooses
		/// the sections. Each section looks up every record by its znacka and then updates it or
		/// inserts it, and in Karat mode also files it under a category. Errors end the run, and
		/// the log is shown in frmLog in every case.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			frmKaratCisOt frm = new frmKaratCisOt();
			// Cancelling the selection returns before any connection or log file is opened.
			if(frm.ShowDialog() != DialogResult.OK) return;

			Cursor crr = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			// modulDZ is needed by NactiParametryTabulky and by every SpustPrikaz call below.
			modulDZ = SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
			// Keys found or created by one section and reused by later ones. kodKategorie from the
			// Kategorie section is the parent of every poradi category and of the Karat
			// classification types, and stays 0 when that section is not checked.
			int kod=0, kodMena=0, kodSkupiny=0, kodBanky=0, kodPartnera=0, kodZtr=0, kodKat=0, ktz=0, kodKategorie=0;
			int kodZ=0, kodZChange=0;
			int uroven=0, errorserch=0, errorsfound=0;
			int ke=0;
			DataTable dt;
			// dtp and dtb are filled by the partner and bank sections and dtm by the currency
			// section. The partner-account and rate sections run only when these are non-null, so
			// their sources must be checked in the same run.
			DataTable dtp = null;
			DataTable dtb = null;
			DataTable dtm = null;
			string otec;
			string sqlQuery = "";

			this.NastavSQL();
			this.progressBar1.Visible = true;
			// Step counter for IncProgressBar. It is passed before being incremented, so the first
			// section shows 0 percent.
			int iprr = 0;

			try
			{
				#region XXXXXXXXXXXXXXXXX Kategorie XXXXXXXXXXXXXXXXXXXXXX
				if(frm.chbKategorie.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosKategorii"));
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strKategorie");
					Application.DoEvents();
			
					sqlQuery = "";

					#region Priprav konfiguraci
					string consqlTab = "c_kategorie";
					// Loads column lengths of c_kategorie into htASPE, which VratVelikostSloupce
					// reads in the Helios branch.
					this.NactiParametryTabulky(consqlTab);
					#endregion

					#region Kategorie
					if(this._akce == SeznamAkci.Karat && MamPrevadet(label5.Text))
					{
						this.strLogFile.Write(consporadi);
						// Looks for a root category (k_predch null) with znacka consporadi. The
						// script returns 0 when none exists, so 0 means it is missing.
						sqlQuery = @"set ansi_warnings off; declare @kod int 
select top 1 @kod = kod from c_kategorie where znacka = '" + consporadi + "' and k_predch is null if @kod is null select 0 else select @kod";

						kodKategorie = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						if (kodKategorie==0)
						{
							this.strLogFile.WriteLine(" - " + StringResource.GetString("strVytvariSe"));
							// SCOPE_IDENTITY returns the key of the row just inserted, cast to int
							// to match the unboxing cast.
							sqlQuery = @"set ansi_warnings off; insert into c_kategorie 
(znacka, nazev) 
values ('" + consporadi + "', '" + consporadi + "') select cast(SCOPE_IDENTITY( ) as int)";
							kodKategorie = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						}
						else
						{
							this.strLogFile.WriteLine(" - " + StringResource.GetString("strExistujeVDatabazi"));
						}

					}
					else if(this._akce == SeznamAkci.Helios && MamPrevadet(label5.Text))
					{
						// In Helios mode the chart of accounts becomes child categories under a
						// root category.
						DataTable ir001 = this.TabHelios("tab_aspe_ucetniosnova");

						int LenZnacka = this.VratVelikostSloupce ("znacka");
						int LenNazev  = this.VratVelikostSloupce("nazev");

						// Finds or creates the root category 'Účty Helios'. After an insert,
						// max(kod) is taken as the new key.
						sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_kategorie where znacka = 'Účty Helios'; if @iKod is null begin insert into c_kategorie (znacka, nazev) values('Účty Helios', 'Účty z Heliosu'); select @iKod=max(kod) from c_kategorie; end; select @iKod";
						int tKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

						// Makes sure a classification type with typ_zatrideni 6 exists, linking
						// c_kv_typy to c_kategorie under that root. The returned row is not used.
						sqlQuery = string.Format(@"declare @iKod int select top 1 @iKod=kod from c_typy_zatrideni where typ_zatrideni=6; if @iKod is null begin insert into c_typy_zatrideni (znacka, tabulka1, tabulka2, typ_zatrideni, k_kategorie, multivyber) values('PKV - Účet', 'c_kv_typy', 'c_kategorie', 6, {0}, 1); select @iKod=max(kod) from c_typy_zatrideni; end; select * from c_typy_zatrideni where kod = @iKod", tKat);
						modulDZ.SpustPrikaz(sqlQuery);

						foreach(DataRow dri1 in ir001.Rows)
						{
							string z, n;
							z = "cisloucet";
							n = "nazevuctu";
		
							// Account number and name are truncated to the c_kategorie column
							// lengths, for example a 70-character name with a length of 60 keeps
							// 60.
							z = this.Osekni(dri1[z].ToString().Trim(),LenZnacka);
							n = this.Osekni(dri1[n].ToString().Trim(), LenNazev);
							
							// Each account is matched by znacka under the root. A missing one is
							// inserted, and an existing one gets its znacka and nazev rewritten.
							sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_kategorie where znacka = '" + z + @"' and k_predch = " + tKat + @"; if @iKod is null select 0 else select @iKod";
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							if (kod==0)
							{
								sqlQuery = @"set ansi_warnings off; insert into dbo.c_kategorie (znacka,nazev,k_predch) values('" + z + @"','" + n + @"'," + tKat + @")";
								modulDZ.SpustPrikaz(sqlQuery);
							}
							else 
							{
								sqlQuery = "set ansi_warnings off; update dbo.c_kategorie set " +
									" znacka = '" + z + "', " +
									" nazev = '" + n + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);
							}
						}
					}
					#endregion
					strLogFile.WriteLine();
				}
				#endregion

				#region XXXXXXXXXXXXXXXXX Partneri XXXXXXXXXXXXXXXXXXXXX
				
				#region Hash prirazeni
				if(frm.chbPartneri.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString ("strPrenosPartneru")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strPartners");
					Application.DoEvents();

					sqlQuery = "";
					string consqlTab = "c_partneri";
					this.NactiParametryTabulky(consqlTab);

					if(this.MamPrevadet(label5.Text))
					{
						dtp = this.VratTabulku("partneri");
						// Maps each c_partneri column to its source columns and length. In Helios
						// mode ulice joins ulice and popcislo, so "Hlavní" and "12" become "Hlavní
						// 12" before truncation.
						ht = new Hashtable();

						ht.Add("znacka", new Prirazovac(new string[] {"id_partnera"}, new string[] {"cisloorg"}, this.VratVelikostSloupce("znacka")));
						ht.Add("nazev", new Prirazovac(new string[] {"nazev"}, new string[] {"nazev"}, this.VratVelikostSloupce("nazev")));
						ht.Add("ico", new Prirazovac(new string[] {"ico"}, new string[] {"ico"}, this.VratVelikostSloupce("ico")));
						ht.Add("dic", new Prirazovac(new string[] {"dic"}, new string[] {"dic"}, this.VratVelikostSloupce("dic")));
						ht.Add("ulice", new Prirazovac(new string[] {"ulice"}, new string[] {"ulice", "popcislo"}, this.VratVelikostSloupce("ulice")));
						ht.Add("mesto", new Prirazovac(new string[] {"obec"}, new string[] {"misto"}, this.VratVelikostSloupce("mesto")));
						ht.Add("psc", new Prirazovac(new string[] {"psc"}, new string[] {"psc"}, this.VratVelikostSloupce("psc")));
						// The empty Helios arrays make VratNazevSloupce fail for telefon, fax and
						// e_mail, so those columns are left out of Helios statements.
						ht.Add("telefon", new Prirazovac(new string[] {"telefon"}, new string[] {}, this.VratVelikostSloupce ("telefon"))); 
						ht.Add("fax", new Prirazovac(new string[] {"fax"}, new string[] {}, this.VratVelikostSloupce ("fax"))); 
						ht.Add("e_mail", new Prirazovac(new string[] {"e_mail"}, new string[] {}, this.VratVelikostSloupce ("e_mail")));
						foreach(DataRow dr in dtp.Rows)
						{
							string[] ss;
							// Partners are matched on znacka. A row is skipped only if the mode
							// has no source for znacka.
							if(VratNazevSloupce("znacka", out ss))
							{
								// Only the first source column of the znacka mapping takes part in
								// the lookup.
								sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_partneri where znacka = '" + dr[ss[0]].ToString().Trim() + @"' if @iKod is null select 0 else select @iKod";
								kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
								if(kod == 0){
									// VratInsertString and VratUpdateString build the column list
									// from ht and format each value by the type of its first
									// source column.
									sqlQuery = @"set ansi_warnings off; insert into dbo.c_partneri " + this.VratInsertString(dr);
								}
								else 
								{
									sqlQuery = @"set ansi_warnings off; update dbo.c_partneri set " + this.VratUpdateString(dr) + @" where kod= " + kod.ToString().Trim();
								}
								modulDZ.SpustPrikaz(sqlQuery);
							}
						}
					}
					strLogFile.WriteLine();
				}
				#endregion

				#region Banky
				if(frm.chbBanky.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString ("strPrenosBank")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strBanks");
					Application.DoEvents();

					sqlQuery = "";
					string consqlTab = "c_banky";
					this.NactiParametryTabulky(consqlTab);

					#region Banky
					if(this.MamPrevadet(label5.Text))
					{
						// dtb is kept for the partner-account section, which resolves Helios bank
						// ids through it.
						dtb = this.VratTabulku("Banky");

						int LenZnacka = this.VratVelikostSloupce ("znacka");
						int LenNazev = this.VratVelikostSloupce("nazev");
						int LenKodBanky = this.VratVelikostSloupce("kod_banky");

						foreach(DataRow dr in dtb.Rows)
						{
							string sBanka, nBanka, ban_kod;
							// The source column names differ between the two systems. The
							// variables first hold column names and then the truncated values.
							if(this._akce == SeznamAkci.Helios)
							{
								ban_kod = "kodustavu";
								sBanka = "alfakodustavu";
								nBanka = "nazevustavu";
							}
							else
							{
								ban_kod = "banka";
								sBanka = "kod_banky";
								nBanka = "nazev";
							}
		
							sBanka = this.Osekni(dr[sBanka].ToString().Trim(),LenZnacka);
							nBanka = this.Osekni(dr[nBanka].ToString().Trim(), LenNazev);
							ban_kod = this.Osekni(dr[ban_kod].ToString().Trim(),LenKodBanky);
							
							// Banks are matched by znacka. A missing one is inserted, and an
							// existing one gets all three columns rewritten.
							sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_banky where znacka = '" + sBanka + @"' if @iKod is null select 0 else select @iKod";
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							if (kod == 0)
							{
								sqlQuery = @"set ansi_warnings off; insert into dbo.c_banky (znacka,nazev,kod_banky) values('" + sBanka + @"','" + nBanka + @"','" + ban_kod + @"')";
							}
							else 
							{
								sqlQuery = @"set ansi_warnings off; update dbo.c_banky set " +
									"znacka = '" + sBanka + "', " +
									"nazev = '" + nBanka + "', " + 
									"kod_banky = '" + ban_kod + "'" + 
									" where kod= " + kod.ToString().Trim();
							}
							modulDZ.SpustPrikaz(sqlQuery);
						}
					}
					#endregion
					strLogFile.WriteLine();
				}
				#endregion

				#region Meny
				if(frm.chbMeny.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString ("strPrenosMen")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strMeny");
					Application.DoEvents();

					sqlQuery = "";
					string consqlTab = "c_meny";
					this.NactiParametryTabulky(consqlTab);

					if(this.MamPrevadet(label5.Text))
					{
						// dtm keeps the rate table for the Kurzy section, which only runs when it
						// is set.
						DataTable dtma = this.VratTabulku("Mena");
						dtm = this.VratTabulku("Kurzy");

						int LenZnacka = this.VratVelikostSloupce ("znacka");

						foreach(DataRow dr in dtma.Rows)
						{
							string mena, nmena, omena;
							// Default amount for Helios currencies. In Helios mode mnozstvi stays
							// "1" on both paths below.
							string nasm = "1";
							if(this._akce == SeznamAkci.Helios)
							{
								omena = "kod";
								mena = "kod";
								nmena = "nazev";

								string valuta = this.Osekni(dr[mena].ToString().Trim (),LenZnacka);
								DataRow[] drmt = dtm.Select ("mena = '" + valuta + "'", "datum");
								if(drmt.Length != 0)
								{
									nasm = 1.ToString();
								}
							}
							else
							{
								// Karat gives the unit amount, formatted with nficislo, for
								// example 100 becomes "100.0000".
								nasm = Convert.ToDecimal(dr["mnozstvi"]).ToString("N", nficislo).Trim();
								omena = "id_meny";
								mena = "id_meny";
								nmena = "nazev";
							}
							mena = this.Osekni(dr[mena].ToString().Trim (),LenZnacka);
							nmena = this.Osekni(dr[nmena].ToString().Trim (),this.VratVelikostSloupce ("nazev"));
							// kod_meny is truncated to its own column length, which is read from
							// c_meny like the others.
							omena = this.Osekni(dr[omena].ToString().Trim (),this.VratVelikostSloupce ("kod_meny"));
							
							sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_meny where znacka = '" + mena + @"' if @iKod is null select 0 else select @iKod";
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							if (kod == 0)
							{
								// The amount goes into the statement unquoted, as a numeric
								// literal.
								sqlQuery = @"insert into dbo.c_meny (znacka, nazev, kod_meny,mnozstvi) values('" + mena + @"','" + nmena + @"','"+ omena + "'," + nasm + ")";
							}
							else 
							{
								sqlQuery = @"update dbo.c_meny set " +
									"znacka = '" + mena + "', " +
									"nazev = '" + nmena + "', " +
									"kod_meny = '" + omena + "', " +
									"mnozstvi = " + nasm + 
									" where kod= " + kod.ToString().Trim();
							}
							modulDZ.SpustPrikaz(sqlQuery);
						}
					}
					strLogFile.WriteLine();
				}
				#endregion

				#region Merne jednotky
				if(frm.chbMJ.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString ("strPrenosMJ")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strMJ");
					Application.DoEvents();

					sqlQuery = "";
					string consqlTab = "c_mj";
					this.NactiParametryTabulky(consqlTab);

					if(this.MamPrevadet(label5.Text))
					{
						// Units are matched by znacka, truncated to the c_mj column length.
						DataTable dtmj = this.VratTabulku("MJ");

						int LenZnacka = this.VratVelikostSloupce ("znacka");
						int LenNazev = this.VratVelikostSloupce("nazev");

						foreach(DataRow dr in dtmj.Rows)
						{
							string mj, nmj;
							if(this._akce == SeznamAkci.Helios)
							{
								mj = "kod";
								nmj = "nazev";
							}
							else
							{
								mj = "id_mj";
								nmj = "nazev";
							}
		
							mj = this.Osekni(dr[mj].ToString().Trim(),LenZnacka);
							nmj = this.Osekni(dr[nmj].ToString().Trim(), LenNazev);
							
							sqlQuery = @" declare @iKod int  select top 1 @iKod=kod from c_mj  where znacka = '" + mj + @"'  if @iKod is null select 0 else select @iKod";
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							if (kod == 0)
							{
								sqlQuery = @"insert into dbo.c_mj (znacka, nazev) values('" + mj + @"','" + nmj + @"')";
							}
							else 
							{
								sqlQuery = @" update dbo.c_mj set " +
									" znacka = '" + mj + "', " +
									" nazev = '" + nmj + "' " +
									" where kod= " + kod.ToString().Trim();
							}
							modulDZ.SpustPrikaz(sqlQuery);
						}
					}
					strLogFile.WriteLine();
				}
				#endregion

				#region Partneri Ucty

				#region Skupina Partneri Ucty
				// In Karat mode this ensures the system classification type for partner accounts,
				// stored in kodZtr. In Helios mode it only writes the log header.
				if(frm.chbPartneriUcty.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosTypuZatrideni")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strTypyZatrideni");
					Application.DoEvents();

					sqlQuery = "";

					if(this._akce == SeznamAkci.Karat && MamPrevadet(label5.Text))
					{
						// Only system types (system = 1) with the resource text as znacka are
						// matched.
						sqlQuery = "declare @kod int select top 1 @kod = kod from c_typy_zatrideni where znacka = '" + this.consporadiParBU + "' and system = 1 if @kod is null select 0 else select @kod";

						kodZtr = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						if(kodZtr == 0)
						{
							sqlQuery = "insert into c_typy_zatrideni (znacka, nazev, tabulka1, typ_vazby, " +
								"k_kategorie, system) " +
								"values ('" + this.consporadiParBU + "', '" + this.consporadiParBU + "', 'c_partneri_bu', 0, " + kodKategorie.ToString().Trim() + ", 1) " +
								"select cast(SCOPE_IDENTITY( ) as int)";
							kodZtr = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						}

					}
					strLogFile.WriteLine();
				}
				#endregion
				#region Prenestet ucty
				if(frm.chbPartneriUcty.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPrenostPartneriUcty")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strPartneriUcty");
					Application.DoEvents();

					sqlQuery = "";
					string consqlTab = "c_partneri_bu";
					this.NactiParametryTabulky(consqlTab);

					// Needs the partner and bank tables loaded by their sections in the same run.
					// Otherwise only the header is logged.
					if(dtp != null && dtb != null && this.MamPrevadet(label5.Text))
					{
						dt = this.VratTabulku("partneri_ucty");
						foreach(DataRow dr in dt.Rows)
						{
							// Cleared for each row so that a failed lookup cannot reuse keys from
							// the previous row.
							kodBanky = kodPartnera = 0;
							string kB1 = "";
							string kP1 = "";
							if(this._akce == SeznamAkci.Karat )
							{
								kB1 = "banka";
								kP1 = "id_partnera";

								sqlQuery = "declare @iKod int select @iKod = kod from c_banky where znacka = '" + dr[kB1].ToString().Trim() + "' if @iKod is null select 0 else select @iKod";
								kodBanky = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
								
								sqlQuery = "declare @iKod int select @iKod = kod from c_partneri where znacka = '" + dr[kP1].ToString().Trim() + "' if @iKod is null select 0 else select @iKod";
								kodPartnera = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							}
							else if(this._akce == SeznamAkci.Helios )
							{
								kB1 = "IDUstavu";
								kP1 = "IDOrg";
								// Helios rows without a partner or bank id are logged with their
								// IdX and ID and skipped.
								if(dr[kP1] == System.DBNull.Value)
								{
									this.strLogFile.WriteLine(StringResource.GetString("strUctyPartneriUcty") + StringResource.GetString("strNeexistujeOdkazPartner") + ", IdX = " + dr["IdX"].ToString() + " ID = " + dr["ID"].ToString());
									continue;
								}
								if(dr[kB1] is System.DBNull)
								{
									this.strLogFile.WriteLine(StringResource.GetString("strUctyPartneriUcty") + StringResource.GetString("strNeexistujeOdkazBanka") + ", IdX = " + dr["IdX"].ToString() + " ID = " + dr["ID"].ToString());
									continue;
								}
								// The numeric Helios ids are turned into the codes used as znacka
								// in ASPE through dtb and dtp. If no row matches, kB1 or kP1 keeps
								// the column name, and the lookup below searches for that text.
								if(dr[kB1].ToString().Length> 0)
								{
									DataRow[] drBan = dtb.Select("id = " + dr[kB1]);
									if(drBan.Length > 0) kB1 = drBan[0]["alfakodustavu"].ToString().Trim();
								}

								if(dr[kP1].ToString().Length> 0)
								{
									DataRow[] drOrg = dtp.Select("id = " + dr[kP1]);
									if(drOrg.Length > 0) kP1 = drOrg[0]["cisloorg"].ToString().Trim();
								}
								sqlQuery = "declare @iKod int select @iKod = kod from c_banky where znacka = '" + kB1 + "' if @iKod is null select 0 else select @iKod";
								kodBanky = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

								sqlQuery = "declare @iKod int select @iKod = kod from c_partneri where znacka = '" + kP1 + "' if @iKod is null select 0 else select @iKod";
								kodPartnera = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							}

							// An account is imported only when both its bank and its partner exist
							// in ASPE. Otherwise each missing side is logged.
							if(kodBanky == 0 || kodPartnera == 0)
							{
								if(kodBanky == 0) 
								{
									if(this._akce == SeznamAkci.Karat)
									{
										this.strLogFile.WriteLine(StringResource.GetString("strUcetPartneri") + " [" + dr[kP1].ToString().Trim() + "." + dr["poradi"].ToString().Trim() + "]: " + StringResource.GetString("strNoBank") +" [" + dr[kB1].ToString().Trim() + "]");
									}
									else if(this._akce == SeznamAkci.Helios)
									{
										this.strLogFile.WriteLine(StringResource.GetString("strUcetPartneri") + " : " + StringResource.GetString("strNoBank") +" [" + kB1 + "]");
									}
								}
								if(kodPartnera == 0) 
								{
									if(this._akce == SeznamAkci.Karat)
									{
										this.strLogFile.WriteLine(StringResource.GetString("strUcetPartneri") + " [" + dr[kP1].ToString().Trim() + "." + dr["poradi"].ToString().Trim() + "]: " + StringResource.GetString("strNoPartner"));
									}
									else if(this._akce == SeznamAkci.Helios)
									{
										this.strLogFile.WriteLine(StringResource.GetString("strUcetPartneri") + " : " + StringResource.GetString("strUcetPartneri") +" [" + dr["IDOrg"].ToString().Trim() + "]");
									}
								}
							}
							else
							{
								//nejprve vyhledame podle ucetu partnera, zda se nahodou nejedna o duplicitu
								#region Zatrid a importuj Partnerske Ucty
								if(this._akce == SeznamAkci.Karat)
								{
									// A Karat account counts as existing when an account of the
									// same partner is filed under type kodZtr in a category whose
									// znacka equals the row's poradi.
									sqlQuery = @"declare @iKod int select top 1 @iKod=pbu.kod 
									from c_partneri_bu pbu
									inner join c_partneri pa on pa.kod = pbu.k_partner
									inner join c_zatrideni z on z.k_veta1 = pbu.kod
									inner join c_kategorie k on k.kod = z.k_veta2
									where pa.znacka = '" + dr["id_partnera"].ToString().Trim() + @"'
									and z.k_typ_zatrideni = " + kodZtr.ToString().Trim() + @"
									and k.znacka = '" + dr["poradi"].ToString().Trim() + @"'
									if @iKod is null select 0 else select @iKod";

									kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

									if (kod == 0)
									{
										sqlQuery = "declare @iKod int select @iKod = kod from c_partneri where znacka = '" + dr["id_partnera"].ToString().Trim() + "' if @iKod is null select 0 else select @iKod";
										kodPartnera = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

										if(kodPartnera !=0)
										{
											// Inserts the account and keeps its new key for the
											// classification.
											sqlQuery = "insert into dbo.c_partneri_bu (k_partner,k_banka, znacka, nazev) values('" + kodPartnera.ToString().Trim() + "','" + kodBanky.ToString().Trim() + "','" + 
												dr["ucet0"].ToString().Trim() + "','" + 
												dr["ucet_banky"].ToString().Trim() + "') select cast(SCOPE_IDENTITY( ) as int)";
											kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

											// The poradi category under kodKategorie is reused, or
											// created when it is missing.
											sqlQuery = "declare @iKod int select @iKod=kod from c_kategorie where k_predch = " + kodKategorie.ToString().Trim() +
												" and znacka = '" + dr["poradi"].ToString().Trim() + "'" +
												"if @iKod is null select 0 else select @iKod";
											kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

											// pokud tento uzel jeste neexistuje, doplnme ho
											if(kodKat == 0)
											{
												sqlQuery = "insert into c_kategorie (k_predch, znacka, nazev) values (" + kodKategorie.ToString().Trim() + ",'" + dr["poradi"].ToString().Trim() + "', '" + dr["poradi"].ToString().Trim() + "') " +
													"select cast(SCOPE_IDENTITY( ) as int)";
												kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

											}

											//zatridi
											sqlQuery = "insert into c_zatrideni (k_typ_zatrideni, k_veta1, k_veta2) values (" + 
												kodZtr.ToString().Trim() + "," + kod.ToString().Trim() + "," + kodKat.ToString().Trim() + ")";
											modulDZ.SpustPrikaz(sqlQuery);
										}
									}
									else 
									{
										sqlQuery = "update dbo.c_partneri_bu set " +
											"k_banka = '" + kodBanky.ToString().Trim() + "', " +
											"znacka = '" + dr["ucet0"].ToString().Trim() + "', " +
											"nazev = '" + dr["ucet_banky"].ToString().Trim() + "' " +
											" where kod= " + kod.ToString().Trim();
										modulDZ.SpustPrikaz(sqlQuery);

									}

								}
								else if(this._akce == SeznamAkci.Helios )
								{
									// Helios accounts are matched by partner, bank and account
									// number.
									sqlQuery = "declare @iKod int select top 1 @iKod=pbu.kod " +
										"from c_partneri_bu pbu " +
										"where k_partner =" + kodPartnera + 
										" and k_banka=" + kodBanky + 
										" and znacka = '" + dr["cislouctu"].ToString().Trim()  + "' if @iKod is null select 0 else select @iKod";
									kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
									if (kod == 0)
									{
										// After the insert, the partner's default account is set
										// to the new row. When a partner has several accounts, the
										// last one processed becomes the default.
										sqlQuery = "insert into dbo.c_partneri_bu (k_partner,k_banka, znacka, nazev) " + 
											"values(" + kodPartnera.ToString().Trim() + "," + kodBanky.ToString().Trim() + ",'" +
											this.Osekni(dr["CisloUctu"].ToString().Trim(), this.VratVelikostSloupce ("znacka")) + "','" +
											this.Osekni(dr["NazevBankSpoj"].ToString().Trim(), this.VratVelikostSloupce("nazev")) + "')" + 
											"; update c_partneri set def_k_bank_ucet = SCOPE_IDENTITY() where kod = " + kodPartnera;
									}
									else
									{
										sqlQuery = "update dbo.c_partneri_bu set " +
											" k_partner = " + kodPartnera.ToString().Trim() + "," +
											" k_banka = " + kodBanky.ToString().Trim() + ", " +
											" znacka = '" + this.Osekni(dr["CisloUctu"].ToString().Trim(), this.VratVelikostSloupce ("znacka")) + "', " +
											" nazev  = '" + this.Osekni(dr["NazevBankSpoj"].ToString().Trim(), this.VratVelikostSloupce("nazev")) + "' " +
											" where kod = " + kod +
											"; update c_partneri set def_k_bank_ucet = " + kod + " where kod = " + kodPartnera;
									}
									modulDZ.SpustPrikaz(sqlQuery);
								}
								#endregion
							}
						}
					}
					strLogFile.WriteLine();
				}
				#endregion


				// Contact persons, first their Karat classification type (kodZ), then the persons
				// themselves.
				if(frm.chbKontaktniOsobyd.Checked == true)
				{
					#region Skupina Kontaktni Osoby
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosTypyKO")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strTypZatrideniKO");
					Application.DoEvents();

					sqlQuery = "";

					if(this._akce == SeznamAkci.Karat && MamPrevadet(label5.Text))
					{
						sqlQuery = "declare @kod int select top 1 @kod = kod from c_typy_zatrideni where znacka = '" + this.consporadiKO + "' and system = 1 if @kod is null select 0 else select @kod";

						kodZ = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						if(kodZ == 0)
						{
							sqlQuery = "insert into c_typy_zatrideni (znacka, nazev, tabulka1, typ_vazby, " +
								"k_kategorie, system) " +
								"values ('" + this.consporadiKO + "', '" + this.consporadiKO + "', 'c_kont_osoby', 0, " + kodKategorie.ToString().Trim() + ", 1) " +
								"select cast(SCOPE_IDENTITY( ) as int)";
							kodZ = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						}

					}
					strLogFile.WriteLine();
					#endregion

					#region Prenestet Kontaktni osoby
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosKO")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strKO");
					Application.DoEvents();

					sqlQuery = "";

					if(this.MamPrevadet(label5.Text))
					{
						// Only Karat has a source for contact persons, so in Helios mode
						// VratTabulku returns an empty table and the loop does nothing.
						dt = this.VratTabulku("kontaktni_osoby");

						foreach(DataRow dr in dt.Rows)
						{
							//vyhledame tedzatrizenou polozku podle schvalenych kategorii.
							//pokud existuje, musime ji updatnout pomoci kodu, pokud neexistuje, zatridime ji do skupiny, 
							//do ktere jsme ji dostali
							sqlQuery = @"declare @iKod int select top 1 @iKod=ko.kod 
	from c_kont_osoby ko 
	inner join c_partneri pa on pa.kod = ko.k_partner 
	inner join c_zatrideni z on z.k_veta1 = ko.kod 
	inner join c_kategorie k on k.kod = z.k_veta2 
	where pa.znacka = '" + dr["id_partnera"].ToString().Trim() + @"' 
		and z.k_typ_zatrideni = " + kodZ.ToString().Trim() + @"
		and k.znacka = '" + dr["poradi"].ToString().Trim() + @"' if @iKod is null select 0 else select @iKod";

							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							if (kod == 0)
							{
								// najdi partnera
								sqlQuery = "declare @iKod int select @iKod = kod from c_partneri where znacka = '" + dr["id_partnera"].ToString().Trim() + "' if @iKod is null select 0 else select @iKod";
								kodPartnera = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
								if(kodPartnera == 0)
								{
									this.strLogFile.WriteLine(StringResource.GetString("strKO") + " -  [" + dr["id_partnera"].ToString().Trim() + "." + dr["poradi"].ToString().Trim() + "]: " + StringResource.GetString("strNoPartner") +" [" + dr["id_partnera"].ToString().Trim() + "]");
								}
								else 
								{
									// Values are cut to fixed lengths, for example names to 30 and
									// e_mail to 60 characters. The new key goes to kodZChange for
									// the classification.
									sqlQuery = "insert into dbo.c_kont_osoby " +
										"(k_partner,jmeno,prijmeni,titul_pred,titul_za,e_mail,fax,mobil,telefon) " +
										"values('" + kodPartnera.ToString().Trim() + "','" + 
										this.Osekni(dr["jmeno"].ToString(), 30) + "','" + 
										this.Osekni(dr["prijmeni"].ToString(), 30) + "','" +
										this.Osekni(dr["pre_titul"].ToString(), 15) + "','" + 
										this.Osekni(dr["post_titul"].ToString(), 15) + "','" + 
										this.Osekni(dr["e_mail"].ToString(), 60) + "','" + 
										this.Osekni(dr["fax"].ToString(), 15) + "','" + 
										this.Osekni(dr["mobil"].ToString(), 15) + "','" + 
										this.Osekni(dr["tel1"].ToString(), 15) + "') select cast(SCOPE_IDENTITY( ) as int)";
									kodZChange = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

									sqlQuery = "declare @iKod int select @iKod=kod from c_kategorie where k_predch = " + kodKategorie.ToString().Trim() +
										" and znacka = '" + dr["poradi"].ToString().Trim() + "'" +
										"if @iKod is null select 0 else select @iKod";
									kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
									
									// pokud tento uzel jeste neexistuje, doplnme ho
									if(kodKat == 0)
									{
										sqlQuery = "insert into c_kategorie (k_predch, znacka, nazev) values (" + kodKategorie.ToString().Trim() + ",'" + dr["poradi"].ToString().Trim() + "', '" + dr["poradi"].ToString().Trim() + "') " +
											"select cast(SCOPE_IDENTITY( ) as int)";
										kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

									}

									//zatridi
									sqlQuery = "insert into c_zatrideni (k_typ_zatrideni, k_veta1, k_veta2) values (" + 
										kodZ.ToString().Trim() + "," + kodZChange.ToString().Trim() + "," + kodKat.ToString().Trim() + ")";
									modulDZ.SpustPrikaz(sqlQuery);
								}
							}
							else 
							{
								// An existing person has every copied field rewritten, while
								// partner and classification stay unchanged.
								sqlQuery = "update dbo.c_kont_osoby set " +
									"jmeno = '" + this.Osekni(dr["jmeno"].ToString(), 30) + "', " +
									"prijmeni = '" + this.Osekni(dr["prijmeni"].ToString(), 30) + "', " +
									"titul_pred = '" + this.Osekni(dr["pre_titul"].ToString(), 15) + "', " +
									"titul_za = '" + this.Osekni(dr["post_titul"].ToString(), 15) + "', " +
									"e_mail = '" + this.Osekni(dr["e_mail"].ToString(), 60) + "', " +
									"fax = '" + this.Osekni(dr["fax"].ToString(), 15) + "', " +
									"mobil = '" + this.Osekni(dr["mobil"].ToString(), 15) + "', " +
									"telefon = '" + this.Osekni(dr["tel1"].ToString(), 15) + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);

							}

						}
					}
					strLogFile.WriteLine();
					#endregion
				}
				#endregion

				#region XXXXXXXXXXXXXXXXX Kurzy XXXXXXXXXXXXXXXXXXXXXXX

				#region Kurzy Skupina
				// Exchange rates, first their Karat classification type (ktz), then the rates.
				if(frm.chbKurzy.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosTypyKurzy")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strTypZatrideniKurzy");
					Application.DoEvents();

					sqlQuery = "";

					if(this._akce == SeznamAkci.Karat && MamPrevadet(label5.Text))
					{
						sqlQuery = "declare @kod int select top 1 @kod = kod from c_typy_zatrideni where znacka = '" + this.consporadiKurz + "' and system = 1 if @kod is null select 0 else select @kod";

						ktz = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						if(ktz == 0)
						{
							sqlQuery = "insert into c_typy_zatrideni (znacka, nazev, tabulka1, typ_vazby, " +
								"k_kategorie, system) " +
								"values ('" + this.consporadiKurz + "', '" + this.consporadiKurz + "', 'c_kurzy', 0, " + kodKategorie.ToString().Trim() + ", 1) " +
								"select cast(SCOPE_IDENTITY( ) as int)";
							ktz = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						}

					}
					#endregion
					strLogFile.WriteLine();
					#region Odpocatej kurzy

					this.strLogFile.WriteLine(StringResource.GetString("strPrenosKurzy")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strKurzy");
					Application.DoEvents();

					sqlQuery = "";

					// Runs only when the currency section loaded dtm in this run.
					if(dtm != null && this.MamPrevadet(label5.Text))
					{
						foreach(DataRow dr in dtm.Rows)
						{
							if(this._akce == SeznamAkci.Karat )
							{
								// A Karat rate counts as existing when a rate of the same currency
								// is filed under type ktz in the poradi category.
								sqlQuery = @"declare @iKod int  select top 1 @iKod=ku.kod 
	from c_kurzy ku 
	inner join c_meny me on me.kod = ku.k_mena 
	inner join c_zatrideni z on z.k_veta1 = ku.kod 
	inner join c_kategorie k on k.kod = z.k_veta2 
	where me.znacka = '" + dr["id_meny"].ToString().Trim() + @"' 
		and z.k_typ_zatrideni = " + ktz.ToString().Trim() + @"
		and k.znacka = '" + dr["poradi"].ToString().Trim() + @"' if @iKod is null select 0 else select @iKod";
								kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

								if (kod == 0)
								{
									sqlQuery = "declare @iKod int select @iKod = kod from c_meny where znacka = '" + dr["id_meny"].ToString().Trim() + "' if @iKod is null select 0 else select @iKod";
									kodMena = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
									
									if(kodMena != 0)
									{
										// The date goes in as dd-MM-yyyy, matching the dmy session
										// format, or as NULL. Amount and mid rate use nficislo,
										// for example 25.345 becomes 25.3450.
										sqlQuery = "set ansi_warnings off; set dateformat dmy;insert into dbo.c_kurzy (k_mena,datum, mnozstvi, kurz) values(" + 
											kodMena.ToString().Trim() + "," + (dr["platnost_od"] is DateTime?"'" + ((DateTime)dr["platnost_od"]).ToString("dd-MM-yyyy").Trim() + "'":"NULL") + "," + 
											Convert.ToDecimal(dr["mnozstvi"]).ToString("N", nficislo).Trim() + "," + 
											Convert.ToDecimal(dr["stred"]).ToString("N", nficislo).Trim() + 
											") select cast(SCOPE_IDENTITY( ) as int)";
										kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

										sqlQuery = "declare @iKod int select @iKod=kod from c_kategorie where k_predch = " + kodKategorie.ToString().Trim() +
											" and znacka = '" + dr["poradi"].ToString().Trim() + "'" +
											"if @iKod is null select 0 else select @iKod";
										kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
									
										// pokud tento uzel jeste neexistuje, doplnme ho
										if(kodKat == 0)
										{
											sqlQuery = "insert into c_kategorie (k_predch, znacka, nazev) values (" + kodKategorie.ToString().Trim() + ",'" + dr["poradi"].ToString().Trim() + "', '" + dr["poradi"].ToString().Trim() + "') " +
												"select cast(SCOPE_IDENTITY( ) as int)";
											kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

										}

										//zatridi
										sqlQuery = "insert into c_zatrideni (k_typ_zatrideni, k_veta1, k_veta2) values (" + 
											ktz.ToString().Trim() + "," + kod.ToString().Trim() + "," + kodKat.ToString().Trim() + ")";
										modulDZ.SpustPrikaz (sqlQuery);

									}
								}
								else 
								{
									sqlQuery = "set ansi_warnings off; set dateformat dmy;update dbo.c_kurzy set " +
										"datum = " + (dr["platnost_od"] is DateTime?"'" + ((DateTime)dr["platnost_od"]).ToString("dd-MM-yyyy").Trim() + "'":"NULL") + ", " +
										"mnozstvi = '" + Convert.ToDecimal(dr["mnozstvi"]).ToString("N", nficislo).Trim() + "', " +
										"kurz = '" + Convert.ToDecimal(dr["stred"]).ToString("N", nficislo).Trim() + "' " +
										" where kod= " + kod.ToString().Trim();
									modulDZ.SpustPrikaz(sqlQuery);
								}
							}
							else if(this._akce == SeznamAkci.Helios )
							{
								string valuta = dr["mena"].ToString().Trim ();
								// Loads the ASPE rates of the currency, newest first, so row 0 is
								// the latest one.
								sqlQuery = @"declare @iKod int  select ku.* 
	from c_kurzy ku 
	inner join c_meny me on me.kod = ku.k_mena 
	where me.znacka = '" + valuta + @"' 
   order by datum desc";
								DataSet dsKurz = modulDZ.SpustPrikaz(sqlQuery);
								bool provedZapis = true;
								if(dsKurz.Tables[0].Rows.Count > 0)
								{
									DataRow drKur = dsKurz.Tables[0].Rows[0];
									// A source rate older than the latest ASPE rate is ignored. A
									// rate for the same date updates that row. A newer rate, or
									// one for a currency without rates, is inserted below.
									if((DateTime)dr["datum"] < (DateTime)drKur["datum"]) 
									{
										provedZapis = false;
									}
									else if((DateTime)dr["datum"] == (DateTime)drKur["datum"]) 
									{
										provedZapis = false;
										sqlQuery = @" update dbo.c_kurzy set  kurz = " + 
											(Convert.ToDecimal(dr["kurz"]).ToString("N", nficislo).Trim()) + ",  mnozstvi = " + 
											(Convert.ToDecimal(dr["jednotkameny"]).ToString("N", nficislo).Trim()) + 
											"  where kod= " + drKur["kod"].ToString().Trim();
										modulDZ.SpustPrikaz(sqlQuery);
									}
								}
								
								
								if(provedZapis)
								{
									// The insert happens only when the currency already exists in
									// c_meny.
									sqlQuery = @" declare @iKod int  select top 1 @iKod=kod from c_meny  where znacka = '" + valuta + @"'  if @iKod is null select 0 else select @iKod";
									kodMena = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
									
									if(kodMena != 0)
									{
										sqlQuery = "set ansi_warnings off; set dateformat dmy;insert into dbo.c_kurzy (k_mena,datum, mnozstvi, kurz) values(" + 
											kodMena.ToString().Trim() + "," + (dr["datum"] is DateTime?"'" + ((DateTime)dr["datum"]).ToString("dd-MM-yyyy").Trim() + "'":"NULL") + ", " +
											Convert.ToDecimal(dr["jednotkameny"]).ToString("N", nficislo).Trim() + ", " +
											Convert.ToDecimal(dr["kurz"]).ToString("N", nficislo).Trim() + " ) ";
										modulDZ.SpustPrikaz(sqlQuery);
									}

								}

							}
						

						}
					}
					strLogFile.WriteLine();
				#endregion

				#endregion
				}
				#endregion

				#region XXXXXXXXXXXXXXXXX Bankovni ucty - vlastni XXXXXXXXXXXXXXXXXXXXX
				#region Prenestet Bankovni Ucty
				#region Typy Zatrideni
				// Own bank accounts, first their Karat classification type (ke), then the
				// accounts.
				if(frm.chbBU.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("PrenosTypyBU")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strZatrideniBU");
					Application.DoEvents();

					sqlQuery = "";

					if(this._akce == SeznamAkci.Karat && MamPrevadet(label5.Text))
					{
						sqlQuery = "declare @kod int select top 1 @kod = kod from c_typy_zatrideni where znacka = '" + this.consporadiBU + "' and system = 1 if @kod is null select 0 else select @kod";

						ke = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						if(ke == 0)
						{
							sqlQuery = "insert into c_typy_zatrideni (znacka, nazev, tabulka1, typ_vazby, " +
								"k_kategorie, system) " +
								"values ('" + this.consporadiBU + "', '" + this.consporadiBU + "', 'c_bu', 0, " + kodKategorie.ToString().Trim() + ", 1) " +
								"select cast(SCOPE_IDENTITY( ) as int)";
							ke = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						}

					}
					#endregion

					strLogFile.WriteLine();
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosBU")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strBU");
					Application.DoEvents();

					sqlQuery = "";

					if(this.MamPrevadet(label5.Text))
					{
						// Only Karat has a source for own accounts, so in Helios mode the table is
						// empty and nothing is written.
						dt = this.VratTabulku("bu");
						foreach(DataRow dr in dt.Rows)
						{
							//vyhledame tedzatrizenou polozku podle schvalenych kategorii.
							//pokud existuje, musime ji updatnout pomoci kodu, pokud neexistuje, zatridime ji do skupiny, 
							//do ktere jsme ji dostali
							sqlQuery = @"declare @iKod int select top 1 @iKod=bu.kod 
	from c_bu bu 
	inner join c_banky ba on ba.kod = bu.k_banka 
	inner join c_zatrideni z on z.k_veta1 = bu.kod 
	inner join c_kategorie k on k.kod = z.k_veta2 
	where ba.znacka = '" + dr["banka"].ToString().Trim() + @"' 
		and z.k_typ_zatrideni = " + ke.ToString().Trim() + @"
		and k.znacka = '" + dr["poradi"].ToString().Trim() + @"' if @iKod is null select 0 else select @iKod";
							
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

							if (kod == 0)
							{
								sqlQuery = "declare @iKod int select @iKod = kod from c_banky where znacka = '" + dr["banka"].ToString().Trim() + "' if @iKod is null select 0 else select @iKod";
								kodBanky = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
								if(kodBanky == 0)
								{
									this.strLogFile.WriteLine(StringResource.GetString("strVlastniBU")+"  -  [" + dr["banka"].ToString().Trim() + "." + dr["poradi"].ToString().Trim() + "]: " + StringResource.GetString("strNoBank") +" [" + dr["banka"].ToString().Trim() + "]");
								}
								else 
								{
									sqlQuery = "insert into dbo.c_bu " +
										"(k_banka,znacka, nazev) " +
										"values(" + kodBanky.ToString().Trim() + ",'" + dr["ucet0"].ToString().Trim() + "','" + dr["ucet_banky"].ToString().Trim() + "') select cast(SCOPE_IDENTITY( ) as int)";
									kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

									sqlQuery = "declare @iKod int select @iKod=kod from c_kategorie where k_predch = " + kodKategorie.ToString().Trim() +
										" and znacka = '" + dr["poradi"].ToString().Trim() + "'" +
										"if @iKod is null select 0 else select @iKod";
									kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
									
									// pokud tento uzel jeste neexistuje, doplnme ho
									if(kodKat == 0)
									{
										sqlQuery = "insert into c_kategorie (k_predch, znacka, nazev) values (" + kodKategorie.ToString().Trim() + ",'" + dr["poradi"].ToString().Trim() + "', '" + dr["poradi"].ToString().Trim() + "') " +
											"select cast(SCOPE_IDENTITY( ) as int)";
										kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

									}

									//zatridi
									sqlQuery = "insert into c_zatrideni (k_typ_zatrideni, k_veta1, k_veta2) values (" + 
										ke.ToString().Trim() + "," + kod.ToString().Trim() + "," + kodKat.ToString().Trim() + ")";
									modulDZ.SpustPrikaz(sqlQuery);
								}
							}
							else 
							{
								sqlQuery = "update dbo.c_bu set " +
									"znacka = '" + dr["ucet0"].ToString().Trim() + "', " +
									"nazev = '" + dr["ucet_banky"].ToString().Trim() + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);
							}

						}
					}
					strLogFile.WriteLine();
				}
				#endregion
				#endregion

				#region XXXXXXXXXXXXXXXXX Utvary XXXXXXXXXXXXXXXXXXXXXX
				// Organisational units are imported only in Karat mode. The level of each unit
				// decides which c_typy_utvaru row it gets.
				if(frm.chbUtvary.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPenosUtvar")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strUtvary");
					Application.DoEvents();
			
					sqlQuery = "";

					if(this._akce == SeznamAkci.Karat && MamPrevadet(label5.Text))
					{
						sqlQuery = @"select count(kod) from c_typy_utvaru";
						// Number of unit types, used as the size of arStcis. Row i of the ordered
						// query fills index i.
						int maxUroven = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

						sqlQuery = @"select cast(uroven as int), kod, kod from c_typy_utvaru order by uroven";
						DataSet dsRol = modulDZ.SpustPrikaz(sqlQuery);
						// Column 0 holds the level and column 1 the kod of each unit type, in
						// ascending level order.
						int [,] arStcis = new int [maxUroven,2];
						for(int i=0;i<maxUroven; i++)
						{
							arStcis[i,0] = (int)dsRol.Tables[0].Rows [i][0];
							arStcis[i,1] = (int)dsRol.Tables[0].Rows [i][1];
						}

						// The extra uroven column receives the depth computed below.
						DataTable m_dtCileOriginalKaratu = this.TabKarat("strcis");
						m_dtCileOriginalKaratu.Columns.Add("uroven", System.Type.GetType("System.Int16"));
						
						//dataview pro seznam stredisek.
						System.Data.DataView dvwc = new System.Data.DataView(m_dtCileOriginalKaratu);
						// Sorting by stredisko lets Find(otec) look up a parent by its code.
						dvwc.Sort = "stredisko";
						dvwc.AllowEdit = true;

						foreach (System.Data.DataRowView drv in dvwc)
						{
							// The level is found by walking up the otec chain. A unit with an
							// empty otec gets 1, its child 2 and a grandchild 3. A parent missing
							// from the source sets 0, and such units are skipped later.
							uroven = 1;
							otec = (string)drv["otec"];
							while(otec.Trim() != "")
							{
								kodZ = dvwc.Find(otec);
								if(kodZ < 0)
								{
									uroven = 0;
									this.strLogFile.WriteLine(StringResource.GetString("strStredisko") + "  -  [" + drv["stredisko"].ToString().Trim() + "]: " + StringResource.GetString("strNenalezenOtec") +" [" + otec.Trim() + "]");
									break;
								}
								uroven++;
								otec = (string)dvwc[kodZ]["otec"];
							}
							//    Kontrola urovne. 
							drv.BeginEdit();
							// The level indexes arStcis, so it must stay below the number of unit
							// types. With 3 types, levels 1 and 2 are allowed. A deeper unit stops
							// the whole import after a log line and a message.
							if(uroven > arStcis.GetLength(0) - 1)
							{
								drv["uroven"] = 0;
								this.strLogFile.WriteLine(StringResource.GetString("strStredisko") + "  -  [" + drv["stredisko"].ToString().Trim() + "]: " + StringResource.GetString("strNeslucitelneSTypyUtvaru")+ " [" + uroven.ToString().Trim() + "]");
								MessageBox.Show(StringResource.GetString("strStredisko") + "  -  [" + drv["stredisko"].ToString().Trim() + "]: " + StringResource.GetString("strNeslucitelneSTypyUtvaru") +" [" + uroven.ToString().Trim() + "].\n" + StringResource.GetString("strPridatUrovneUtvaru"));
								this.Cursor = crr;
								try{sqlConn.Close();} catch{}
								try{this.strLogFile.Close();} catch{}
								return;
							}
							else
							{
								drv["uroven"] = uroven;
							}
							drv.EndEdit();
						}

						//dataview pro seradeni podle urovne. 
						dvwc.Sort = "uroven";
						dvwc.RowFilter = "uroven>0";
						
						foreach(System.Data.DataRowView dru in dvwc)
						{
							// A level-1 unit hangs under an ASPE root unit (k_predch null).
							if(Convert.ToInt32(dru["uroven"]) == 1)
							{
								sqlQuery = @"declare @iKod int select top 1 @iKod=u.kod 
	from c_utvary u 
	where k_predch is null 
	if @iKod is null select 0 else select @iKod";
								errorserch = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							}
							else 
							{
								// For deeper units the parent is searched by its znacka among
								// units of the type one level up.
								sqlQuery = @"declare @iKod int select top 1 @iKod=u.kod 
	from c_utvary u 
	where u.znacka = '" + dru["otec"].ToString().Trim() + @"' 
		and u.k_uroven = " + arStcis[Convert.ToInt32(dru["uroven"]) - 1,1].ToString().Trim() + @" if @iKod is null select 0 else select @iKod";
								errorserch = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							}
							if(errorserch == 0)
							{
								this.strLogFile.WriteLine(StringResource.GetString("strStredisko") + "  -  [" + dru["stredisko"].ToString().Trim() + "]: " +StringResource.GetString("strNenalezenPredchudceAspe") + " [" + dru["otec"].ToString().Trim() + "]");
							}
							else
							{
								sqlQuery = @"declare @iKod int select top 1 @iKod=u.kod 
	from c_utvary u 
	where u.znacka = '" + dru["stredisko"].ToString().Trim() + @"' 
		and u.k_predch = " + errorserch.ToString().Trim() + @" if @iKod is null select 0 else select @iKod";
								errorsfound = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
								if (errorsfound == 0)
								{
									// The new unit gets the type at its own level, for example a
									// level-1 unit gets arStcis[1,1], the second type in order.
									sqlQuery = @"insert into dbo.c_utvary (k_predch, k_uroven,znacka, nazev) values(" + 
										errorserch.ToString().Trim () + "," + arStcis[Convert.ToInt32(dru["uroven"]),1].ToString().Trim() + ",'" + 
										dru["stredisko"].ToString().Trim() + "','" + 
										dru["nazev"].ToString().Trim() + "') select cast(SCOPE_IDENTITY( ) as int)";
									modulDZ.SpustPrikaz(sqlQuery);
								}
								else 
								{
									sqlQuery = @"update dbo.c_utvary set " +
										"znacka = '" + dru["stredisko"].ToString().Trim() + "', " +
										"nazev = '" + dru["nazev"].ToString().Trim() + "' " +
										" where kod= " + errorsfound.ToString().Trim();
									modulDZ.SpustPrikaz(sqlQuery);
								}
							}
						}
					}
					strLogFile.WriteLine();
				}
				#endregion

				#region XXXXXXXXXXXXXXXXX Pracovnici XXXXXXXXXXXXXXXXXXXXXX
				// Employees are matched by their number truncated to 5 characters. In Karat mode
				// the rodne_cis must match too.
				if(frm.chbPracovnici.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosPracovniku")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strPracovnici");
					Application.DoEvents();

					sqlQuery = "";
					string consqlTab = "c_pracovnici";
					this.NactiParametryTabulky(consqlTab);

					if(this.MamPrevadet(label5.Text))
					{
						dt = this.VratTabulku("pracovnici");
						foreach(DataRow dr in dt.Rows)
						{
							string zn = "";
							if(this._akce == SeznamAkci.Karat)
							{
								zn = "oscislo";
							}
							else if(this._akce == SeznamAkci.Helios)
							{
								zn = "cislo";
							}

							if(this._akce == SeznamAkci.Karat)
							{
								sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_pracovnici where rtrim(znacka) = '" + this.Osekni(dr[zn].ToString(), 5) + @"' and rtrim(rodne_cis) = '" + dr["rodcis"].ToString().Trim() + @"' if @iKod is null select 0 else select @iKod";
							}
							else if(this._akce == SeznamAkci.Helios)
							{
								sqlQuery = @"declare @iKod int select top 1 @iKod=kod from c_pracovnici where rtrim(znacka) = '" + this.Osekni(dr[zn].ToString(), 5) + @"' if @iKod is null select 0 else select @iKod";
							}
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
							if (kod == 0)
							{
								sqlQuery = @"declare @iKod int select @iKod = kod from c_utvary where znacka = '" + dr["stredisko"].ToString().Trim() + @"' if @iKod is null select 0 else select @iKod";
								kodKat = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
								if(kodKat == 0)
								{
									if(this._akce == SeznamAkci.Karat)
									{
										this.strLogFile.WriteLine(StringResource.GetString("strPracovnik") + "  -  [" + dr["oscislo"].ToString().Trim() + "]: " + StringResource.GetString("strNenalezenUtvarAspe") + " [" + dr["stredisko"].ToString().Trim() + "], " + StringResource.GetString("strPracovnikPresunut"));
									}
									else if(this._akce == SeznamAkci.Helios)
									{
										this.strLogFile.WriteLine(StringResource.GetString("strPracovnik") + "  -  [" + dr["cislo"].ToString().Trim() + "]: " + StringResource.GetString("strNenalezenUtvarAspe") + " [" + dr["stredisko"].ToString().Trim() + "], " + StringResource.GetString("strPracovnikPresunut"));
									}
									// An employee whose unit is not found is placed under the root
									// unit, and this is logged.
									kodKat = (int)(modulDZ.VratVlastnostiZTabulky("c_utvary",new string[]{"kod"}, "k_predch is null").Tables[0].Rows[0][0]);
								}
								if(this._akce == SeznamAkci.Karat)
								{
									// pohlavi goes into the statement unquoted. The birth date
									// goes in as dd-MM-yyyy or NULL.
									sqlQuery = @"set ansi_warnings off; set dateformat dmy; insert into dbo.c_pracovnici 
										(k_utvar,znacka,jmeno,prijmeni,pohlavi,titul_pred,titul_za,rodne_cis,
										ulice,mesto,psc,narozen,tel_byt,telefon) values(" + 
										kodKat.ToString().Trim() + @",'" +
										this.Osekni(dr["oscislo"].ToString(), 5) + @"','" +
										this.Osekni(dr["jmeno"].ToString(), 30) + @"','" +
										this.Osekni(dr["prijmeni"].ToString(), 30) + @"'," +
										this.Osekni(dr["pohlavi"].ToString(), 1) + @",'" +
										this.Osekni(dr["pretitul"].ToString(), 15) + @"','" +
										this.Osekni(dr["posttitul"].ToString(), 15) + @"','" +
										this.Osekni(dr["rodcis"].ToString(), 10) + @"','" +
										this.Osekni(dr["bydulice"].ToString(), 60) + @"','" +
										this.Osekni(dr["bydobec"].ToString(), 60) + @"','" +
										this.Osekni(dr["bydpsc"].ToString(), 6) + @"'," +
										(dr["nardatum"] is DateTime?"'" + ((DateTime)dr["nardatum"]).ToString("dd-MM-yyyy").Trim() + "'":"NULL") + @",'" +
										this.Osekni(dr["teld"].ToString(), 15) + @"','" +
										this.Osekni(dr["telp"].ToString(), 15) + @"') ";
									modulDZ.SpustPrikaz(sqlQuery);
								}
								else if(this._akce == SeznamAkci.Helios)
								{
									// Helios fields may be DBNull, so VratJakoTextIDBnull turns
									// them into text before truncation to the c_pracovnici column
									// lengths.
									sqlQuery = @"insert into dbo.c_pracovnici 
										(k_utvar,znacka,jmeno,prijmeni,titul_pred,titul_za) values(" + 
										kodKat.ToString().Trim() + @",'" +
										this.Osekni(dr["cislo"].ToString(), this.VratVelikostSloupce("znacka")) + @"','" +
										this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["jmeno"]), this.VratVelikostSloupce("jmeno")) + @"','" +
										this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["prijmeni"]), this.VratVelikostSloupce("prijmeni")) + @"','" +
										this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["titulpred"]), this.VratVelikostSloupce("titul_pred")) + @"','" +
										this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["titulza"]), this.VratVelikostSloupce("titul_za")) + @"')";
									modulDZ.SpustPrikaz(sqlQuery);
								}
							}
							//update
							else if(this._akce == SeznamAkci.Karat)
							{
								sqlQuery = @"set ansi_warnings off; set dateformat dmy; update dbo.c_pracovnici set " +
									"znacka = '" + this.Osekni(dr["oscislo"].ToString(), 5) + "', " +
									"jmeno = '" + this.Osekni(dr["jmeno"].ToString(), 30) + "', " +
									"prijmeni = '" + this.Osekni(dr["prijmeni"].ToString(), 30) + "', " +
									"pohlavi = " + this.Osekni(dr["pohlavi"].ToString(), 1) + ", " +
									"titul_pred = '" + this.Osekni(dr["pretitul"].ToString(), 15) + "', " +
									"titul_za = '" + this.Osekni(dr["posttitul"].ToString(), 15) + "', " +
									"rodne_cis = '" + this.Osekni(dr["rodcis"].ToString(), 10) + "', " +
									"ulice = '" + this.Osekni(dr["bydulice"].ToString(), 60) + "', " +
									"mesto = '" + this.Osekni(dr["bydobec"].ToString(), 60) + "', " +
									"psc = '" + this.Osekni(dr["bydpsc"].ToString(), 6) + "', " +
									"narozen = " + (dr["nardatum"] is DateTime?"'" + ((DateTime)dr["nardatum"]).ToString("dd-MM-yyyy").Trim() + "'":"NULL") + ", " +
									"tel_byt = '" + this.Osekni(dr["teld"].ToString(), 15) + "', " +
									"telefon = '" + this.Osekni(dr["telp"].ToString(), 15) + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);
							}
							else if(this._akce == SeznamAkci.Helios)
							{
								sqlQuery = @"update dbo.c_pracovnici set " +
									"znacka = '" + this.Osekni(dr["cislo"].ToString(), this.VratVelikostSloupce("znacka")) + "', " +
									"jmeno = '" + this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["jmeno"]), this.VratVelikostSloupce("jmeno")) + "', " +
									"prijmeni = '" + this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["prijmeni"]), this.VratVelikostSloupce("prijmeni")) + "', " +
									"titul_pred = '" + this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["titulpred"]), this.VratVelikostSloupce("titul_pred")) + "', " +
									"titul_za = '" + this.Osekni(GlobalObj.VratJakoTextIDBnull(dr["titulza"]), this.VratVelikostSloupce("titul_za")) + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);
							}
						}
					}
					strLogFile.WriteLine();
				}
				#endregion

				#region XXXXXXXXXXXXXXXXX Uctova Osnova XXXXXXXXXXXXXXXXXXXXXX
				// Chart of accounts as child categories: in Karat mode under the consUcty root, in
				// Helios mode under 'Účty Helios'.
				if(frm.chbKatUcty.Checked == true)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strPrenosUcty")+"...");
					this.IncProgressBar(iprr++);
					this.label5.Text = StringResource.GetString("strKategorieUcty");
					Application.DoEvents();

					sqlQuery = "";

					#region Kategorie
					if(this._akce == SeznamAkci.Karat)
					{
						// The consUcty root is found or created first, and each ID_UCTU becomes a
						// child category.
						sqlQuery = "declare @kod int select top 1 @kod = kod from c_kategorie where znacka = '" + this.consUcty + "' and k_predch is null if @kod is null select 0 else select @kod";

						kodSkupiny = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						if (kodSkupiny==0)
						{
							sqlQuery = "insert into c_kategorie (znacka, nazev) values ('" + this.consUcty + "', '" + this.consUcty + "') " +
								"select cast(SCOPE_IDENTITY( ) as int)";
							kodSkupiny = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						}

						dt = this.TabKarat("uctycis");
						foreach(DataRow dr in dt.Rows)
						{
							sqlQuery = "declare @iKod int select @iKod=kod from c_kategorie where k_predch = " + kodSkupiny.ToString().Trim() +
								" and znacka = '" + dr["ID_UCTU"].ToString().Trim() + "'" +
								"if @iKod is null select 0 else select @iKod";
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

							if (kod == 0)
							{
								sqlQuery = "insert into c_kategorie (k_predch, znacka, nazev) values (" + 
									kodSkupiny.ToString().Trim() + ",'" + 
									dr["ID_UCTU"].ToString().Trim() + "', '" + 
									this.Osekni(dr["nazev"].ToString(), 60) + "') ";
								modulDZ.SpustPrikaz(sqlQuery);
							}
							else 
							{
								sqlQuery = "update dbo.c_kategorie set " +
									"znacka = '" + dr["ID_UCTU"].ToString().Trim() + "', " +
									"nazev = '" + this.Osekni(dr["nazev"].ToString(), 60) + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);
							}
						}

					}
					if(this._akce == SeznamAkci.Helios)
					{
						// The Helios root is only looked up here, so it must already exist, as
						// created by the Kategorie section.
						sqlQuery = "declare @kod int select top 1 @kod = kod from c_kategorie where znacka = 'Účty Helios' and k_predch is null if @kod is null select 0 else select @kod";

						kodSkupiny = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);
						dt = this.TabHelios("tab_aspe_ucetniosnova");
						foreach(DataRow dr in dt.Rows)
						{
							sqlQuery = "declare @iKod int select @iKod=kod from c_kategorie where k_predch = " + kodSkupiny.ToString().Trim() +
								" and znacka = '" + dr["CisloUcet"].ToString().Trim() + "'" +
								"if @iKod is null select 0 else select @iKod";
							kod = (int)(modulDZ.SpustPrikaz(sqlQuery).Tables[0].Rows[0][0]);

							if (kod == 0)
							{
								sqlQuery = "insert into c_kategorie (k_predch, znacka, nazev) values (" + 
									kodSkupiny.ToString().Trim() + ",'" + 
									dr["CisloUcet"].ToString().Trim() + "', '" + 
									this.Osekni(dr["nazevUctu"].ToString(), 60) + "') ";
								modulDZ.SpustPrikaz(sqlQuery);
							}
							else 
							{
								sqlQuery = "update dbo.c_kategorie set " +
									"znacka = '" + dr["CisloUcet"].ToString().Trim() + "', " +
									"nazev = '" + this.Osekni(dr["nazevUctu"].ToString(), 60) + "' " +
									" where kod= " + kod.ToString().Trim();
								modulDZ.SpustPrikaz(sqlQuery);
							}
						}

					}
					#endregion
					strLogFile.WriteLine();
				}
				#endregion

				// Restores the cursor saved before the import.
				this.Cursor = crr;
			}
			catch(Exception ex)
			{
				this.Cursor = crr;
				// Names the section and, if set, the last statement tried, so the log and the
				// message show where the run stopped.
				string s2 = label5.Text + "\n" + ((sqlQuery!="")?(StringResource.GetString ("strPosledniPrikaz")+": " + sqlQuery + "\n"):(""));
				this.strLogFile.WriteLine(StringResource.GetString ("strChybaImportu") + ": " + s2 + ex.Message + "\n" + ex.StackTrace);
				try{this.strLogFile.Close();} catch{}
				MessageBox.Show(s2 + ex.Message + "\n" + ex.StackTrace, StringResource.GetString ("strChybaImportu"));
			}
			this.label5.Text = "";
			this.progressBar1.Value = 100;
			this.progressBar1.Visible = false;
			try
			{
				sqlConn.Close();
			}
			catch{}
			try{this.strLogFile.Close();} catch{}
			// The log is read back from the path that NastavSQL chose and shown to the user, also
			// after an error.
			using(System.IO.StreamReader sw = new StreamReader(filename))
			{
				string sl = sw.ReadToEnd();
				sw.Close();
				
				frmLog frmlg = new frmLog(sl, StringResource.GetString("strImportZISdoLOG"));
				frmlg.ShowDialog ();
			}

		}

		/// <summary>
		/// Prepares the per-run state shared by the handlers: the number format, a new open
		/// connection with its command and adapter, and a new log file chosen by mode. Every later
		/// TabKarat, TabHelios and sqlCommKarat call depends on it.
		/// </summary>
		private void NastavSQL()
		{
			// Nejprve pripravime sql spojeni
			nficislo.NumberDecimalDigits = 4;
			nficislo.NumberDecimalSeparator = ".";
			nficislo.NumberGroupSeparator = "";
			string connStr;
			if(this.isWindows)
			{
				connStr = "Integrated Security=SSPI;";
			}
			else
			{
				connStr = "user id=" + isJmeno + ";Password=" + isHeslo + ";";
			}

			this.sqlConn = new SqlConnection(connStr + @"data source=" + this.isServer + ";persist security info=False;initial catalog=" + this.isDatabaze);
			this.sqlCommKarat = new SqlCommand();
			this.sqlCommKarat.Connection = this.sqlConn;
			this.sqlAdapter = new SqlDataAdapter();
			this.sqlAdapter.SelectCommand = new SqlCommand();
			this.sqlAdapter.SelectCommand.Connection = this.sqlConn;
			// Opening the connection here means a failure in the connection settings throws before
			// any log file is created.
			this.sqlConn.Open();

			if(this._akce == SeznamAkci.Karat)
			{
				// Karat and Helios runs keep separate log files. Their location comes from
				// VratCestuProUkladaniLogu.
				this.filename = AspeSdilene.Tools.VratCestuProUkladaniLogu("karat");
			}
			else
			{
				this.filename = AspeSdilene.Tools.VratCestuProUkladaniLogu("helios");
			}

			if(this._akce == SeznamAkci.Helios)
			{
				// File.Create truncates an existing log, so each run starts with an empty file.
				this.strLogFile = new StreamWriter(File.Create(this.filename));
			}
			else
			{
				this.strLogFile = new StreamWriter(File.Create(this.filename));
			}

			// Day-month-year order on this session, so the dd-MM-yyyy literals used with
			// sqlCommKarat are read correctly.
			this.sqlCommKarat.CommandText = @"set dateformat dmy";
			this.sqlCommKarat.ExecuteNonQuery();
		}

		/// <summary>
		/// Cuts co to at most delka characters and trims the result. For example, ("Praha 10", 5)
		/// gives "Praha" and ("ab", 5) gives "ab". A null string or a negative length throws.
		/// </summary>
		private string Osekni(string co, int delka)
		{
			return co.Substring(0, (delka > co.Length)?(co.Length):(delka)).Trim();
		}
		 
		/// <summary>
		/// Maps a logical list name to its source: ts1 for the Karat procedure and ts2 for a Helios
		/// table. A name without a source for the current mode gives an empty DataTable. For
		/// example, "zakazky" in Karat mode or "bu" in Helios mode returns no rows.
		/// </summary>
		private DataTable VratTabulku(string tab)
		{
			string ts1 = "";
			string ts2 = "";
			switch (tab.Trim().ToLower())
			{
				case "zakazky":
					ts2 = "tab_aspe_zakazka";
					break;
				case "bu":
					ts1 = "vlastni_ucty";
					break;
				case "kontaktni_osoby":
					ts1 = "paroso";
					break;
				case "mj":
					ts1 = "mjcis";
					ts2 = "tab_aspe_mernejednotky";
					break;
				case "banky":
					ts1 = "bankycis";
					ts2 = "tab_aspe_banky";
					break;
				case "mena":
					ts1 = "menycis";
					ts2 = "tab_aspe_meny";
					break;
				case "kurzy":
					ts1 = "kurzylis";
					ts2 = "tab_aspe_kurzy";
					break;
				case "partneri":
					ts1 = "parcis";
					ts2 = "tab_aspe_organizace";
					break;
				case "partneri_ucty":
					ts1 = "paruct";
					ts2 = "tab_aspe_bankovnispojeni";
					break;
				case "pracovnici":
					ts1 = "pers";
					ts2 = "tab_aspe_pracovnici";
					break;
			}
		
			if(_akce == SeznamAkci.Helios && ts2 != "")
			{
				return TabHelios(ts2);
			}
			else if(_akce == SeznamAkci.Karat && ts1 != "")
			{
				return TabKarat(ts1);
			}
			else
			{
				return new DataTable();
			}
		}
		/// <summary>
		/// Reads a whole Helios table through sqlAdapter, which NastavSQL must have set up, and
		/// returns its first table with apostrophes removed from string values.
		/// </summary>
		private DataTable TabHelios(string sCiselnik)
		{
			sqlAdapter.SelectCommand.CommandText = "select * from " + sCiselnik ;
			DataSet ds = new DataSet("ds");
			sqlAdapter.Fill(ds);

			// Speci pro kurzy Heliosu. Dedupikace podle měny. 
			if(sCiselnik == "tab_aspe_kurzy")
			{
				// Keeps one rate per currency, the one with the latest datum. For a currency with
				// rows dated the 1st, 5th and 3rd, the 5th is kept. All rows of that currency are
				// then deleted, so the loop ends when the source table is empty.
				DataTable dtr = ds.Tables[0].Clone();
				dtr.BeginLoadData();
				while(ds.Tables[0].Rows.Count > 0)
				{
					string xx = ds.Tables[0].Rows[0]["mena"].ToString().Trim();
					DataRow[] drr = ds.Tables[0].Select("mena = '" + xx + "'", "datum");
					dtr.ImportRow(drr[drr.Length-1]);
					for(int i=drr.Length-1; i>=0; i--)
					{
						drr[i].Delete();
					}
					ds.AcceptChanges();
				}
				dtr.EndLoadData();
				dtr.AcceptChanges();
				ds = new DataSet();
				ds.Tables.Add(dtr);
			}

			#region Dedupikace tabulek kvuli nahrazeni '
			// Removes every apostrophe from string values, so values later spliced between quotes
			// in SQL text contain no quote character. For example, O'Neil becomes ONeil.
			foreach(DataColumn dc in ds.Tables[0].Columns)
			{
				if(dc.DataType == typeof(string))
				{
					DataRow[] tt = ds.Tables[0].Select(dc.ColumnName + " like '%''%' ");
					foreach(DataRow dt in tt)
					{
						string x = dt[dc.ColumnName].ToString();
						dt[dc.ColumnName] = x.Replace("'", "");
					}
				}
			}
			#endregion

			return ds.Tables[0];
		}
		/// <summary>
		/// Reads a Karat list through the dba.aspe_csl procedure and strips apostrophes from string
		/// values in the same way as TabHelios.
		/// </summary>
		private DataTable TabKarat(string sCiselnik)
		{
			sqlAdapter.SelectCommand.CommandText = @"exec dba.aspe_csl '" + sCiselnik + "'";
			DataSet ds = new DataSet("ds");
			this.sqlAdapter.Fill(ds);
			foreach(DataColumn dc in ds.Tables[0].Columns)
			{
				if(dc.DataType != typeof(string)) continue;
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					if(dr[dc] is string) dr[dc] = ((string)dr[dc]).Replace("'", "");
				}
			}
			return ds.Tables[0];
		}
		/// <summary>
		/// Returns the source columns of target column aspe for the current mode. It returns false
		/// when ht has no entry or the mode's array is empty, and sl is then an empty array.
		/// </summary>
		private bool VratNazevSloupce(String aspe, out string[] sl)
		{
			object o1 = ht[aspe];
			sl = new string[0];
			if (o1 != null)
			{
				if(o1 is Prirazovac)
				{
					if(_akce == SeznamAkci.Karat && ((Prirazovac)o1)._Karat.Length != 0)
					{
						sl = ((Prirazovac)o1)._Karat;
					}
					else if(_akce == SeznamAkci.Helios && ((Prirazovac)o1)._Helios.Length != 0)
					{
						sl = ((Prirazovac)o1)._Helios;
					}
				}
			}
			if(sl.Length != 0) return true;
			return false;
		}

		/// <summary>
		/// Builds the SET list of a partner update from ht. String values join their source columns
		/// with spaces, double the quotes and truncate to the target length. Dates become
		/// dd-MM-yyyy or NULL, and int, byte and decimal values are summed. For example: nazev =
		/// 'ACME', ico = '123'.
		/// </summary>
		private string VratUpdateString(DataRow dr)
		{
			string us = "";
			string[] st;
			foreach(DictionaryEntry de in ht)
			{
				if(this.VratNazevSloupce(de.Key.ToString(), out st))
				{
					Prirazovac pr = (Prirazovac)ht[de.Key];
					if(us != "")
					{
						us = us + ",";
					}
					// The type of the first source column decides how all source columns of the
					// entry are formatted.
					if(dr.Table.Columns[st[0]].DataType == typeof(String) || dr.Table.Columns[st[0]].DataType == typeof(Char))
					{
						string s = "";
						for(int i=0; i<st.Length; i++)
						{
							if(s != "") s += " ";
							s += dr[st[i]].ToString().Replace("\'","\'\'");
						}
						us = us + de.Key + " = '" + this.Osekni(s, pr._Velikost) + "'";
					}
					else if(dr.Table.Columns[st[0]].DataType == typeof(DateTime))
					{
						us = us + de.Key + " = " + (dr[st[0]] is DateTime?"'" + ((DateTime)dr[st[0]]).ToString("dd-MM-yyyy").Trim() + "'":"NULL") + "";
					}
					else if(dr.Table.Columns[st[0]].DataType == typeof(int) || dr.Table.Columns[st[0]].DataType == typeof(byte))
					{
						int fi = 0;
						for(int i=0; i<st.Length; i++)
						{
							fi += Convert.ToInt32(dr[st[i]]);
						}
						us = us + de.Key + " = " + fi;
					}
					else if(dr.Table.Columns[st[0]].DataType == typeof(decimal))
					{
						decimal fi = 0;
						for(int i=0; i<st.Length; i++)
						{
							fi += Convert.ToDecimal(dr[st[i]]);
						}
						us = us + de.Key + " = " + fi.ToString("N", nficislo).Trim();
					}
					else 
					{
						us = us + de.Key + " = " + dr[st[0]].ToString().Trim();
					}
				}
			}
			return us;
		}
		/// <summary>
		/// Builds "(columns) values (values)" from ht. Names and values are added in the same pass
		/// over the table, so their order always matches even though Hashtable order is not fixed.
		/// </summary>
		private string VratInsertString(DataRow dr)
		{
			string ins = "";
			string val = "";
			string[] st;
			foreach(DictionaryEntry de in ht)
			{
				if(this.VratNazevSloupce(de.Key.ToString(), out st))
				{
					Prirazovac pr = (Prirazovac)ht[de.Key];
					if(ins != "")
					{
						ins = ins + ",";
					}
					ins = ins + de.Key;
					if(val != "")
					{
						val = val + ",";
					}
					if(dr.Table.Columns[st[0]].DataType == typeof(String) || dr.Table.Columns[st[0]].DataType == typeof(Char))
					{
						string s = "";
						for(int i=0; i<st.Length; i++)
						{
							if(s != "") s += " ";
							s += dr[st[i]].ToString().Replace("\'","\'\'");
							if(dr[st[i]].ToString() == "\'") s += "\'";
						}
						val = val + "'" + this.Osekni(s, pr._Velikost) + "'";
					}
					else if(dr.Table.Columns[st[0]].DataType == typeof(DateTime))
					{
						val = val + ((dr[st[0]] is DateTime)?("'" + ((DateTime)dr[st[0]]).ToString("dd-MM-yyyy").Trim() + "'"):("NULL"));
					}
					else if(dr.Table.Columns[st[0]].DataType == typeof(int) || dr.Table.Columns[st[0]].DataType == typeof(byte))
					{
						int fi = 0;
						for(int i=0; i<st.Length; i++)
						{
							fi += Convert.ToInt32(dr[st[i]]);
						}
						val = val + fi;
					}
					else if(dr.Table.Columns[st[0]].DataType == typeof(decimal))
					{
						decimal fi = 0;
						for(int i=0; i<st.Length; i++)
						{
							fi += Convert.ToDecimal(dr[st[i]]);
						}
						val = val + fi.ToString("N", nficislo).Trim();
					}
					else
					{
						val = val + dr[st[0]].ToString().Trim();
					}
				}
			}
			return "(" + ins + ") values (" + val + ")";
		}
		 
		/// <summary>
		/// Length of column sl in the table last loaded by NactiParametryTabulky. A name missing
		/// from that table returns null, and the unboxing cast throws.
		/// </summary>
		private int VratVelikostSloupce(string sl)
		{
			return (int)htASPE[sl];
		}

		 
		/// <summary>
		/// Fills htASPE with the names and lengths of the columns of table tab from syscolumns. The
		/// length there is in bytes, so an nvarchar(60) column reports 120. It replaces the
		/// previous table's entries and must run before VratVelikostSloupce is used for tab.
		/// </summary>
		private void NactiParametryTabulky(string tab)
		{
			string sqlAspe = 
				@" select col.name,col.length from syscolumns col
 inner join sysobjects tab on col.id = tab.id 
 where tab.name = '" + tab.Trim() + @"'";
			DataSet dsAspe = modulDZ.SpustPrikaz(sqlAspe);
			htASPE = new Hashtable();
			foreach(DataRow dr in dsAspe.Tables[0].Rows)
			{
				htASPE.Add(dr["name"].ToString().Trim(), Convert.ToInt32(dr["length"]));
			}
		}
		/// <summary>
		/// Converts a section index into percent of 16 steps. With all 16 sections of button5_Click
		/// checked, the indexes run from 0 to 15, so the last value shown is 100*15/16 = 93.
		/// </summary>
		private void IncProgressBar(int i)
		{
			this.progressBar1.Value = 100 * i / 16;
		}

		/// <summary>
		/// Exports the limitka rows of the checked dodatky of the current variant to
		/// Tab_Aspe_Objednavky. Rows already exported for the same CisloZakazky are deleted first.
		/// The log is then read back and shown.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.NastavSQL();

			// The employee number written into every exported row.
			int cisloZam = SdileneObjekty.ModulASPESpravce.CisloZamestnanceHelios;

			ArrayList dodatky = new ArrayList();
			if(checkedListBox1.CheckedItems.Count > 0)
			{
				for(int i=0; i<checkedListBox1.Items.Count; i++)
				{
					if(checkedListBox1.GetItemChecked(i))
					{
						// Converts the checked list positions back to r_dodatky codes through
						// htDodatky, which Init filled in the same order.
						dodatky.Add((int)htDodatky[i]);
					}
				}
			}

			string znVarianta = ((object)_zakazka.VratVlastnost("znacka")).ToString();
			string sqlQuery = "";
			AspeServer.Interface.IVarianta varianta = _zakazka.VratAktualniVariantu();
			
			//nejprve vymazeme, co už bylo exportováno
			sqlQuery = string.Format("delete from Tab_Aspe_Objednavky where CisloZakazky = '{0}'", znVarianta.Replace("'", "''"));
			sqlCommKarat.CommandText = sqlQuery;
			sqlCommKarat.ExecuteScalar();
			
			// Table 0 holds the rows that cannot be exported and table 1 the rows to export. A
			// result without both tables exports nothing.
			DataSet ds = varianta.DorrivoVratSeznamKodu(dodatky);
			if(ds != null && ds.Tables.Count > 1)
			{
				if(ds.Tables[0].Rows.Count > 0)
				{
					this.strLogFile.WriteLine(StringResource.GetString("strNelzeVlozitDoLimitky:"));
					foreach(DataRow dr in ds.Tables[0].Rows)
					{
						this.strLogFile.Write(string.Format(StringResource.GetString("strZnacka") + ": '{0}'; \t" + StringResource.GetString("strNazev") + ": '{1}' - ", dr["znacka_potreby"].ToString().Trim(), dr["nazev_potreby"].ToString().Trim()));
						// Each row that cannot be exported is logged as an unfilled code when
						// znacka_potreby is a string, otherwise as having no matching DZ.
						if(dr["znacka_potreby"] is string)
						{
							this.strLogFile.WriteLine(StringResource.GetString ("strNevyplnenoEVC"));
						}
						else
						{
							this.strLogFile.WriteLine(StringResource.GetString("strBezOdpovidajiciDZ"));
						}
					}
				}
				if(ds.Tables[1].Rows.Count > 0)
				{
					#region Exportuj radky limitky
					foreach(DataRow dr in ds.Tables[1].Rows)
					{
						this.strLogFile.WriteLine(string.Format (StringResource.GetString("strExportPolozky") + ", " + StringResource.GetString ("strZnacka") + ": {0}", dr["cislo"]));
						int cisloPName = Convert.ToInt32(dr["cislo"]);
						// Quantity and price come from zkonvertuj with a "." separator and the
						// date as 'Y/M/D' for set dateformat 'ymd'. Supplier and zakazka code go
						// in as parameters, and the znackadodatku text is the formatted 0.
						sqlQuery = string.Format("set dateformat 'ymd';insert into tab_ASPE_Objednavky (cisloorg,cislozakazky,znackadodatku,id_materialuhelios,mnozstvi,cena,datum,cislozam) values(@cisloorg,@cislozakazky,'{0}',{1},{2},{3},{4},{5})",
							0, 
							cisloPName, 
							this.zkonvertuj (dr["mnozstvi"], "decimal"), 
							this.zkonvertuj (dr["cena"], "decimal"), 
							this.zkonvertuj (DateTime.Now, "date"), 
							cisloZam);
						sqlCommKarat.CommandText = sqlQuery;
						sqlCommKarat.Parameters.Clear();
						sqlCommKarat.Parameters.AddWithValue("@cisloorg", dr["dodavatel"]);
						sqlCommKarat.Parameters.AddWithValue("@cislozakazky", znVarianta);
						sqlCommKarat.ExecuteScalar();
					}
					#endregion
				}
			}
			try{this.sqlConn.Close();}catch{}
			if(ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
			{
				this.strLogFile.WriteLine(string.Format(StringResource.GetString("strExportDokoncen")));
			}
			else
			{
				this.strLogFile.WriteLine(string.Format(StringResource.GetString("strNeexportovaneData")));
			}
			try{this.strLogFile.Close();} catch{}
			this.Cursor = Cursors.Default;
			// The log shown to the user is read from helios_log.log in CestaProUkladaniLogu.
			System.IO.StreamReader sw = new StreamReader(AspeSdilene.Tools.CestaProUkladaniLogu + "\\helios_log.log");
			string sl = sw.ReadToEnd();
			sw.Close();
				
			frmLog frmlg = new frmLog(sl, StringResource.GetString("strExportLimitiekAspeLog"));
			frmlg.ShowDialog ();
		}
		/// <summary>
		/// Formats a value as SQL literal text. For "decimal", DBNull gives "0", and other values
		/// are rounded with Matika.Round to 6 places and written with a "." separator. For "date",
		/// the value becomes a quoted year/month/day without zero padding, with DBNull replaced by
		/// the current time. Any other typ gives "".
		/// </summary>
		private string zkonvertuj(object pole, string typ)
		{
			if(typ == "decimal")
			{
				if(pole == System.DBNull.Value) return "0";
				double d = Convert.ToDouble (pole);
				System.Globalization.NumberFormatInfo nfExport = new System.Globalization.NumberFormatInfo();
				nfExport.NumberDecimalSeparator = ".";
				return Convert.ToString (AspeClient.Tools.Matika.Round(d, 6), nfExport);
			}
			if(typ == "date")
			{
				if(pole == System.DBNull.Value) return zkonvertuj(DateTime.Now, "date");
				return string.Format("'{0}/{1}/{2}'", ((DateTime)pole).Year, ((DateTime)pole).Month, ((DateTime)pole).Day);
			}
			return "";
		}

		/// <summary>
		/// Exports invoice lines of the variant to tab_ASPE_ExpedicniPrikazy, either for the
		/// invoice period chosen in comboBox2 or for the month in dateTimePicker3. Every earlier
		/// row in the table is deleted first, whatever its zakazka.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.NastavSQL();
			DataSet dsexp;
			string sqlQuery = "";
			int cisloZam = SdileneObjekty.ModulASPESpravce.CisloZamestnanceHelios;

			// The zakazka code written into every row comes from the variant's parent.
			string znZakazky = @var.Parent.VratVlastnosti(new string[]{"znacka"}).Tables[0].Rows[0][0].ToString();
            // radioButton1 selects the period from htObdobi, with 0 standing for the whole term.
            // Otherwise the year and month of dateTimePicker3 are passed, and DBNull fills the
            // unused arguments.
            if(radioButton1.Checked) //pokud je vybrano Fakturacni obdobi
            {
                dsexp = var.HeliosVratFaktury(htObdobi[comboBox2.SelectedIndex], DBNull.Value, DBNull.Value);
            }
            else
            {
                dsexp = var.HeliosVratFaktury(DBNull.Value, dateTimePicker3.Value.Year, dateTimePicker3.Value.Month);
            }
			//nejprve smazeme to, co uz je exportovane
			this.strLogFile.WriteLine(string.Format(StringResource.GetString("strMazuDataTab")));
			// This clears the entire table, unlike button6_Click, which deletes only the rows of
			// one zakazka.
			sqlQuery = @"delete from tab_ASPE_ExpedicniPrikazy";
			sqlCommKarat.CommandText = sqlQuery;
			sqlCommKarat.ExecuteScalar();
			foreach(DataRow dr in dsexp.Tables[0].Rows)
			{
				this.strLogFile.WriteLine(string.Format(StringResource.GetString ("strExportFaktura") + ": " + StringResource.GetString ("strZnackaObjektu") + ": '{0}' - " + StringResource.GetString ("strCisloOrganizace") + ": '{1}' - " + StringResource.GetString ("strIdSluzby") + ": '{2}' - " + StringResource.GetString ("strCena") + ": '{3}'", dr["znackaobjektu"], dr["cisloorg"], dr["id_sluzby"], dr[3]));
				sqlQuery = string.Format("set dateformat 'ymd';insert into tab_ASPE_ExpedicniPrikazy (cisloorg,cislozakazky,znackaobjektu,id_sluzby,mnozstvi,cena,datum,cislozam) values('{0}','{1}','{2}',{3},{4},{5},{6},{7})",
					dr["CisloOrg"].ToString().Replace("'", "''"),
					znZakazky.Replace("'", "''"),
					dr["znackaobjektu"].ToString().Replace("'", "''"), 
					dr["id_sluzby"], 
					((int)dr["id_sluzby"] == 3388 || (int)dr["id_sluzby"] == 3757)?(-1):(1),
					this.zkonvertuj(dr[3], "decimal"), 
					this.zkonvertuj(DateTime.Now, "date"), 
					cisloZam);
				sqlCommKarat.CommandText = sqlQuery;
				sqlCommKarat.ExecuteScalar();
			}
			//export z druheho pripadu
			if(dsexp.Tables.Count > 0)
			{
				// Rows of the second result table are written the same way as the first.
				foreach(DataRow dr in dsexp.Tables[1].Rows)
				{
					this.strLogFile.WriteLine(string.Format(StringResource.GetString("strExportFaktura") + ": " + StringResource.GetString ("značka objektu") + ": '{0}' - " + StringResource.GetString ("strCisloOrganizace") + ": '{1}' - " + StringResource.GetString ("strIdSluzby") + ": '{2}' - " + StringResource.GetString ("strCena") + ": '{3}'", dr["znackaobjektu"], dr["cisloorg"], dr["id_sluzby"], dr[3]));
					sqlQuery = string.Format("set dateformat 'ymd';insert into tab_ASPE_ExpedicniPrikazy (cisloorg,cislozakazky,znackaobjektu,id_sluzby,mnozstvi,cena,datum,cislozam) values('{0}','{1}','{2}',{3},{4},{5},{6},{7})",
						dr["CisloOrg"].ToString().Replace("'", "''"),
						znZakazky.Replace("'", "''"),
						dr["znackaobjektu"].ToString().Replace("'", "''"), 
						dr["id_sluzby"], 
						((int)dr["id_sluzby"] == 3388 || (int)dr["id_sluzby"] == 3757)?(-1):(1),
						this.zkonvertuj(dr[3], "decimal"), 
						this.zkonvertuj(DateTime.Now, "date"), 
						cisloZam);
					sqlCommKarat.CommandText = sqlQuery;
					sqlCommKarat.ExecuteScalar();
				}
			}
			try{this.sqlConn.Close();}catch{}
			if(dsexp != null && dsexp.Tables.Count > 0 && dsexp.Tables[0].Rows.Count > 0)
			{
				this.strLogFile.WriteLine(string.Format(StringResource.GetString("strExportDokoncen")));
			}
			else
			{
				this.strLogFile.WriteLine(string.Format(StringResource.GetString("strNeexportovaneData")));
			}
			try{this.strLogFile.Close();} catch{}
			this.Cursor = Cursors.Default;
			System.IO.StreamReader sw = new StreamReader(AspeSdilene.Tools.CestaProUkladaniLogu + "\\helios_log.log");
			string sl = sw.ReadToEnd();
			sw.Close();
				
			frmLog frmlg = new frmLog(sl, StringResource.GetString("strExportFakturAspeLog"));
			frmlg.ShowDialog ();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;	
		}

		/// <summary>
		/// Checks every dodatek in the list.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			for(int i=0; i<checkedListBox1.Items.Count; i++)
			{
				checkedListBox1.SetItemChecked(i, true);
			}
		}

		/// <summary>
		/// Clears every check in the list.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e)
		{
			for(int i=0; i<checkedListBox1.Items.Count; i++)
			{
				checkedListBox1.SetItemChecked(i, false);
			}
		}
	}
}

/*
 * Runs a dialog that creates a new aggregation node or edits an existing one, covering its
 * marking, its base and per-language names and a linked calculation formula. ZmenData stores the
 * arguments and calls nactiData, which fills ds from an empty template when kod is -1 and from the
 * node's properties otherwise, then finds the root node and shows the dialog. While the dialog is
 * open, the text and language handlers write into ds's language table and set ZMENENO. The OK
 * button calls ulozData(true), which creates the node when needed, writes the node row and the
 * language rows, stores ds, may recalculate, and reloads. ds, kod, _kodJazyku and the two change
 * flags are form state shared by all handlers, and nactiData must run before any handler touches
 * ds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AspeSdilene;
using AspeClient.DatoveZakladny.KV;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny
{
	/// <summary>
	/// Přidání/Úprava agregace datové základny.
	/// </summary>
	public class ZmenaAgregace : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Code of the root node. ZmenData sets it, nactiData overwrites it when the root is found,
		/// and it is passed to allDataKV.InitData and to the recalculation.
		/// </summary>
		private int _kodDZ = -1;
		/// <summary>
		/// Node under which a new node is created. nactiData also starts its root search here, in
		/// edit mode too.
		/// </summary>
		private int _parent;
		private FormDZ _formDZ;

		/// <summary>
		/// Table 0 holds the node row and table 1 the name rows per language. The code reads table
		/// 1 both by index and by the name d_str_dz_jazyk, so that table must carry this name.
		/// </summary>
		private System.Data.DataSet ds;
		private ImodulDatoveZakladny modulDZ;
		private IDatoveZakladny iDZ;
		/// <summary>
		/// True means ulozData has something to store. It is set by the edit handlers and cleared
		/// after each save or discard.
		/// </summary>
		private bool _zmeneno;

		private bool ZMENENO 
		{					
			get {return _zmeneno;}
			set 
			{
				_zmeneno = value;
			}
		}
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox cbNazev;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox cbZnacka;
	
		/// <summary>
		/// Formula data shown in kV_Control1. ucKV_OnKodXChanged initializes it, and ulozData gives
		/// it the node code and saves it.
		/// </summary>
		private dataKV allDataKV = new dataKV();
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btStorno;
		private System.Windows.Forms.Panel groupBox1;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// -1 means a new node. ulozData replaces it with the created code, so a later save edits
		/// that node instead of creating another one.
		/// </summary>
		private int kod = -1;

		private AspeClient.SdileneCtrls.ComboJazyky comboJazyky1;
		private System.Windows.Forms.Label label4;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox cbNazevAlt;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Language whose name is shown in cbNazevAlt. Language 1 is the base language, whose name
		/// is shown in cbNazev.
		/// </summary>
		private int _kodJazyku = 1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelKV;
		private AspeClient.modulAspe.UzitecneTridy.KVSR.KV_Control kV_Control1;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucKV;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Set when the formula control is validated and cleared at the end of nactiData. Only when
		/// it is set does a save trigger a recalculation.
		/// </summary>
		private bool _zmenenKV;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ZmenaAgregace()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			#region nastav promennne pro initializacaci KV
			// No IDesignerHost service is found when the form runs outside the designer, so the
			// grid setting applies only at run time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                this.kV_Control1.FlexGrid1.ExtendLastCol = true;
			#endregion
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
		/// Language setup runs only when _formDZ was given, which happens through ZmenData.
		/// </summary>
		private void ZmenaAgregace_Load(object sender, System.EventArgs e)
		{
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				#region Jazyky
				if(_formDZ != null)
				{
					// The application language only picks the flag image. The combo starts on the
					// language last chosen in _formDZ.
					int jazykApp = SdileneObjekty.VratKodAktualnihoJazyku();
					this._kodJazyku = _formDZ._VybranyJazyk;
					this.comboJazyky1.Inicializuj(this._kodJazyku);

					// Requires a row for the application language in the form's language table.
					// Otherwise indexing [0] throws.
					byte[] vlajka = _formDZ._Jazyky.Tables[0].Select(string.Format("kod={0}",jazykApp))[0]["vlajka"] as byte[];
					this.pictureBox2.Image = comboJazyky1.VytvorImage(vlajka);
				}
				#endregion
				#region Skryti sloupce s ID, tento neni v kartotece a tudiz zde nema vyznam
				// Hides grid column 3 of the formula control.
				this.kV_Control1.FlexGrid1.Cols[3].Visible = false;
				#endregion
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZmenaAgregace));
			this.cbNazev = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.cbZnacka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btStorno = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbNazevAlt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.comboJazyky1 = new AspeClient.SdileneCtrls.ComboJazyky();
			this.panel1 = new System.Windows.Forms.Panel();
			this.kV_Control1 = new AspeClient.modulAspe.UzitecneTridy.KVSR.KV_Control();
			this.asPanelKV = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.ucKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbNazev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbNazevAlt)).BeginInit();
			this.panel1.SuspendLayout();
			this.asPanelKV.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// cbNazev
			// 
			this.cbNazev.AcceptsTab = false;
			resources.ApplyResources(this.cbNazev, "cbNazev");
			this.cbNazev.AllowDbNull = true;
			this.cbNazev.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(76)), ((System.Byte)(125)), ((System.Byte)(178)));
			this.cbNazev.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(177)), ((System.Byte)(199)));
			this.cbNazev.BorderWidth = 2;
			this.cbNazev.CaseSensitive = false;
			this.cbNazev.CopyWithLiterals = true;
			this.cbNazev.Culture = 0;
			this.cbNazev.CurrentTimeZone = true;
			this.cbNazev.CustomFormat = "";
			this.cbNazev.DataSource = null;
			this.cbNazev.DataType = typeof(string);
			this.cbNazev.DateTimeInput = true;
			this.cbNazev.EditMask = null;
			this.cbNazev.EmptyAsNull = false;
			this.errorProvider.SetError(this.cbNazev, resources.GetString("cbNazev.Error"));
			this.cbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
			this.cbNazev.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.cbNazev, resources.GetString("cbNazev.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cbNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbNazev.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cbNazev, resources.GetString("cbNazev.HelpString"));
			this.errorProvider.SetIconAlignment(this.cbNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbNazev.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cbNazev, ((int)(resources.GetObject("cbNazev.IconPadding"))));
			this.cbNazev.MaxLength = 150;
			this.cbNazev.Multiline = false;
			this.cbNazev.Name = "cbNazev";
			this.cbNazev.NullText = "";
			this.cbNazev.PasswordChar = '\0';
			this.cbNazev.ReadOnly = false;
			this.cbNazev.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.cbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTip(this.cbNazev, resources.GetString("cbNazev.ToolTip"));
			this.toolTip.SetToolTipTitle(this.cbNazev, resources.GetString("cbNazev.ToolTipTitle"));
			this.cbNazev.TrimEnd = true;
			this.cbNazev.TrimStart = false;
			this.cbNazev.UserCultureOverride = true;
			this.cbNazev.Value = resources.GetObject("cbNazev.Value");
			this.cbNazev.WordWrap = true;
			this.cbNazev.TextChanged += new System.EventHandler(this.cbNazev_TextChanged);
			// 
			// cbZnacka
			// 
			this.cbZnacka.AcceptsTab = false;
			resources.ApplyResources(this.cbZnacka, "cbZnacka");
			this.cbZnacka.AllowDbNull = true;
			this.cbZnacka.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.cbZnacka.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.cbZnacka.CaseSensitive = false;
			this.cbZnacka.CopyWithLiterals = true;
			this.cbZnacka.Culture = 0;
			this.cbZnacka.CurrentTimeZone = true;
			this.cbZnacka.CustomFormat = "";
			this.cbZnacka.DataSource = null;
			this.cbZnacka.DataType = typeof(string);
			this.cbZnacka.DateTimeInput = true;
			this.cbZnacka.EditMask = null;
			this.cbZnacka.EmptyAsNull = false;
			this.errorProvider.SetError(this.cbZnacka, resources.GetString("cbZnacka.Error"));
			this.cbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
			this.cbZnacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.cbZnacka, resources.GetString("cbZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cbZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cbZnacka, resources.GetString("cbZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.cbZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cbZnacka, ((int)(resources.GetObject("cbZnacka.IconPadding"))));
			this.cbZnacka.MaxLength = 20;
			this.cbZnacka.Multiline = false;
			this.cbZnacka.Name = "cbZnacka";
			this.cbZnacka.NullText = "";
			this.cbZnacka.PasswordChar = '\0';
			this.cbZnacka.ReadOnly = false;
			this.cbZnacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.cbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTip(this.cbZnacka, resources.GetString("cbZnacka.ToolTip"));
			this.toolTip.SetToolTipTitle(this.cbZnacka, resources.GetString("cbZnacka.ToolTipTitle"));
			this.cbZnacka.TrimEnd = true;
			this.cbZnacka.TrimStart = false;
			this.cbZnacka.UserCultureOverride = true;
			this.cbZnacka.Value = resources.GetObject("cbZnacka.Value");
			this.cbZnacka.WordWrap = true;
			this.cbZnacka.TextChanged += new System.EventHandler(this.cbNazevAlt_TextChanged);
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.errorProvider.SetError(this.btOK, resources.GetString("btOK.Error"));
			this.helpProvider.SetHelpKeyword(this.btOK, resources.GetString("btOK.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btOK.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btOK, resources.GetString("btOK.HelpString"));
			this.errorProvider.SetIconAlignment(this.btOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btOK.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btOK, ((int)(resources.GetObject("btOK.IconPadding"))));
			this.btOK.Name = "btOK";
			this.toolTip.SetToolTip(this.btOK, resources.GetString("btOK.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btOK, resources.GetString("btOK.ToolTipTitle"));
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btStorno
			// 
			resources.ApplyResources(this.btStorno, "btStorno");
			this.btStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider.SetError(this.btStorno, resources.GetString("btStorno.Error"));
			this.helpProvider.SetHelpKeyword(this.btStorno, resources.GetString("btStorno.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btStorno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btStorno.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btStorno, resources.GetString("btStorno.HelpString"));
			this.errorProvider.SetIconAlignment(this.btStorno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btStorno.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btStorno, ((int)(resources.GetObject("btStorno.IconPadding"))));
			this.btStorno.Name = "btStorno";
			this.toolTip.SetToolTip(this.btStorno, resources.GetString("btStorno.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btStorno, resources.GetString("btStorno.ToolTipTitle"));
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.pictureBox2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.cbNazevAlt);
			this.groupBox1.Controls.Add(this.cbNazev);
			this.groupBox1.Controls.Add(this.cbZnacka);
			this.groupBox1.Controls.Add(this.comboJazyky1);
			this.errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
			this.helpProvider.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
			this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			this.groupBox1.Name = "groupBox1";
			this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.errorProvider.SetError(this.pictureBox2, resources.GetString("pictureBox2.Error"));
			this.helpProvider.SetHelpKeyword(this.pictureBox2, resources.GetString("pictureBox2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.pictureBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.pictureBox2, resources.GetString("pictureBox2.HelpString"));
			this.errorProvider.SetIconAlignment(this.pictureBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.pictureBox2, ((int)(resources.GetObject("pictureBox2.IconPadding"))));
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBox2, resources.GetString("pictureBox2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.pictureBox2, resources.GetString("pictureBox2.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
			this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
			this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
			this.label3.Name = "label3";
			this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
			this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
			this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
			this.label4.Name = "label4";
			this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
			this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
			this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
			this.label5.Name = "label5";
			this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// cbNazevAlt
			// 
			this.cbNazevAlt.AcceptsTab = false;
			resources.ApplyResources(this.cbNazevAlt, "cbNazevAlt");
			this.cbNazevAlt.AllowDbNull = true;
			this.cbNazevAlt.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.cbNazevAlt.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.cbNazevAlt.CaseSensitive = false;
			this.cbNazevAlt.CopyWithLiterals = true;
			this.cbNazevAlt.Culture = 0;
			this.cbNazevAlt.CurrentTimeZone = true;
			this.cbNazevAlt.CustomFormat = "";
			this.cbNazevAlt.DataSource = null;
			this.cbNazevAlt.DataType = typeof(string);
			this.cbNazevAlt.DateTimeInput = true;
			this.cbNazevAlt.EditMask = null;
			this.cbNazevAlt.EmptyAsNull = false;
			this.errorProvider.SetError(this.cbNazevAlt, resources.GetString("cbNazevAlt.Error"));
			this.cbNazevAlt.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbNazevAlt.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
			this.cbNazevAlt.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.cbNazevAlt, resources.GetString("cbNazevAlt.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cbNazevAlt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbNazevAlt.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cbNazevAlt, resources.GetString("cbNazevAlt.HelpString"));
			this.errorProvider.SetIconAlignment(this.cbNazevAlt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbNazevAlt.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cbNazevAlt, ((int)(resources.GetObject("cbNazevAlt.IconPadding"))));
			this.cbNazevAlt.MaxLength = 50;
			this.cbNazevAlt.Multiline = false;
			this.cbNazevAlt.Name = "cbNazevAlt";
			this.cbNazevAlt.NullText = "";
			this.cbNazevAlt.PasswordChar = '\0';
			this.cbNazevAlt.ReadOnly = false;
			this.cbNazevAlt.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.cbNazevAlt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTip(this.cbNazevAlt, resources.GetString("cbNazevAlt.ToolTip"));
			this.toolTip.SetToolTipTitle(this.cbNazevAlt, resources.GetString("cbNazevAlt.ToolTipTitle"));
			this.cbNazevAlt.TrimEnd = true;
			this.cbNazevAlt.TrimStart = false;
			this.cbNazevAlt.UserCultureOverride = true;
			this.cbNazevAlt.Value = resources.GetObject("cbNazevAlt.Value");
			this.cbNazevAlt.WordWrap = true;
			this.cbNazevAlt.TextChanged += new System.EventHandler(this.cbNazevAlt_TextChanged);
			// 
			// comboJazyky1
			// 
			resources.ApplyResources(this.comboJazyky1, "comboJazyky1");
			this.errorProvider.SetError(this.comboJazyky1, resources.GetString("comboJazyky1.Error"));
			this.helpProvider.SetHelpKeyword(this.comboJazyky1, resources.GetString("comboJazyky1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.comboJazyky1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboJazyky1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.comboJazyky1, resources.GetString("comboJazyky1.HelpString"));
			this.errorProvider.SetIconAlignment(this.comboJazyky1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboJazyky1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.comboJazyky1, ((int)(resources.GetObject("comboJazyky1.IconPadding"))));
			this.comboJazyky1.Name = "comboJazyky1";
			this.toolTip.SetToolTip(this.comboJazyky1, resources.GetString("comboJazyky1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.comboJazyky1, resources.GetString("comboJazyky1.ToolTipTitle"));
			this.comboJazyky1.VybranyKod = -1;
			this.comboJazyky1.CheckedChanged += new AspeClient.SdileneCtrls.ComboJazyky.CheckedChangedHandler(this.comboJazyky1_CheckedChanged);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.btStorno);
			this.panel1.Controls.Add(this.btOK);
			this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// kV_Control1
			// 
			resources.ApplyResources(this.kV_Control1, "kV_Control1");
			this.errorProvider.SetError(this.kV_Control1, resources.GetString("kV_Control1.Error"));
			this.helpProvider.SetHelpKeyword(this.kV_Control1, resources.GetString("kV_Control1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.kV_Control1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("kV_Control1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.kV_Control1, resources.GetString("kV_Control1.HelpString"));
			this.errorProvider.SetIconAlignment(this.kV_Control1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("kV_Control1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.kV_Control1, ((int)(resources.GetObject("kV_Control1.IconPadding"))));
			this.kV_Control1.Name = "kV_Control1";
			this.kV_Control1.PouzivatPrava = false;
			this.toolTip.SetToolTip(this.kV_Control1, resources.GetString("kV_Control1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.kV_Control1, resources.GetString("kV_Control1.ToolTipTitle"));
			this.kV_Control1.TypEditaceVzorce = AspeClient.modulAspe.UzitecneTridy.KVSR.TypEdituVzorce.NormalniVzorec;
			this.kV_Control1.Validated += new System.EventHandler(this.kV_Control1_Validated);
			// 
			// asPanelKV
			// 
			resources.ApplyResources(this.asPanelKV, "asPanelKV");
			this.asPanelKV.BackColor = System.Drawing.Color.White;
			this.asPanelKV.Controls.Add(this.kV_Control1);
			this.asPanelKV.Controls.Add(this.ucKV);
			this.errorProvider.SetError(this.asPanelKV, resources.GetString("asPanelKV.Error"));
			this.asPanelKV.HeaderHeight = 24;
			this.helpProvider.SetHelpKeyword(this.asPanelKV, resources.GetString("asPanelKV.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.asPanelKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelKV.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.asPanelKV, resources.GetString("asPanelKV.HelpString"));
			this.asPanelKV.HomeLocation = new System.Drawing.Point(0, 113);
			this.asPanelKV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Office2003;
			this.errorProvider.SetIconAlignment(this.asPanelKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelKV.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.asPanelKV, ((int)(resources.GetObject("asPanelKV.IconPadding"))));
			this.asPanelKV.Name = "asPanelKV";
			this.toolTip.SetToolTip(this.asPanelKV, resources.GetString("asPanelKV.ToolTip"));
			this.toolTip.SetToolTipTitle(this.asPanelKV, resources.GetString("asPanelKV.ToolTipTitle"));
			// 
			// ucKV
			// 
			resources.ApplyResources(this.ucKV, "ucKV");
			this.ucKV.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.errorProvider.SetError(this.ucKV, resources.GetString("ucKV.Error"));
			this.ucKV.ExpressionFilter = null;
			this.ucKV.FirstBoxWidth = 150;
			this.helpProvider.SetHelpKeyword(this.ucKV, resources.GetString("ucKV.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucKV.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucKV, resources.GetString("ucKV.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKV.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucKV, ((int)(resources.GetObject("ucKV.IconPadding"))));
			this.ucKV.Name = "ucKV";
			this.ucKV.ReadOnly = false;
			this.ucKV.SecondTextBoxVisible = true;
			this.ucKV.SecondTextExpression = "nazev";
			this.toolTip.SetToolTip(this.ucKV, resources.GetString("ucKV.ToolTip"));
			this.toolTip.SetToolTipTitle(this.ucKV, resources.GetString("ucKV.ToolTipTitle"));
			this.ucKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Kalkulace;
			this.ucKV.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucKV_OnKodXChanged);
			// 
			// ZmenaAgregace
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.asPanelKV);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox1);
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MinimizeBox = false;
			this.Name = "ZmenaAgregace";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.ZmenaAgregace_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbNazev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbNazevAlt)).EndInit();
			this.panel1.ResumeLayout(false);
			this.asPanelKV.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	
		#region pomocne funkce pro nacitani a ukladani
		/// <summary>
		/// Fills ds and the controls for kod and _parent, then looks up the root node for _kodDZ
		/// and the default formula. Both ZmenData and ulozData call it.
		/// </summary>
		private void nactiData()
		{
			// prepnuti kurzoru na presypaci hodiny
			_formDZ.Cursor = Cursors.WaitCursor;
			// ziskani modulu datovych zakladen
			
			modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
			// pokud je modul uspesne vytvoren
			if (modulDZ != null)
			{
				// Names start empty, so a node without a row for a language shows an empty box.
				cbNazev.Value = "";
				this.cbNazevAlt.Value = "";
				if (kod == -1)
				{
					ds = modulDZ.VratPrazdnouVetu("d_str_dz");
					// A new node row gets kod -1 and the parent it will be created under. Language
					// 1 holds the base name.
					ds.Tables[0].Rows[0]["k_predch"] = _parent;
					ds.Tables[0].Rows[0]["kod"] = kod;
					// Copy gives a table that belongs to no DataSet, because a DataTable can be
					// added to only one DataSet.
					System.Data.DataTable dtJazyk = modulDZ.VratPrazdnouVetu("d_str_dz_jazyk").Tables[0].Copy();
					dtJazyk.Rows[0]["k_jazyk"] = 1;
					ds.Tables.Add(dtJazyk);
					ds.AcceptChanges();
				}
				else
				{
					// Edit mode loads the node's stored properties, and both names are then taken
					// from its language rows.
					iDZ = modulDZ.VratDatovouZakladnu(TYP_UZLU.Agregace, kod);
					if (iDZ != null) 
					{
						ds = iDZ.VratVlastnosti();
						System.Data.DataRow[] dr = ds.Tables[1].Select(string.Format("k_jazyk={0}",_kodJazyku));
						if(dr.Length > 0)
						{
                            this.cbNazevAlt.Value = dr[0]["nazev"];
						}
						dr = ds.Tables[1].Select(string.Format("k_jazyk={0}",1));
						if(dr.Length > 0)
						{
							this.cbNazev.Value = dr[0]["nazev"];
						}
					}
				}
				// The marking always comes from the node row.
				this.cbZnacka.Value = ds.Tables[0].Rows[0]["znacka"];
				
				#region pridani radku
				string strTable = "d_str_dz_jazyk";
				// Makes sure a row exists for the current language, so the language handler and
				// ulozData always find one.
				if (ds.Tables[strTable].Select(string.Format("k_jazyk = {0}", _kodJazyku)).Length == 0)
				{
					modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
					System.Data.DataSet dsTemp = modulDZ.VratPrazdnouVetu(strTable);
					dsTemp.Tables[0].Rows[0]["k_jazyk"] = _kodJazyku;
					dsTemp.Tables[0].Rows[0]["kod"] = -1;
					ds.Tables[strTable].Rows.Add(dsTemp.Tables[0].Rows[0].ItemArray);
					ds.AcceptChanges();
				}
				#endregion
				// A new node starts as changed, so OK stores it even without edits.
				if (kod == -1) {
					ZMENENO = true;
				} else {
					ZMENENO = false;
				}
			}
            // The root search runs even when the node itself was loaded.
            iDZ = modulDZ.VratDatovouZakladnu(TYP_UZLU.Agregace, _parent);
			if (iDZ != null)
			{
				#region najdi sablonu podle zadaneho noveho uzlu
				// Climb to the root node. Its kod becomes _kodDZ and its k_kv is the formula
				// offered by default.
				while (iDZ.Parent != null) 
					iDZ = (IDatoveZakladny) iDZ.Parent;
				#endregion
				System.Data.DataSet dszUzlu = iDZ.VratVlastnosti(new string[] {"kod", "k_kv"});
				if (dszUzlu != null && dszUzlu.Tables.Count > 0 && dszUzlu.Tables[0].Rows.Count > 0)
				{
					// Column 0 is kod, the first of the requested columns.
					_kodDZ = Convert.ToInt32(dszUzlu.Tables[0].Rows[0][0]);
					ucKV.likeTextBox.KodX = dszUzlu.Tables[0].Rows[0]["k_kv"];
				}
			}
			// prepnuti kurzoru na standartni sipku
			_formDZ.Cursor = Cursors.Default;
			_zmenenKV = false;
		}

		/// <summary>
		/// Stores the edits. It returns false only when the user cancels the prompt, and returns
		/// true in every other case.
		/// </summary>
		[Modify("XY", "5.4.2005", AspeSdilene.TypUpravy.Kontrola, Popis="nedotazuje se na prepocet pri neexistujicim kalkulacnim vzorci" ) ] 
		private bool ulozData(bool force)
		{			
			// With nothing changed, nothing is stored and the call returns true.
			if (ZMENENO) 
			{
				int rowCount;
				// force skips the Yes/No/Cancel prompt. No discards the edits and still reports
				// success.
				if(!force)
					switch (MessageBox.Show(StringResource.GetString("strSaveChanges"), StringResource.GetString("strSaveConfirmation"), MessageBoxButtons.YesNoCancel))
					{
						case DialogResult.Cancel:
							return false;
						case DialogResult.No:
							ZMENENO = false;
							return true;
						case DialogResult.Yes:
							break;
						default:
							break;
					}
				// prepnuti kurzoru na presypaci hodiny
				this.Cursor = Cursors.WaitCursor;
				// pokud je vytvoren instance modulu
				if (modulDZ != null) 
				{
					// Take the language rows before ds is reloaded for a new node. They hold the
					// names typed by the user, and the reloaded set does not.
					System.Data.DataTable tabJazyky = null;
					if(ds.Tables.Count > 1)
						tabJazyky = ds.Tables[1];
					// pokud je definovan novy uzel
					if (kod == -1 )
					{
						// doplni se do tabulky s daty chybejici data (taktak se pouzivaji jen nazev a znacka) - vypocita se vse potrebne pres ilogickou vrstvu
						int novyUzelKod = modulDZ.ZalozAgregaci(TYP_UZLU.Agregace, _parent);
						kod = novyUzelKod;
						// nacte tabulku v beznem zobrazeni
						iDZ = modulDZ.VratDatovouZakladnu(TYP_UZLU.Agregace, novyUzelKod);
						// For a new node, ds now comes from the server and replaces the template
						// built in nactiData.
						ds = iDZ.VratVlastnosti();
						// Without this, allDataKV.SaveData would not know the new node's code.
						allDataKV._kodUzlu = kod;
					}
					// doda data do tabulky
					ds.Tables[0].Rows[0]["znacka"] = cbZnacka.Value is string ? cbZnacka.Value : "";
					ds.Tables[0].Rows[0]["nazev"] = cbNazev.Value;
					ds.Tables[0].Rows[0]["k_kv"] = ucKV.likeTextBox.KodX;
					// Formula data is saved only when a formula is selected.
					if (ucKV.likeTextBox.KodX != DBNull.Value && allDataKV != null)
						allDataKV.SaveData();
					if(tabJazyky != null)
					{
						#region Jazyky
						rowCount = tabJazyky.Rows.Count;
						for (int i = 0; i < rowCount; i++)
						{
							System.Data.DataRow dr = tabJazyky.Rows[i];
							// Every language row is tied to the current node code, which is needed
							// for template rows of a new node.
							dr["k_str_dz"] = kod;
                            #region uprav jazyk pokud tento neni nastaven
                            if (dr["k_jazyk"] == DBNull.Value)
								dr["k_jazyk"] = _kodJazyku;
                            // When _kodJazyku is 1, both conditions match and the cbNazev text
                            // written next wins.
                            if ((dr["k_jazyk"] != DBNull.Value) && ((int)dr["k_jazyk"] == _kodJazyku))
                                dr["nazev"] = this.cbNazevAlt.Text;
                            if ((dr["k_jazyk"] != DBNull.Value) && ((int)dr["k_jazyk"] == 1))
                                dr["nazev"] = this.cbNazev.Text;
                            #endregion

							// Rows with null or -1 kod are not yet stored and are created through
							// VytvorNovouVetu. Stored rows get their name copied into ds by kod.
							if ((dr["kod"] == System.DBNull.Value) || ((int)dr["kod"] == -1))
							{
								// Example: on stored node 7, switching to language 2 adds a row
								// with kod -1, so that row is created here. The language 1 row
								// with kod 15 instead has its name copied into row 15 of
								// ds.Tables[1], which is the reloaded table for a new node.
								System.Data.DataSet dsTemp = modulDZ.VratPrazdnouVetu(tabJazyky.TableName);
								dsTemp.Tables[0].Rows[0]["k_jazyk"] = dr["k_jazyk"];
								dsTemp.Tables[0].Rows[0]["k_str_dz"] = dr["k_str_dz"];
								dsTemp.Tables[0].Rows[0]["nazev"] = dr["nazev"];
								dsTemp = modulDZ.VytvorNovouVetu(dsTemp);
							}
							else
							{
								System.Data.DataRow[] dra = ds.Tables[1].Select(string.Format("kod={0}",dr["kod"]));
								if(dra.Length > 0)
								{
									dra[0]["nazev"] = dr["nazev"];
								}
							}
						}
						#endregion
						ds.AcceptChanges();
					}
					modulDZ.UlozData(ds);
					// Recalculate only when a formula is linked and the formula control was
					// validated since the last load.
					if(ucKV.likeTextBox.KodX != DBNull.Value && _zmenenKV)
					{
						// Recalculates the node for the root _kodDZ. A failure is shown to the
						// user and not rethrown, because the data is already stored.
						QuareNia.SdileneCtrls.Prepocet pc = new QuareNia.SdileneCtrls.Prepocet(TYP_UZLU.Agregace, kod, this);
						pc._DZ = this._kodDZ;
						try
						{
							pc.Prepocti();
						}
						catch(Exception E)
						{
							AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(E, StringResource.GetString("strCalculationError"));
						}
					}
					// nastavi se navratova hodnota 
					this.Tag = new stNodAgr(kod, -1, "", "", "", _typUzlu.DatovaZakladna);
					// Reload so the form shows the stored state and the changed flag is reset.
					nactiData();
				}
			}
			// Also runs when nothing was changed, so the flag and the cursor always end in their
			// neutral state.
			ZMENENO = false;
			this.Cursor = Cursors.Default;
			return true;
		}


		#endregion

		#region public funkce
		/// <summary>
		/// kod -1 creates a new node under parent. Otherwise node kod is edited. Saving happens
		/// only when the dialog ends with OK.
		/// </summary>
		public DialogResult ZmenData(int kod, int parent, int kodDZ, FormDZ form)
		{
			// These fields must be set before nactiData, which reads all of them.
			_formDZ = form;
			this.kod = kod;
			_parent = parent;
			_kodDZ = kodDZ;
			// Clears the formula choice from any earlier call. nactiData then sets the root's
			// formula, when one is found.
			ucKV.likeTextBox.KodX = DBNull.Value;
			nactiData();

			if (this.ShowDialog() == DialogResult.OK) 
			{
				ulozData(false);
			}
			// The return value of ulozData is not passed on. The caller only gets the dialog
			// result.
			return this.DialogResult;
		}
		#endregion
		#region handlery

		/// <summary>
		///  Po kazde zmene hodnoty textBoxu se nastavi priznak zmeneno
		/// </summary>
		private void cbNazev_TextChanged(object sender, EventArgs e) 
		{
			// Row 0 of the language table is treated as the base-language row, and its k_jazyk is
			// forced to 1.
			if (ds != null && ds.Tables.Count>1 && ds.Tables[1].Rows.Count>0)
			{
				ds.Tables[1].Rows[0]["nazev"] = cbNazev.Value;
				ds.Tables[1].Rows[0]["k_jazyk"] = 1;

				//kdyz je nastaven implicitni jazyk pro aplikaci je potreba zmenu provest
				//i v kolekci jazyku pro aktualni aplikaci
				if(_kodJazyku == 1)
					cbNazevAlt.Value = cbNazev.Value;

				ZMENENO = true;
			}
		}

		/// <summary>
		/// Potvrzeni stisku tlacitka ok a ulozeni dat na zaver.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			// Moving focus off the formula control runs its Validated handler before saving. That
			// sets _zmenenKV and marks the form changed.
			this.cbNazev.Focus();
			
			// The button's DialogResult closes the dialog afterwards. ZmenData then calls
			// ulozData(false), which finds ZMENENO cleared and asks nothing.
			ulozData(true);
		}
		#endregion

		/// <summary>
		/// Shows the formula control only while a formula is selected, and loads that formula's
		/// data into it.
		/// </summary>
		private void ucKV_OnKodXChanged(object zdroj)
		{
			if (ucKV.likeTextBox.KodX != DBNull.Value) 
			{
				kV_Control1.Visible = true;
				// For a node not yet stored, kod is -1 here. The node code is passed to allDataKV
				// after creation.
				allDataKV.InitData((int) ucKV.likeTextBox.KodX, this._kodDZ, kod);
				
				kV_Control1.NactiStromFlexi(allDataKV);
			} 
			else 
			{
				kV_Control1.Visible = false;
			}
		}

		/// <summary>
		/// Switching the language saves the shown name into the outgoing language's row and loads
		/// the incoming language's name.
		/// </summary>
		private void comboJazyky1_CheckedChanged(object sender, AspeClient.SdileneCtrls.ComboJazyky.CheckedEventArgs e)
		{
			bool zmenkoPred = ZMENENO;
			string strTable = "d_str_dz_jazyk";
			#region uloz volby k aktualnimu jazyku
			// Store the text for the outgoing language before _kodJazyku changes. Reversing these
			// steps would write it into the incoming language's row.
			foreach (System.Data.DataRow dr in ds.Tables[strTable].Rows)
			{
				if ((int)dr["k_jazyk"] == _kodJazyku)
				{
					dr["nazev"] = this.cbNazevAlt.Text;
					break;;
				}
			}
			#endregion

			// Written back to _formDZ, so the next dialog opens on the same language through the
			// Load handler.
			_kodJazyku = e.kodJazyku;
			_formDZ._VybranyJazyk = _kodJazyku;
			#region pridani radku
			// A missing language row is added with kod -1. ulozData treats that value as "create
			// on save".
			if (ds.Tables[strTable].Select(string.Format("k_jazyk = {0}", _kodJazyku)).Length == 0)
			{
				System.Data.DataSet dsTemp = SharedObjectsDZ.ModulDatoveZakladny.VratPrazdnouVetu(strTable);
				dsTemp.Tables[0].Rows[0]["k_jazyk"] = _kodJazyku;
				dsTemp.Tables[0].Rows[0]["kod"] = -1;
				ds.Tables[strTable].Rows.Add(dsTemp.Tables[0].Rows[0].ItemArray);
				ds.AcceptChanges();
			}
			#endregion
			// Shows the stored name of the incoming language, which is empty for a newly added
			// row.
			foreach (System.Data.DataRow dr in ds.Tables[strTable].Rows)
			{
				if ((int)dr["k_jazyk"] == _kodJazyku)
				{
					this.cbNazevAlt.Text = dr["nazev"].ToString();
					break;;
				}
			}
			// Restore the flag saved on entry. Writing cbNazevAlt.Text above fires
			// cbNazevAlt_TextChanged, and a language switch alone must not count as an edit.
			ZMENENO = zmenkoPred;
		}

		/// <summary>
		/// Shared by cbZnacka and cbNazevAlt. Any text change marks the form as changed.
		/// </summary>
		private void cbNazevAlt_TextChanged(object sender, System.EventArgs e)
		{
			ZMENENO = true;
		}

		private void kV_Control1_Validated(object sender, System.EventArgs e)
		{
			_zmenenKV = true;
			// Reuses the name handler to mark the form changed, which happens only once language
			// rows are loaded.
			cbNazev_TextChanged(null, null);
		}
	}
}

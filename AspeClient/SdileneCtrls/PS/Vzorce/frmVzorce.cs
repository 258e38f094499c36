/*
 * Edits a code list of formulas for reports. A grid lists the records, and the selected one is
 * loaded into the detail DataSet dsDetail, whose first row backs the mark text box, the
 * description control and the formula editor. Typed mark and description text is written into
 * dsDetail through the _Znacka and _Popis setters, while the editor's XML is copied in only when
 * saving. UpdateVety saves or creates the record, then refreshes the grid and reselects the saved
 * code; toolbar and menu actions all go through CommandMethod by a command string. The list module
 * is obtained on Load and released on Closing.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.PS.Vzorce
{
	/// <summary>
	/// Formulář - číselník Vzorce pro výkazy
	/// </summary>
	public class frmVzorce : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Povoluje použití CheckBoxu v XGridu
		/// </summary>
		private const bool _CheckBoxy = true;

		/// <summary>
		/// Komponenta, která zprostředkovává práci s číselníkem.
		/// </summary>
		private ImodulCiselnik _Ciselnik;
		/// <summary>
		/// Objekt obsahující nastavení pro <see cref="AspeClient.SdileneCtrls.MR.XGrid"/>.
		/// </summary>
		private ICisXGrid _CisXGrid;
		/// <summary>
		/// <see cref="System.Data.DataSet"/> používaný pro databinding textových políček.
		/// </summary>
		DataSet dsDetail;
		/// <summary>
		/// Proměnná pro správné fungování tlačítek ToolBaru (nová položka)
		/// </summary>
		private bool NOVA_POLOZKA = false;
		/// <summary>
		/// Aktuální práva přihlášeného uživatele k modulu.
		/// </summary>
		private AspeSdilene.Struct.CiselnikyUserPrava U_Práva;


		#region Atributy - Properties
		/// <summary>
		/// Kód vybrané věty. Při změně nahraje příslušnou větu do formuláře.
		/// </summary>
		public int _KodSelect
		{
			// Every assignment clears the new-item flag, even an unchanged one, but only a
			// different code reloads the form; -1 means no record, so editing is disabled and the
			// fields are cleared. Before Load _Ciselnik is null, so a positive code is only
			// stored, e.g. _KodSelect = 5 set by a caller before showing the form is loaded later
			// by PridejXGrid.
			set
			{
				NOVA_POLOZKA = false;
				if (_kodSelect != value)
				{
					_kodSelect = value;
					if (value != -1) { NeniZadnyZaznam(false); if (_Ciselnik != null) NahrajVetu(_kodSelect); }
					else { NeniZadnyZaznam(true); }
				}
			}
			get { return _kodSelect; }
		}

		/// <summary>
		/// Kód vybrané věty.
		/// </summary>
		private int _kodSelect;

		/// <summary>
		/// Značka vzorce.
		/// </summary>
		public string _Znacka
		{
			// Returns the trimmed value, or an empty string while no record is loaded.
			get
			{
				string m = "";
				if (Kontrola("znacka"))
				{
					m = dsDetail.Tables[0].Rows[0]["znacka"].ToString().Trim();
				}
				return m;
			}
			set
			{
				if (Kontrola("znacka"))
				{
					// Writing only when the trimmed text differs keeps the row unchanged when
					// DoDatabindings fills the text box with the value it already holds, so
					// HasDSChanges does not report a false edit.
					if (value.Trim() != dsDetail.Tables[0].Rows[0]["znacka"].ToString().Trim())
					{
						dsDetail.Tables[0].Rows[0]["znacka"] = value;
					}
				}
			}
		}

		/// <summary>
		/// Popis vzorce.
		/// </summary>
		public string _Popis
		{
			get
			{
				string m = "";
				if (Kontrola("popis"))
				{
					m = dsDetail.Tables[0].Rows[0]["popis"].ToString().Trim();
				}
				return m;
			}
			set
			{
				if (Kontrola("popis"))
				{
					if (value.Trim() != dsDetail.Tables[0].Rows[0]["popis"].ToString().Trim())
					{
						dsDetail.Tables[0].Rows[0]["popis"] = value;
					}
				}
			}
		}

		/// <summary>
		/// Kontroluje, jestli je na formuláři vybrán nějaký záznam
		/// </summary>
		/// <param name="sloupec">Název sloupce</param>
		/// <returns></returns>
		private bool Kontrola(String sloupec)
		{
			// Every accessor works on row 0 of the first table, so this guards against a missing
			// DataSet, an empty table or an absent column.
			if (dsDetail != null && dsDetail.Tables.Count > 0 && dsDetail.Tables[0].Rows.Count > 0 && dsDetail.Tables[0].Columns.Contains(sloupec))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Textové vyjádření vzorce uložené ve vybrané větě.
		/// </summary>
		public string _Vzorec
		{
			get
			{
				string m = "";
				if (Kontrola("vzorec"))
				{
					m = dsDetail.Tables[0].Rows[0]["vzorec"].ToString().Trim();
				}
				return m;
			}
			set
			{
				if (Kontrola("vzorec"))
				{
					// A null value skips the comparison and is always written.
					if (value == null || value.Trim() != dsDetail.Tables[0].Rows[0]["vzorec"].ToString().Trim())
					{
						dsDetail.Tables[0].Rows[0]["vzorec"] = value;
					}
				}
			}
		}

		/// <summary>
		/// Used as the grid filter only when no positive code is preselected; an empty or null
		/// value leaves the filter as the module returns it.
		/// </summary>
		private string _GridWhere = "";

		/// <summary>
		/// Počet viditelných řádků v <see cref="AspeClient.SdileneCtrls.MR.XGrid"/>.
		/// </summary>
		public int _RadkuGridu
		{
			get
			{
				// Returns 0 when the grid is missing, which makes NovaVetaEnable disable the
				// navigation buttons.
				if (xGrid1 == null) return 0;
				return xGrid1.grid.VisibleRows;
			}
		}
		#endregion

		

		#region Konstruktor a Dispose
		/// <summary>
		/// <see cref="frmVzorce"/> konstruktor.
		/// </summary>
		public frmVzorce()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Routes description edits into the _Popis setter, the same way tbZnacka feeds
			// _Znacka.
			descPopis.txtBox.TextChanged += new EventHandler(tbPopis_TextChanged);
			// MyInit runs only outside the Windows Forms designer host.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				MyInit();
			}
		}

		/// <summary>
		/// Inicializuje formulář.
		/// </summary>
		private void MyInit()
		{
			NOVA_POLOZKA = false;
			NeniZadnyZaznam(true);
			//zakazání tisku, pokud neni nainicializován
			tlbTisk.Enabled = false;
			// The default result is Cancel, so closing by any way other than OK or a double-click
			// reports Cancel.
			DialogResult = DialogResult.Cancel;
			// A double-click on a grid row accepts the selection and closes the form with OK.
			xGrid1.grid.DoubleClick += new EventHandler(xGrid1_DoubleClick);
		}

		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose( disposing );
		}
		#endregion
		

		#region Windows Form Designer generated code

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private System.Windows.Forms.Panel panel7;
		private AspeDescriptionDDP descPopis;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVzorce));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.toolBarCisBs = new System.Windows.Forms.ToolBar();
			this.tlbFirst = new System.Windows.Forms.ToolBarButton();
			this.tlbPrev = new System.Windows.Forms.ToolBarButton();
			this.tlbNext = new System.Windows.Forms.ToolBarButton();
			this.tlbLast = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
			this.tlbNovy = new System.Windows.Forms.ToolBarButton();
			this.contextMenuNovy = new System.Windows.Forms.ContextMenu();
			this.mnItemNovy = new System.Windows.Forms.MenuItem();
			this.mnItemNovyKopii = new System.Windows.Forms.MenuItem();
			this.tlbUlozit = new System.Windows.Forms.ToolBarButton();
			this.tlbDelete = new System.Windows.Forms.ToolBarButton();
			this.tlbUndo = new System.Windows.Forms.ToolBarButton();
			this.tlbImport = new System.Windows.Forms.ToolBarButton();
			this.tlbExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep2 = new System.Windows.Forms.ToolBarButton();
			this.tlbTisk = new System.Windows.Forms.ToolBarButton();
			this.tlbOK = new System.Windows.Forms.ToolBarButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.vvEdit = new AspeClient.SdileneCtrls.MR.VykazVymerEdit();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.descPopis = new AspeDescriptionDDP();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.xGrid1 = new AspeClient.SdileneCtrls.MR.XGrid();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel4.SuspendLayout();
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
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "aspe-ikony_03.png");
			this.imageList.Images.SetKeyName(1, "aspe-ikony_05.png");
			this.imageList.Images.SetKeyName(2, "aspe-ikony_07.png");
			this.imageList.Images.SetKeyName(3, "aspe-ikony_09.png");
			this.imageList.Images.SetKeyName(4, "aspe-ikony_11.png");
			this.imageList.Images.SetKeyName(5, "aspe-ikony_13.png");
			this.imageList.Images.SetKeyName(6, "aspe-ikony_15_1.png");
			this.imageList.Images.SetKeyName(7, "aspe-ikony_17.png");
			this.imageList.Images.SetKeyName(8, "aspe-ikony_19.png");
			this.imageList.Images.SetKeyName(9, "Ok_Icon.png");
			// 
			// toolBarCisBs
			// 
			resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
			this.toolBarCisBs.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tlbFirst,
            this.tlbPrev,
            this.tlbNext,
            this.tlbLast,
            this.toolBarSep1,
            this.tlbNovy,
            this.tlbUlozit,
            this.tlbDelete,
            this.tlbUndo,
            this.tlbImport,
            this.tlbExport,
            this.toolBarSep2,
            this.tlbTisk,
            this.tlbOK});
			this.toolBarCisBs.Divider = false;
			this.toolBarCisBs.ImageList = this.imageList;
			this.toolBarCisBs.Name = "toolBarCisBs";
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			this.toolBarCisBs.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarCisBs_ButtonClick);
			// 
			// tlbFirst
			// 
			resources.ApplyResources(this.tlbFirst, "tlbFirst");
			this.tlbFirst.Name = "tlbFirst";
			this.tlbFirst.Tag = "first";
			// 
			// tlbPrev
			// 
			resources.ApplyResources(this.tlbPrev, "tlbPrev");
			this.tlbPrev.Name = "tlbPrev";
			this.tlbPrev.Tag = "prev";
			// 
			// tlbNext
			// 
			resources.ApplyResources(this.tlbNext, "tlbNext");
			this.tlbNext.Name = "tlbNext";
			this.tlbNext.Tag = "next";
			// 
			// tlbLast
			// 
			resources.ApplyResources(this.tlbLast, "tlbLast");
			this.tlbLast.Name = "tlbLast";
			this.tlbLast.Tag = "last";
			// 
			// toolBarSep1
			// 
			this.toolBarSep1.Name = "toolBarSep1";
			this.toolBarSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbNovy
			// 
			this.tlbNovy.DropDownMenu = this.contextMenuNovy;
			resources.ApplyResources(this.tlbNovy, "tlbNovy");
			this.tlbNovy.Name = "tlbNovy";
			this.tlbNovy.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tlbNovy.Tag = "novy";
			// 
			// contextMenuNovy
			// 
			this.contextMenuNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnItemNovy,
            this.mnItemNovyKopii});
			// 
			// mnItemNovy
			// 
			this.mnItemNovy.Index = 0;
			resources.ApplyResources(this.mnItemNovy, "mnItemNovy");
			this.mnItemNovy.Click += new System.EventHandler(this.mnItemNovy_Click);
			// 
			// mnItemNovyKopii
			// 
			this.mnItemNovyKopii.Index = 1;
			resources.ApplyResources(this.mnItemNovyKopii, "mnItemNovyKopii");
			this.mnItemNovyKopii.Click += new System.EventHandler(this.mnItemNovyKopii_Click);
			// 
			// tlbUlozit
			// 
			resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
			this.tlbUlozit.Name = "tlbUlozit";
			this.tlbUlozit.Tag = "uloz";
			// 
			// tlbDelete
			// 
			resources.ApplyResources(this.tlbDelete, "tlbDelete");
			this.tlbDelete.Name = "tlbDelete";
			this.tlbDelete.Tag = "del";
			// 
			// tlbUndo
			// 
			resources.ApplyResources(this.tlbUndo, "tlbUndo");
			this.tlbUndo.Name = "tlbUndo";
			this.tlbUndo.Tag = "undo";
			// 
			// tlbImport
			// 
			resources.ApplyResources(this.tlbImport, "tlbImport");
			this.tlbImport.Name = "tlbImport";
			this.tlbImport.Tag = "imp";
			// 
			// tlbExport
			// 
			resources.ApplyResources(this.tlbExport, "tlbExport");
			this.tlbExport.Name = "tlbExport";
			this.tlbExport.Tag = "exp";
			// 
			// toolBarSep2
			// 
			this.toolBarSep2.Name = "toolBarSep2";
			this.toolBarSep2.Pushed = true;
			this.toolBarSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarSep2.Tag = "toolBarSep2";
			// 
			// tlbTisk
			// 
			resources.ApplyResources(this.tlbTisk, "tlbTisk");
			this.tlbTisk.Name = "tlbTisk";
			this.tlbTisk.Tag = "tisk";
			// 
			// tlbOK
			// 
			resources.ApplyResources(this.tlbOK, "tlbOK");
			this.tlbOK.Name = "tlbOK";
			this.tlbOK.Tag = "ok";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tbZnacka, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.descPopis, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
			// 
			// tbZnacka
			// 
			this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			resources.ApplyResources(this.tbZnacka, "tbZnacka");
			this.tbZnacka.EmptyORFull = true;
			this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbZnacka.MaxLength = 20;
			this.tbZnacka.Multiline = false;
			this.tbZnacka.Name = "tbZnacka";
			this.tbZnacka.PasswordChar = '\0';
			this.tbZnacka.ReadOnly = false;
			this.tbZnacka.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
			this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
			this.tbZnacka.TextChanged += new System.EventHandler(this.tbZnacka_TextChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.vvEdit);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// vvEdit
			// 
			resources.ApplyResources(this.vvEdit, "vvEdit");
			this.vvEdit.BackColor = System.Drawing.SystemColors.Control;
			this.vvEdit.InsertModeOn = false;
			this.vvEdit.Name = "vvEdit";
			this.vvEdit.PocetDesetinnychMist = 4;
			this.helpProvider.SetShowHelp(this.vvEdit, ((bool)(resources.GetObject("vvEdit.ShowHelp"))));
			this.vvEdit.TextZmenen = false;
			this.toolTip.SetToolTipTitle(this.vvEdit, resources.GetString("vvEdit.ToolTipTitle"));
			this.vvEdit.UvozujiciTextCelkem = null;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.label3);
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// descPopis
			// 
			this.descPopis.Akce = false;
			this.descPopis.AutoCollapseDelay = -1;
			this.descPopis.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.descPopis, "descPopis");
			this.descPopis.EnableHeaderMenu = false;
			this.descPopis.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
			this.descPopis.Expanded = true;
			this.descPopis.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.descPopis.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.descPopis.HeaderHeight = 24;
			this.descPopis.HeaderIconNormal = null;
			this.descPopis.HeaderIconOver = null;
			this.descPopis.HomeLocation = new System.Drawing.Point(96, 32);
			this.descPopis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
			this.descPopis.ManageControls = false;
			this.descPopis.Moveable = false;
			this.descPopis.Name = "descPopis";
			this.descPopis.ReadOnly = false;
			this.descPopis.RoundedCorners = false;
			this.toolTip.SetToolTipTitle(this.descPopis, resources.GetString("descPopis.ToolTipTitle"));
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label2);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// splitter1
			// 
			this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
			// 
			// xGrid1
			// 
			this.xGrid1.AllowDragDrop = false;
			this.xGrid1.AutoSearch = false;
			this.xGrid1.BackColor = System.Drawing.SystemColors.Window;
			this.xGrid1.BackgroundColor = System.Drawing.Color.White;
			this.xGrid1.DataSet = null;
			resources.ApplyResources(this.xGrid1, "xGrid1");
			this.xGrid1.EnabledButtonEnabled = false;
			this.xGrid1.FilterButtonEnabled = false;
			this.xGrid1.FilterLine = true;
			this.xGrid1.IndexPredchoziho = 0;
			this.xGrid1.IndexVybranehoRadku = -1;
			this.xGrid1.KodVybranehoRadku = -1;
			this.xGrid1.Name = "xGrid1";
			this.xGrid1.NastaveniGridu = null;
			this.xGrid1.NastaveniVzhledu = null;
			this.xGrid1.PagingEnabled = true;
			this.xGrid1.PamatujOznacene = false;
			this.xGrid1.PocetMistZaTeckou = 2;
			this.xGrid1.PovolHledani = false;
			this.xGrid1.PrereadLines = 50;
			this.xGrid1.RozlisovatFirmu = true;
			this.xGrid1.SearchDelay = 1000;
			this.xGrid1.SettingEnabled = false;
			this.helpProvider.SetShowHelp(this.xGrid1, ((bool)(resources.GetObject("xGrid1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.xGrid1, resources.GetString("xGrid1.ToolTipTitle"));
			this.xGrid1.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("xGrid1.ZakazaneSchovat")));
			this.xGrid1.ZobrazitCheckboxy = false;
			// 
			// frmVzorce
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.xGrid1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBarCisBs);
			this.Name = "frmVzorce";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmVzorce_Closing);
			this.Load += new System.EventHandler(this.frmVzorce_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion




		private AspeClient.SdileneCtrls.MR.VykazVymerEdit vvEdit;
		private System.Windows.Forms.ImageList imageList;
		protected System.Windows.Forms.ToolBar toolBarCisBs;
		protected System.Windows.Forms.ToolBarButton tlbFirst;
		protected System.Windows.Forms.ToolBarButton tlbPrev;
		protected System.Windows.Forms.ToolBarButton tlbNext;
		protected System.Windows.Forms.ToolBarButton tlbLast;
		private System.Windows.Forms.ToolBarButton toolBarSep1;
		protected System.Windows.Forms.ToolBarButton tlbNovy;
		protected System.Windows.Forms.ToolBarButton tlbUlozit;
		protected System.Windows.Forms.ToolBarButton tlbDelete;
		protected System.Windows.Forms.ToolBarButton tlbUndo;
		protected System.Windows.Forms.ToolBarButton tlbImport;
		protected System.Windows.Forms.ToolBarButton tlbExport;
		protected System.Windows.Forms.ToolBarButton toolBarSep2;
		public System.Windows.Forms.ToolBarButton tlbTisk;
		protected System.Windows.Forms.ToolBarButton tlbOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZnacka;
		private System.Windows.Forms.Splitter splitter1;
		private AspeClient.SdileneCtrls.MR.XGrid xGrid1;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.ContextMenu contextMenuNovy;
		public System.Windows.Forms.MenuItem mnItemNovy;
		public System.Windows.Forms.MenuItem mnItemNovyKopii;

		private void frmVzorce_Load(object sender, EventArgs e)
		{
			// The module is obtained only at runtime; in the designer no data access happens.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				//Runtime
				StartModul();
			}
		}

		/// <summary>
		/// Inicializuje modul pro práci s číselníkem, nastavuje uživatelská práva.  
		/// </summary>
		private void StartModul()
		{
			//připojení ke komponentě pro práci s číselníkem
			_Ciselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikVzorcu();
			//vytvoření struktury u práv uživatele
			U_Práva = _Ciselnik.VratCisPrava(System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
			//nastavení práv podle prvku zakazane
			tlbDelete.Enabled = U_Práva.Mazani;
			// These rights-based states are recomputed later by NovaVetaEnable and NeniZadnyZaznam
			// whenever a record is loaded or cleared.
			tlbUlozit.Enabled = U_Práva.Zapis;
			tlbNovy.Enabled = U_Práva.NovaVeta;

			vvEdit.HideFX();

			// natahne data do XGridu
			PridejXGrid();
		}

		/// <summary>
		/// Akce, která se provede při zavírání formuláře. Zpřístupňuje další instance komponenty,
		/// která zprostředkovává přístup k číselníku vzorců.
		/// </summary>
		private void StopModul()
		{
			//předání modulu pro další užití
			AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikVzorcu();
		}

		/// <summary>
		/// Založí a inicializuje <see cref="AspeClient.SdileneCtrls.MR.XGrid"/>.
		/// </summary>
		private void PridejXGrid()
		{
			// Enables row checkboxes, which lets SmazVetu delete all marked rows at once.
			xGrid1.ZobrazitCheckboxy = _CheckBoxy;
			SetXGridDS();
			// A code preselected before Load is selected and loaded here. RowChanged is subscribed
			// afterwards, so this first selection does not trigger the save prompt.
			if (_KodSelect > 0)
			{
				xGrid1.KodVybranehoRadku = _KodSelect;
				NahrajVetu(_KodSelect);
			}
			//registruj událost pri zmene aktualnich dat v Xgrid
            xGrid1.RowChanged += new AspeClient.SdileneCtrls.MR.XGrid.RowChangedHandler(xGrid1_RowChanged);
		}
		
		/// <summary>
		/// Nastavuje <see cref="AspeClient.SdileneCtrls.MR.XGrid.DataSet"/>.
		/// </summary>
		private void SetXGridDS()
		{
			// A fresh grid settings object is fetched on each call. A positive _KodSelect takes
			// precedence, e.g. 12 gives the filter "kod =  12" so the grid shows only that record;
			// otherwise a non-empty _GridWhere applies.
			_CisXGrid = _Ciselnik.VratICisXGrid("CiselnikVzorceXGrid");
			if (_KodSelect > 0)
			{
				_CisXGrid.GridWhere = string.Format("kod =  {0}", _KodSelect);
			}
			else
			{
				if (_GridWhere != null && _GridWhere != "")
				{
					_CisXGrid.GridWhere = _GridWhere;
				}
			}
			xGrid1.NastavArgumenty(_CisXGrid, "CiselnikVzorceXGrid");
		}

		/// <summary>
		/// Událost při změně vybraného řádku v <see cref="AspeClient.SdileneCtrls.MR.XGrid"/>.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void xGrid1_RowChanged(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
		{
			// The newly clicked code is saved first because UpdateVety still works on the
			// previously loaded record and, after a save, refreshes the grid and reselects that
			// record. Assigning temp afterwards moves the selection back to the clicked row and
			// loads it through the _KodSelect setter.
			int temp = xGrid1.KodVybranehoRadku;
			UpdateVety(true);
			_KodSelect = xGrid1.KodVybranehoRadku = temp;
		}

		/// <summary>
		/// Nahrává DataSet pomocí metody <see cref="AspeServer.Interface.ImodulCiselnik.VratVetu(Int32)"/>.
		/// </summary>
		/// <param name="kod"></param>
		private void NahrajVetu(int kod)
		{
			// Re-enables New and Delete after a new-record session. If the module returns null,
			// dsDetail becomes null and the controls keep their old text.
			NovaVetaEnable(true);
			dsDetail = _Ciselnik.VratVetu(kod);
			if (dsDetail != null)
			{
				DoDatabindings();
			}
			vvEdit.Enabled = U_Práva.Zapis;
			descPopis.Enabled = U_Práva.Zapis;
			tbZnacka.Enabled = U_Práva.Zapis;
		}

		/// <summary>
		/// Uloží změny vybraného záznamu, případně se na uložení nejprve zeptá.
		/// </summary>
		/// <param name="dialog">Rozhodnutí, kdy by se mělo zobrazit okno automatického ukládání.</param>
		private void UpdateVety(bool dialog)
		{
			DialogResult res = DialogResult.Yes;
			if (dsDetail == null) return;
			// The formula editor is not bound, so its XML reaches dsDetail only here and only if
			// the editor reports a change.
			if (vvEdit.TextZmenen)
				dsDetail.Tables[0].Rows[0]["vzorec"] = vvEdit.Xml;
			// Nothing changed, so no prompt and no server call.
			if (!AspeClient.Tools.SdileneObjekty.HasDSChanges(dsDetail))
				return;
			if (dialog)
				res = MessageBox.Show(StringResource.LoadString("strReallySave")+"\nID: "+_Znacka, StringResource.LoadString("strSave"), MessageBoxButtons.YesNo);
			// The editor flag is cleared even when the user answers No, but the edits in dsDetail
			// stay pending and are offered again on the next check.
			vvEdit.TextZmenen = false;

			if (res == DialogResult.Yes)
			{
				int temp = _KodSelect;
				// -1 marks a record created by NovaVeta that is not stored yet; it goes to
				// ZalozNovouVetu, which returns the new code.
				if (_KodSelect != -1)
				{
					// An empty formula stops the save before AcceptChanges, so the edits stay
					// pending.
					if (dsDetail.Tables[0].Rows[0]["vzorec"] == DBNull.Value || dsDetail.Tables[0].Rows[0]["vzorec"] == System.DBNull.Value)
					{
						MessageBox.Show(StringResource.LoadString("strNejdeUlozitPrazdnyVzorec"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					_Ciselnik.UpdateVety(dsDetail);
				}
				else
				{
					if (dsDetail.Tables[0].Rows[0]["vzorec"] == DBNull.Value || dsDetail.Tables[0].Rows[0]["vzorec"] == System.DBNull.Value)
					{
						MessageBox.Show(StringResource.LoadString("strNejdeUlozitPrazdnyVzorec"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					temp = _Ciselnik.ZalozNovouVetu(dsDetail);
				}
				// AcceptChanges makes dsDetail clean for the next HasDSChanges check. Reselecting
				// temp reloads the record when the code changed, e.g. a new record saved as 37
				// moves _KodSelect from -1 to 37 and calls NahrajVetu(37).
				dsDetail.AcceptChanges();
				if (xGrid1 != null)
				{
					xGrid1.Obnov();
					_KodSelect = xGrid1.KodVybranehoRadku = temp;
				}
			}
		}


		/// <summary>
		/// Provádí mazání vybraného záznamu v <see cref="AspeClient.SdileneCtrls.MR.XGrid"/> pomocí metody
		/// <see cref="AspeServer.Interface.ImodulCiselnik.SmazVetu(Int32, Byte[])"/>.
		/// </summary>
		private void SmazVetu()
		{
			if (dsDetail != null && dsDetail.Tables.Count > 0 && dsDetail.Tables[0].Rows.Count > 0)
			{
				// Marked checkbox rows take precedence: if any are marked, only those are deleted,
				// whether or not the loaded record is among them.
				bool oznaceneRadky = (xGrid1 != null && xGrid1.vyberVratOznacene().Count > 0);
				DataRow r = dsDetail.Tables[0].Rows[0];
				string textHlaseni;

				if (oznaceneRadky)
				{
					textHlaseni = StringResource.LoadString("strReallyDeleteAllSelectedRecords");
				}
				else
				{
					// The confirmation for a single record shows its mark.
					textHlaseni = StringResource.LoadString("strReallyDeleteRecord") + string.Format("ID: " + r["znacka"]);
				}

				if (MessageBox.Show(textHlaseni, StringResource.LoadString("strRemovingRecord_s"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (oznaceneRadky)
						_Ciselnik.SmazVety(xGrid1.vyberVratOznacene());
					else
						_Ciselnik.SmazVetu((int)r["kod"], (byte[])r["razitko"]);

					if (xGrid1 != null)
					{
						xGrid1.Obnov();
						// After the refresh, whatever row the grid now selects becomes the current
						// record.
						_KodSelect = xGrid1.KodVybranehoRadku;
					}
				}
			}
		}

		/// <summary>
		/// Zakládá novou větu pomocí metody <see cref="AspeServer.Interface.ImodulCiselnik.VytvorDefaultniVetu()"/>.
		/// </summary>
		private void NovaVeta()
		{
			// The default row gets kod -1 and an empty mark.
			dsDetail = _Ciselnik.VytvorDefaultniVetu();
			string znacka = "";
			int kod = -1;
			System.Data.DataRow r = dsDetail.Tables[0].Rows[0];
			r["kod"] = kod;
			r["znacka"] = znacka;
			// The binding ends with AcceptChanges, so the default values alone do not count as
			// edits.
			DoDatabindings();
			// If the previous code was not -1, the setter clears and disables the editors;
			// NovaVetaEnable(false) below re-enables them by rights, so that call must come last.
			_KodSelect = kod;
			tbZnacka.Focus();
			// Set after the _KodSelect assignment because that setter always resets the flag.
			NOVA_POLOZKA = true;
			NovaVetaEnable(false);
		}

		/// <summary>
		/// Zakládá novou kopii věty.
		/// </summary>
		private void KopieVety()
		{
			if (dsDetail == null) return;
			// The module creates the copy from the current detail and returns its code; selecting
			// it in the refreshed grid loads it through the setter.
			int temp = _Ciselnik.VytvorKopiiAktualniVety(dsDetail);
			if (xGrid1 != null)
			{
				xGrid1.Obnov();
				_KodSelect = xGrid1.KodVybranehoRadku = temp;
			}
			tbZnacka.Focus();
		}
		
		/// <summary>
		/// Přenáší hodnoty vybrané věty do textových políček a editoru vzorce.
		/// </summary>
		private void DoDatabindings()
		{
			// Setting the text fires the TextChanged handlers, which write back through the
			// setters. Resetting the editor flag and calling AcceptChanges make a freshly loaded
			// record count as unchanged.
			tbZnacka.Text = _Znacka;
			descPopis.Text = _Popis;
			vvEdit.Xml = _Vzorec;
			vvEdit.TextZmenen = false;
			dsDetail.AcceptChanges();
		}

		/// <summary>
		/// Povoluje/zakazuje tlačítka <see cref="System.Windows.Forms.ToolBar"/>.
		/// </summary>
		/// <param name="povolit"></param>
		private void NovaVetaEnable(bool povolit)
		{
			// Passing false during new-record entry disables New and Delete; navigation depends
			// only on whether the grid shows rows.
			tlbNovy.Enabled = povolit && U_Práva.NovaVeta;
			tlbDelete.Enabled = povolit && U_Práva.Mazani;
			tlbNext.Enabled = tlbPrev.Enabled = tlbFirst.Enabled = tlbLast.Enabled = (_RadkuGridu != 0);
			vvEdit.Enabled = tlbUlozit.Enabled = descPopis.Enabled = tbZnacka.Enabled = U_Práva.Zapis;
		}

		/// <summary>
		/// Nastavuje dostupnost objektu (tlačítek ToolBaru) při nulové velikosti <see cref="xGrid1"/>.
		/// </summary>
		/// <param name="neni">Volba prázdného <see cref="xGrid1"/>.</param>
		private void NeniZadnyZaznam(bool neni)
		{
			tlbNext.Enabled = tlbPrev.Enabled = tlbFirst.Enabled = tlbLast.Enabled = !neni;
			tlbDelete.Enabled = !neni && U_Práva.Mazani;
			tlbUlozit.Enabled = !neni && U_Práva.Zapis;
			vvEdit.Enabled = descPopis.Enabled = tbZnacka.Enabled = !neni && U_Práva.Zapis;
			// Clearing the text fires the TextChanged handlers, which write empty strings into a
			// loaded dsDetail.
			if (neni)
				descPopis.Text = tbZnacka.Text = "";
		}

		#region Události

		/// <summary>
		/// Zpracovává kliknutí na tlačítka ToolBaru.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBarCisBs_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The button Tag strings set in InitializeComponent are the command names.
			CommandMethod(sender, e.Button.Tag.ToString());
		}

		/// <summary>
		/// Provádí příkaz podle jeho názvu (přesun v <see cref="AspeClient.SdileneCtrls.MR.XGrid"/>, uložení, mazání, tisk apod.).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cmd"></param>
		private void CommandMethod(object sender, string cmd)
		{
			if (cmd == "first" || cmd == "prev" || cmd == "next" || cmd == "last")
			{
				// Navigation commands are ignored when there is no grid.
				if (xGrid1 == null) return;
			}

			switch (cmd)
			{
				case "first": { xGrid1.RadekPrvni(); break; }
				case "prev": { xGrid1.RadekPredchozi(); break; }
				case "next": { xGrid1.RadekDalsi(); break; }
				case "last": { xGrid1.RadekPosledni(); break; }
				case "undo":
					// Undo refreshes the grid and reloads the current record from the module,
					// discarding unsaved edits in dsDetail.
					if (xGrid1 != null) xGrid1.Obnov();
					NahrajVetu(_KodSelect); break;
				case "tisk":
					if (xGrid1 != null)
					{
						// Printing fetches the grid data with the grid's current settings, names
						// the table after the grid configuration and prints it as a standard grid
						// report.
						AspeServer.Interface.NastaveniGridu nastaveniGridu = xGrid1.NastaveniGridu;
						DataSet ds = _CisXGrid.VratData(nastaveniGridu);
						ds.Tables[0].TableName = xGrid1.ConfigNazev;
						AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.StandardniGrid, new object[] { ds.Tables[0] });
					}
					break;
				case "novy":
					NovaVeta();
					break;
				case "novy_kopii":
					KopieVety();
					break;
				case "uloz":
					// An explicit save skips the confirmation prompt.
					UpdateVety(false);
					break;
				case "del":
					SmazVetu();
					break;
				case "ok":
					this.DialogResult = DialogResult.OK;
					this.Close();
					break;
			}
		}
		#endregion

		private void mnItemNovy_Click(object sender, System.EventArgs e)
		{
			// Menu items pass a null sender; CommandMethod does not use it.
			CommandMethod(null, "novy");
		}

		private void mnItemNovyKopii_Click(object sender, System.EventArgs e)
		{
			CommandMethod(null, "novy_kopii");
		}

		private void tbZnacka_TextChanged(object sender, EventArgs e)
		{
			// Keeps dsDetail in step with typing; the setter ignores changes that differ only in
			// surrounding whitespace.
			_Znacka = tbZnacka.Text;
		}

		private void tbPopis_TextChanged(object sender, EventArgs e)
		{
			_Popis = descPopis.Text;
		}

		private void frmVzorce_Closing(object sender, CancelEventArgs e)
		{
			// Closing first offers to save changes. When no stored record is selected the result
			// is forced to Cancel; the module is released in both cases.
			UpdateVety(true);
			if (_KodSelect < 1)
			{
				DialogResult = DialogResult.Cancel;
				StopModul();
			}
			else
			{
				StopModul();
			}
		}

		private void xGrid1_DoubleClick(object sender, EventArgs e)
		{
			// Closing still runs the Closing handler, which offers to save unsaved changes first.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}

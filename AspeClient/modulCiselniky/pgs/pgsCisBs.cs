/*
 * Base control for a code-list page: a Údaje tab with the editing panel and a Seznam tab with the
 * record list, driven by a toolbar. Load starts the server module once. StartModul takes the
 * user's rights from the module and hands the module to the editing panel, then a derived page
 * adds a list with PridejXGrid or PridejNormGrid. Row changes in the list and toolbar navigation
 * offer to save the current record before NahrajVetu reloads the new one, refreshes the buttons
 * and raises OnPositionChange. The shared state behind all of this is m_KodVety (current record),
 * asNew (unsaved new record) and IgnoreRowColChanged (suppresses grid events while the code moves
 * the grid itself). Each toolbar button carries a command string in its Tag, and CommandMethod
 * carries it out.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Struct;
using AspeClient.SdileneCtrls.MR;
using AspeClient.modulCiselniky.ucCis;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Základ stránky číselníku: záložka "Údaje" s editačním panelem (_ucBase, potomek ucCisBase)
    /// a záložka "Seznam" s gridem XGrid nad ICisXGrid modulu číselníku; nahoře toolbar toolBarCisBs
    /// (navigace, nová věta, uložení, smazání, zpět, tisk, OK), dole statusBar1 a nad ním panel11
    /// pro prvky potomka (pgsCisPKV2 do něj dává vzorce; jiné ho zmenší na nulu). Toolbar, panel11,
    /// statusBar1 i tabControl1 leží přímo na stránce: návrháře potomků je přeřazují (SetChildIndex).
    /// Potomek v StartModul nastaví modulCiselnik, zavolá base.StartModul a PridejXGrid;
    /// SetXGridDS v něm připojí grid ke konfiguraci. Tlačítka toolbaru nesou v Tag příkaz,
    /// který zpracuje CommandMethod. Modul se spouští při Load stránky (za běhu) a zastavuje
    /// při zavření formuláře (frmCisBase), vnořené stránky zastavuje jejich rodič.
    /// Práva (U_Práva) dává modul číselníku podle režimu z konfigurace.
    /// </summary>
    public class pgsCisBs : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// ZmenaPozice raises this only when a move starts in the list. Toolbar navigation (Posun)
        /// and setting KodVety do not raise it.
        /// </summary>
        public delegate void PositionChangingCallBack(object sender, CancelEventArgs e);
        /// <summary>
        /// Raised at the end of every NahrajVetu: after a list move, navigation, undo, delete,
        /// copy, setting KodVety and PridejXGrid. A plain save does not raise it.
        /// </summary>
        public delegate void PositionChangeCallBack(object zdroj);

        /// <summary>Před přechodem na jinou větu; Cancel přechod zastaví.</summary>
        public event PositionChangingCallBack OnPositionChanging;
        /// <summary>Po zobrazení jiné věty.</summary>
        public event PositionChangeCallBack OnPositionChange;

        #region members

        protected System.Windows.Forms.TabControl tabControl1;
        protected System.Windows.Forms.TabPage tabPageUdaje;
        protected System.Windows.Forms.TabPage tabPageSeznam;
        /// <summary>
        /// A 28-pixel strip docked at the bottom, above the status bar, for controls added by
        /// derived pages.
        /// </summary>
        protected System.Windows.Forms.Panel panel11;
        protected System.Windows.Forms.StatusBar statusBar1;
        protected System.Windows.Forms.ToolBar toolBarCisBs;
        /// <summary>
        /// Every button comes from Tlacitko, so its Tag holds the command string that CommandMethod
        /// switches on.
        /// </summary>
        protected System.Windows.Forms.ToolBarButton tlbFirst;
        protected System.Windows.Forms.ToolBarButton tlbPrev;
        protected System.Windows.Forms.ToolBarButton tlbNext;
        protected System.Windows.Forms.ToolBarButton tlbLast;
        protected System.Windows.Forms.ToolBarButton tlbNovy;
        protected System.Windows.Forms.ToolBarButton tlbUlozit;
        protected System.Windows.Forms.ToolBarButton tlbDelete;
        protected System.Windows.Forms.ToolBarButton tlbUndo;
        /// <summary>
        /// Import, Export, MinUI and ARES start hidden. In this class the imp and exp commands
        /// reach the empty default branch of CommandMethod, so a page that shows those buttons must
        /// handle them in its own override.
        /// </summary>
        protected System.Windows.Forms.ToolBarButton tlbImport;
        protected System.Windows.Forms.ToolBarButton tlbExport;
        protected System.Windows.Forms.ToolBarButton tlbMinUI;
        protected System.Windows.Forms.ToolBarButton tlbARES;
        protected System.Windows.Forms.ToolBarButton tlbTisk;
        protected System.Windows.Forms.ToolBarButton tlbOK;
        /// <summary>
        /// Drop-down menu of tlbNovy. Its two items send the same novy and novy_kopii commands that
        /// the toolbar uses.
        /// </summary>
        protected System.Windows.Forms.ContextMenu contextMenuNovy;
        protected System.Windows.Forms.MenuItem mnItemNovy;
        /// <summary>
        /// NastavTlacitka enables this item only for a saved record (m_KodVety &gt; 0) while no new
        /// record is open, because there must be a stored record to copy.
        /// </summary>
        public System.Windows.Forms.MenuItem mnItemNovyKopii;

        /// <summary>Seznam vět (vytvoří PridejXGrid).</summary>
        public XGrid xGrid;
        /// <summary>Datový zdroj seznamu (nastaví SetXGridDS potomka).</summary>
        protected ICisXGrid CisXGrid;
        /// <summary>Seznam vět jako obyčejný DataGrid (PridejNormGrid) pro číselníky bez XGrid konfigurace.</summary>
        protected DataGrid mdataGrid2;
        /// <summary>Data seznamu mdataGrid2.</summary>
        protected DataSet dsGrid;
        /// <summary>Editační panel záložky Údaje.</summary>
        protected ucCisBase _ucBase;

        /// <summary>
        /// Set by the derived page before StartModul and cleared by StopModul. While it is null,
        /// KodVety, PridejXGrid and NaplnTabulku do nothing beyond storing values.
        /// </summary>
        private ImodulCiselnik _modulCiselnik;
        /// <summary>
        /// -1 means no record. Only values above zero count as a record for the buttons, for
        /// selection and for SimulateDialogResult.
        /// </summary>
        protected int m_KodVety = -1;
        /// <summary>Zobrazená věta je nová, dosud neuložená.</summary>
        protected bool asNew;
        /// <summary>Změny vybraného řádku gridu se nezpracují (při obnově gridu v kódu).</summary>
        protected bool IgnoreRowColChanged;
        /// <summary>
        /// Set by MovetabSeznamLast so that removing and re-adding the Seznam tab does not trigger
        /// the save prompt in tabControl1_SelectedIndexChanged.
        /// </summary>
        protected bool Ignore_tabControl1_SelectionChanged;
        /// <summary>Sloupce věty, jimiž se věta popíše v dotazech (VratPopisVety).</summary>
        protected string[] identifikaceVety = new string[] { "znacka", "nazev" };

        private string _GridWhere;
        private bool _SetCheckableGrid;
        private bool _MinimalUI;
        private bool _ReadOnlyMode;
        /// <summary>
        /// Set both in Load and in StartModul. A nested page that its parent starts explicitly is
        /// therefore not started a second time by its own Load.
        /// </summary>
        private bool _spusteno;
        /// <summary>Stránka se načetla (Load spustil modul); do té doby potomci neukládají při přepínání záložek.</summary>
        protected bool bLoaded;
        /// <summary>
        /// Applied when it is set and again in PridejXGrid, because the grid may not exist yet when
        /// the flag is set.
        /// </summary>
        private bool _ZobrazitKod;

        #endregion

        #region constructors

        public pgsCisBs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls in code. The order of Controls.Add matters: WinForms docks controls
        /// from the end of the collection, so the toolbar, the status bar and panel11 claim their
        /// edges before the tab control, added first, fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageUdaje = new System.Windows.Forms.TabPage();
            this.tabPageSeznam = new System.Windows.Forms.TabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.toolBarCisBs = new System.Windows.Forms.ToolBar();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.contextMenuNovy = new System.Windows.Forms.ContextMenu();
            this.mnItemNovy = new System.Windows.Forms.MenuItem();
            this.mnItemNovyKopii = new System.Windows.Forms.MenuItem();
            this.tlbFirst = Tlacitko("tlbFirst", "first", "|<");
            this.tlbPrev = Tlacitko("tlbPrev", "prev", "<");
            this.tlbNext = Tlacitko("tlbNext", "next", ">");
            this.tlbLast = Tlacitko("tlbLast", "last", ">|");
            this.tlbNovy = Tlacitko("tlbNovy", "novy", "Nový");
            this.tlbUlozit = Tlacitko("tlbUlozit", "uloz", "Uložit");
            this.tlbDelete = Tlacitko("tlbDelete", "del", "Smazat");
            this.tlbUndo = Tlacitko("tlbUndo", "undo", "Zpět");
            this.tlbImport = Tlacitko("tlbImport", "imp", "Import");
            this.tlbExport = Tlacitko("tlbExport", "exp", "Export");
            this.tlbMinUI = Tlacitko("tlbMinUI", "MinUI", "MinUI");
            this.tlbARES = Tlacitko("tlbARES", "ares", "ARES");
            this.tlbTisk = Tlacitko("tlbTisk", "tisk", "Tisk");
            this.tlbOK = Tlacitko("tlbOK", "ok", "OK");
            this.tabControl1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnItemNovy, mnItemNovyKopii
            // 
            this.mnItemNovy.Index = 0;
            this.mnItemNovy.Text = "Nový";
            this.mnItemNovy.Click += new EventHandler(this.mnItemNovy_Click);
            this.mnItemNovyKopii.Index = 1;
            this.mnItemNovyKopii.Text = "Nový kopií";
            this.mnItemNovyKopii.Click += new EventHandler(this.mnItemNovyKopii_Click);
            this.contextMenuNovy.MenuItems.AddRange(new MenuItem[] { this.mnItemNovy, this.mnItemNovyKopii });
            this.tlbNovy.Style = ToolBarButtonStyle.DropDownButton;
            this.tlbNovy.DropDownMenu = this.contextMenuNovy;
            this.tlbImport.Visible = false;
            this.tlbExport.Visible = false;
            this.tlbMinUI.Visible = false;
            this.tlbARES.Visible = false;
            // 
            // toolBarCisBs
            // 
            this.toolBarCisBs.Appearance = ToolBarAppearance.Flat;
            this.toolBarCisBs.ButtonSize = new System.Drawing.Size(23, 22);
            this.toolBarCisBs.Buttons.AddRange(new ToolBarButton[] {
                this.tlbFirst, this.tlbPrev, this.tlbNext, this.tlbLast, this.tlbNovy, this.tlbUlozit,
                this.tlbDelete, this.tlbUndo, this.tlbImport, this.tlbExport, this.tlbMinUI, this.tlbARES,
                this.tlbTisk, this.tlbOK });
            this.toolBarCisBs.Divider = false;
            this.toolBarCisBs.Dock = DockStyle.Top;
            this.toolBarCisBs.DropDownArrows = true;
            this.toolBarCisBs.Name = "toolBarCisBs";
            this.toolBarCisBs.ShowToolTips = true;
            this.toolBarCisBs.TextAlign = ToolBarTextAlign.Right;
            this.toolBarCisBs.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBarCisBs_ButtonClick);
            // 
            // panel11
            // 
            this.panel11.Dock = DockStyle.Bottom;
            this.panel11.Height = 28;
            this.panel11.Name = "panel11";
            // 
            // tabPageUdaje, tabPageSeznam
            // 
            this.tabPageUdaje.Name = "tabPageUdaje";
            this.tabPageUdaje.Text = "Údaje";
            this.tabPageUdaje.UseVisualStyleBackColor = true;
            this.tabPageSeznam.Name = "tabPageSeznam";
            this.tabPageSeznam.Text = "Seznam";
            this.tabPageSeznam.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageUdaje);
            this.tabControl1.Controls.Add(this.tabPageSeznam);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = DockStyle.Bottom;
            this.statusBar1.Name = "statusBar1";
            // 
            // pgsCisBs
            // 
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolBarCisBs);
            this.Name = "pgsCisBs";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new EventHandler(this.pgsCisBs_Load);
            this.tabControl1.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The text also serves as the tooltip. The Tag string is what toolBarCisBs_ButtonClick
        /// passes on to CommandMethod.
        /// </summary>
        private static ToolBarButton Tlacitko(string jmeno, string prikaz, string text)
        {
            ToolBarButton b = new ToolBarButton();
            b.Name = jmeno;
            b.Tag = prikaz;
            b.Text = text;
            b.ToolTipText = text;
            return b;
        }

        private void pgsCisBs_Load(object sender, EventArgs e)
        {
            // Modul se spouští jen za běhu (v designeru není server) a jen jednou.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null
                || LicenseManager.UsageMode == LicenseUsageMode.Designtime || _spusteno)
                return;
            // The flag is set before StartModul runs. bLoaded is set only after it returns, so
            // derived pages start saving on tab changes only once startup has finished.
            _spusteno = true;
            StartModul();
            bLoaded = true;
        }

        #endregion

        #region properties

        /// <summary>
        /// Hidden from the designer so that a server module is never serialized into a derived
        /// page's designer code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ImodulCiselnik modulCiselnik
        {
            get { return _modulCiselnik; }
            set { _modulCiselnik = value; }
        }

        /// <summary>Práva uživatele k číselníku (stránka je může dál omezit po složkách).</summary>
        public CiselnikyUserPrava U_Práva = new CiselnikyUserPrava(true, true, true, true);

        /// <summary>
        /// Kód zobrazené věty; nastavený před spuštěním modulu se vybere po načtení seznamu.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int KodVety
        {
            get { return m_KodVety; }
            set
            {
                // Before the module starts, the value is only stored, and PridejXGrid selects it
                // later.
                m_KodVety = value;
                if (modulCiselnik == null)
                    return;
                if (xGrid != null)
                {
                    // The grid is moved with its events suppressed, so ZmenaPozice does not run.
                    // Setting KodVety therefore never asks about unsaved edits and goes straight
                    // to NahrajVetu.
                    IgnoreRowColChanged = true;
                    xGrid.KodVybranehoRadku = value;
                    IgnoreRowColChanged = false;
                }
                NahrajVetu();
            }
        }

        /// <summary>
        /// Řádek zobrazené věty (null bez věty); stránka bez editačního panelu ho bere ze seznamu.
        /// </summary>
        [Browsable(false)]
        public DataRow Veta
        {
            get
            {
                // With an editing panel, the panel's row is the answer.
                if (_ucBase != null)
                    return _ucBase.Row0;
                // Without a panel, the code looks in the first table of dsGrid, or else of xGrid's
                // data, for the first row whose kod equals m_KodVety. For example, KodVety 12
                // returns the row with kod 12. It returns null if there is no kod column, no
                // match, or only DBNull codes.
                DataSet ds = dsGrid != null ? dsGrid : (xGrid != null ? xGrid.DataSet : null);
                if (ds == null || ds.Tables.Count == 0 || !ds.Tables[0].Columns.Contains("kod"))
                    return null;
                foreach (DataRow r in ds.Tables[0].Rows)
                    if (r["kod"] != DBNull.Value && Convert.ToInt32(r["kod"]) == m_KodVety)
                        return r;
                return null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataSet VetaDS
        {
            // Both directions need an editing panel. Without one the getter gives null and the
            // setter is ignored.
            get { return _ucBase == null ? null : _ucBase.VetaDS; }
            set { if (_ucBase != null) _ucBase.VetaDS = value; }
        }

        /// <summary>Podmínka, kterou SetXGridDS předá zdroji seznamu (prázdná = bez omezení).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string GridWhere
        {
            // Read when the list is filled, by NaplnTabulku and by the derived page's SetXGridDS.
            // It must be set before that, as frmCisUtvary.ShowDialog does with "k_uroven = 3" for
            // type 3.
            get { return _GridWhere; }
            set { _GridWhere = value; }
        }

        /// <summary>Seznam se zaškrtávacími políčky (výběr více vět).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SetCheckableGrid
        {
            get { return _SetCheckableGrid; }
            set
            {
                // Takes effect at once on an existing grid. PridejXGrid applies the stored value
                // when it creates the grid.
                _SetCheckableGrid = value;
                if (xGrid != null)
                    xGrid.ZobrazitCheckboxy = value;
            }
        }

        /// <summary>Seznam ukazuje i sloupec kod (jinak jen sloupce podle vzhledu ze serveru).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ZobrazitKod
        {
            get { return _ZobrazitKod; }
            set
            {
                _ZobrazitKod = value;
                UkazSloupecKod();
            }
        }

        /// <summary>
        /// Only ever makes the kod column visible, in the first split. Clearing ZobrazitKod does
        /// not hide it again.
        /// </summary>
        private void UkazSloupecKod()
        {
            if (xGrid == null || !_ZobrazitKod)
                return;
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in xGrid.grid.Columns)
                if (c.DataField == "kod")
                    xGrid.grid.Splits[0].DisplayColumns[c].Visible = true;
        }

        /// <summary>Zmenšené rozhraní: bez stavového řádku.</summary>
        public bool MinimalUI
        {
            get { return _MinimalUI; }
            set
            {
                _MinimalUI = value;
                // MinimalUI changes only the status bar's visibility.
                statusBar1.Visible = !value;
            }
        }

        /// <summary>Jen prohlížení: bez nové věty, uložení a smazání.</summary>
        public bool ReadOnlyMode
        {
            get { return _ReadOnlyMode; }
            set
            {
                _ReadOnlyMode = value;
                // Refreshes the buttons at once. The editing panel's ReadOnly is derived from this
                // flag only in StartModul.
                NastavTlacitka();
            }
        }

        /// <summary>Tlačítka pohybu po větách povolena.</summary>
        protected bool NavigationBtnEnabled
        {
            // The getter reads only tlbFirst. The setter switches all four navigation buttons
            // together.
            get { return tlbFirst.Enabled; }
            set { tlbFirst.Enabled = tlbPrev.Enabled = tlbNext.Enabled = tlbLast.Enabled = value; }
        }

        /// <summary>Tlačítka pohybu po větách zobrazena.</summary>
        protected bool NavigationBtnVisible
        {
            get { return tlbFirst.Visible; }
            set { tlbFirst.Visible = tlbPrev.Visible = tlbNext.Visible = tlbLast.Visible = value; }
        }

        #endregion

        #region CoreFN

        /// <summary>
        /// Spustí modul: práva z modulu číselníku a předání modulu editačnímu panelu.
        /// Potomek před voláním nastaví modulCiselnik.
        /// </summary>
        public virtual void StartModul()
        {
            _spusteno = true;
            if (modulCiselnik != null)
            {
                // The rights depend on the rezim key of the application settings. Without a
                // module, the initial value of U_Práva stays in force.
                U_Práva = modulCiselnik.VratCisPrava(ConfigurationSettings.AppSettings["rezim"]);
                if (_ucBase != null)
                {
                    _ucBase.modulCiselnik = modulCiselnik;
                    _ucBase.U_Práva = U_Práva;
                    // The panel is editable only when the page is not read-only and the rights
                    // allow writing.
                    _ucBase.ReadOnly = _ReadOnlyMode || !U_Práva.Zapis;
                    _ucBase.StartModul();
                }
            }
            // The buttons are refreshed even without a module, so they reflect whichever rights
            // are in force.
            NastavTlacitka();
        }

        /// <summary>Zastaví modul; potomek pak uvolní svůj modul číselníku.</summary>
        public virtual void StopModul()
        {
            // Clears only the module reference and leaves _spusteno set. The derived page's
            // override releases its own server module after calling base.
            if (_ucBase != null)
                _ucBase.StopModul();
            modulCiselnik = null;
        }

        /// <summary>Připojí xGrid ke zdroji dat (CisXGrid, konfigurace); píše potomek.</summary>
        protected virtual void SetXGridDS()
        {
        }

        /// <summary>Úprava sloupců gridu po jeho naplnění; píše potomek.</summary>
        public virtual void UpravXGrid()
        {
        }

        /// <summary>Naplnění seznamu mdataGrid2 (PridejNormGrid).</summary>
        protected virtual void NaplnTabulku()
        {
            if (mdataGrid2 == null || modulCiselnik == null)
                return;
            // An empty GridWhere becomes "1=1", so the query always gets a condition that every
            // row meets.
            dsGrid = modulCiselnik.VratVetu(string.IsNullOrEmpty(GridWhere) ? "1=1" : GridWhere);
            mdataGrid2.DataSource = dsGrid;
            // DataMember points the DataGrid straight at the first table, so it shows rows rather
            // than the DataSet's table links.
            if (dsGrid.Tables.Count > 0)
                mdataGrid2.DataMember = dsGrid.Tables[0].TableName;
        }

        /// <summary>
        /// Naplní seznam mdataGrid2 jen danými sloupci tabulky modulu (výraz s aliasem, např.
        /// "nazev as Název"; omezení GridWhere); sloupec kod v nich být musí.
        /// </summary>
        protected void NaplnTabulku(params string[] pole)
        {
            if (mdataGrid2 == null || modulCiselnik == null)
                return;
            // An empty GridWhere selects the overload without a condition instead of passing a
            // placeholder.
            dsGrid = string.IsNullOrEmpty(GridWhere) ? modulCiselnik.VratVlastnosti(pole) : modulCiselnik.VratVlastnosti(pole, GridWhere);
            mdataGrid2.DataSource = dsGrid;
            if (dsGrid.Tables.Count > 0)
                mdataGrid2.DataMember = dsGrid.Tables[0].TableName;
        }

        /// <summary>Zaregistruje obsluhu výběru řádku gridu (dvojklik: výběr věty do volajícího).</summary>
        protected virtual void RegisterGridSelectHandler()
        {
            // Virtual so that a page can replace the double-click behaviour, which by default
            // closes a selection dialog.
            xGrid.Select += new XGrid.SelectHandler(this.xGrid_Select);
        }

        /// <summary>
        /// Přidá na záložku Seznam grid XGrid, připojí ho (SetXGridDS) a vybere větu KodVety
        /// (bez zadané věty první řádek).
        /// </summary>
        protected void PridejXGrid()
        {
            // The grid and its handlers are created only once. Later calls only rebind the data
            // and reselect the record.
            if (xGrid == null)
            {
                xGrid = new XGrid();
                xGrid.Dock = DockStyle.Fill;
                xGrid.Name = "xGrid";
                xGrid.ZobrazitCheckboxy = _SetCheckableGrid;
                tabPageSeznam.Controls.Add(xGrid);
                xGrid.RowChanged += new XGrid.RowChangedHandler(this.xGrid_RowChanged);
                RegisterGridSelectHandler();
            }
            // Without a module the grid stays empty and m_KodVety is left unchanged.
            if (modulCiselnik == null)
                return;
            // Grid events are suppressed while binding and selecting, so filling the list does not
            // go through ZmenaPozice or its save prompt.
            IgnoreRowColChanged = true;
            SetXGridDS();
            UkazSloupecKod();
            if (m_KodVety > 0)
                xGrid.KodVybranehoRadku = m_KodVety;
            IgnoreRowColChanged = false;
            // Whatever row the grid ends up on becomes the current record. With KodVety -1 the
            // code simply reads the grid's selected row.
            m_KodVety = xGrid.KodVybranehoRadku;
            NahrajVetu();
        }

        /// <summary>Přidá na záložku Seznam obyčejný DataGrid a naplní ho (NaplnTabulku).</summary>
        protected void PridejNormGrid()
        {
            if (mdataGrid2 == null)
            {
                mdataGrid2 = new DataGrid();
                mdataGrid2.Dock = DockStyle.Fill;
                mdataGrid2.ReadOnly = true;
                mdataGrid2.Name = "mdataGrid2";
                mdataGrid2.CurrentCellChanged += new EventHandler(this.mdataGrid2_CurrentCellChanged);
                mdataGrid2.DoubleClick += new EventHandler(this.mdataGrid2_DoubleClick);
                tabPageSeznam.Controls.Add(mdataGrid2);
            }
            // Refills the list on every call, even when the grid already exists.
            NaplnTabulku();
        }

        private void mdataGrid2_CurrentCellChanged(object sender, EventArgs e)
        {
            if (IgnoreRowColChanged || dsGrid == null || dsGrid.Tables.Count == 0)
                return;
            // The grid row index is used directly as an index into the first table's Rows. Indexes
            // outside that range are ignored, and a kod column is required.
            int radek = mdataGrid2.CurrentRowIndex;
            if (radek < 0 || radek >= dsGrid.Tables[0].Rows.Count)
                return;
            ZmenaPozice(Convert.ToInt32(dsGrid.Tables[0].Rows[radek]["kod"]));
        }

        private void xGrid_RowChanged(object sender, XGrid.SelectEventArgs e)
        {
            if (IgnoreRowColChanged)
                return;
            // The code comes from the grid's selected row, not from the event arguments.
            ZmenaPozice(xGrid.KodVybranehoRadku);
        }

        private void xGrid_Select(object sender, XGrid.SelectEventArgs e)
        {
            // A double-click in either list selects the record and closes a modal selection
            // dialog.
            SimulateDialogResult(sender);
        }

        private void mdataGrid2_DoubleClick(object sender, EventArgs e)
        {
            SimulateDialogResult(sender);
        }

        /// <summary>
        /// Přechod na větu kod: nejdřív OnPositionChanging (může zastavit) a dotaz na uložení
        /// rozpracované věty, pak zobrazení věty.
        /// </summary>
        private void ZmenaPozice(int kod)
        {
            // Re-selecting the shown saved record does nothing. With a new record open, even the
            // same code goes through the prompt.
            if (kod == m_KodVety && !asNew)
                return;
            // Listeners can veto the move before any save prompt appears.
            if (OnPositionChanging != null)
            {
                CancelEventArgs ce = new CancelEventArgs();
                OnPositionChanging(this, ce);
                if (ce.Cancel)
                    return;
            }
            // Cancel in the Yes/No/Cancel prompt puts the grid back on the old record, with events
            // suppressed, so the user stays on the record being edited.
            if (UlozitNeulozeneYNC(this) == DialogResult.Cancel)
            {
                if (xGrid != null)
                {
                    IgnoreRowColChanged = true;
                    xGrid.KodVybranehoRadku = m_KodVety;
                    IgnoreRowColChanged = false;
                }
                return;
            }
            m_KodVety = kod;
            NahrajVetu();
        }

        /// <summary>Zobrazí v editačním panelu větu KodVety (znovu načtenou ze serveru).</summary>
        protected void NahrajVetu()
        {
            // Clearing asNew here drops a pending new record. The panel reloads m_KodVety from the
            // server, which also discards edits.
            asNew = false;
            if (_ucBase != null && modulCiselnik != null)
                _ucBase.ZobrazVetu(m_KodVety, false);
            UkazDetaily();
            NavigationBtnEnabled = true;
            NastavTlacitka();
            if (OnPositionChange != null)
                OnPositionChange(this);
        }

        /// <summary>Zobrazení dalších údajů věty mimo editační panel; píše potomek.</summary>
        protected virtual void UkazDetaily()
        {
        }

        /// <summary>Povolí tlačítka podle práv, režimu a zobrazené věty.</summary>
        private void NastavTlacitka()
        {
            // For example, with asNew true and all rights, Nový is disabled, while Uložit (needing
            // the new-record right), Smazat and Zpět are enabled. With m_KodVety -1 and no new
            // record, only Nový and Tisk remain enabled.
            bool vetaJe = m_KodVety > 0 || asNew;
            tlbNovy.Enabled = mnItemNovy.Enabled = !_ReadOnlyMode && U_Práva.NovaVeta && !asNew;
            mnItemNovyKopii.Enabled = !_ReadOnlyMode && U_Práva.NovaVeta && m_KodVety > 0 && !asNew;
            tlbUlozit.Enabled = !_ReadOnlyMode && vetaJe && (asNew ? U_Práva.NovaVeta : U_Práva.Zapis);
            tlbDelete.Enabled = !_ReadOnlyMode && vetaJe && U_Práva.Mazani;
            tlbUndo.Enabled = vetaJe;
            tlbTisk.Enabled = U_Práva.Zobrazovat;
        }

        #endregion

        #region navigation

        public void PrepniNaTabPageUdaje()
        {
            // Guarded because a derived page may remove the tab.
            if (tabControl1.TabPages.Contains(tabPageUdaje))
                tabControl1.SelectedTab = tabPageUdaje;
        }

        public void PrepniNaTabPageSeznam()
        {
            if (tabControl1.TabPages.Contains(tabPageSeznam))
                tabControl1.SelectedTab = tabPageSeznam;
        }

        /// <summary>Přesune záložku Seznam na poslední místo.</summary>
        protected void MovetabSeznamLast()
        {
            if (!tabControl1.TabPages.Contains(tabPageSeznam))
                return;
            Ignore_tabControl1_SelectionChanged = true;
            // The selected tab is remembered because removing the Seznam tab can change the
            // selection.
            TabPage vybrana = tabControl1.SelectedTab;
            tabControl1.TabPages.Remove(tabPageSeznam);
            tabControl1.TabPages.Add(tabPageSeznam);
            if (vybrana != null)
                tabControl1.SelectedTab = vybrana;
            Ignore_tabControl1_SelectionChanged = false;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ignore_tabControl1_SelectionChanged)
                return;
            // Z údajů na seznam: nabídne uložení rozpracované věty.
            if (tabControl1.SelectedTab == tabPageSeznam && JeTrebaUlozit())
                UlozitNeulozene(sender);
        }

        private void Posun(object sender, Action pohyb)
        {
            // Navigation works only with an XGrid. A page with mdataGrid2 has inactive arrow
            // buttons.
            if (xGrid == null)
                return;
            // Cancel stops the move. Yes and No continue after saving or discarding.
            if (UlozitNeulozeneYNC(sender) == DialogResult.Cancel)
                return;
            IgnoreRowColChanged = true;
            pohyb();
            IgnoreRowColChanged = false;
            // The new record is read from the grid after the move, so at either end the grid's row
            // simply stays the same.
            m_KodVety = xGrid.KodVybranehoRadku;
            NahrajVetu();
        }

        protected void MoveFirst(object sender) { Posun(sender, delegate { xGrid.RadekPrvni(); }); }
        protected void MovePrevious(object sender) { Posun(sender, delegate { xGrid.RadekPredchozi(); }); }
        protected void MoveNext(object sender) { Posun(sender, delegate { xGrid.RadekDalsi(); }); }
        protected void MoveLast(object sender) { Posun(sender, delegate { xGrid.RadekPosledni(); }); }

        #endregion

        #region record commands

        /// <summary>Založí novou větu (výchozí věta modulu) na záložce Údaje.</summary>
        protected virtual void NovaVeta()
        {
            // Requires an editing panel and the new-record right.
            if (_ucBase == null || !U_Práva.NovaVeta)
                return;
            PrepniNaTabPageUdaje();
            _ucBase.NovaVeta();
            // m_KodVety keeps the previous code, so undo, delete or No in the save prompt can
            // return to it. Navigation stays off until the record is saved or dropped.
            asNew = true;
            NavigationBtnEnabled = false;
            NastavTlacitka();
        }

        /// <summary>Zapíše kopii zobrazené věty a zobrazí ji.</summary>
        protected virtual void KopieVety()
        {
            if (_ucBase == null || Veta == null || !U_Práva.NovaVeta)
                return;
            // The panel stores the copy and returns its code. A value of zero or less leaves the
            // page unchanged.
            int kod = _ucBase.KopieVety();
            if (kod <= 0)
                return;
            m_KodVety = kod;
            ObnovSeznam();
            NahrajVetu();
        }

        /// <summary>Uloží zobrazenou větu (novou založí); potomek přidává své kontroly.</summary>
        protected virtual void UpdateVety()
        {
            // Derived pages override this to run checks before saving. JenUlozit stays as a path
            // that saves without them.
            UlozVetu();
        }

        /// <summary>Uloží větu bez kontrol potomka.</summary>
        protected virtual void JenUlozit()
        {
            UlozVetu();
        }

        private void UlozVetu()
        {
            if (_ucBase == null)
                return;
            if (asNew)
            {
                // If the panel returns a code of zero or less, asNew stays set, so the user can
                // correct the record and save again.
                int kod = _ucBase.ZapisNovouVetu();
                if (kod <= 0)
                    return;
                asNew = false;
                m_KodVety = kod;
            }
            else
            {
                // Updating an existing record needs the write right. Without it nothing is saved
                // and the list is not refreshed.
                if (!U_Práva.Zapis)
                    return;
                _ucBase.UpdateVety();
            }
            NavigationBtnEnabled = true;
            // The list is refreshed and the saved record reselected. NahrajVetu is not called, so
            // OnPositionChange is not raised.
            ObnovSeznam();
            NastavTlacitka();
        }

        /// <summary>
        /// Smaže zobrazenou větu po potvrzení; nová neuložená věta se jen zahodí.
        /// </summary>
        protected virtual void SmazVetu()
        {
            if (_ucBase == null)
                return;
            // An unsaved new record is only dropped, and the previous m_KodVety is shown again.
            if (asNew)
            {
                asNew = false;
                NahrajVetu();
                return;
            }
            if (!U_Práva.Mazani)
            {
                MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToDelete"));
                return;
            }
            if (Veta == null)
                return;
            if (MessageBox.Show(StringResource.GetString("strReallyDeleteRecord_RN") + VratPopisVety(),
                    StringResource.GetString("strRemovingRecord"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // A failed delete keeps the record shown.
                _ucBase.SmazVetu();
            }
            catch (AspeSdilene.AspeException e)
            {
                // Cizí klíč (věta je použita jinde) má vlastní hlášení.
                if (e.Message.IndexOf("COLUMN REFERENCE") > 0)
                    MessageBox.Show(StringResource.GetString("strReason_DataConsistenceWouldBeBroken"), StringResource.GetString("strErrorCannotDeleteRecord"));
                else
                    MessageBox.Show(e.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
                return;
            }
            // After deleting, the list is reloaded and its first row becomes current. Without an
            // XGrid the code stays -1 and the panel shows no saved record.
            m_KodVety = -1;
            if (xGrid != null)
            {
                IgnoreRowColChanged = true;
                xGrid.Obnov();
                xGrid.RadekPrvni();
                IgnoreRowColChanged = false;
                m_KodVety = xGrid.KodVybranehoRadku;
            }
            if (mdataGrid2 != null)
                NaplnTabulku();
            NahrajVetu();
        }

        /// <summary>Obnoví seznam a vybere v něm větu KodVety.</summary>
        private void ObnovSeznam()
        {
            if (xGrid != null)
            {
                IgnoreRowColChanged = true;
                xGrid.Obnov();
                // Reselects the current record only if it has one, and with grid events
                // suppressed.
                if (m_KodVety > 0)
                    xGrid.KodVybranehoRadku = m_KodVety;
                IgnoreRowColChanged = false;
            }
            if (mdataGrid2 != null)
                NaplnTabulku();
        }

        /// <summary>Věta má neuložené změny (nebo je nová).</summary>
        protected virtual bool JeTrebaUlozit()
        {
            // A new record always needs saving. A panel whose module is stopped never counts as
            // changed.
            return asNew || (_ucBase != null && _ucBase.modulCiselnik != null && _ucBase.JeZmenena());
        }

        /// <summary>Kontrola věty před uložením (vzorce apod.); píše potomek.</summary>
        protected virtual bool KontrolaVzorce()
        {
            // Returns true here, so the base class has nothing to check.
            return true;
        }

        /// <summary>Kód věty podle vybraného řádku seznamu.</summary>
        protected int ZjistiKod()
        {
            // Prefers the grid's selected row over m_KodVety, because the two can differ while the
            // list is being browsed.
            if (xGrid != null)
                return xGrid.KodVybranehoRadku;
            return m_KodVety;
        }

        /// <summary>Popis věty pro dotazy: hodnoty sloupců identifikaceVety.</summary>
        protected string VratPopisVety()
        {
            DataRow r = Veta;
            if (r == null || identifikaceVety == null)
                return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (string sloupec in identifikaceVety)
            {
                // Missing or DBNull columns are skipped, and the other values are trimmed and
                // joined with spaces. For example, znacka "ABC  " and nazev "Beton" give "ABC
                // Beton".
                if (!r.Table.Columns.Contains(sloupec) || r[sloupec] == DBNull.Value)
                    continue;
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(r[sloupec].ToString().Trim());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Dotaz Ano/Ne na uložení rozpracované věty; Ano uloží, Ne zahodí změny.
        /// Bez změn vrátí None.
        /// </summary>
        protected DialogResult UlozitNeulozene(object sender)
        {
            return UlozitNeulozeneDotaz(MessageBoxButtons.YesNo);
        }

        /// <summary>Jako UlozitNeulozene; výsledek dialogu pro volajícího.</summary>
        protected DialogResult UlozitNeulozeneDLGRES(object sender)
        {
            return UlozitNeulozeneDotaz(MessageBoxButtons.YesNo);
        }

        /// <summary>Dotaz Ano/Ne/Storno na uložení; Storno nechá větu, jak je.</summary>
        protected DialogResult UlozitNeulozeneYNC(object sender)
        {
            return UlozitNeulozeneDotaz(MessageBoxButtons.YesNoCancel);
        }

        private DialogResult UlozitNeulozeneDotaz(MessageBoxButtons tlacitka)
        {
            // None means there was nothing to save. Callers such as the ok command treat it like
            // Yes.
            if (!JeTrebaUlozit())
                return DialogResult.None;
            DialogResult dr = MessageBox.Show(StringResource.GetString("strSaveChanges"), "Aspe", tlacitka, MessageBoxIcon.Question);
            // Yes calls the possibly overridden UpdateVety. Yes is returned even when a derived
            // check refuses to save.
            if (dr == DialogResult.Yes)
                UpdateVety();
            else if (dr == DialogResult.No)
            {
                // No on a new record only clears the flag. The caller's next step (NovaVeta,
                // NahrajVetu) then replaces the panel's content.
                if (asNew)
                {
                    asNew = false;
                    NavigationBtnEnabled = true;
                }
                else if (_ucBase != null && _ucBase.VetaDS != null)
                    _ucBase.VetaDS.RejectChanges();
                NastavTlacitka();
            }
            return dr;
        }

        /// <summary>
        /// Výběr věty: formulář číselníku se zavře s DialogResult.OK (volající si přečte KodVety).
        /// </summary>
        protected void SimulateDialogResult(object sender)
        {
            Form f = FindForm();
            // Only a modal dialog is closed. A page on a modeless form ignores selection.
            if (f == null || !f.Modal)
                return;
            frmCisBase fc = f as frmCisBase;
            // CloseOnClick false keeps a code-list dialog open that was opened only for editing.
            if (fc != null && !fc.CloseOnClick)
                return;
            // On the Seznam tab the grid's row is the chosen record, even if it has not been
            // loaded.
            if (xGrid != null && tabControl1.SelectedTab == tabPageSeznam)
                m_KodVety = xGrid.KodVybranehoRadku;
            // No record above zero means no selection, so the dialog stays open.
            if (m_KodVety <= 0)
                return;
            // Setting DialogResult on a modal form closes it, and the caller then reads KodVety.
            f.DialogResult = DialogResult.OK;
        }

        /// <summary>Doplnění údajů věty; píše potomek.</summary>
        protected virtual void Doplneni()
        {
        }

        /// <summary>
        /// Aktualizace údajů zobrazené věty z registru ARES podle jejího IČ (frmAktualizaceARES jako v ucCisUtvary): nové
        /// hodnoty zapíše do věty editačního panelu, uloží je uživatel. Věta bez IČ se přeskočí.
        /// </summary>
        protected virtual void AktualizaceARES()
        {
            DataRow r = Veta;
            // Needs an editing panel, a record, and a non-blank ico column. Otherwise nothing
            // happens.
            if (_ucBase == null || r == null || !r.Table.Columns.Contains("ico") || Convert.ToString(r["ico"]).Trim() == "")
                return;
            // The dialog writes into the panel's DataSet. Saving is left to the user.
            using (frmAktualizaceARES frmARES = new frmAktualizaceARES(_ucBase.VetaDS, new System.Collections.ArrayList(), modulCiselnik, Convert.ToString(r["ico"])))
                frmARES.ShowDialog(this);
        }

        private void mnItemNovy_Click(object sender, EventArgs e)
        {
            CommandMethod(sender, "novy");
        }

        private void mnItemNovyKopii_Click(object sender, EventArgs e)
        {
            CommandMethod(sender, "novy_kopii");
        }

        private void toolBarCisBs_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Buttons whose Tag is not a string do nothing.
            if (e.Button != null && e.Button.Tag is string)
                CommandMethod(sender, (string)e.Button.Tag);
        }

        /// <summary>Provede příkaz tlačítka toolbaru (Tag tlačítka).</summary>
        protected virtual void CommandMethod(object sender, string cmd)
        {
            switch (cmd)
            {
                case "first": MoveFirst(sender); break;
                case "prev": MovePrevious(sender); break;
                case "next": MoveNext(sender); break;
                case "last": MoveLast(sender); break;
                case "novy":
                    // Only Cancel stops the command. None, Yes and No all continue to the new
                    // record or the copy.
                    if (UlozitNeulozeneYNC(sender) != DialogResult.Cancel)
                        NovaVeta();
                    break;
                case "novy_kopii":
                    if (UlozitNeulozeneYNC(sender) != DialogResult.Cancel)
                        KopieVety();
                    break;
                case "uloz": UpdateVety(); break;
                case "del": SmazVetu(); break;
                case "undo":
                    // Undo reloads m_KodVety from the server, discarding edits and any new record.
                    if (asNew)
                        NavigationBtnEnabled = true;
                    NahrajVetu();
                    break;
                case "tisk":
                    // An XGrid page prints the data under the grid's current settings, with the
                    // table named after the grid configuration. A plain-grid page prints the first
                    // table of dsGrid.
                    if (xGrid != null && CisXGrid != null)
                    {
                        DataSet ds = CisXGrid.VratData(xGrid.NastaveniGridu);
                        ds.Tables[0].TableName = xGrid.ConfigNazev;
                        AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.RTMSTISK, new object[] { ds.Tables[0] });
                    }
                    else if (dsGrid != null)
                        AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.RTMSTISK, new object[] { dsGrid.Tables[0] });
                    break;
                case "ok":
                    // Only a Yes/No prompt is shown. No discards the edits but keeps the dialog
                    // open, while Yes or nothing to save selects the record and closes it.
                    DialogResult dr = UlozitNeulozene(sender);
                    if (dr == DialogResult.Yes || dr == DialogResult.None)
                        SimulateDialogResult(sender);
                    break;
                case "MinUI": MinimalUI = !MinimalUI; break;
                case "doplneni": Doplneni(); break;
                case "ares": AktualizaceARES(); break;
                default: break;
            }
        }

        #endregion
    }
}

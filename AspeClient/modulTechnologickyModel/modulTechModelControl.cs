/*
 * Opens a variant's technological model in the Gantt view and answers which node is currently
 * selected. StartModul loads the variant by its code and records its tree code the first time
 * only. It then applies saved grid width and column settings, hides a fixed set of grid columns,
 * and sets the read-only state from the user's write right and role. It also hooks a Ctrl+Shift+N
 * shortcut and clears both deletion lists. vratAktUzel picks its source by the active tab, and
 * getTablesDiff computes a row-level difference of two tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using Aspose.Cells;
using AspeClient.SdileneCtrls.MenuControl;
using System.Windows.Forms.Integration;
using System.Windows;
using AspeSdilene.Enums;
using WpfAspeControls.ModulTechnologickyModel;
using WpfAspeControls.ModulTechnologickyModel.DataClasses;
using CinnostDataClass = WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass;
using C1.Win.C1Command;
using WpfAspeControls.GanttChart;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Windows.Input;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.FinPlan;
using AspeServer.Interface.SharedDTO;

namespace modulTechnologickyModel{
    #region Section
    public partial class modulTechModelControl : AspeControl, IAspeModul {
        /// <summary>
        /// Variant code given to StartModul; it is the key used to fetch var from ModulASPESpravce.
        /// </summary>
        int kodVarianty;
        bool nacitam = false;
        /// <summary>
        /// Variant state object fetched in StartModul and exposed through AktualniVarianta.
        /// </summary>
        IVarianta var;
        /// <summary>
        /// Configuration name passed to ganttChart.NactiNastaveniSloupcuGridu when the module
        /// starts.
        /// </summary>
        private const string ganttColumnSettingFile = "TM_GanttColumnSetting";
        /// <summary>
        /// Configuration name read by ZpracujGlobalSetting through Konfigurace.VratKonfiguraci.
        /// </summary>
        private const string ganttGlobalSettingFile = "TM_GanttGlobalSetting";
        /// <summary>
        /// Seznam činností, kterým bylo zrušeno odpovídající tzv. "cinnostilinkeditdata", kterou musím poté pro každou
        /// z těchto činností smazat.
        /// </summary>
        List<NodeDeleteData> cinnostiSmaz = new List<NodeDeleteData>();
        /// <summary>
        /// Seznam potřeb, kterým bylo zrušeno odpovídající tzv. "cinnostilinkeditdata", kterou musím poté pro každou
        /// z těchto činností smazat.
        /// </summary>
        List<NodeDeleteData> potrebySmaz = new List<NodeDeleteData>();
        
        modulTechModelMainPage seznam;
        TabPage selectedTab;
        FinPlanControlTM finPlan;
        CerpaniTM cerpani;
        DataSet referencni;
        List<WpfAspeControls.GanttChart.Node> copy_nodes;
        FinPlanTMData data;
        bool _saveRequired;
        /// <summary>
        /// -1 means "not yet recorded"; the KRStromOrigin setter writes this field only while it
        /// still holds -1.
        /// </summary>
        int kRStromOrigin = -1;

        private IContainer components;
        private TabPage tabPage1;
        private ElementHost elementHost1;
        private TabPage tabPage2;
        private WpfAspeControls.GanttChart.GanttChart ganttChart;
        private C1CommandMenu c1CommandMenuUndo;
        private C1CommandMenu c1CommandMenuRedo;
        private MenuButton menuButtonUndo;
        private MenuButton menuButtonRedo;
        private ElementHost elementHost2;
        private ButtonPanel buttonPanelM;
        private ButtonPanel bpHGMMeritko;
        private MenuButton menuButtonDen;
        private MenuButton menuButtonTyden;
        private MenuButton menuButtonMesic;
        private MenuButton menuButtonKvartal;
        private MenuButton menuButtonRok;
        private ButtonPanel bpHGMZobrazeni;
        private TabPage tabPage3;
        private ElementHost elementHost3;
        private TabPage tabPage4;
        private ElementHost elementHost4;
        private ButtonPanel fpOCNCRealizace;
        private MenuButton menuButtonZobrazOC;
        private MenuButton menuButtonZobrazNC;
        private MenuButton menuButtonKritCesta;
        private MenuButton menuButtonUkazatelPrubehu;
        private MenuButton menuButtonCasRezerva;
        private MenuButton mbVerze;
        private MenuButton fpOCNC;
        private MenuButton fpReOC;
        private MenuButton fpReNC;

        bool? AutoCislovani { get; set; }

        Dictionary<int, List<int>> CinnostiSmazaneVazby = new Dictionary<int, List<int>>();
        Dictionary<int, List<int>> CinnostiSmazanaPreruseni = new Dictionary<int, List<int>>();
        Dictionary<int, List<int>> PotrebySmazaneVazby = new Dictionary<int, List<int>>();
        Dictionary<int, List<int>> PotrebySmazanaPreruseni = new Dictionary<int, List<int>>();
        /// <summary>
        /// The initial values are the DateTime extremes, so any real date is earlier than
        /// startGantt and later than endGantt.
        /// </summary>
        DateTime startGantt = DateTime.MaxValue;
        DateTime endGantt = DateTime.MinValue;

        List<WpfAspeControls.GanttChart.Node> uzlyCinnosti = new List<WpfAspeControls.GanttChart.Node>();
        /// <summary>
        /// Uchovávají seznam všech překrytí (Prerušení) které "Zmizelo" a je navázáno na některý z objektů v tomto seznamu.
        /// </summary>
        List<WpfAspeControls.GanttChart.Termination> ZmenenaPreruseni = new List<Termination>();


        List<WpfAspeControls.GanttChart.Node> zmeneneUzlyPotreby = new List<WpfAspeControls.GanttChart.Node>();
        List<WpfAspeControls.GanttChart.Node> noveUzlyPotreby = new List<WpfAspeControls.GanttChart.Node>();
        List<WpfAspeControls.GanttChart.Node> zmeneneUzlyCinnosti = new List<WpfAspeControls.GanttChart.Node>();
        List<WpfAspeControls.GanttChart.Node> zmeneneUzlyVazby = new List<WpfAspeControls.GanttChart.Node>();
        List<WpfAspeControls.GanttChart.Node> zmeneneUzlyVazbyPotreby = new List<WpfAspeControls.GanttChart.Node>();
        List<WpfAspeControls.GanttChart.Node> zmeneneUzlyCinnostiHotovo = new List<WpfAspeControls.GanttChart.Node>();
        Dictionary<int, DateTime> kodyZmenenychPotrebProFPPosun = new Dictionary<int, DateTime>();

        List<CinnostDataClass> CinnostiData = new List<CinnostDataClass>();

        List<TerminationVazby> DeletedTerminationsVazby = new List<TerminationVazby>();
        List<PotrebaDataClass> PotrebyData = new List<PotrebaDataClass>();

        bool needReloadFPData = true;
        List<FPRozpisTM_dto> _rozpisSmazList = new List<FPRozpisTM_dto>();

        #endregion
        public modulTechModelControl() {
            InitializeComponent();
        }
        public WpfAspeControls.ModulTechnologickyModel.Verze.BussinesObjects.TM_Verze_Bo VerzeTM { get; private set; }
        /// <summary>
        /// Stavový objekt modulu
        /// </summary>
        public IVarianta AktualniVarianta {
            get {
                return var;
            }
        }
        /// <summary>
        /// Write-once property: the first assignment sticks and later ones are ignored. For
        /// example, setting 12 and then 15 leaves 12.
        /// </summary>
        int KRStromOrigin {
            get { return kRStromOrigin; }
            set { if (kRStromOrigin == -1)kRStromOrigin = value; }
        }
        /// <summary>
        /// kodVarianty must be a boxed int, because the cast throws otherwise. The steps run in
        /// this order: load the variant, record its tree code, apply the saved width, re-wire the
        /// handlers, adjust the grid columns, set the title, set read-only, hook the key handler,
        /// then reset the deletion lists.
        /// </summary>
        public bool StartModul(object kodVarianty) {
            //Tohle by melo slouzit k tomu abz se finanční plán zobrazoval ihned. Ne aby se musel až uživatel kliknul na něj.
            TM_FP_zobrazeni.TypZobrazeniFP = TypFinPlanu.Cerpani;
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            Controls.Remove(TabControlHlavni);
            Controls.Remove(tcPravy);
            this.kodVarianty = (int)kodVarianty;
            ganttChart.PovolDragDrop = true;

            var = SdileneObjekty.ModulASPESpravce.VratVariantu(this.kodVarianty);

            // Because the setter is write-once, calling StartModul again for another variant keeps
            // the tree code of the first variant.
            KRStromOrigin = var.KodRStrom;

            ZpracujGlobalSetting(); 

            UnRegistraceHandleru();
            RegistraceHandleru();
          
           

            // Each removal is guarded by Contains, so a repeated StartModul call finds the columns
            // already gone and skips them. The saved column settings are loaded only after all
            // removals.
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZahajeniPlan))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZahajeniPlan);
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnDokonceniPlan))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnDokonceniPlan);
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZpozdeni))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZpozdeni);

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnWBS))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnWBS);
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnStav))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnStav);
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnFakturovano))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnFakturovano);
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnCena))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnCena);
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZahajeni))
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZahajeni);
            ganttChart.NactiNastaveniSloupcuGridu(ganttColumnSettingFile);
            // Element 0 is shown as the project marking and element 1 as its name, so the returned
            // array must hold at least two items.
            string[] znackaNazev = var.znackaNazevZakazky(var.KodVety);
            ganttChart.StavbaZnacka = znackaNazev[0];
            ganttChart.StavbaNazev = znackaNazev[1];
            // The tab handler is called directly with null sender and null args, so it must cope
            // with both being null.
            TabControlHlavni_SelectedIndexChanged(null, null);

            // Editing needs both the user's write right on the variant and the TM_edit role in the
            // mode read from the "rezim" app setting. Write right true with the role missing still
            // gives read-only.
            bool modifykace = false;
            if (var != null) modifykace = var.PravoAktualnihoUzivaka_Zapis;
            bool modRole = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("TM_edit", SdileneObjekty.GetAppConfigSettings("rezim"));
            ganttChart.IsGanttReadOnly = !(modifykace && modRole);

            if (ganttChart.IsGanttReadOnly) {
                // Only the displayed name gets this suffix; the actual read-only behaviour comes
                // from IsGanttReadOnly.
                ganttChart.StavbaNazev += " (pouze pro čtení)";
            }
            // The handler is removed before it is added, so calling StartModul again keeps a
            // single subscription and the shortcut fires once.
            ganttChart.GanttChartKeyDown -= new Action<object, System.Windows.Input.KeyEventArgs>(GanttChart_KeyDown);
            ganttChart.GanttChartKeyDown += new Action<object, System.Windows.Input.KeyEventArgs>(GanttChart_KeyDown);

            Cursor = System.Windows.Forms.Cursors.Default;
            // Fresh lists drop any deletion entries left over from an earlier StartModul call on
            // this control.
            potrebySmaz = new List<NodeDeleteData>();
            cinnostiSmaz = new List<NodeDeleteData>();
            return true;
        }

        /// <summary>
        /// Reads the live keyboard state rather than e.Key, so either Ctrl and either Shift
        /// together with N all count. A new activity is added after the selected node only when
        /// that node is a CINNOST or SOUHRN_VAZEB, has no children or a first child that is not a
        /// POTREBA, and the chart is editable. For example, an activity whose first child is a
        /// POTREBA is ignored.
        /// </summary>
        void GanttChart_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (Keyboard.IsKeyDown(Key.N))
                    {
                        // ToolBarButton.Novy is passed as the sender to newCinNext_Click, and the
                        // selected item becomes the source of the routed args.
                        object commandIdx = AspeClient.Tools.ToolBarButton.Novy;

                        WpfAspeControls.GanttChart.Node node = ganttChart.GanttGridControl.SelectedItem as WpfAspeControls.GanttChart.Node;
                        if (node != null && (node.TypUzlu == TYP_UZLU.CINNOST || node.TypUzlu == TYP_UZLU.SOUHRN_VAZEB))
                        {
                            if ((node.Childs.Count == 0 || 
                                (node.Childs.Count > 0 && node.Childs.First().TypUzlu != TYP_UZLU.POTREBA)) && !ganttChart.IsGanttReadOnly)
                            {
                                newCinNext_Click(commandIdx, new RoutedEventArgs(null, ganttChart.GanttGridControl.SelectedItem));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A missing configuration, an exception or a result of another type leaves setting null,
        /// and then nothing is changed. The saved width is applied only when the control minus a
        /// 50-pixel margin is still wider than the saved grid. For example, Width 800 with
        /// WidthGrid 700 applies it (750 &gt; 700), while WidthGrid 760 is skipped.
        /// </summary>
        void ZpracujGlobalSetting()
        {
            GanttSettingGlobal setting = null;
            try
            {
                object result = Konfigurace.VratKonfiguraci(ganttGlobalSettingFile, false);
                if (result != null)
                {
                    setting = result as GanttSettingGlobal;
                }
            }
            catch
            {  }
            if (setting != null && setting.GanttChartWidth != null && (this.Width - 50) > setting.GanttChartWidth.WidthGrid)
            {
                ganttChart.NastavSirkuGridu(setting.GanttChartWidth);
            }
        }
        /// <summary>
        /// Do kontextových objektů nabízí aktuální uzlový objektový model
        /// </summary>
        public WpfAspeControls.GanttChart.Node vratAktUzel()
        {
            if (TabControlHlavni.SelectedTab == tabPage2)
            {
                return ganttChart.GanttGridControl.SelectedItem as WpfAspeControls.GanttChart.Node;
            }
            else if (TabControlHlavni.SelectedTab == tabPage3 || TabControlHlavni.SelectedTab == tabPage4)
            {
                return null;
            }
            else {
                WpfAspeControls.GanttChart.Node res = new WpfAspeControls.GanttChart.Node();
                object SelectedItem = seznam.GridCinnosti.CustomDataGrid.SelectedItem;
                if (SelectedItem != null)
                {
                    res.Kod = (SelectedItem as CinnostiTM).Kod;
                    res.TypUzlu = TYP_UZLU.CINNOST;
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the rows of dataTable1 that have no equal row in dataTable2, comparing column
        /// values with DataRowComparer.Default; Except also collapses duplicate rows within
        /// dataTable1. For example, {1,A},{2,B} minus {1,A} gives {2,B}.
        /// </summary>
        private DataTable getTablesDiff(DataTable dataTable1, DataTable dataTable2)
        {
            IEnumerable<DataRow> rozdil = dataTable1.AsEnumerable().Except(dataTable2.AsEnumerable(), DataRowComparer.Default);
            // CopyToDataTable throws on an empty sequence, so an empty result returns a new
            // DataTable with no columns instead.
            if (!rozdil.Any())
                return new DataTable();
            return rozdil.CopyToDataTable();
        }
    }
}

/*
 * Hosts the harmonogram module for one variant, with a Gantt tab and a financial-plan tab.
 * StartModul resets the display toggles, applies the stored grid width and wires event handlers.
 * It then calls NactiDataProGantt, which fetches the variant's data, applies the per-variant
 * settings and decides read-only mode. Switching tabs moves between the two views: entering the
 * plan tab is refused while negative prices exist, and otherwise saves the Gantt settings and
 * loads plan data; returning offers to save plan edits and reloads the Gantt. StopModul writes the
 * grid width, column layout and per-variant settings back through Konfigurace.
 */
using AspeClient.modulCiselniky;
using AspeClient.modulDMS;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using C1.Win.C1Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using WpfAspeControls;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.GanttChart;
using click = System.Action;



namespace AspeClient.modulHGM
{
	public partial class modulHGMControl : AspeControl, IAspeModul
	{
		/// <summary>
		/// Variant key passed to StartModul; it selects the server data and names the per-variant
		/// settings entry.
		/// </summary>
		private int kodVarianty;
		private IModulHarmonogram modulHarmonogram;
        private HgmNodeErrorsList _loadingErrors;
        private List<HGMErrWarnControlClass> zalohaMilnikuACinnosti = new List<HGMErrWarnControlClass>();

        private List<FPRozpis_dto> _rozpisSmazList = new List<FPRozpis_dto>();
        /// <summary>
        /// Set whenever a financial-plan cell changes; checked when leaving the plan tab and in
        /// StopModul, and cleared once the user answers the save prompt without cancelling.
        /// </summary>
        private bool _saveRequired = false; // split button
        /// <summary>
        /// Persisted with the per-variant settings and restored from them only when a stored entry
        /// exists.
        /// </summary>
        private bool _realPriceFPVisible = false; // split button
        /// <summary>
        /// Message lines and the flag below are filled by KontrolaZaporneCeny; both are reset
        /// before each check when the plan tab is entered.
        /// </summary>
        private List<string> zprava = new List<string>();
        private bool nalezenaZapornaCena = false;
        IVarianta varianta;
        /// <summary>
        /// Konfigurace keys; the per-variant key is a prefix to which the variant number is
        /// appended, so variant 42 is stored under GanttSetting_42.
        /// </summary>
        private const string ganttColumnSettingFile = "Hgm_GanttColumnSetting";
        private const string ganttGlobalSettingFile = "Hgm_GanttGlobalSetting";
        private const string ganttVariantaSettingFile = "GanttSetting_";
        /// <summary>
        /// Key of the row to reselect after a tab switch; -1 matches no row.
        /// </summary>
        private int selectedItem_KodRstrom = -1;
        private ListBox lbDokumenty;
        private ListBoxItem lbiDokument;
        private bool pokus;
        private System.ComponentModel.IContainer components;
        private WpfAspeControls.GanttChart.GanttChart ganttChart;
        private FinPlanControl finPlanControl;
        private ButtonPanel bpKrokZpet;
        private C1CommandMenu c1CommandMenuUndo;
        private C1CommandMenu c1CommandMenuRedo;
        private MenuButton menuButtonUndo;
        private MenuButton menuButtonRedo;
        private System.Windows.Forms.TabPage tpGantt;
        private ElementHost elementHost1;
        private System.Windows.Forms.TabPage tpFinPlan;
        private ElementHost elementHost2;
        private ButtonPanel bpHGMMeritko;
        private ButtonPanel bpHGMFaze;
        private ButtonPanel bpHGMZobrazeni;
        private MenuButton menuButtonDen;
        private MenuButton menuButtonTyden;
        private MenuButton menuButtonMesic;
        private MenuButton menuButtonCtvrtleti;
        private MenuButton menuButtonRok;
        private MenuButton menuButtonKritCesta;
        private ButtonPanel buttonPanel_DMS;
        private MenuButton but_referencovaneDokumenty;
        private MenuButton menuButtonZobrazeniCen;
        private MenuButton menuButtonPorovFinPlan;
        private MenuButton menuButtonPlan;
        private MenuButton menuButtonRealizace;
        private MenuButton menuButtonPorovnaniSPlanem;
        private MenuButton menuButtonDelayLine;
        private MenuButton menuButtonSlack;
        private MenuButton menuButtonPoints;
        private MenuButton menuButtonShowOutOfDate;
        private MenuButton menuButtonShowChanged;
		#region Konstruktor
		public modulHGMControl()
		{
			InitializeComponent();
            initProDragAndDropDokumentu();
		}
		#endregion

		#region Implementace interface
		public TYP_MODULU TypModulu
		{
			get
			{
				return TYP_MODULU.HARMONOGRAM;
			}
		}

		/// <summary>
		/// Expects a boxed int; any other argument fails the cast and surfaces through the catch
		/// below, which rethrows a new Exception carrying the original message. The finally block
		/// clears the wait cursor whether loading succeeds or fails.
		/// </summary>
		public bool StartModul(object kodVarianty)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				this.kodVarianty = (int)kodVarianty;
                setToolBarButton();

                // The stored grid width is applied before the data is loaded into the chart.
                zpracujGlobalSetting();
                but_referencovaneDokumenty.MyEnabled = modulDMS.wpfModulDMSControl.Licensed();
                this.tpGantt.BackColor = System.Drawing.Color.White;
                this.RegistraceHandleru();
                varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(this.kodVarianty);
                modulHarmonogram = SdileneObjekty.ModulASPESpravce.VratModulHarmonogram();
                ganttChart.PovolDragDrop = true;
                // These columns are removed before the saved column layout is loaded, so the
                // harmonogram grid never shows them; the Contains checks make a repeated start
                // harmless.
                if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnPKV)) { ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnPKV); }
                if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnNC)) { ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnNC); }
                if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnCenaEdit)) { ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnCenaEdit); }
                if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnProstaveno)) { ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnProstaveno); }
                if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZahajeni2)) { ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZahajeni2); }

                ganttChart.NactiNastaveniSloupcuGridu(ganttColumnSettingFile);
                // This subscription is added on every start and removed in
                // UnRegistraceHandleru, so a restart leaves a single handler.
                ganttChart.GanttChartKeyDown += GanttChart_KeyDown;
                NactiDataProGantt();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
			return true;
		}

        

        /// <summary>
        /// Ctrl+Shift+N adds an activity one level below the selected row. Modifier and key state
        /// are read from Keyboard rather than from e, so the chord is detected whichever of its
        /// keys raised the event. Nothing happens for building-object rows, in read-only mode, or
        /// when the row is an activity whose TypCinnosti is 1. Focus returns to the grid
        /// afterwards.
        /// </summary>
        private void GanttChart_KeyDown(object sender, KeyEventArgs e)
        {
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || (Keyboard.IsKeyDown(Key.RightCtrl))))
            {
                if ((Keyboard.IsKeyDown(Key.LeftShift) || (Keyboard.IsKeyDown(Key.RightShift))))
                {
                    if ((Keyboard.IsKeyDown(Key.N)))
                    {
                        Node n = ganttChart.GanttGridControl.SelectedItem as Node;
                        if ((n != null))
                        {
                            if ((n.TypUzlu != TYP_UZLU.STAVEB_OBJEKT) && !ganttChart.IsGanttReadOnly)
                            {
                                if (!n.IsCinnost || n.TypCinnosti != 1)
                                {
                                    NovaCinnostDalsiUrovne(n);
                                    ganttChart.GanttGridControl.Focus();
                                }
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Unchecks every display toggle, pushes the same value to the chart and clears the
        /// comparison data. Because both comparison buttons are unchecked first, the out-of-date
        /// and changed-only buttons always end up disabled here.
        /// </summary>
        private void setToolBarButton()
        {
            menuButtonZobrazeniCen.Checked = false;
            ganttChart.TiskniCeny = menuButtonZobrazeniCen.Checked;

            menuButtonKritCesta.Checked = false;
            ganttChart.ZobrazKritickouCestu = menuButtonKritCesta.Checked;

            menuButtonPorovFinPlan.Checked = false;
            ganttChart.ZobrazPorovnaniFinPlan = menuButtonPorovFinPlan.Checked;

            menuButtonPorovnaniSPlanem.Checked = false;
            ganttChart.ZobrazPorovnaniSPlanem = menuButtonPorovnaniSPlanem.Checked;
            ganttChart.ClearDateCompare();
            ganttChart.PorovnaniFinPlanuData = null;

            menuButtonShowOutOfDate.Checked = false;
            menuButtonShowChanged.Checked = false;
            ganttChart.ShowExceededDate = false;
            menuButtonShowOutOfDate.MyEnabled = (menuButtonPorovFinPlan.Checked || menuButtonPorovnaniSPlanem.Checked);
            menuButtonShowChanged.MyEnabled = (menuButtonPorovFinPlan.Checked || menuButtonPorovnaniSPlanem.Checked);

            menuButtonDelayLine.Checked = false;
            ganttChart.ZobrazDelayLine = menuButtonDelayLine.Checked;
            menuButtonSlack.Checked = false;
            ganttChart.ZobrazSlack = menuButtonSlack.Checked;
            menuButtonPoints.Checked = false;
            ganttChart.ZobrazPoint = menuButtonPoints.Checked;
        }


        /// <summary>
        /// A failure while reading the configuration is swallowed and leaves the current width. The
        /// stored width is applied only if the control is more than 50 wider than it: with Width
        /// 800, a stored 700 is applied (750 &gt; 700) but a stored 760 is not.
        /// </summary>
        private void zpracujGlobalSetting()
        {
            GanttSettingGlobal setting = null;
            try
            {
                object obj = Konfigurace.VratKonfiguraci(ganttGlobalSettingFile, false);
                if (obj != null)
                {
                    setting = obj as GanttSettingGlobal;
                }
            }
            catch 
            {
            }
            if (setting != null && setting.GanttChartWidth != null && Width - 50 > setting.GanttChartWidth.WidthGrid)
            {
                ganttChart.NastavSirkuGridu(setting.GanttChartWidth);
            }
        }
		/// <summary>
		/// Reloads the Gantt from the server. The WBS change events are detached while the source
		/// is cleared and refilled, so loading does not raise them, and are attached again only at
		/// the end.
		/// </summary>
		private void NactiDataProGantt()
		{          
            
            ganttChart.GridDefdata.StopGant();
            ganttChart.GridDefdata.Source.Clear();
            Node.OnWBSChanging -= NewNode1_OnWBSChanging;
            Node.OnWBSChanged -= NewNode1_OnWBSChanged;
            HGMResult data = modulHarmonogram.Get_HGM_Data(this.kodVarianty);
            // Reading the variant settings first sets the time unit, price toggle and colours
            // before the nodes are built and handed to the chart.
            GanttSeting setting = ReadGanttSetting(kodVarianty, data.Nastaveni);
            ObservableCollection<Node> uzly = nactiData(data, setting);
            List<GanttPoints> pointList = nactiVyznameBody(data);

            ganttChart.TypZobrazeniGantt = (TypZobrazeniGantt)data.TypZobrazeni;
            ganttChart.SetDatumAktualizace(data.DatumAktualizace);
            ganttChart.TiskniCeny = menuButtonZobrazeniCen.Checked;
            ganttChart.SetData<Node>(uzly, data.CiselnikPreruseni, pointList);
            // Selects the first node's row, so this step assumes the server returned at least one
            // node.
            ganttChart.SetSelectedRowIfExist(uzly[0].KodRStrom);

            menuButtonKritCesta.Checked = false;
            ganttChart.ZobrazKritickouCestu = menuButtonKritCesta.Checked;
            // Write permission is read from a freshly fetched variant instead of the one cached in
            // StartModul.
            IVarianta vraceneData = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);

            // The chart is editable only if the user may write to the variant and has the
            // HARM10_edit role in the configured rezim mode; otherwise it is read-only and a
            // read-only note is appended to the building name.
            bool pravoZapisovat = false;
            if(varianta!=null)
                 pravoZapisovat = vraceneData.PravoAktualnihoUzivaka_Zapis;
            bool editUzivatel = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("HARM10_edit", SdileneObjekty.GetAppConfigSettings("rezim"));
            // Called with null arguments right after loading, before the WBS events are attached
            // again.
            GanttChart_BackUpChange(null, null);
            Node.OnWBSChanging += NewNode1_OnWBSChanging;
            Node.OnWBSChanged += NewNode1_OnWBSChanged;
            ganttChart.IsGanttReadOnly = !pravoZapisovat || !editUzivatel;

            if (ganttChart.IsGanttReadOnly)
            {
                ganttChart.StavbaNazev += " (pouze pro čtení)";
            }
            
		}

        /// <summary>
        /// Looks up the entry stored under the prefix plus the variant key. A stored entry restores
        /// the price toggle, time unit and real-price flag; without one, prices are hidden and the
        /// time unit is day. Colours come from the first server entry, plus the second if there is
        /// one. The setting, or null, is returned to nactiData.
        /// </summary>
        private GanttSeting ReadGanttSetting(object kodVarianty, List<GanttNastaveni> nastaveni)
        {
            GanttSeting setting = null;
            object obj = Konfigurace.VratKonfiguraci(ganttVariantaSettingFile + kodVarianty.ToString());
            if (obj != null)
            {
                try
                {
                    // The as cast yields null for a value of another type instead of throwing.
                    setting = obj as GanttSeting;
                }
                catch
                {
                }
            }
            if (setting != null)
            {
                menuButtonZobrazeniCen.Checked = setting.CenaVisible;
                ganttChart.SetTimeUnit(setting.Meritko);
                _realPriceFPVisible = setting.RealPriceFPVisible;
            }
            else
            {
                menuButtonZobrazeniCen.Checked = false;
                ganttChart.SetTimeUnit(TimeUnits.DEN);

            }
            
            if (nastaveni != null && nastaveni.Count > 0)
            {
                ganttChart.NastavGanttBarvy(nastaveni[0], (nastaveni.Count>1) ? nastaveni[1] : null);
            }

            return setting;
        }

		/// <summary>
		/// Only Yes saves the changed plan; No and Cancel both discard the edits, because the flag
		/// is cleared either way. The button panels are shown again because entering the plan tab
		/// hides them and the module may stop while that tab is open.
		/// </summary>
		public void StopModul()
		{
            if (_saveRequired)
            {
                if (System.Windows.MessageBox.Show("Finanční plán změněn, chcete uložit data?", StringResource.GetString("strASPE"), System.Windows.MessageBoxButton.YesNoCancel) == MessageBoxResult.Yes)
                {
                    UlozFP();
                }
                _saveRequired = false;
            }
            Konfigurace.ZapisKonfiguraci(ganttGlobalSettingFile, new GanttSettingGlobal() { GanttChartWidth = ganttChart.VratSirkuGridu() }, true);

            Node.OnWBSChanging -= NewNode1_OnWBSChanging;
            Node.OnWBSChanged -= NewNode1_OnWBSChanged;
            // The Gantt is stopped only after its settings have been read, because
            // SaveGanttSetting uses the current time unit and expanded rows.
            this.SaveGanttSetting();
            ganttChart.StopGantt();
            ganttChart.UlozNastaveniSloupcuGridu(ganttColumnSettingFile);


            bpKrokZpet.ShowOnPanel();
            bpHGMMeritko.ShowOnPanel();
            bpHGMFaze.ShowOnPanel();
            bpHGMZobrazeni.ShowOnPanel();
            buttonPanel_DMS.ShowOnPanel();

            UnRegistraceHandleru();

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Builds a new setting from the chart's current state, including the keys of expanded rows
        /// in the displayed list, and overwrites the per-variant entry that ReadGanttSetting reads
        /// on the next load.
        /// </summary>
        private void SaveGanttSetting()
        {
            GanttSeting setting = new GanttSeting();
            setting.Meritko = ganttChart.GetTimeUnit();
            setting.CenaVisible = menuButtonZobrazeniCen.Checked;
            setting.RealPriceFPVisible = _realPriceFPVisible;
            setting.RozbaleneUzly = ganttChart.GridDefdata.Display.Where(n => n.IsExpanded).Select(s => s.KodRStrom).ToList();
            Konfigurace.ZapisKonfiguraci(ganttVariantaSettingFile + kodVarianty.ToString(), setting, true);
            
        }

        /// <summary>
        /// Runs on every StartModul, paired with UnRegistraceHandleru from StopModul. Any edit in a
        /// plan cell marks the plan as needing a save.
        /// </summary>
        private void RegistraceHandleru()
        {
            ganttChart.GanttContextMenuOpening += GanttChart_GanttContextMenuOpening;
            ganttChart.GanttGridContextMenuOpening += GanttChart_GanttGridContextMenuOpening;
            ganttChart.GanttDetailOpen += this.GanttChart_GanttDetailOpen;
            ganttChart.GanttControl.GanttTimeUnitChanged += GanttControl_GanttTimeUnitChanged;
            ganttChart.BackUpChange += GanttChart_BackUpChange;
            SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += AppToolBar_OnToolBarButtonClickedEvent;
            SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += AppToolBar_OnToolBarButtonMenuExpandingEvent;
            this.finPlanControl.onDeleteOverTimeItems += this.onDeleteOverTimeItems;
            finPlanControl.onCellChanged += () => { _saveRequired = true; };
            TabControlHlavni.SelectedIndexChanged += TabControlHlavni_SelectedIndexChanged;
            TabControlHlavni.Selecting += TabControlHlavni_Selecting;
            finPlanControl.FPGrid.SelectionChanged += this.GridControl_SelectionChanged;
            this.ganttChart.GanttGridControl.SelectionChanged += this.GridControl_SelectionChanged;
            DragDropDokumentDto.ClickAddDokToRefDok += AddDokumentToRefDokDto_ClickAddDokToRefDok;
        
        }

        /// <summary>
        /// Also removes the key handler that StartModul subscribes separately.
        /// </summary>
        private void UnRegistraceHandleru()
        {
           ganttChart.GanttContextMenuOpening -= GanttChart_GanttContextMenuOpening;
             ganttChart.GanttGridContextMenuOpening -= GanttChart_GanttGridContextMenuOpening;
            ganttChart.GanttDetailOpen -= this.GanttChart_GanttDetailOpen;

            ganttChart.GanttControl.GanttTimeUnitChanged -= GanttControl_GanttTimeUnitChanged;
            ganttChart.BackUpChange -= GanttChart_BackUpChange;
            SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= AppToolBar_OnToolBarButtonClickedEvent;
            SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= AppToolBar_OnToolBarButtonMenuExpandingEvent;
            this.finPlanControl.onDeleteOverTimeItems -= this.onDeleteOverTimeItems;
            TabControlHlavni.SelectedIndexChanged -= TabControlHlavni_SelectedIndexChanged;
            TabControlHlavni.Selecting -= TabControlHlavni_Selecting;
            DragDropDokumentDto.ClickAddDokToRefDok -= AddDokumentToRefDokDto_ClickAddDokToRefDok;
            ganttChart.GanttChartKeyDown -= GanttChart_KeyDown;
        }


        /// <summary>
        /// Selecting fires before the switch, so SelectedTab is still the tab being left. Leaving
        /// any tab other than the Gantt goes through DotazNaSave, and a Cancel result keeps the
        /// current tab.
        /// </summary>
        private void TabControlHlavni_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {

            if ((sender as System.Windows.Forms.TabControl).SelectedTab != tpGantt && DotazNaSave() == System.Windows.Forms.DialogResult.Cancel)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs after the switch and either prepares the plan tab or rebuilds the Gantt.
        /// </summary>
        private void TabControlHlavni_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((sender as System.Windows.Forms.TabControl).SelectedTab == tpFinPlan))
            {
                zprava.Clear();
                zprava.Add("Na stavbě se nacházejí uzly se zápornou cenou:\n");
                nalezenaZapornaCena = false;
                // Starts the check at the top-level nodes with an empty path.
                KontrolaZaporneCeny(ganttChart.GridDefdata.Source, "");

                if (nalezenaZapornaCena)
                {
                    MsgTextBox msg = new MsgTextBox();
                    msg.ShowDialog("Finanční plán nelze rozepsat", zprava.ToArray());
                    // The handler is detached while the Gantt tab is selected again, so this
                    // change does not re-enter this method and trigger a reload.
                    TabControlHlavni.SelectedIndexChanged -= TabControlHlavni_SelectedIndexChanged;
                    TabControlHlavni.SelectedTab = tpGantt;
                    TabControlHlavni.SelectedIndexChanged += TabControlHlavni_SelectedIndexChanged;
                    return;
                }

                // Settings are saved and the chart stopped before the plan loads, so expanded rows
                // and the time unit come back when the Gantt is reloaded.
                this.SaveGanttSetting();

                ganttChart.StopGantt();

                // Comparisons and overlays are switched off, and the buttons that depend on a
                // comparison are disabled.
                menuButtonPorovFinPlan.Checked = false;
                ganttChart.ZobrazPorovnaniFinPlan = menuButtonPorovFinPlan.Checked;
                menuButtonPorovnaniSPlanem.Checked = false;
                ganttChart.ZobrazPorovnaniSPlanem = menuButtonPorovnaniSPlanem.Checked;
                ganttChart.ClearDateCompare();
                menuButtonShowOutOfDate.Checked = false;
                menuButtonShowOutOfDate.MyEnabled = false;
                menuButtonShowChanged.Checked = false;
                menuButtonShowChanged.MyEnabled = false;
                ganttChart.ShowExceededDate = menuButtonShowOutOfDate.Checked;
                ganttChart.ShowOnlyChanged = menuButtonShowChanged.Checked;

                menuButtonDelayLine.Checked = false;
                ganttChart.ZobrazDelayLine = menuButtonDelayLine.Checked;
                menuButtonSlack.Checked = false;
                ganttChart.ZobrazSlack = menuButtonSlack.Checked;
                menuButtonPoints.Checked = false;
                ganttChart.ZobrazPoint = menuButtonPoints.Checked;
                // Gantt-only panels are hidden here and shown again when returning to the Gantt or
                // in StopModul.
                bpKrokZpet.HideOnPanel();
                bpHGMMeritko.HideOnPanel();
                bpHGMFaze.HideOnPanel();
                bpHGMZobrazeni.HideOnPanel();
                buttonPanel_DMS.HideOnPanel();
                nactiDataFP();
                // parovaniGNT maps a plan row to its cell collection, which is the item shown in
                // FPGrid. Selection is deferred to ContextIdle so that the grid has processed the
                // newly loaded data first.
                IGridTreeRow radek = finPlanControl.cinnosti.FirstOrDefault(p => p.KodRStrom == this.selectedItem_KodRstrom);
                if (radek != null)
                {
                    ObservableCollection<FinPlanCell> item = finPlanControl.parovaniGNT[radek];
                    this.finPlanControl.Dispatcher.BeginInvoke((click)(() =>
                    {
                        finPlanControl.FPGrid.SelectedItem = item;
                        finPlanControl.FPGrid.ScrollIntoView(item);
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);

                }

            }
            else
            {
                // Yes saves, No discards, and Cancel goes back to the plan tab with the handler
                // detached, skipping the Gantt reload.
                if (_saveRequired)
                {
                    MessageBoxResult break1 = System.Windows.MessageBox.Show("Finanční plán změněn, chcete uložit data?", StringResource.GetString("strASPE"), System.Windows.MessageBoxButton.YesNoCancel);
                    if (break1 == MessageBoxResult.Yes)
                    {
                        UlozFP();
                    }
                    if (break1 == MessageBoxResult.Cancel)
                    {
                        TabControlHlavni.SelectedIndexChanged -= TabControlHlavni_SelectedIndexChanged;
                        TabControlHlavni.SelectedTab = tpFinPlan;
                        TabControlHlavni.SelectedIndexChanged += TabControlHlavni_SelectedIndexChanged;
                        return;
                    }
                    _saveRequired = false;
                }
                bpKrokZpet.ShowOnPanel();
                bpHGMMeritko.ShowOnPanel();
                bpHGMFaze.ShowOnPanel();
                bpHGMZobrazeni.ShowOnPanel();
                buttonPanel_DMS.ShowOnPanel();
                // The Gantt is reloaded from the server rather than restored from the nodes shown
                // before the switch.
                NactiDataProGantt();

                // The row is reselected only when the grid's source is a List<Node>; with any
                // other source type no row is reselected.
                if (ganttChart.GanttGridControl.ItemsSource is List<Node>)
                {
                    Node item = (ganttChart.GanttGridControl.ItemsSource as List<Node>).FirstOrDefault(p => p.KodRStrom == this.selectedItem_KodRstrom);
                    if (item != null)
                    {
                        this.ganttChart.GanttGridControl.Dispatcher.BeginInvoke((click)(() =>
                        {
                            ganttChart.GanttGridControl.SelectedItem = item;
                            ganttChart.GanttGridControl.ScrollIntoView(item);

                        }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                    }

                }
            }
        }

        /// <summary>
        /// Kontrola, zda je na stavbě uzel se zápornou cenou.
        /// </summary>
        /// <param name="data">Data stavby</param>
        private void KontrolaZaporneCeny(IEnumerable<Node> data, string cesta)
        {
            // Walks the tree depth-first, adding "[mark]/" to the path for each ancestor. An
            // object or base part with a negative price is reported only if none of its direct
            // children of those two types is also negative, so the report is left to the deeper
            // level. For example, SO01 at -100 containing D1 at -100: SO01 is skipped, and at D1
            // the path is "[SO01]/", which yields "[SO01] D1 - name".
            foreach (Node n in data)
            {
                if (n.TypUzlu == TYP_UZLU.OBJEKT || n.TypUzlu == TYP_UZLU.ZAKLADNI_DIL)
                {
                   if (n.Price.Value < 0)
                    {
                        bool zaporna = true;
                        if (n.HasChildren)
                        { 
                            foreach (Node c in n.Childs)
                            {
                                if (c.TypUzlu == TYP_UZLU.OBJEKT || c.TypUzlu == TYP_UZLU.ZAKLADNI_DIL)
                                {
                                    if (c.Price.Value < 0)
                                        zaporna = false;
                                }
                            }

                        }
                        if(zaporna)
                        {
                            nalezenaZapornaCena = true;
                            // Substring drops the trailing slash from the accumulated path before
                            // the node's mark and name are added.
                            zprava.Add(cesta.Substring(0, cesta.Length - 1) + " " + n.Znacka.Trim() + " - " + n.Nazev.Trim());
                        }
                        
                    }
                }
                if (n.HasChildren)
                {
                    KontrolaZaporneCeny(n.Childs, cesta  + "[" + n.Znacka.Trim() + "]/" );
                }
            }
        }
        #endregion
    }

}

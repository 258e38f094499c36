/*
 * Code-behind for a window that loads one workflow for a record and lets the user work with it.
 * The workflow is either a running instance or a definition that has not been started yet. It is
 * shown as a schema diagram and a Gantt chart, and the user can manage the documents and document
 * requests of its tasks. Loading runs refreshData, then refresh, then setDataForSelectedWF, which
 * set SelectedWF and SelectedTask and bind the detail grid and the document grid to them. Most
 * edits save the whole running task through KomunikacniKontejner and then call refreshData again.
 * Document commands put a DokumentyAkce value in Akce before opening a DMS dialog, and
 * DocHelper_DocumentSaved reads that value to finish the step once the DMS document has been
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AspeClient.modulDMS;
using AspeClient.modulDMS.Akce;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Schema;
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeClient.modulWorkflow.PomocneTridy;
using AspeClient.modulWorkflow.Resources;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface.SharedDTO;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Microsoft.Win32;
using WpfAspeControls.GanttChart.Gantt;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    /// <summary>
    /// Interakční logika pro StartWorkflowWindow.xaml
    /// </summary>
    public partial class StartWorkflowWindow
    {
        /// <summary>
        /// Key under which the Gantt grid column layout is loaded when the window opens and saved
        /// when it closes.
        /// </summary>
        private const string ganttColumnSettingFile = "WF_GanttColumnSetting";
        /// <summary>
        /// Table names used as the link table when a DMS document is tied to a record. Documents
        /// are linked to the whole workflow instance or to a single task instance, keyed by that
        /// record's Kod.
        /// </summary>
        private const string wf_instances = "wf_instances";
        private const string wf_taskInstances = "wf_taskInstances";
        /// <summary>
        /// Set by refresh: false when the server returned no workflow for the request, true once a
        /// workflow has been loaded.
        /// </summary>
        public bool HasData { get; set; }
        /// <summary>
        /// Document action in progress. DokCM_Executed and the drop handlers set it before a DMS
        /// dialog opens, and DocHelper_DocumentSaved reads it when the save event arrives.
        /// </summary>
        private DokumentyAkce Akce { get; set; }
        public string Tabulka { get; set; }
        /// <summary>
        /// Code of the record the workflow belongs to. It is used with Tabulka when no instance
        /// code is known, and passed to the server when a new instance is started.
        /// </summary>
        public int KVety { get; set; }
        /// <summary>
        /// Code of the workflow instance shown. Zero means no instance is known, which makes
        /// refreshData look the workflow up by Tabulka and KVety instead.
        /// </summary>
        public int KInstance { get; set; }
        /// <summary>
        /// One-shot timer that hides the task tooltip about three seconds after it opens. It is
        /// created dormant and armed from svcanvas_PreviewMouseMove.
        /// </summary>
        private Timer ttUzivTaskClosingTimer;
        /// <summary>
        /// The single document preview window. nahledDok reuses it for later previews, and its
        /// Closed handler sets it back to null.
        /// </summary>
        private WPFDXToolkit.Components.WinDocumentViewer docViewer;
        /// <summary>
        /// Schema item whose tooltip is currently shown. It is compared by TaskBo.Kod so that
        /// moving the mouse inside the same item does not reopen the tooltip.
        /// </summary>
        private DesignerItem diForToolTip;
        private ReferencovaneDokumenty refDokWindow;
        public ReferencovaneDokumenty RefDokWindow { get { return refDokWindow; } set { refDokWindow = value; } }
        /// <summary>
        /// Task instance whose details and documents are shown. It is re-resolved against the
        /// freshly loaded task list after each reload.
        /// </summary>
        private RunningTaskBo SelectedTask { get; set; }
        private RunningWorkflowBo SelectedWF { get; set; }
        /// <summary>
        /// Static, so all windows of this type share one helper. Each new window replaces it and
        /// subscribes its own DocumentSaved handler to the new instance.
        /// </summary>
        public static DocumentHelper DocHelper { get; set; }

        /// <summary>
        /// True only when the current user is the responsible person of SelectedTask.
        /// UlozData_Executed saves the task only when this is set.
        /// </summary>
        private bool muzuUkladatData = false;

        #region Create Routed Commands

        /// <summary>
        /// Přidání nového požadavku na dokument do instance úlohy
        /// </summary>
        public static RoutedCommand NovyPozDok = new RoutedCommand();
        /// <summary>
        /// Uložení nového nezávislého dokumentu do instance úlohy nebo workflow
        /// </summary>
        public static RoutedCommand NovyDok = new RoutedCommand();
        /// <summary>
        /// Připojení dokumentu k požadavku na dokument instance úlohy
        /// </summary>
        public static RoutedCommand PripojitDok = new RoutedCommand();
        /// <summary>
        /// Vrácení na vstup
        /// </summary>
        public static RoutedCommand OdpojitDok = new RoutedCommand();
        /// <summary>
        /// Smazání dokumentu nebo požadavku
        /// </summary>
        public static RoutedCommand SmazatDok = new RoutedCommand();
        /// <summary>
        /// Zobrazit dokument
        /// </summary>
        public static RoutedCommand ZobrazitDok = new RoutedCommand();
        /// <summary>
        /// Schválit dokument
        /// </summary>
        public static RoutedCommand SchvalDok = new RoutedCommand();
        /// <summary>
        /// Neschválit dokument
        /// </summary>
        public static RoutedCommand NeschvalDok = new RoutedCommand();
        /// <summary>
        /// Založit novou verzi
        /// </summary>
        public static RoutedCommand NovaVerzeDok = new RoutedCommand();
        /// <summary>
        /// Požadovat dokument
        /// </summary>
        public static RoutedCommand PozadovatDok = new RoutedCommand();
        /// <summary>
        /// Spuštění instance workflow
        /// </summary>
        public static RoutedCommand SpustitWF = new RoutedCommand();
        /// <summary>
        /// Uložení výstupu
        /// </summary>
        public static RoutedCommand UlozVystup = new RoutedCommand();
        /// <summary>
        /// Uložení dat v tabulkach Instance a tasku
        /// </summary>
        public static RoutedCommand UlozData = new RoutedCommand();

        #endregion Create Routed Commands

        #region private methods

        /// <summary>
        /// Opens the window for a record identified by table and code. KInstance stays zero and
        /// SelectedWF null, so refreshData asks the server for the workflow by table and record.
        /// </summary>
        public StartWorkflowWindow(int kVety, string tabulka, string title)
        {
            InitializeComponent();
            SetData(kVety, tabulka, title);
        }

        /// <summary>
        /// Opens the window on a known task instance. KInstance and SelectedTask are set before
        /// SetData, so refreshData loads that instance and setDataForSelectedWF keeps this task
        /// selected. The title is the mark alone when the task name is empty, otherwise mark and
        /// name joined by a dash.
        /// </summary>
        public StartWorkflowWindow(RunningTaskBo task)
        {
            InitializeComponent();
            KInstance = task.KodInstance;
            SelectedTask = task;
            var title = string.IsNullOrEmpty(SelectedTask.ZnackaNazev.NazevZaznam) ? SelectedTask.ZnackaNazev.ZnackaZaznam : SelectedTask.ZnackaNazev.ZnackaZaznam + " - " + SelectedTask.ZnackaNazev.NazevZaznam;
            SetData(SelectedTask.KVety, SelectedTask.Tabulka.Tabulka, title);
        }

        /// <summary>
        /// Shared setup for both constructors. refreshData runs last so that commands, the timer,
        /// the event handlers and DocHelper all exist before data is bound and selection events
        /// start firing.
        /// </summary>
        private void SetData(int kVety, string tabulka, string title)
        {
            DataHolder.VratSeznamUzivatelu();
            initCommands();
            Title = title;
            Tabulka = tabulka;
            KVety = kVety;
            DataContext = this;
            // Both due time and period are Timeout.Infinite, so the timer never fires until Change
            // arms it.
            ttUzivTaskClosingTimer = new Timer(ToolTipClosingCallBack, null, Timeout.Infinite, Timeout.Infinite);
            lbVystupy.SelectionChanged += LbVystupy_SelectionChanged;
            cbSmiPrevzit.SelectionChanged += cbSmiPrevzit_SelectionChanged;
            Akce = DokumentyAkce.None;
            DocHelper = new DocumentHelper(ModulASPESpravce.KodAktualnihoUzivatele);
            DocHelper.DocumentSaved += DocHelper_DocumentSaved;
            SchemaDesignerCanvas.SelectionService.CurrentSelection.CollectionChanged += CurrentSelection_CollectionChanged;

            refreshData();
        }

        /// <summary>
        /// Příprava data pro událost Drop. Jedná se o soubory přetahované zvenku přes explorer.
        /// </summary>
        /// <param name="data">obsah přetahovaného objektu</param>
        /// <param name="element">objekt přetahování</param>
        /// <returns>DropDara</returns>
        private DropData setDataForDrop<T>(IDataObject data, DependencyObject element)
        {
            // kontrola nutnosti existence prvku workflow (existence instance workflow)
            if (!SelectedWF.KodInstance.HasValue)
            {
                // Documents can only be attached to an existing instance; a workflow that has not
                // been started has no record to link them to.
                return null;
            }
            // získání seznamu souborů
            var fileNames = (string[])data.GetData(DataFormats.FileDrop);
            // načtení souborů
            if (fileNames == null)
            {
                // Anything that is not a file drop (for example text dragged from another
                // application) has no FileDrop data and is ignored.
                return null;
            }
            // Only the first file is taken when several files are dropped at once.
            var file = new FileInfo(fileNames[0]);
            // nastavení Tabulky. Default pro celé WF
            var tabulka = wf_instances;
            // nastavení kódu záznamu pro zpojení DMS dokumentu s WF. Default pro celé WF
            var kodDokRef = SelectedWF.KodInstance.Value;
            //kontrola umístění
            var item = getItemUnderMouse<T>(element);
            // By default the document goes to the whole workflow instance. The element under the
            // mouse can narrow it to one task instance, depending on whether T is a schema item or
            // a grid row.
            if (item != null)
            {
                if (item is DesignerItem)
                {
                    var di = item as DesignerItem;
                    if (di != null)
                    {
                        //pokud není uzivTask, tak nelze
                        if (!(di.DataContext as TaskBo).TypUlohy.JeAutomaticka)
                        {
                            tabulka = wf_taskInstances;
                            // The dropped-on schema item holds a template TaskBo, so its Kod is
                            // mapped to the task instance created from that template, and that
                            // instance's Kod becomes the link record.
                            kodDokRef =
                                SelectedWF.SeznamTaskuInstance.SingleOrDefault(
                                    X => X.Task.Kod.Equals((di.DataContext as TaskBo).Kod)).Kod;
                        }
                        else
                        {
                            if (MessageBox.Show(WorkflowStrings.WFDropDokumentuJenNaUzivTaskNeboInstanci,
                                                WorkflowStrings.Aldemex, MessageBoxButton.OK) == MessageBoxResult.No)
                            {
                                return null;
                            }
                        }
                    }
                }
                // A drop on a row of the document grid goes to the currently selected task
                // instance, if there is one. Otherwise it stays with the workflow instance.
                if (item is DataGridRow)
                {
                    if (SelectedTask != null)
                    {
                        tabulka = wf_taskInstances;
                        kodDokRef = SelectedTask.Kod;
                    }
                }
            }
            return new DropData
            {
                FileInfo = file,
                Kod = kodDokRef,
                Tabulka = tabulka
            };
        }

        /// <summary>
        /// Headhunter
        /// </summary>
        /// <typeparam name="T">požadovaný typ</typeparam>
        /// <param name="item">outer</param>
        /// <returns>objekt typu T</returns>
        private T getItemUnderMouse<T>(DependencyObject item)
        {
            // Walks up the visual tree from the hit element until it reaches an element of type T.
            // If no such ancestor exists, it ends at the root and item becomes null.
            while (item != null && !(item is T))
            {
                item = VisualTreeHelper.GetParent(item);
            }
            return (T)Convert.ChangeType(item, typeof(T), CultureInfo.CurrentCulture);
        }

        private void setDataForSelectedWF()
        {
            // Setting DataContext to null first forces the canvas to rebind even when the same
            // DetailWF object is assigned again after a reload.
            SchemaDesignerCanvas.DataContext = null;
            SchemaDesignerCanvas.DataContext = SelectedWF.DetailWF;
            buttonStackPanelWF.DataContext = SelectedWF;
            //schéma workflow
            SchemaDesignerCanvas.nactiSchema();

            if (SelectedWF.KodInstance != null)
            {
                // získání detailů tasku. tasky byli získány voláním vratJenRW
                SelectedWF.SetTasksDetail();

                // Collects the task instances to highlight on the schema path. A task is kept when
                // it has started and has no completion date, or when it was started again after
                // being completed. For example, Spusteno 10:00 with DatumDokonceno 09:00 is kept,
                // while Spusteno 08:00 with DatumDokonceno 09:00 is skipped, as is any task that
                // has not started.
                var autoKonce = new ObservableCollection<RunningTaskBo>();
                foreach (var running in SelectedWF.SeznamTaskuInstance)
                {
                    if (!running.Spusteno.HasValue || running.DatumDokonceno.HasValue)
                    {
                        //nespuštěná nebo předčasně otevřená úloha
                        if (!running.Spusteno.HasValue) continue;
                        //automatické úlohy
                        if (!running.DatumDokonceno.HasValue) continue;
                        //automatické úlohy uzavřené pro větvení
                        if (running.Spusteno.Value <= running.DatumDokonceno.Value) continue;
                    }

                    autoKonce.Add(running);
                }

                if (SelectedTask == null)
                {
                    // When no task was preselected, the first collected task without a completion
                    // date becomes the selected one, so the window opens on the task currently
                    // being worked on.
                    SelectedTask = autoKonce.Where(X => !X.DatumDokonceno.HasValue).FirstOrDefault();
                }

                SchemaDesignerCanvas.OznacCestu(SelectedWF.Cesta, autoKonce);

                // The Gantt chart is filled here only when its tab is already visible; otherwise
                // tabControl_OnSelectionChanged fills it when the tab is opened.
                if (ganttTabItem.IsSelected)
                {
                    naplDataDoGanttu(SelectedWF.GanttData);
                }
            }
            else
            {
                // A workflow that has not been started has no task instances, so the detail grid
                // shows the workflow itself and the document grid is cleared.
                SelectedTask = null;
                gridDetail.DataContext = SelectedWF;
                dgDokumenty.ItemsSource = null;
            }

            if (SelectedTask != null)
            {
                int tKod = SelectedTask.Kod;
                // SelectedTask may be an object from before the reload, such as the task passed to
                // the constructor. It is looked up again by Kod so that later edits change the
                // objects in the current SeznamTaskuInstance.
                SelectedTask = SelectedWF.SeznamTaskuInstance.SingleOrDefault(X => X.Kod == tKod);
                if (SelectedTask != null)
                {
                    // Marks the schema item whose template task matches the selected task
                    // instance.
                    SchemaDesignerCanvas.Children.OfType<DesignerItem>().SingleOrDefault(
                        X => (X.DataContext as TaskBo).Kod == SelectedTask.Task.Kod).IsSelected = true;
                    gridDetail.DataContext = SelectedTask;
                    dgDokumenty.ItemsSource = SelectedTask.Dokumenty;
                }
                // Recomputed on every reload, because the responsible person of the task can
                // change between reloads.
                muzuUkladatData = SelectedTask != null && SelectedTask.OdpOsoba.Kod == DataHolder
                                                                    .KodAktualnihoUzivatele;
            }
        }

        /// <summary>
        /// Picks the server call from the state of KInstance and SelectedWF. A new window for a
        /// record has KInstance 0 and no workflow, so it looks up by table and record. A window
        /// opened on a task has KInstance set and no workflow, so it loads that instance. After a
        /// reload of a started workflow, its KodInstance is used. A workflow picked but not started
        /// is rebuilt from its own DTO.
        /// </summary>
        private void refreshData()
        {
            int currentUserID = DataHolder.KodAktualnihoUzivatele;

            //přišel jenom Kod syntetické množiny a Kod uzivatele
            if (KInstance == 0 && SelectedWF == null)
            {
                refresh(KomunikacniKontejner.VratRunningWorkflowPodleTabulky(Tabulka, KVety, currentUserID));
                return;
            }

            //přišel Kod syntetické množiny, Kod WorkflowBo a Kod Uzivatel
            if (SelectedWF != null)
            {
                if (SelectedWF.KodInstance != null)
                {
                    refresh(KomunikacniKontejner.VratRunningWorkflowPodleKInstance(SelectedWF.KodInstance.Value, currentUserID));
                    return;
                }
            }

            //přišel pouze Kod instance a Kod Uzivatel
            if (KInstance != 0 && SelectedWF == null)
            {
                refresh(KomunikacniKontejner.VratRunningWorkflowPodleKInstance(KInstance, currentUserID));
                return;
            }

            //pokud přemazáváme BO s Kodem WorkflowBo a spouštíme tím novou instanci, tak kvůli NHibernetu
            //vracíme jenom RunningWorkflowBo, tasky pak získáváme lazy metodou setTasksDetail
            if (KInstance == 0 && SelectedWF != null)
            {
                if (SelectedWF.KodInstance == null)
                {
                    refresh(SelectedWF.VratDto());
                }
            }
        }

        /// <summary>
        /// A null DTO means there is no workflow for the request; HasData becomes false and the
        /// bindings are left as they were.
        /// </summary>
        private void refresh(RunningWorkflow_dto dto)
        {
            if (dto == null)
            {
                HasData = false;
                return;
            }

            HasData = true;
            // The business object is rebuilt from the DTO on every refresh, so references to the
            // previous SelectedWF and its tasks become stale. setDataForSelectedWF resolves
            // SelectedTask again by Kod for this reason.
            tabControl.DataContext = SelectedWF = RunningWorkflowBo.VytvorZDto(dto);
            if (SelectedWF.KodInstance != null)
            {
                KInstance = (int)SelectedWF.KodInstance;
            }
            // The workflow definition (schema, template tasks and their connections) is loaded by
            // workflow Kod. It must be stored in DetailWF before setDataForSelectedWF binds the
            // canvas to it.
            var wfpoProvedeni = KomunikacniKontejner.VratDetailWorkflow(SelectedWF.Kod);
            SelectedWF.DetailWF = WorkflowBo.VytvorZDto(wfpoProvedeni);

            setDataForSelectedWF();
        }

        /// <summary>
        /// The user may start the workflow when listed directly as a responsible person of the
        /// start task, or as a member of a responsible group on that task. Entries whose person or
        /// group converts to a null DTO are skipped for the matching check.
        /// </summary>
        private bool hasUserPermisionToStartWF(WorkflowBo detail, int k_uzivatel)
        {
            var isDirectly = detail.StartTask.OdpovedneOsobyUlohy.Where(X => X.OdpOsoba.VratDto() != null).Any(Y => Y.OdpOsoba.Kod.Equals(k_uzivatel));
            var isIndirectly = detail.StartTask.OdpovedneOsobyUlohy.Where(X => X.OdpSkupina.VratDto() != null).Any(Y => Y.OdpSkupina.SeznamOsobSkupiny.Any(Z => Z.Kod.Equals(k_uzivatel)));
            return isDirectly || isIndirectly;
        }

        /// <summary>
        /// Opens the referenced-documents window for one record, with the rozpad flag and window
        /// title passed through unchanged.
        /// </summary>
        private void addDokToRefDok(int kod, string table, bool rozpad, string title)
        {
            var akce = new ReferencovaneDokumenty(table, kod, rozpad, title);
            akce.showWindow();
        }

        /// <summary>
        /// Removes 13 built-in Gantt grid columns if they are present, then appends the two column
        /// templates from the window resources. It runs after the saved column settings are loaded,
        /// so the removal applies on top of whatever layout was restored.
        /// </summary>
        private void schovejSloupceGridu()
        {
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnRezim))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnRezim);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnTrvani))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnTrvani);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnHotovo))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnHotovo);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnCena))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnCena);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnFakturovano))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnFakturovano);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZahajeniPlan))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZahajeniPlan);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnDokonceniPlan))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnDokonceniPlan);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZpozdeni))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZpozdeni);
            }

            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnWBS))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnWBS);
            }
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnStav))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnStav);
            }
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnPKV))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnPKV);
            }
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnProstaveno))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnProstaveno);
            }
            if (ganttChart.GanttGridControl.Columns.Contains(ganttChart.GanttGridControl.ColumnZahajeni2))
            {
                ganttChart.GanttGridControl.Columns.Remove(ganttChart.GanttGridControl.ColumnZahajeni2);
            }

            ganttChart.GanttGridControl.Columns.Add(Resources["OdpovednaOsobaTemplate"] as DataGridTemplateColumn);
            ganttChart.GanttGridControl.Columns.Add(Resources["HotovoTemplate"] as DataGridTemplateColumn);
        }

        /// <summary>
        /// Builds a two-level tree for the Gantt chart: entries with Typ 0 describe the workflow
        /// root, and entries with Typ 1 become its child tasks. Row numbers start at 1 for the root
        /// and rise by one per task in data order. For example, a workflow with three tasks gives
        /// KodRStrom 1 to the root and 2, 3, 4 to the tasks, and each task's Pozice equals its
        /// KodRStrom.
        /// </summary>
        private void naplDataDoGanttu(List<WorkflowGantt_dto> data)
        {
            // Stops the chart and empties its source before new nodes are set, so rows from a
            // previously shown instance do not remain.
            ganttChart.GridDefdata.StopGant();
            ganttChart.GridDefdata.Source.Clear();

            ObservableCollection<WFNode> nodes = new ObservableCollection<WFNode>();
            nodes.Add(new WFNode());
            int cislo = 1;

            WorkflowGantt_dto wf = data.FirstOrDefault(f => f.Typ == 0);
            if (wf != null)
            {
                nodes[0].KodRStrom = cislo;
                nodes[0].Kod = wf.Kod;
                nodes[0].Znacka = wf.Znacka;
                nodes[0].Nazev = wf.Nazev;
                // Missing dates become DateTime's default value rather than null.
                nodes[0].Start = wf.Zahajeni.GetValueOrDefault();
                nodes[0].End = wf.Dokonceni.GetValueOrDefault();
                nodes[0].IsExpanded = true;
                nodes[0].IsVisible = true;
                // The root gets -1 as its WFHotovo value, while task nodes take Hotovo from their
                // DTO.
                nodes[0].WFHotovo = -1;

                ganttChart.StavbaZnacka = nodes[0].Znacka;
                ganttChart.StavbaNazev = nodes[0].Nazev;
            }

            IEnumerable<WorkflowGantt_dto> tasky = data.Where(f => f.Typ == 1);
            if (tasky != null)
            {

                // Where never returns null, so the root always receives a child collection, which
                // is empty when the data has no Typ 1 entries.
                nodes[0].Childs = new ObservableCollection<WpfAspeControls.GanttChart.Node>();
                foreach (var task in tasky)
                {
                    WFNode node = new WFNode();
                    cislo += 1;
                    node.KodRStrom = cislo;
                    node.Kod = task.Kod;
                    node.Znacka = task.Znacka;
                    node.Nazev = task.Nazev;
                    node.Start = task.Zahajeni.GetValueOrDefault();
                    node.End = task.Dokonceni.GetValueOrDefault();
                    // StartPuv and EndPuv carry the planned dates; with ZobrazPorovnaniSPlanem
                    // set, the chart draws actual against planned dates.
                    node.StartPuv = task.ZahajeniPlan;
                    node.EndPuv = task.DokonceniPlan;
                    node.OdpovednaOsoba = task.OdpovednaOsoba;
                    node.IsVisible = true;
                    node.WFHotovo = task.Hotovo;
                    node.Childs = new ObservableCollection<WpfAspeControls.GanttChart.Node>();
                    node.Pozice = cislo;
                    node.Parent = nodes[0];
                    nodes[0].Childs.Add(node);
                }
            }

            ganttChart.ZobrazPorovnaniSPlanem = true;
            ganttChart.SetData(nodes, null);
            // The root row (KodRStrom 1 when a root entry exists) is selected after the data is
            // set.
            ganttChart.SetSelectedRowIfExist(nodes[0].KodRStrom);
        }

        /// <summary>
        /// Hit-tests by geometry instead of the visual tree. Each child's rectangle is built from
        /// its Canvas attached properties and actual size, with edges inclusive. For example, Left
        /// 100, Top 50, size 80 by 40 covers the point (150, 70).
        /// </summary>
        private DesignerItem getDesignerItemUnderMouse(Point p)
        {
            foreach (FrameworkElement item in this.SchemaDesignerCanvas.Children)
            {
                double left = Canvas.GetLeft(item);
                double top = Canvas.GetTop(item);
                double right = Canvas.GetRight(item);
                double bottom = Canvas.GetBottom(item);

                // When Left is not set, it is derived from Right minus the width. Children with
                // neither Left nor Right set (or neither Top nor Bottom) are skipped.
                if (double.IsNaN(left))
                    if (double.IsNaN(right))
                        continue;
                    else
                        left = right - item.ActualWidth;

                if (double.IsNaN(top))
                    if (double.IsNaN(bottom))
                        continue;
                    else
                        top = bottom - item.ActualHeight;

                Rect rc = new Rect(left, top, item.ActualWidth, item.ActualHeight);
                if (p.X >= rc.X && p.Y >= rc.Y && p.X <= rc.Right && p.Y <= rc.Bottom)
                {
                    // Children of other types inside the rectangle, such as connections, are
                    // passed over and the search continues. The first matching DesignerItem in
                    // child order wins.
                    if (item is DesignerItem)
                    {
                        return item as DesignerItem;
                    }
                }
            }
            //pokud neni nalezen žádný designéritem, tak vrací null
            return null;
        }

        #endregion private methods

        #region DokCommands

        /// <summary>
        /// The ten document commands share one executed handler and one can-execute handler, which
        /// switch on the CommandParameter cast to DokumentyAkce. Starting the workflow, saving the
        /// output and saving data each have their own pair.
        /// </summary>
        private void initCommands()
        {
            CommandBindings.Add(new CommandBinding(NovyPozDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(NovyDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(PripojitDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(OdpojitDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(SmazatDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(ZobrazitDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(SchvalDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(NeschvalDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(NovaVerzeDok, DokCM_Executed, DokCM_CanExecute));
            CommandBindings.Add(new CommandBinding(PozadovatDok, DokCM_Executed, DokCM_CanExecute));

            CommandBindings.Add(new CommandBinding(SpustitWF, SpustitWF_Executed, SpustitWF_CanExecute));
            CommandBindings.Add(new CommandBinding(UlozVystup, Ulozvystup_Executed, Ulozvystup_CanExecute));
            CommandBindings.Add(new CommandBinding(UlozData, UlozData_Executed, UlozData_CanExecute));
        }

        /// <summary>
        /// Adds a new document request to the selected task instance. Only user tasks accept
        /// requests, and only their responsible person may add them; an automatic task is ignored
        /// without a message.
        /// </summary>
        private void addReqDok()
        {
            if (SelectedTask.Task.TypUlohy.JeAutomaticka)
            {
                return;
            }
            //pokud správce úlohy
            if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
            {
                var reqDoc = new PozadovanyDokumentWindow();
                //Nový požadavek
                TaskInstanceReqDocBo req = TaskInstanceReqDocBo.VytvorNovy();
                // The handler is attached before ShowDialog. It only acts when the dialog closes
                // with true and a task is still selected, and reads the request back from the
                // dialog's DataContext.
                reqDoc.Closed += (ss, ee) =>
                {
                    if (reqDoc.DialogResult.HasValue)
                    {
                        if (reqDoc.DialogResult.Value && SelectedTask != null)
                        {
                            var taskInstance = SelectedTask;
                            var req_doc = reqDoc.DataContext as TaskInstanceReqDocBo;
                            if (req_doc.AutoStart)
                            {
                                // A request marked AutoStart is treated as requested immediately,
                                // so its start time is set to now.
                                req_doc.Zahajeno = DateTime.Now;
                            }
                            taskInstance.PozadovaneDokumenty.Add(reqDoc.DataContext as TaskInstanceReqDocBo);
                            // The whole running task, including the new request, is saved in one
                            // call, and the window then reloads from the server.
                            KomunikacniKontejner.UlozRunningUserTask(taskInstance.VratDto());
                            refreshData();
                        }
                    }
                };
                // nastavení taskinstance
                req.TaskInstance = SelectedTask;
                reqDoc.DataContext = req; 
                reqDoc.ShowDialog();
            }
            else
            {
                MessageBox.Show(String.Format(WorkflowStrings.wfPravaNewPozdDok), WorkflowStrings.Aldemex,

                                     MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens a preview of the selected grid row. A request row uses the DMS code stored in its
        /// KDoc, and a standalone document row uses its own DMS code. The last version in the
        /// document's version list is previewed.
        /// </summary>
        private void nahledDok()
        {
            if (dgDokumenty.SelectedItem != null)
            {
                Dokument selDok = (dgDokumenty.SelectedItem as Dokument);
                if (selDok != null)
                {
                    DocumentBo docBo = null;
                    if (selDok.ReqDoc != null)
                    {
                        if (selDok.ReqDoc.KDoc != null)
                            docBo = DocHelper.GetDocumentBoForPreviw((int)selDok.ReqDoc.KDoc);
                    }
                    else
                    {
                        docBo = DocHelper.GetDocumentBoForPreviw(selDok.DmsDoc.Code);
                    }
                    var stream = DocHelper.DocumentPreview(docBo.VersionsList.Last());
                    if (stream == null)
                    {
                        return;
                    }
                    // The preview stream is rewound before it is handed to the viewer.
                    stream.Position = 0;
                    if (docViewer == null)
                    {
                        try
                        {
                            // If the viewer cannot be built, the stream is disposed and the
                            // exception is passed on, so the window is not left holding an open
                            // stream.
                            docViewer = new WPFDXToolkit.Components.WinDocumentViewer(stream, docBo.VersionsList.Last().SourceFileName);
                        }
                        catch (System.Windows.Markup.XamlParseException)
                        {
                            stream.Flush();
                            stream.Dispose();
                            throw;
                        }
                    }
                    else
                    {
                        // When the viewer already shows this exact stream, nothing changes.
                        // Otherwise the previous stream is disposed before the new one is set and
                        // the existing viewer window is brought forward.
                        if (stream.Equals(docViewer.DataStream))
                        {
                            return;
                        }
                        else
                        {
                            if (docViewer.DataStream != null)
                            {
                                docViewer.DataStream.Flush();
                                docViewer.DataStream.Dispose();
                            }
                            docViewer.SetData(stream, docBo.VersionsList.Last().SourceFileName);
                            docViewer.Activate();
                        }
                    }

                    // When the viewer closes, its stream is released and the field is cleared, so
                    // the next preview creates a new viewer.
                    docViewer.Closed += (ss, ee) =>
                    {
                        if (docViewer != null)
                        {
                            docViewer.DataStream.Flush();
                            docViewer.DataStream.Dispose();
                            docViewer = null;
                        }
                    };
                    docViewer.Show();
                }
            }
        }

        /// <summary>
        /// Sets the approval flag on the selected request. Only the responsible person of the task
        /// may do this, and only requests that already have a document (KDoc) are changed. The task
        /// is saved before a rejection notification is sent, with the request Kod and the value 3
        /// as arguments.
        /// </summary>
        private void schvalovaniDok(bool isOk)
        {
            if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
            {
                var selDok = (dgDokumenty.SelectedItem as Dokument).ReqDoc;
                if (selDok != null)
                {
                    if (selDok.KDoc != null)
                    {
                        selDok.Schvaleno = isOk;
                        KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                        if (!isOk)
                        {
                            KomunikacniKontejner.PosliZoravuONeschvalenemDokumentu(selDok.Kod, 3);
                        }
                        refreshData();
                    }
                }
            }
            else
            {
                MessageBox.Show("Nemáte oprávnění schvalovat dokumenty pro úlohu: " + SelectedTask.Task.Title,
                                WorkflowStrings.Aldemex, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// An empty FileName after the dialog means no file was chosen. NewDocument prepares a DMS
        /// document linked to record kod in the given table, in the workflow's DMS directory. The
        /// save itself happens later in the referenced-documents window, which raises
        /// DocumentSaved.
        /// </summary>
        private void addVolnyDok(int kod, string tabulka)
        {
            var dialog = new OpenFileDialog();
            dialog.ShowDialog(this);
            if (!String.IsNullOrEmpty(dialog.FileName)) // kontrola, že jsme vybrali soubor
            {
                FileInfo file = new FileInfo(dialog.FileName);
                //Vytvoř nový dokument
                DocumentBo docBo = DocHelper.NewDocument(file, SelectedWF.Directory,kod, tabulka);

                RefDokWindow = new ReferencovaneDokumenty(docBo, file, DocHelper);
                ((Window)RefDokWindow.ParentWindow).Topmost = true;
                RefDokWindow.showWindow();
            }
        }

        /// <summary>
        /// With a task selected, the free document is linked to that task instance, but only for
        /// the task's responsible person; for anyone else nothing happens. Without a task, it is
        /// linked to the workflow instance through KInstance.
        /// </summary>
        private void novyVolnyDok()
        {
            if (SelectedTask != null)
            {
                //pokud správce úlohy
                if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
                {
                    addVolnyDok(SelectedTask.Kod, wf_taskInstances);
                }
            }
            else
            {
                addVolnyDok(KInstance, wf_instances);
            }
        }

        /// <summary>
        /// Attaches a new file to the selected document request. This needs write access to the
        /// workflow's DMS directory and requires the user to be responsible for the task or for the
        /// request. docSaved_PripojitDok finishes the step after the DMS save and records the
        /// document on the request.
        /// </summary>
        private void pripojitDokKPozadavku()
        {
            var dialog = new OpenFileDialog();
            if (SelectedWF.Directory.CanWrite)
            {
                //pokud správce úlohy nebo správce požadavku na dokument
                if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele) ||
                    (dgDokumenty.SelectedItem as Dokument).ReqDoc.OdpOsobaDef.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
                {
                    dialog.ShowDialog(this);
                    if (!String.IsNullOrEmpty(dialog.FileName)) // kontrola, že jsme vybrali soubor
                    {
                        FileInfo file = new FileInfo(dialog.FileName);
                        //Vytvoř nový dokument
                        DocumentBo docBo = DocHelper.NewDocument(file, SelectedWF.Directory, SelectedTask.Kod, wf_taskInstances);

                        RefDokWindow = new ReferencovaneDokumenty(docBo, file, DocHelper);
                        ((Window)RefDokWindow.ParentWindow).Topmost = true;
                        RefDokWindow.showWindow();
                    }
                    // Returning here skips the permission message both after a successful start
                    // and when the file dialog is cancelled.
                    return;
                }
            }
            MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                        "Zkontrolujte prosím oprávnění Workflow a oprávnění pro zakládání dokumentů do DMS.", "Aldemex");
        }

        /// <summary>
        /// Adds a new version to the document already attached to the selected request, with the
        /// same directory and user checks as attaching. The DMS document itself must also allow
        /// writing. docSaved_NovaVerzeDok reloads after the version is saved.
        /// </summary>
        private void novaVerzeDok()
        {
            var dialog = new OpenFileDialog();
            if (SelectedWF.Directory.CanWrite)
            {
                //pokud správce úlohy nebo správce požadavku na dokument
                if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele) ||
                    (dgDokumenty.SelectedItem as Dokument).ReqDoc.OdpOsobaDef.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
                {
                    if (dialog.ShowDialog() == true)
                    {
                        FileInfo file = new FileInfo(dialog.FileName);
                        DocumentBo docBo = DocHelper.GetDocumentBoForPreviw(((int)(dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc));
                        if (docBo.CanWrite)
                        {
                            DocHelper.NewDocumentVersion(file, docBo);

                            RefDokWindow = new ReferencovaneDokumenty(docBo, file, DocHelper);
                            ((Window)RefDokWindow.ParentWindow).Topmost = true;
                            RefDokWindow.showWindow();
                        }
                        else
                        {
                            MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                            "Zkontrolujte prosím oprávnění pro zakládání dokumentů do DMS.", WorkflowStrings.Aldemex,
                            MessageBoxButton.OK);
                        }

                    }
                    return;
                }
            }
            MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                        "Zkontrolujte prosím oprávnění Workflow a oprávnění pro zakládání dokumentů do DMS.", WorkflowStrings.Aldemex,
                        MessageBoxButton.OK);
        }

        /// <summary>
        /// Detaches the document from the selected request while keeping the request. The request's
        /// document code, completion time and approval are cleared, and the DMS link to the task
        /// instance is removed. The link is matched by record code only. If either the link or the
        /// request cannot be found, nothing is changed.
        /// </summary>
        private void odpojitDok()
        {
            //pokud správce úlohy nebo správce požadavku na dokument
            if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele) ||
                (dgDokumenty.SelectedItem as Dokument).ReqDoc.OdpOsobaDef.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
            {
                DocumentBo docBo = DocHelper.GetDocumentBoForPreviw((int)(dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc);
                if (docBo.CanDelete)
                {
                    var link = docBo.LinksList.SingleOrDefault(X => X.RecordCode == SelectedTask.Kod);
                    var req = SelectedTask.PozadovaneDokumenty.SingleOrDefault(X => X.KDoc.Equals(docBo.Code));
                    if (link == null || req == null) return;

                    req.KDoc = null;
                    req.Dokonceno = null;
                    req.Schvaleno = null;
                    docBo.RemoveLink(link);

                    // The task is saved before the DMS document, and only then is the window
                    // reloaded.
                    KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                    KomunikacniKontejner.DokumentSave(docBo.GetDto());
                    refreshData();
                }
                else
                {
                    MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                                    "Zkontrolujte prosím oprávnění pro mazání dokumentu v DMS.", WorkflowStrings.Aldemex,
                                    MessageBoxButton.OK);
                }
            }
            else
            {
                MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                                "Zkontrolujte prosím oprávnění Workflow.", WorkflowStrings.Aldemex,
                                MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Deletes the selected grid row. A request is deleted together with its linked document if
        /// it has one, and only by the responsible person of the task. A standalone document can
        /// only be deleted by its creator. The window reloads in every case, including after a
        /// refusal.
        /// </summary>
        private void smazat()
        {
            var dok = dgDokumenty.SelectedItem as Dokument;

            if (dok.ReqDoc != null)
            {
                if (dok.ReqDoc.TaskInstance.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
                {
                    if (dok.ReqDoc.KDoc != null)
                    {
                        mazaniPozadavkuADokumentu(dok);
                    }
                    else
                    {
                        mazaniPozadavku(dok);
                    }
                }
                else
                {
                    MessageBox.Show("Pro operaci mazání musíte být správcem úlohy.", "Aldemex",
                                    MessageBoxButton.OK);
                }
            }
            else
            {
                if (dok.DmsDoc.CreatedByCode.Equals(DataHolder.KodAktualnihoUzivatele))
                {
                    mazaniDokumentu(dok);
                }
                else
                {
                    MessageBox.Show("Pro operaci mazání musíte být správcem úlohy.", "Aldemex",
                                    MessageBoxButton.OK);
                }
            }
            refreshData();
        }

        /// <summary>
        /// Removes the request from the task and the task-instance link from the DMS document, then
        /// saves both. If no link to the task exists, nothing is removed.
        /// </summary>
        private void mazaniPozadavkuADokumentu(Dokument seldDok)
        {
            DocumentBo docBo = DocHelper.GetDocumentBoForPreviw((int)seldDok.ReqDoc.KDoc);
            if (docBo.CanDelete)
            {
                LinkBo link = docBo.LinksList.SingleOrDefault(X => X.RecordCode == SelectedTask.Kod);
                if (link == null) return;
                SelectedTask.PozadovaneDokumenty.Remove(seldDok.ReqDoc);
                docBo.RemoveLink(link);
                KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                KomunikacniKontejner.DokumentSave(docBo.GetDto());
            }
            else
            {
                MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                                "Zkontrolujte prosím oprávnění pro mazání dokumentu v DMS.", WorkflowStrings.Aldemex,
                                MessageBoxButton.OK);
            }
        }

        private void mazaniPozadavku(Dokument seldDok)
        {
            SelectedTask.PozadovaneDokumenty.Remove(seldDok.ReqDoc);
            KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
        }

        /// <summary>
        /// Removes only the link between the DMS document and the current record: the selected task
        /// instance, or the workflow instance when no task is selected. Both the record code and
        /// the table name must match. The document is saved after either branch unless no matching
        /// link was found.
        /// </summary>
        private void mazaniDokumentu(Dokument seldDok)
        {
            DocumentBo docBo = DocHelper.GetDocumentBoForPreviw(seldDok.DmsDoc.Code);
            if (docBo.CanDelete)
            {
                LinkBo link;
                if (SelectedTask != null)
                {
                    link = docBo.LinksList.SingleOrDefault(X => X.RecordCode == SelectedTask.Kod && X.TableName.Equals(wf_taskInstances));
                    if (link == null) return;
                    docBo.RemoveLink(link);
                }
                else
                {
                    link = docBo.LinksList.SingleOrDefault(X => X.RecordCode == KInstance && X.TableName.Equals(wf_instances));
                    if (link == null) return;
                    docBo.RemoveLink(link);
                }
            }
            else
            {
                MessageBox.Show("Chybí požadovaná oprávnění." + Environment.NewLine +
                                "Zkontrolujte prosím oprávnění pro mazání dokumentu v DMS.", WorkflowStrings.Aldemex,
                                MessageBoxButton.OK);
            }
            KomunikacniKontejner.DokumentSave(docBo.GetDto());
        }

        /// <summary>
        /// Marks the selected request as requested now, for the task's responsible person only, and
        /// saves the task.
        /// </summary>
        private void pozadovatDok()
        {
            if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
            {
                (dgDokumenty.SelectedItem as Dokument).ReqDoc.Zahajeno = DateTime.Now;
                KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                refreshData();
            }
            else
            {
                MessageBox.Show("Chybí požadovaná oprávnění.",
                                WorkflowStrings.Aldemex, MessageBoxButton.OK);
            }
        }

        #region docSaved Events

        /// <summary>
        /// Runs after the DMS save started by pripojitDokKPozadavku. The request is looked up by
        /// Kod in the current task. It gets the saved document's code and a completion time, and
        /// its approval is reset to null, so a newly attached document must be approved again.
        /// </summary>
        private void docSaved_PripojitDok(int kod)
        {
            Dokument reqDoc_pripoj = dgDokumenty.SelectedItem as Dokument;
            if (reqDoc_pripoj.ReqDoc != null)
            {
                var reqDoc = SelectedTask.PozadovaneDokumenty.SingleOrDefault(X => X.Kod == reqDoc_pripoj.ReqDoc.Kod);
                reqDoc.Dokonceno = DateTime.Now;
                reqDoc.KDoc = kod;
                reqDoc.Schvaleno = null;
                KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                // refreshData replaces SelectedTask, so all request changes are saved before it
                // runs. The referenced-documents window is closed last.
                refreshData();
                ((Window)RefDokWindow.ParentWindow).Close();
            }
        }

        private void docSaved_NovaVerzeDok()
        {
            refreshData();
            ((Window)RefDokWindow.ParentWindow).Close();
        }

        private void docSaved_NovyDok()
        {
            refreshData();
            ((Window)RefDokWindow.ParentWindow).Close();
        }

        /// <summary>
        /// Same bookkeeping as attaching, for a file dropped onto a request row. dgDokumenty_Drop
        /// selects that row beforehand, because the request is read from the grid's SelectedItem.
        /// The DMS window closes even when the row holds no request.
        /// </summary>
        private void docSaved_DropDokNaPozadavek(int kod)
        {
            Dokument reqDoc_drop = dgDokumenty.SelectedItem as Dokument;
            if (reqDoc_drop.ReqDoc != null)
            {
                var reqDoc = SelectedTask.PozadovaneDokumenty.SingleOrDefault(X => X.Kod == reqDoc_drop.ReqDoc.Kod);
                reqDoc.Dokonceno = DateTime.Now;
                reqDoc.KDoc = kod;
                reqDoc.Schvaleno = null;
                KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                refreshData();
            }
            ((Window)RefDokWindow.ParentWindow).Close();
        }

        private void docSaved_DropDokNaTask()
        {
            refreshData();
            ((Window)RefDokWindow.ParentWindow).Close();
        }

        #endregion docSaved Events

        /// <summary>
        /// Each can-execute check also writes its result to the CMItemVisibility resource, so the
        /// matching context-menu item is hidden as well as disabled. A new request needs a selected
        /// task that is not finished, in a running workflow.
        /// </summary>
        private bool canDokCM_NovyPozDok()
        {
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleNovyPozDok =
                    (SelectedTask != null
                    && !SelectedTask.DatumDokonceno.HasValue
                    && SelectedWF.IsRunning)
                    ? true : false);
        }

        private bool canDokCM_NovyDok()
        {
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleNovyDok =
                    (SelectedTask != null
                    && !SelectedTask.DatumDokonceno.HasValue
                    && SelectedWF.IsRunning)
                    ? true : false);
        }

        /// <summary>
        /// Attaching needs a running workflow, a selected row that is a request, no document on
        /// that request yet, and an unfinished task.
        /// </summary>
        private bool canDokCM_PripojitDok()
        {
            bool retVal = false;
            if (SelectedWF == null || (SelectedWF != null
                                       && (!SelectedWF.IsRunning || dgDokumenty.SelectedItem == null)))
            {
                retVal = false;
            }
            else if (((dgDokumenty.SelectedItem as Dokument).ReqDoc) == null)
            {
                retVal = false;
            }
            else if ((dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc == null
                        && !SelectedTask.DatumDokonceno.HasValue
                        && SelectedWF.IsRunning)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisiblePripojitDok = retVal);
        }

        /// <summary>
        /// The mirror of the attach check: the selected request must already have a document.
        /// </summary>
        private bool canDokCM_OdpojitDok()
        {
            bool retVal = false;
            if (SelectedWF == null || (SelectedWF != null
                                       && (!SelectedWF.IsRunning || dgDokumenty.SelectedItem == null)))
            {
                retVal = false;
            }
            else if (((dgDokumenty.SelectedItem as Dokument).ReqDoc) == null)
            {
                retVal = false;
            }
            else if ((dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc != null
                        && !SelectedTask.DatumDokonceno.HasValue
                        && SelectedWF.IsRunning)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleOdpojitDok = retVal);
        }

        /// <summary>
        /// Deleting is offered for any selected row while the workflow is running. The ownership
        /// checks happen in smazat.
        /// </summary>
        private bool canDokCM_SmazatDok()
        {
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleSmazatDok
                = (dgDokumenty.SelectedItem != null && SelectedWF.IsRunning) ? true : false);
        }

        /// <summary>
        /// Preview is offered for a standalone row that has a DMS document, or for a request that
        /// already has one.
        /// </summary>
        private bool canDokCM_ZobrazitDok()
        {
            bool retVal = false;
            if (SelectedWF == null || (SelectedWF != null && (!SelectedWF.IsRunning || dgDokumenty.SelectedItem == null)))
            {
                retVal = false;
            }
            else if ((dgDokumenty.SelectedItem as Dokument).ReqDoc == null)
            {
                if ((dgDokumenty.SelectedItem as Dokument).DmsDoc != null)
                {
                    retVal = true;
                }
            }
            else if ((dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc != null)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleZobrazitDok = retVal);
        }

        /// <summary>
        /// Approving and rejecting share this check. The request must have a document and an
        /// approval that is still null or false, and the task must be unfinished. A request that is
        /// already approved offers neither action.
        /// </summary>
        private bool canDokCM_SchvalovaniDok()
        {
            bool retVal = false;
            if (SelectedWF != null && SelectedWF.IsRunning && dgDokumenty.SelectedItem != null)
            {
                if (((dgDokumenty.SelectedItem as Dokument).ReqDoc) != null && !SelectedTask.DatumDokonceno.HasValue
                    && ((dgDokumenty.SelectedItem as Dokument).ReqDoc.Schvaleno == null
                        || (dgDokumenty.SelectedItem as Dokument).ReqDoc.Schvaleno == false) && SelectedWF.IsRunning)
                {
                    if ((dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc != null)
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleSchvalovani = retVal);
        }

        /// <summary>
        /// A new version needs a request whose document is already attached and a task that is not
        /// finished.
        /// </summary>
        private bool canDokCM_NovaVerzeDok()
        {
            bool retVal = false;
            if (SelectedWF != null && SelectedWF.IsRunning && dgDokumenty.SelectedItem != null)
            {
                if ((dgDokumenty.SelectedItem as Dokument).ReqDoc != null && (dgDokumenty.SelectedItem as Dokument).ReqDoc.KDoc != null
                    && !SelectedTask.DatumDokonceno.HasValue && SelectedWF.IsRunning)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisibleNovaVerzeDok = retVal);
        }

        /// <summary>
        /// Requesting is offered only for a request that has no Termin set.
        /// </summary>
        private bool canDokCM_PozadovatDok()
        {
            bool retVal = false;
            if (SelectedWF != null && SelectedWF.IsRunning && dgDokumenty.SelectedItem != null)
            {
                if ((dgDokumenty.SelectedItem as Dokument).ReqDoc != null && (dgDokumenty.SelectedItem as Dokument).ReqDoc.Termin == null && SelectedWF.IsRunning)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            var itemVisibility = Resources["CMItemVisibility"] as CMItemVisibility;
            return (itemVisibility.IsVisiblePozadovatDok = retVal);
        }

        #endregion DokCommands

        /// <summary>
        /// Public entry to show a given instance. Clearing SelectedWF makes refreshData load by the
        /// instance code.
        /// </summary>
        public void ZobrazGantt(int kodWFInstance)
        {
            KInstance = kodWFInstance;
            SelectedWF = null;
            refreshData();
        }

        #region controlEvents

        private void btnDirectoryDMS_Click(object sender, RoutedEventArgs e)
        {
            // The DMS user object is built from the current user's code and name, and the
            // directory picker opens with it.
            var user = new Aldemex.Dms.Shared.DataTransferObjects.UserDto(ModulASPESpravce.KodAktualnihoUzivatele, Aldemex.Dms.Shared.Enums.ObjectState.Existing, string.Empty) { Name = ModulASPESpravce.JmenoAktualnihoUzivatele };

            VyberAdresare window = new VyberAdresare(user);
            window.Closed += (ss, ee) =>
                {
                    // The chosen directory is stored on the workflow. The workflow start and all
                    // later NewDocument calls use it as the DMS target.
                    if (window.SelectedDirectory != null)
                    {
                        SelectedWF.Directory = window.SelectedDirectory;
                    }
                };
            window.Show();
        }

        private void seznamButton_Click(object sender, RoutedEventArgs e)
        {
            SeznamWorkflowWindow seznamOkno = new SeznamWorkflowWindow(SelectedWF, Tabulka, KVety);
            seznamOkno.Closed += (s1, e1) =>
                {
                    // Compares references: the workflow is reloaded only when the list window
                    // returns a different object. The task and the instance code are reset so that
                    // refreshData goes by the new workflow's instance, or by its DTO if it has not
                    // been started.
                    if (((object)SelectedWF != (object)seznamOkno.SelectedWF))
                    {
                        SelectedTask = null;
                        KInstance = 0;
                        SelectedWF = seznamOkno.SelectedWF;
                        refreshData();
                    }
                };
            seznamOkno.Show();
        }

        #endregion controlEvents

        /// <summary>
        /// Completes a document step once the DMS window has saved. Nothing happens when no action
        /// is pending or the save was cancelled. The Akce value set before the dialog opened picks
        /// the follow-up, and e.Code carries the saved document's code to the steps that record it
        /// on a request.
        /// </summary>
        private void DocHelper_DocumentSaved(object sender, DocumentSavedEventArgs e)
        {
            if (Akce != DokumentyAkce.None)
            {
                if (!e.Cancelled)
                {
                    switch (Akce)
                    {
                        case DokumentyAkce.PripojitDok:
                            docSaved_PripojitDok(e.Code);
                            break;
                        case DokumentyAkce.NovaVerzeDok:
                            docSaved_NovaVerzeDok();
                            break;
                        case DokumentyAkce.NovyDok:
                            docSaved_NovyDok();
                            break;
                        case DokumentyAkce.DropDokNaPozadavek:
                            docSaved_DropDokNaPozadavek(e.Code);
                            break;
                        case DokumentyAkce.DropDokNaTask:
                            docSaved_DropDokNaTask();
                            break;
                        default: break;
                    }
                }
            }
        }

        /// <summary>
        /// When the schema selection changes, the detail and document grids are bound again to the
        /// current SelectedTask, if one exists.
        /// </summary>
        void CurrentSelection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectedTask != null)
            {
                gridDetail.DataContext = SelectedTask;
                dgDokumenty.ItemsSource = SelectedTask.Dokumenty;
            }
        }

        //***********************************************************
        #region Window and Control events

        private void startWorkflowWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Skips runtime setup in the designer, where no data or saved settings are available.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;

            schemaTabItem.IsSelected = true;
            // Saved column settings are loaded before the fixed columns are removed and the two
            // template columns are added.
            ganttChart.NactiNastaveniSloupcuGridu(ganttColumnSettingFile);
            schovejSloupceGridu();
        }

        private void GanttChart_GanttContextMenuOpening(object sender, GanttContextMenuOpeningEventArgs e)
        {
            // The item text reflects the current state: hide the plan while it is shown, show it
            // otherwise. Clicking flips the flag and redraws the chart canvas.
            string text = WorkflowStrings.WFGantt_skrytPlan;

            if (!ganttChart.ZobrazPorovnaniSPlanem)
            {
                text = WorkflowStrings.WFGantt_zobrazPlan;
            }

            MenuItem item = new MenuItem { Header = text, IsEnabled = true };
            item.Click += (ss, ee) =>
            {
                ganttChart.ZobrazPorovnaniSPlanem = !ganttChart.ZobrazPorovnaniSPlanem;
                ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
            };

            e.ContextMenu.Items.Add(item);
        }

        private void tabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from inner selectors such as the list box, the combo box
            // and the data grid, so only events raised by a TabControl are handled.
            if (!(e.Source is TabControl)) return;

            // The Gantt data is filled when its tab is opened, and the OK button is disabled while
            // the Gantt tab is active.
            if (ganttTabItem.IsSelected && SelectedWF != null)
            {
                var data = SelectedWF.GanttData;
                naplDataDoGanttu(data);
            }

            okButton.IsEnabled = !ganttTabItem.IsSelected;
        }

        private void StartWorkflowWindow_OnClosed(object sender, EventArgs e)
        {
            // The module licence is released only when no other workflow window is open. The Gantt
            // column layout is then saved under the same key it was loaded from.
            if (!modulWorkflowControl.IsWindowShowed)
                modulWorkflowControl.OdhlaseniLicenceModulu();

            ganttChart.UlozNastaveniSloupcuGridu(ganttColumnSettingFile);
            DataHolder.Dispose();
        }

        /// <summary>
        /// Drop zepodu seznamu požadavků.
        /// </summary>
        private void dgDokumenty_Drop(object sender, DragEventArgs e)
        {
            // The drop target is narrowed to a grid row, so a drop on a row of a selected task
            // links the file to that task instance. Otherwise it goes to the workflow instance.
            var dropData = setDataForDrop<DataGridRow>(e.Data, e.OriginalSource as DependencyObject);
            if (dropData == null)
            {
                return;
            }
            // načtení do DMS
            var docBo = DocHelper.NewDocument(dropData.FileInfo, SelectedWF.Directory, dropData.Kod, dropData.Tabulka);
            //získání objektu pod myší
            var item = e.OriginalSource;
            while (!(item is DataGridRow) && item != null)
            {
                item = VisualTreeHelper.GetParent(item as DependencyObject);
            }
            if (item == null)
            {
                return;
            }
            // je potřeba aby byl aspoň jeden prvek zařádkován - kvůli SelectedItem v tpyAkce == DropDokNaPozadavek
            dgDokumenty.SelectedItem = (item as DataGridRow).DataContext as Dokument;
            RefDokWindow = new ReferencovaneDokumenty(docBo, dropData.FileInfo, DocHelper);
            //Typ akce
            if (SelectedTask != null)
            {
                // With a task selected, a drop on a request row completes that request and a drop
                // on any other row adds a free document to the task. Without a task, the step is
                // handled as a new document.
                Akce = ((item as DataGridRow).DataContext as Dokument).ReqDoc != null ? DokumentyAkce.DropDokNaPozadavek : DokumentyAkce.DropDokNaTask;
            }
            else
            {
                Akce = DokumentyAkce.NovyDok;
            }
            RefDokWindow.showWindow();
        }

        /// <summary>
        /// Drop onto the schema. The hit test at the drop point provides the element from which the
        /// nearest schema item is searched, which decides whether the file belongs to a user task
        /// or to the whole instance.
        /// </summary>
        private void spDokumenty_Drop(object sender, DragEventArgs e)
        {
            Point point = e.GetPosition(SchemaDesignerCanvas);
            HitTestResult result = VisualTreeHelper.HitTest(SchemaDesignerCanvas, point);
            var dropData = setDataForDrop<DesignerItem>(e.Data, result.VisualHit);
            if (dropData == null)
            {
                return;
            }
            Akce = DokumentyAkce.DropDokNaTask;
            var docBo = DocHelper.NewDocument(dropData.FileInfo, SelectedWF.Directory, dropData.Kod, dropData.Tabulka);
            RefDokWindow = new ReferencovaneDokumenty(docBo, dropData.FileInfo, DocHelper);
            RefDokWindow.showWindow();
        }

        private void ScrollViewer_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every click first clears the item selection and the output highlighting and closes
            // the tooltip, so clicking empty canvas leaves nothing selected.
            SchemaDesignerCanvas.Children.OfType<DesignerItem>().ToList().ForEach(X => X.IsSelected = false);

            SchemaDesignerCanvas.Children.OfType<Connection>().ToList().ForEach(X => SchemaDesignerCanvas.OznacCestuProVybrannyVystup(X, false));
            ttUzivTask.IsOpen = false;
            //Aktivace detailu tasku v případě, že se nejedná o Connector
            if (Mouse.DirectlyOver is ScrollContentPresenter)
            {
                //pokud je kliknuto na designerItem
                DesignerItem di = getDesignerItemUnderMouse(e.GetPosition(SchemaDesignerCanvas));
                if (di != null)
                {
                    // For a started workflow the clicked template task is mapped to its task
                    // instance and its documents. For a workflow that has not been started, the
                    // template task and its document requests are shown instead.
                    if (SelectedWF.KodInstance != null)
                    {
                        SelectedTask =
                            SelectedWF.SeznamTaskuInstance.SingleOrDefault(
                                X => X.Task.Kod == (di.DataContext as TaskBo).Kod);
                        muzuUkladatData = SelectedTask != null && SelectedTask.OdpOsoba.Kod == DataHolder.KodAktualnihoUzivatele;
                        dgDokumenty.ItemsSource = SelectedTask.Dokumenty;
                        gridDetail.DataContext = SelectedTask;
                    }
                    else
                    {
                        var detailTask =
                            SelectedWF.DetailWF.SeznamUloh.SingleOrDefault(
                                X => X.Kod == (di.DataContext as TaskBo).Kod);
                        dgDokumenty.ItemsSource = detailTask.PozadovaneDokumenty;
                        gridDetail.DataContext = detailTask;
                    }
                    di.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Timer callbacks run on a thread-pool thread, so the tooltip is closed through the
        /// window's Dispatcher on the UI thread.
        /// </summary>
        private void ToolTipClosingCallBack(Object p_useless)
        {
            Dispatcher.Invoke(() => ttUzivTask.IsOpen = false);
        }

        private void ganttChart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Without an instance the Gantt has no task rows to select, so clicks are ignored.
            if (KInstance == 0) return;

            var selected = ganttChart.GanttGridControl.SelectedItem as WpfAspeControls.GanttChart.Node;
            if (selected != null)
            {
                var kTaskInstance = selected.Kod;

                // A node with a parent is a task row, and its Kod is the task instance Kod taken
                // from the Gantt data. The root row, or an empty selection, shows the workflow and
                // its own documents.
                if (selected.Parent != null)
                {
                    SelectedTask = SelectedWF.SeznamTaskuInstance.SingleOrDefault(X => X.Kod == kTaskInstance);
                    muzuUkladatData = SelectedTask != null && SelectedTask.OdpOsoba.Kod == DataHolder.KodAktualnihoUzivatele;
                    gridDetail.DataContext = SelectedTask;
                    dgDokumenty.ItemsSource = SelectedTask.Dokumenty;
                    return;
                }
            }
            gridDetail.DataContext = SelectedWF;
            dgDokumenty.ItemsSource = SelectedWF.Dokumenty;
        }

        /// <summary>
        /// Removes the highlight from every connection leaving the selected task, then highlights
        /// the connection whose output type matches the chosen output, found through the join's
        /// SchemaID.
        /// </summary>
        private void LbVystupy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source is ListBox)) return;
            if (SelectedTask == null) return;

            var task = SelectedTask.Task;
            var canvas = SchemaDesignerCanvas;
            //odznačit všechny prvky
            var connections = canvas.Children.OfType<Connection>().Where(
                X => (X.DataContext as TaskJoinBo).VystupniTask.Kod.Equals(task.Kod));
            connections.ToList().ForEach(X => canvas.OznacCestuProVybrannyVystup(X, false));

            if (e.AddedItems.Count > 0)
            {
                var vystup = e.AddedItems[0];
                if (vystup is TaskOutputs_dto)
                {
                    var vystupDto = vystup as TaskOutputs_dto;
                    var vybrannySpoj = task.VystupujiciSpojeni.SingleOrDefault(
                        X => X.TypVystupu.Kod.Equals(vystupDto.TypVystupu.Kod));
                    if (vybrannySpoj != null)
                    {
                        var guid = vybrannySpoj.SchemaID;
                        var select_conn = connections.SingleOrDefault(X => (X.DataContext as TaskJoinBo).SchemaID.Equals(guid));
                        if (select_conn != null)
                        {
                            canvas.OznacCestuProVybrannyVystup(select_conn, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the responsible person only in memory on the selected task. It reaches the
        /// server when the task is next saved, for example by UlozData. Marking the event handled
        /// stops it from bubbling further.
        /// </summary>
        private void cbSmiPrevzit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source is ComboBox)) return;

            if (cbSmiPrevzit.SelectedItem != null && (cbSmiPrevzit.SelectedItem as UzivatelBo).Kod != SelectedTask.OdpOsoba.Kod)
            {
                //Kod uzivatele se muze zmenit
                SelectedTask.OdpOsoba = cbSmiPrevzit.SelectedItem as UzivatelBo;    //uchovava vyber z cb pri výmene poč.instances
            }
            e.Handled = true;
        }

        /// <summary>
        /// Opens the requirements tooltip when the mouse moves onto a different schema item. It is
        /// shown only for user tasks of a started instance (KodInstance set and not zero) and lists
        /// the task's requests and the count of documents still needed.
        /// </summary>
        private void svcanvas_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if ((Mouse.DirectlyOver is ScrollContentPresenter))
            {
                Point pototo = Mouse.GetPosition(SchemaDesignerCanvas);
                var di = getDesignerItemUnderMouse(pototo);
                if (di == null)
                {
                    diForToolTip = null;
                    return;
                }

                // Staying on the same item returns early, so the tooltip is not reopened and the
                // timer is not restarted on every mouse move.
                if ((diForToolTip != null && (di.DataContext as TaskBo).Kod == (diForToolTip.DataContext as TaskBo).Kod)) return;
                ttUzivTask.IsOpen = false;
                diForToolTip = di;
                if ((diForToolTip != null))
                {
                    if ((SelectedWF.KodInstance != null))
                    {
                        if (SelectedWF.KodInstance.Value != 0)
                        {
                            var task =
                                SelectedWF.SeznamTaskuInstance.SingleOrDefault(
                                    X => X.Task.Kod == (diForToolTip.DataContext as TaskBo).Kod);
                            if (task == null)
                            {
                                return;
                            }
                            if (!task.Task.TypUlohy.JeAutomaticka)
                            {
                                lbToolTipPozDok.ItemsSource = task.PozadovaneDokumenty;

                                lbChybi.Items.Clear();
                                lbChybi.Items.Add(WorkflowStrings.WFDokChybi + task.PocetDokChybi);
                                ttUzivTask.IsOpen = true;
                                ttUzivTask.PlacementTarget = diForToolTip;
                                // Each new item restarts the one-shot timer, so the tooltip closes
                                // 3000 ms after it was last opened.
                                ttUzivTaskClosingTimer.Change(3000, Timeout.Infinite);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A double click on a request row opens the request for editing, but only while a task is
        /// selected. Standalone document rows are ignored.
        /// </summary>
        private void dgDokumenty_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedTask == null) return;

            var obj = e.OriginalSource as DependencyObject;
            while (!(obj is DataGridCell) && (obj != null)) obj = VisualTreeHelper.GetParent(obj);
            if (obj == null) return;

            var dok = (obj as DataGridCell).DataContext as Dokument;
            if (dok == null) return;

            if (dok.ReqDoc != null)
            {
                var reqDoc = new PozadovanyDokumentWindow();

                reqDoc.Closed += (ss, ee) =>
                {
                    if (reqDoc.DialogResult.HasValue)
                    {
                        if (reqDoc.DialogResult.Value)
                        {
                            var req = SelectedTask.PozadovaneDokumenty.SingleOrDefault(X => X.Kod == dok.ReqDoc.Kod);
                            (dok.ReqDoc.VratDto()).Stav = AspeSdilene.Enums.StavObjektu.NovyAktivni;
                            KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                            refreshData();
                        }
                    }
                };
                reqDoc.DataContext = dok.ReqDoc;
                reqDoc.ShowDialog();
            }
        }

        #endregion Window and control events

        //********************************************************************
        #region Bottom Buttons and Command Events

        private void stornoButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the referenced documents of the running workflow instance, with rozpad enabled and
        /// the workflow name as the title.
        /// </summary>
        private void addDok_Click(object sender, RoutedEventArgs e)
        {
            var selWF = SelectedWF;
            if (selWF == null) return;

            if (selWF.IsRunning)
            {
                addDokToRefDok((int)selWF.KodInstance, wf_instances, true, selWF.Nazev);
            }
        }

        #region RoutedCommands for Bottom Buttons

        private void SpustitWF_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Starting is offered only for a loaded workflow that is not running yet.
            e.CanExecute = (SelectedWF != null && !SelectedWF.IsRunning) ? true : false;
        }

        private void SpustitWF_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedWF != null)
            {
                var selWFKod = SelectedWF.Kod;
                var detail = SelectedWF.DetailWF;
                // The DMS directory code is passed only when a directory is set and its code is
                // not zero; otherwise null is passed.
                var selPath = SelectedWF.Directory == null ? null : ((SelectedWF.Directory == null || SelectedWF.Directory.Code == 0) ? null : (int?)SelectedWF.Directory.Code);

                if (!hasUserPermisionToStartWF(detail, DataHolder.KodAktualnihoUzivatele))
                {
                    MessageBox.Show(String.Format(WorkflowStrings.wfStrings_nemaPravaKeSpusteni, detail.Znacka),
                                    WorkflowStrings.Aldemex, MessageBoxButton.OK);
                    return;
                }

                // The workflow's connections must pass validation before the server creates the
                // instance, and the new instance code is stored in KInstance.
                if (detail.ZkontrolujValidituSpojeniVeWF())
                {
                    if (!SelectedWF.IsRunning)
                        KInstance = KomunikacniKontejner.ZalozInstanciWorkflow(selWFKod, KVety, selPath);
                    else
                        MessageBox.Show(String.Format(WorkflowStrings.wfStrings_nedokoncenaInstance, SelectedWF.Nazev), WorkflowStrings.Aldemex);
                }
                else
                {
                    MessageBox.Show(WorkflowStrings.wfStrings_instanceNelzeSpustit, WorkflowStrings.Aldemex);
                }

                // After the attempt, the window resets its selection. With a new KInstance,
                // refreshData loads the created instance. If no instance was created, KInstance
                // stays 0 and the workflow is looked up again by table and record.
                SelectedTask = null;
                SelectedWF = null;
                KInstance = 0;
                refreshData();
            }
        }

        private void UlozData_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (SelectedWF != null && SelectedWF.IsRunning && SelectedTask != null);
        }

        private void UlozData_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Only the responsible person's edits are saved; for other users the command does
            // nothing.
            if (SelectedTask != null && muzuUkladatData)
            {
                KomunikacniKontejner.UlozRunningUserTask(SelectedTask.VratDto());
                refreshData();
            }
        }

        private void Ulozvystup_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (SelectedWF != null && SelectedWF.IsRunning && SelectedTask != null);
        }

        /// <summary>
        /// Completes the selected task and moves the workflow forward. The user must be the task's
        /// responsible person and the task must have started. Every request must be approved, which
        /// a task with no requests satisfies. If an output is chosen, the join for that output type
        /// is created before the instance is advanced.
        /// </summary>
        private void Ulozvystup_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedTask.OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele))
            {
                if (SelectedTask.Spusteno == null) return;
                if (SelectedTask.PozadovaneDokumenty.All(X => X.Schvaleno == true))
                {
                    if (lbVystupy.SelectedItem != null) //existuje výstup vybraný během práce správcem
                    {
                        TaskJoinBo join = null;
                        var vystup = lbVystupy.SelectedItem as TaskOutputs_dto;
                        if (SelectedTask.Task.VystupujiciSpojeni.Count > 0)
                        {
                            join = SelectedTask.Task.VystupujiciSpojeni.Single(X => X.TypVystupu.Kod.Equals(vystup.TypVystupu.Kod));
                        }
                        if (join != null)
                        {
                            KomunikacniKontejner.ProvedZalozeniProJoin(SelectedTask.KodInstance, join.Kod);
                        }
                    }
                    KomunikacniKontejner.SpustInstanciWorkflow(SelectedTask.KodInstance);
                    refreshData();
                }
                else
                {
                    MessageBox.Show(WorkflowStrings.WFChybejiciPozDokPredUlozenim,
                                    WorkflowStrings.Aldemex, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void DokCM_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The action is stored before dispatch because several steps finish asynchronously in
            // DocHelper_DocumentSaved. The CommandParameter must be a DokumentyAkce value.
            DokumentyAkce tmpAkce = (DokumentyAkce)e.Parameter;
            Akce = tmpAkce;

            switch ((DokumentyAkce)e.Parameter)
            {
                case DokumentyAkce.NovyPozDok: { addReqDok(); } break;
                case DokumentyAkce.NovyDok: { novyVolnyDok(); } break;
                case DokumentyAkce.PripojitDok: { pripojitDokKPozadavku(); } break;
                case DokumentyAkce.OdpojitDok: { odpojitDok(); } break;
                case DokumentyAkce.SmazatDok: { smazat(); } break;
                case DokumentyAkce.ZobrazitDok: { nahledDok(); } break;
                case DokumentyAkce.SchvalDok: { schvalovaniDok(true); } break;
                case DokumentyAkce.NeschvalDok: { schvalovaniDok(false); } break;
                case DokumentyAkce.NovaVerzeDok: { novaVerzeDok(); } break;
                case DokumentyAkce.PozadovatDok: { pozadovatDok(); } break;
                default: break;
            }
        }

        private void DokCM_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Approve and reject use the same check, so both menu items appear and disappear
            // together.
            switch ((DokumentyAkce)e.Parameter)
            {
                case DokumentyAkce.NovyPozDok: { e.CanExecute = canDokCM_NovyPozDok(); } break;
                case DokumentyAkce.NovyDok: { e.CanExecute = canDokCM_NovyDok(); } break;
                case DokumentyAkce.PripojitDok: { e.CanExecute = canDokCM_PripojitDok(); } break;
                case DokumentyAkce.OdpojitDok: { e.CanExecute = canDokCM_OdpojitDok(); } break;
                case DokumentyAkce.SmazatDok: { e.CanExecute = canDokCM_SmazatDok(); } break;
                case DokumentyAkce.ZobrazitDok: { e.CanExecute = canDokCM_ZobrazitDok(); } break;
                case DokumentyAkce.SchvalDok: { e.CanExecute = canDokCM_SchvalovaniDok(); } break;
                case DokumentyAkce.NeschvalDok: { e.CanExecute = canDokCM_SchvalovaniDok(); } break;
                case DokumentyAkce.NovaVerzeDok: { e.CanExecute = canDokCM_NovaVerzeDok(); } break;
                case DokumentyAkce.PozadovatDok: { e.CanExecute = canDokCM_PozadovatDok(); } break;
                    default: break;
            }
        }
        #endregion RoutedCommands for Bottom Buttons
        #endregion Bottom Buttons and Command Events
    }
}

/*
 * Imports a Microsoft Project XML export into the Gantt chart of the schedule module, merging its
 * task tree with the existing tree by WBS code. Run builds an instance and shows the import dialog
 * on the UI thread. After the user confirms, the Gantt is stopped, its root is cloned and the work
 * is handed to a background worker. The worker reads and parses the XML, validates it against the
 * clone, strips links, merges nodes and rebuilds dependencies, with state shared through the
 * instance fields. The completion handler then either loads the merged clone into the Gantt or
 * shows an error log, and always restarts the Gantt and reattaches the WBS events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using AspeClient.modulHGM;
using AspeSdilene.Enums;
using modulHGM.ImportMSProject.DataModels;
using modulTechnologickyModel.ImportMSProject;
using WpfAspeControls.GanttChart;
using WpfAspeControls.modulHGM;
using static WpfAspeControls.modulHGM.WinImportHarm;
using WpfAspeControls.WpfAspeTool;

namespace modulHGM.ImportMSProject
{
    #region properties
    /// <summary>
    /// One import session: the dialog, the cloned Gantt tree, the parsed MS Project tree and the
    /// result all live on one instance created per Run call.
    /// </summary>
    internal class ImportMSProject
    {
        #region fields
        /// <summary>
        /// Working hours per day used to turn MS Project link lag into days; multiplied by 600 it
        /// gives one day, since MS Project XML stores lag in tenths of a minute (8 * 600 = 4800).
        /// </summary>
        private const int HourPerDay = 8;
        /// <summary>
        /// Holds the most recent session; each Run replaces it.
        /// </summary>
        private static ImportMSProject _importMsProject;
        private readonly GanttChart _ganttChart;
        private readonly BackgroundWorker _mainBackgroundWorker;
        private readonly modulHGMControl _modulHgmControl;
        private readonly WinImportHarmFromMSProject _winImportHarmFromMsProject;
        /// <summary>
        /// Running counter of negative IDs. It is copied from the Gantt before the import,
        /// decremented for every created node and dependency, and written back to the Gantt on
        /// success so later new items continue below it.
        /// </summary>
        private int _ganttChartMinID;
        private List<Node> _ganttChartNodes;
        /// <summary>
        /// A clone of the Gantt root, so the merge edits a copy and the visible tree changes only
        /// when SetData receives it.
        /// </summary>
        private Node _ganttChartRootNode;
        private List<MSProjectNode> _msProjectNodes;
        private MSProjectNode _msProjectRootNode;
        /// <summary>
        /// Shared between the worker steps. Validation and XML reading append error texts here, and
        /// DoWork hands it over as the worker result.
        /// </summary>
        private ImportBackgroundWorkerResultDataModel _result;
        /// <summary>
        /// Default namespace of the XML root; every element lookup prefixes names with it so that
        /// namespaced MS Project files match.
        /// </summary>
        private XNamespace _xNamespace;
        #endregion
        #region constructor
        private ImportMSProject(modulHGMControl modulHgmControl, GanttChart ganttChart)
        {
            _winImportHarmFromMsProject = new WinImportHarmFromMSProject();
            _modulHgmControl = modulHgmControl;
            _ganttChart = ganttChart;

            // Progress reporting and cancellation are enabled, but only DoWork and
            // RunWorkerCompleted are wired.
            _mainBackgroundWorker = new BackgroundWorker {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
            _mainBackgroundWorker.DoWork += MainBackgroundWorkerOnDoWork;
            _mainBackgroundWorker.RunWorkerCompleted += MainBackgroundWorkerOnRunWorkerCompleted;
        }
        #endregion
        #region public static method

        public static void Run(
            modulHGMControl modulHgmControl,
            GanttChart ganttChart)
        {
            // A fresh instance per call, so fields from an earlier import never leak into this
            // one.
            _importMsProject = new ImportMSProject(modulHgmControl, ganttChart);
            _importMsProject.OpenImportWindow();
        }

        #endregion
        #region privateMethods
        private void OpenImportWindow()
        {
            // Without both controls there is nothing to import into, and the dialog is not shown.
            if (_modulHgmControl == null || _ganttChart == null)
            {
                return;
            }
           

            if (_winImportHarmFromMsProject.ShowDialog() == true)
            {
                // WBS events are detached and the Gantt stopped before any data is read. Every
                // exit from here on, whether the early return below or the completion handler,
                // reattaches and restarts them.
                this._modulHgmControl.OdpojEventWBS();
                this._ganttChart.StopGantt();
                this._ganttChartMinID = this._ganttChart.GridDefdata.MinID;
                // Source[0] is taken as the tree root; the min ID and the clone are captured on
                // the UI thread before the worker starts.
                this._ganttChartRootNode = this._ganttChart.GridDefdata.Source[0].Clone();
                var importParams = new ImportWinParamsDataModel(_winImportHarmFromMsProject.FilePathText)
                {
                    SaveVersionChecked = _winImportHarmFromMsProject.SaveVersionChecked,
                    Mark = _winImportHarmFromMsProject.MarkText,
                    Name = _winImportHarmFromMsProject.NameText,
                    DateChecked = _winImportHarmFromMsProject.DateChecked,
                    Date = _winImportHarmFromMsProject.Date
                };

                // When the user asked to save a version first and the save is refused or
                // cancelled, the import is abandoned and the Gantt is put back into its running
                // state.
                if (importParams.SaveVersionChecked == true && !SaveGanttAndSaveVersion(importParams.Mark, importParams.Name))
                {
                    this._ganttChart.StartGantt();
                    this._modulHgmControl.PripojEventWBS();
                    return;
                }
               
                // The dialog values travel as the worker argument, so DoWork does not touch the
                // dialog from the background thread.
                _mainBackgroundWorker.RunWorkerAsync(importParams);
            }
        }

        private bool SaveGanttAndSaveVersion(string mark, string name)
        {
            // A version needs both a mark and a name; if either is empty, false is returned and
            // the caller aborts the import.
            if (string.IsNullOrEmpty(mark) || string.IsNullOrEmpty(name))
            {
                return false;
            }

            var p = new HGMSaveGanttAndSaveVersionEventArgs(mark, name);
            _modulHgmControl.SaveGanttAndSaveVersion(p);
            // A save error does not stop the import by itself. Only the user answering No to the
            // prompt makes this return false.
            if (!string.IsNullOrEmpty(p.Error) && MessageBox.Show(
                    "Uložení verze harmonogramu se nezdařilo. Chcete pokračovat v importu?",
                    "Aspe", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Applies the dialog's update date to the module and the Gantt, then invalidates the
        /// canvas and header so the new date line is redrawn. A null date leaves everything
        /// unchanged.
        /// </summary>
        private void DateUpdate(DateTime? date)
        {
            if (!date.HasValue)
            {
                return;
            }

            _modulHgmControl.SetDatumAktualizace(date);
            _ganttChart.SetDatumAktualizace(date);

            _ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
            _ganttChart.GanttControl.GanttHeaderControl.InvalidateVisual();
        }

        /// <summary>
        /// Runs on a thread-pool thread. The order matters: read, set namespace, parse, check both
        /// roots, cut milestone children, rebuild flat lists, validate, then strip links and merge.
        /// Any exception thrown here, such as a parse failure, surfaces in the completion handler
        /// as Error.
        /// </summary>
        private void MainBackgroundWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            ImportWinParamsDataModel importWinParams = null;
            if (doWorkEventArgs.Argument is ImportWinParamsDataModel)
            {
                importWinParams = (ImportWinParamsDataModel) doWorkEventArgs.Argument;
            }

            if (importWinParams == null)
            {
                _result.Success = false;
                _result.ErrorList.Add("Kritická chyba: Nepředány správné argumenty!\nImport byl přerušen.");
                return;
            }

            // The result object is created and assigned as the worker result before any step that
            // can fail, so later failures still return their error list.
            _result = new ImportBackgroundWorkerResultDataModel();
            _result.ImportParams = importWinParams;
            doWorkEventArgs.Result = _result;

            var xDocument = ReadXmlData(importWinParams.FilePath);
            if (xDocument == null)
            {
                _result.Success = false;
                _result.ErrorList.Add("Kritická chyba: Načítání XML bylo neúspěšné!\nImport byl přerušen.");
                return;
            }

            SetXNamespace(xDocument); 
            ParseXmlData(xDocument);

            if (_msProjectRootNode == null)
            {
                _result.Success = false;
                _result.ErrorList.Add("Kritická chyba: Neporařilo se získat kořenový uzel z importu!\nImport byl přerušen.");
                return;
            }

            if (_ganttChartRootNode == null)
            {
                _result.Success = false;
                _result.ErrorList.Add("Kritická chyba: Neporařilo se získat kořenový uzel z ganttu!\nImport byl přerušen.");
                return;
            }

            // A first flattening is needed so RemoveNodesAfterMillstone can visit every node.
            _msProjectNodes = _msProjectRootNode.GetNodeAndDescendants().ToList();
            RemoveNodesAfterMillstone();

            // The list is rebuilt after milestones lost their children, so dropped descendants
            // take no part in validation or merging.
            _msProjectNodes = _msProjectRootNode.GetNodeAndDescendants().ToList();
            _ganttChartNodes = _ganttChartRootNode.GetNodeAndDescendants().ToList();

            if (Validate())
            {
                // Existing Gantt links and terminations are all cleared, because dependencies are
                // rebuilt solely from the import in Joining.
                DeleteAllDependencisAndTerminations();
                DeleteUnnecessaryDependencies();
                Joining();
                
                _result.GanttCollection = new System.Collections.ObjectModel.ObservableCollection<Node>();
                _result.GanttCollection.Add(_ganttChartRootNode);
                _result.Success = true;
            }
            else
            {
                _result.Success = false;
                return;
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, here the UI thread, so the Gantt can be
        /// updated directly.
        /// </summary>
        private void MainBackgroundWorkerOnRunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            ImportBackgroundWorkerResultDataModel result = null;
            if (runWorkerCompletedEventArgs.Error != null)
            {
                // A worker error is reported in the log like the import's own errors.
                result = new ImportBackgroundWorkerResultDataModel();
                result.ErrorList.Add(runWorkerCompletedEventArgs.Error.Message);
            }
            else if (runWorkerCompletedEventArgs.Result is ImportBackgroundWorkerResultDataModel)
            {
                result = (ImportBackgroundWorkerResultDataModel) runWorkerCompletedEventArgs.Result;
            }

            // Neither an error nor a result object came back, so the Gantt is only restarted, with
            // no save or refresh.
            if (result == null)
            {
                this._ganttChart.StartGantt();
                this._modulHgmControl.PripojEventWBS();
                return;
            }

            if (result.Success)
            {
                // The merged clone replaces the Gantt data with an empty interruption list, and
                // the ID counter is then restored so new IDs stay unique.
                _ganttChart.SetData(result.GanttCollection, new List<AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto>());
                _ganttChart.GridDefdata.MinID = this._ganttChartMinID;
                if (result.ImportParams.DateChecked == true)
                {
                    this.DateUpdate(result.ImportParams.Date);
                }
            }
            else
            {
                // All collected errors, one per line, are shown in a modal import log.
                var errorText = new StringBuilder();
                foreach (var error in result.ErrorList)
                {
                    errorText.AppendLine(error);
                }

                
                var winImportLog = new WinImportLog(new ImportLog("Import MS Project", errorText.ToString()));
                winImportLog.ShowDialog();
            }

            this._ganttChart.StartGantt();
            this._modulHgmControl.PripojEventWBS();
            // Reached after both success and failure, so a save and refresh also follow a failed
            // import.
            this._modulHgmControl.SaveAndRefreshAfterImport();
        }

        private bool Validate()
        {
            // Short-circuits: the duplicate check runs only when the structure check passed.
            return ValidateStructure() && ValidateImportedWBSCodeDuplicity();
        }

        /// <summary>
        /// Every Objekt or SD node of the Gantt must reappear in the import under the same WBS, and
        /// all missing ones are listed in one error. For matches, the Gantt node type is copied
        /// onto the import node, which overrides the activity or milestone type set during parsing.
        /// </summary>
        private bool ValidateStructure()
        {
            StringBuilder error = null;
            var result = true;
            foreach (var node in _ganttChartNodes)
            {
                if (node.TypUzlu == TYP_UZLU.Objekt || node.TypUzlu == TYP_UZLU.SD)
                {
                    if (_msProjectNodes.Exists(x => x.WBS == node.WBS) == false)
                    {
                        if (error == null)
                        {
                            error = new StringBuilder();
                            error.AppendLine("V importu nebyl nalezen objekt / SD, import nelze provést.");
                            error.AppendLine();
                            error.AppendLine("Nebyly nalezeny tyto objekty / SD:"); 
                        }
                        error.AppendLine($"WBS: {node.WBS}, Značka: {node.Znacka}, Název: {node.Nazev}");
                        result = false;
                    }
                    else
                    {
                        _msProjectNodes.FirstOrDefault(x => x.WBS == node.WBS).NodeType = node.TypUzlu;
                    }
                }
            }

            if (error != null)
            {
                _result.ErrorList.Add(error.ToString());
            }

            return result;
        }

        /// <summary>
        /// Fails on the first WBS code found on more than one imported node. The check compares
        /// each node against the whole list, so it is quadratic in the task count.
        /// </summary>
        private bool ValidateImportedWBSCodeDuplicity()
        {
            foreach (var node in _msProjectNodes)
            {
                if (_msProjectNodes.FindAll(x => x.WBS == node.WBS).Count > 1)
                {
                    _result.ErrorList.Add("V importu byl nalezen duplicitní WBS kód, import nelze provést.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Three passes. First it deletes Gantt activities whose WBS is absent from the import,
        /// leaving project, Objekt and SD nodes untouched. Next it creates missing nodes and
        /// updates existing leaves. Last it rebuilds the flat list and recreates links.
        /// </summary>
        private void Joining()
        {
            //removing nodes
            foreach (var ganttnode in _ganttChartNodes)
            {
                if (ganttnode.TypUzlu != TYP_UZLU.Projekt
                    && ganttnode.TypUzlu != TYP_UZLU.Objekt
                    && ganttnode.TypUzlu != TYP_UZLU.SD)
                {
                    var exists = false;
                    foreach (var msprojectNode in _msProjectNodes)
                    {
                        if (msprojectNode.WBS == ganttnode.WBS)
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        DeleteNode(ganttnode);
                    }
                }
            }

            //inserting nodes
            foreach (var projectNode in _msProjectNodes)
            {
                // CreateNode appends each new node to _ganttChartNodes, so a node created here can
                // be found as the parent of an imported child handled later in the same loop.
                var ganttNode = FindGanttNode(projectNode.WBS);
                if (ganttNode == null)
                {
                    // new node
                    var parent = FindGanttNode(projectNode.Parent.WBS);
                    // The parent is looked up by the imported parent's WBS in the Gantt list.
                    CreateNode(parent, projectNode);
                }
                else if (projectNode.Nodes.Count == 0)
                {
                    // update task
                    UpdateNode(ganttNode, projectNode);
                }
            }

            //create dependencies
            _ganttChartNodes = _ganttChartRootNode.GetNodeAndDescendants().ToList();
            // The list was rebuilt just above so that deleted nodes are gone and created ones are
            // included. Each imported predecessor UID is mapped to its WBS and then to a Gantt
            // node, and a link is created only when both ends exist.
            foreach (var projectNode in _msProjectNodes)
            {
                if (projectNode.Dependencis != null &&
                    projectNode.Dependencis.Count != 0)
                {
                    foreach (var dependency in projectNode.Dependencis)
                    {
                        var startNode = FindGanttNode(FindMSProjectNode(dependency.PredecessorUID).WBS);
                        var endNode = FindGanttNode(projectNode.WBS);
                        if (startNode != null && endNode != null)
                        {
                            CreateDependency(startNode, endNode, dependency);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first Gantt node with the given WBS or null. Uniqueness on the import side
        /// is guaranteed by the duplicate check.
        /// </summary>
        private Node FindGanttNode(string wbs)
        {
            return
                _ganttChartNodes.FirstOrDefault(
                    node => node.WBS == wbs);
        }

        private MSProjectNode FindMSProjectNode(int UID)
        {
            return _msProjectNodes.FirstOrDefault(node => node.UID == UID);
        }

        /// <summary>
        /// Objekt and SD nodes keep their mark, name and type and take only the imported dates.
        /// Other nodes take everything and become a milestone step or an activity.
        /// </summary>
        private void UpdateNode(Node node, MSProjectNode projectNode)
        {
            if (node.TypUzlu == TYP_UZLU.Objekt || node.TypUzlu == TYP_UZLU.SD)
            {
                moveDatesOnNode(node, projectNode);
                return;
            }

            node.Znacka = projectNode.OutlineNumber;
            node.Nazev = projectNode.Name;
            node.TypPozice = projectNode.Manual;
            moveDatesOnNode(node, projectNode);
            node.TypUzlu = projectNode.Milestone ? TYP_UZLU.Delici_krok : TYP_UZLU.Cinnost_D;
            node.Hotovo = Convert.ToDecimal(projectNode.PercentComplete);
            if (node.TypUzlu == TYP_UZLU.Cinnost_D)
            {
                node.TypCinnosti = 0;
            }
        }

        /// <summary>
        /// The order of assignments depends on the direction of the move. Take old dates 1–5 and
        /// new 3–8: End is set first, giving 1–8, then Start, giving 3–8. Moving earlier sets Start
        /// first. Either way, Start is never after End between the two steps when both ranges are
        /// ordered.
        /// </summary>
        private void moveDatesOnNode(Node node, MSProjectNode projectNode)
        {
            // restriction in correct adding dependency 
            if (projectNode.Start > node.Start)
            {
                node.End = projectNode.Finish;
                node.Start = projectNode.Start;
            }
            else
            {
                node.Start = projectNode.Start;
                node.End = projectNode.Finish;
            }
        }

        /// <summary>
        /// Appends a new Gantt node built from the imported task under parentNode. It takes two
        /// fresh negative IDs, for example MinID -5 gives Kod -6 and KodRStrom -7. Its position is
        /// one past the largest sibling position, or 1 for a first child. The parent's terminations
        /// are cleared, it is expanded, and its dates are recomputed from its children.
        /// </summary>
        private void CreateNode(Node parentNode, MSProjectNode projectNode)
        {
            if (parentNode.Childs == null)
            {
                parentNode.Childs = new System.Collections.ObjectModel.ObservableCollection<Node>();
            }
            
            parentNode.RemoveAllTermination();
            var node = new Node
            {
                Kod = --_ganttChartMinID,
                KodRStrom = --_ganttChartMinID,
                KodRStromPredch = parentNode.KodRStrom,
                Parent = parentNode,
                IsVisible = parentNode.IsVisible && parentNode.IsExpanded,
                WBS = projectNode.WBS,
                Znacka = projectNode.OutlineNumber,
                Nazev = projectNode.Name,
                TypUzlu = projectNode.Milestone ? TYP_UZLU.Delici_krok : TYP_UZLU.Cinnost_D,
                Start = projectNode.Start,
                End = projectNode.Finish,
                TypPozice = projectNode.Manual,
                Level = parentNode.Level + 1,
                Pozice = (parentNode.Childs != null && parentNode.Childs.Count > 0)
                    ? parentNode.Childs.Max(m => m.Pozice) + 1
                    : 1,
                Childs = new System.Collections.ObjectModel.ObservableCollection<Node>(),
                NodeDetail = new NodeDetail
                {
                    Typ = projectNode.Milestone ? TYP_UZLU.Delici_krok : TYP_UZLU.Cinnost_D,
                    Razitko = null
                }
            };
            parentNode.Childs?.Add(node);
            // The node is also added to the flat list so later FindGanttNode calls within the same
            // pass can see it.
            if (!_ganttChartNodes.Any(n => n.Kod == node.Kod))
            {
                _ganttChartNodes.Add(node);
            }

            
            node.Hotovo = 0;

            parentNode.IsExpanded = true;
            parentNode.Terminations = new List<Termination>();
            parentNode.SetDateByChild();
        }

        private void DeleteNode(Node node)
        {
            node.Parent.RemoveChildNode(node);
        }

        /// <summary>
        /// A milestone is kept as a leaf: any imported children under it are dropped before the
        /// lists are rebuilt.
        /// </summary>
        private void RemoveNodesAfterMillstone()
        {
            foreach (var node in _msProjectNodes)
            {
                if (node.Milestone && node.Nodes.Count > 0)
                {
                    node.Nodes?.Clear();
                }
            }
        }

        /// <summary>
        /// The same Dependency object is added to both ends. The lag is converted to whole days by
        /// integer division, so LinkLag 7200 (one and a half days) becomes a Delay of 1.
        /// </summary>
        private void CreateDependency(Node startNode, Node endNode, DependencyDataModel dependency)
        {
            if (startNode.Dependencis == null)
            {
                startNode.Dependencis = new List<Dependency>();
            }

            if (endNode.Dependencis == null)
            {
                endNode.Dependencis = new List<Dependency>();
            }
            Dependency depency = new Dependency
            {
                Kod = --_ganttChartMinID,
                DependencyType = dependency.Type,
                StartNodeKodRStrom = startNode.KodRStrom,
                StartNodeTyp = startNode.TypUzlu,
                EndNodeKodRStrom = endNode.KodRStrom,
                EndNodeTyp = endNode.TypUzlu,
                Delay = dependency.LinkLag / (HourPerDay * 600)
            };
            startNode.Dependencis.Add(depency);
            endNode.Dependencis.Add(depency);
        }

        private void DeleteAllDependencisAndTerminations()
        {
            foreach (var node in _ganttChartNodes)
            {
                DeleteGanttDependencyAndTerminations(node);
            }
        }

        private void DeleteGanttDependencyAndTerminations(Node node)
        {
            node.Dependencis?.Clear();
            node.Terminations?.Clear();
        }

        /// <summary>
        /// Filters imported links before merging. It iterates over a copy because items are removed
        /// from the live list. A link goes when its predecessor UID is not among the imported
        /// tasks, or when the successor is not manual and the actual gap in days between the linked
        /// dates is smaller than the lag in days.
        /// </summary>
        private void DeleteUnnecessaryDependencies()
        {
            foreach (var msProjectNode in _msProjectNodes)
            {
                //nemají dedicnost
                if (msProjectNode.Dependencis == null || msProjectNode.Dependencis.Count == 0)
                {
                    continue;
                }

                //ma dedicnost 
                var dependencyList = new List<DependencyDataModel>(msProjectNode.Dependencis);
                foreach (var dependency in dependencyList)
                {
                    //predchudce nenalezen proto zavislost smazat
                    var previous = _msProjectNodes.FirstOrDefault(msProjectNode1 =>
                        msProjectNode1.UID == dependency.PredecessorUID);
                    if (previous == null)
                    {
                        msProjectNode.Dependencis.Remove(dependency);
                        if (msProjectNode.Dependencis.Count == 0)
                        {
                            break;
                        }

                        continue;
                    }

                    //ma dedicnost i predchudce - je potreba zkontrolovat zda doba dedicnosti neni mensi, kvuli ryzim posunum na ganttu
                    MSProjectNode successor = msProjectNode;
                    // Lag in whole days, truncated. For example, LinkLag 9600 gives 2, so a
                    // finish-to-start link whose successor starts one day after the predecessor
                    // finishes (1 < 2) is removed.
                    var dateDifferences = (int)(dependency.LinkLag / (HourPerDay * 600.0));
                    switch (dependency.Type)
                    {
                        case DependencyTypes.StartStart:
                            if (((successor.Start.Date - previous.Start.Date).Days < dateDifferences)
                                && !successor.Manual)
                            {
                                msProjectNode.Dependencis.Remove(dependency);
                            }
                            break;

                        case DependencyTypes.StartFinish:
                            if ((successor.Finish.Date - previous.Start.Date).Days < dateDifferences
                                &&
                                !successor.Manual)
                            {
                                msProjectNode.Dependencis.Remove(dependency);
                            }
                            break;

                        case DependencyTypes.FinishStart:
                            if (((successor.Start.Date - previous.Finish.Date).Days < dateDifferences)
                                && !successor.Manual)
                            {
                                msProjectNode.Dependencis.Remove(dependency);
                            }
                            break;

                        case DependencyTypes.FinishFinish:
                            if ((successor.Finish.Date - previous.Finish.Date).Days < dateDifferences
                                &&
                                !successor.Manual)
                            {
                                msProjectNode.Dependencis.Remove(dependency);
                            }
                            break;
                    }

                    // Once the node has no links left, the rest of the copy needs no checking.
                    if (msProjectNode.Dependencis.Count == 0)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The read xml data method reads data from file
        /// </summary>
        /// <param name="filePath">
        /// the path of file
        /// </param>
        /// <returns>
        /// returns XDocument or null
        /// </returns>
        private XDocument ReadXmlData(string filePath)
        {
            // Returns null without adding an error when the file does not exist. The caller then
            // reports the generic XML loading failure.
            XDocument xDocument = null;
            try
            {
                if (File.Exists(filePath))
                {
                    // DTDs are skipped and no resolver is set, so external entities and DTD
                    // references are not fetched while loading.
                    var settings = new XmlReaderSettings
                    {
                        DtdProcessing = DtdProcessing.Ignore,
                        XmlResolver = null,
                        IgnoreWhitespace = true
                    };
                    using (var reader = XmlReader.Create(filePath, settings))
                    {
                        xDocument = XDocument.Load(reader);
                    }
                }
            }
            catch (Exception)
            {
                _result.ErrorList.Add("Chyba importovaných dat!");
                return null;
            }

            return xDocument;
        }

        /// <summary>
        ///     The parse xml data method parts data from XDocument
        /// </summary>
        /// <param name="xDocument">
        ///     containing data of selected .xml file
        /// </param>
        private void ParseXmlData(XDocument xDocument)
        {
            var msprojectNodeList = new List<MSProjectNode>();
            // Each Task element becomes one node. Missing text elements fall back to empty, but a
            // missing UID, OutlineLevel, date or percentage makes the corresponding Parse call
            // throw, which ends the worker with an error.
            foreach (var element in this.FindXmlNodes(xDocument, "Task"))
            {
                var msProjectNode = new MSProjectNode
                {
                    UID = int.Parse(element.Element(this._xNamespace + "UID")?.Value ?? string.Empty),
                    Name = element.Element(this._xNamespace + "Name")?.Value ?? string.Empty,
                    Manual = modulTechnologickyModel.ImportMSProject.BoolParser.GetValue(element.Element(this._xNamespace + "Manual")?.Value ?? string.Empty),
                    WBS = element.Element(this._xNamespace + "WBS")?.Value ?? string.Empty,
                    OutlineNumber = element.Element(this._xNamespace + "OutlineNumber")?.Value ?? string.Empty,
                    OutlineLevel = int.Parse(element.Element(this._xNamespace + "OutlineLevel")?.Value ?? string.Empty),
                    Start = DateTime.Parse(element.Element(this._xNamespace + "Start")?.Value ?? string.Empty),
                    Finish = DateTime.Parse(element.Element(this._xNamespace + "Finish")?.Value ?? string.Empty),
                    Milestone = modulTechnologickyModel.ImportMSProject.BoolParser.GetValue(element.Element(this._xNamespace + "Milestone")?.Value ?? string.Empty),
                    PercentComplete = double.Parse(element.Element(this._xNamespace + "PercentComplete")?.Value ?? string.Empty)
                };

                // A WBS of "0" is stored as empty, so that task does not take part in WBS matching
                // as "0".
                msProjectNode.WBS = (msProjectNode.WBS == "0") ? string.Empty : msProjectNode.WBS;

                // Every PredecessorLink under the task becomes a DependencyDataModel, with the
                // numeric MS Project link type mapped to the enum.
                foreach (var predecessorLink in element.Descendants(this._xNamespace + "PredecessorLink"))
                {
                    var dependencyDataModel = new DependencyDataModel
                    {
                        PredecessorUID =
                            int.Parse(predecessorLink.Element(this._xNamespace + "PredecessorUID")?.Value ??
                                      string.Empty),
                        Type =
                            DependencyTypeParser(
                                int.Parse(predecessorLink.Element(this._xNamespace + "Type")
                                              ?.Value ??
                                          string.Empty)),
                        CrossProject =
                            int.Parse(predecessorLink.Element(this._xNamespace + "CrossProject")
                                          ?.Value ??
                                      string.Empty),
                        LinkLag =
                            int.Parse(predecessorLink.Element(this._xNamespace + "LinkLag")?.Value ??
                                      string.Empty),
                        LagFormat =
                            int.Parse(predecessorLink.Element(this._xNamespace + "LagFormat")?.Value ??
                                      string.Empty)
                    };
                    msProjectNode.Dependencis.Add(dependencyDataModel);
                }

                // check parent node
                if (msProjectNode.OutlineLevel == 0)
                {
                    this._msProjectRootNode = msProjectNode;
                    this._msProjectRootNode.NodeType = TYP_UZLU.Projekt;
                }
                else
                {
                    msProjectNode.NodeType = msProjectNode.Milestone ? TYP_UZLU.Delici_krok : TYP_UZLU.Cinnost_D;
                    msprojectNodeList.Add(msProjectNode);
                }
            }

            this.CreateTreeStructure(msprojectNodeList);
        }

        /// <summary>
        ///     The create tree structure method arranges nodes into hierarchic structure
        /// </summary>
        /// <param name="msProjectNodeList">
        ///     the list of MSProjectNode
        /// </param>
        private void CreateTreeStructure(List<MSProjectNode> msProjectNodeList)
        {
            // Processes levels upward from 1, attaching level-1 tasks to the root. A deeper task
            // finds its parent by cutting the last dotted part off its outline number, so "2.3.1"
            // looks for "2.3". A task whose computed parent is not in the list is left detached.
            for (var i = 1; i <= msProjectNodeList.Select(x => x.OutlineLevel).DefaultIfEmpty(0).Max(); i++)
            {
                var nodes = msProjectNodeList.Where(x => x.OutlineLevel == i).Select(x => x).ToList();
                if (i == 1)
                {
                    // by outline level find root node (project) and push the child node there
                    foreach (var node in nodes)
                    {
                        node.Parent = this._msProjectRootNode;
                        this._msProjectRootNode.Nodes.Add(node);
                    }
                }
                else
                {
                    // by outline level find parent node and push the child node there
                    foreach (var node in nodes)
                    {
                        var outlineLastPartLength = 0;
                        if (node.OutlineNumber.Contains("."))
                        {
                            outlineLastPartLength = node.OutlineNumber.Split('.').Last().Length + 1;
                        }

                        var baseoutlineNumber = node.OutlineNumber.Remove(
                            node.OutlineNumber.Length - outlineLastPartLength,
                            outlineLastPartLength);
                        var parent = msProjectNodeList.FirstOrDefault(x => x.OutlineNumber == baseoutlineNumber);
                        if (parent != null)
                        {
                            node.Parent = parent;
                            parent.Nodes.Add(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dependency type parser method parts the enum from number
        /// </summary> 
        /// <param name="type">
        /// The type number
        /// </param>
        /// <returns>
        /// returns DependencyTypes enum. <see cref="DependencyTypes"/>
        /// </returns>
        private DependencyTypes DependencyTypeParser(int type)
        {
            // Maps the MS Project link type code to the enum; codes outside 0–3 fall back to
            // FinishFinish like code 0.
            switch (type)
            {
                case 0: return DependencyTypes.FinishFinish;
                case 1: return DependencyTypes.FinishStart;
                case 2: return DependencyTypes.StartFinish;
                case 3: return DependencyTypes.StartStart;
                default: return DependencyTypes.FinishFinish;
            }
        }

        /// <summary>
        ///     The set xnamespace method set default XML namespace
        /// </summary>
        /// <param name="xDocument">
        ///     containing data of selected .xml file
        /// </param>
        private void SetXNamespace(XDocument xDocument)
        {
            // GetDefaultNamespace yields the empty namespace when the root declares none, and the
            // null check covers a document without a root.
            if (xDocument.Root != null)
            {
                this._xNamespace = xDocument.Root.GetDefaultNamespace();
            }

            if (this._xNamespace == null)
            {
                this._xNamespace = string.Empty;
            }
        }

        /// <summary>
        /// The find xml nodes method finds all xml nodes by name within XDocument
        /// </summary>
        /// <param name="xDocument">
        ///     containing data of selected .xml file
        /// </param>
        /// <param name="nodeName">
        ///     the name of the xml node which is going to be found
        /// </param>
        /// <returns></returns>
        private List<XElement> FindXmlNodes(XDocument xDocument, string nodeName)
        {
            var foundElements = new List<XElement>();
            // Searches the whole document for elements with this name in the default namespace, at
            // any depth, and returns them in document order.
            foreach (var element in xDocument.Descendants(this._xNamespace + nodeName))
            {
                foundElements.Add(element);
            }

            return foundElements;
        }
        #endregion
    }
    #endregion
}

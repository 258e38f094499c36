/*
 * Imports an MS Project XML export into a Gantt chart and replaces the chart's tree below its
 * root. Run stores the caller's change lists in static fields and calls beforeStart, which stops
 * the chart, saves its MinID, builds a fresh root and then runs doWork and completed in turn on
 * the calling thread. doWork loads the Task elements into MSProjectNode objects linked by outline
 * number, empties milestones' children, checks that WBS codes are unique and drops links whose
 * predecessor is missing or whose dates do not satisfy their lag. Joining then creates Node and
 * Dependency objects. New codes come from pre-decrementing _ganttChartMinID, and each created node
 * and link endpoint is recorded in the shared change lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using modulTechnologickyModel.ImportMSProject.DataModels;
using AspeSdilene.Enums;
using WpfAspeControls.GanttChart;
using AspeServer.Interface.SharedDTO;

namespace modulTechnologickyModel.ImportMSProject
{
    using System.IO;

    internal class ImportMSProject
    {
        private const int HourPerDay = 8;

        private modulTechModelControl _modulTechModelControl;
        private GanttChart _ganttChart;

        /// <summary>
        /// Holds the latest instance; each Run replaces it.
        /// </summary>
        private static ImportMSProject _importMsProject;

        /// <summary>
        /// Starts as the chart's MinID and is pre-decremented for every created node and
        /// dependency, so new codes go below the saved value. completed writes the final value back
        /// to the chart.
        /// </summary>
        private int _ganttChartMinID;
        private Node _ganttChartRootNode;
        private ImportBackgroundWorkerResultDataModel _result;
        /// <summary>
        /// Flattened imported tree. It is rebuilt after milestone pruning so that pruned subtrees
        /// drop out.
        /// </summary>
        private List<MSProjectNode> _msProjectNodes;
        private MSProjectNode _msProjectRootNode;
        private List<Node> _ganttChartNodes;
        /// <summary>
        /// Every Node made by this import, the root included. FindGanttNode looks up WBS codes only
        /// here.
        /// </summary>
        private List<Node> _createdNodes;
        /// <summary>
        /// These are static references to the caller's change lists passed to Run. New nodes and
        /// link endpoints are added to them, and on failure both are cleared. The caller sees these
        /// changes because the same list objects are shared.
        /// </summary>
        private static List<Node> _zmeneneUzlyVazby;
        private static List<Node> _zmeneneUzlyCinnosti;
        /// <summary>
        /// Default namespace of the XML root, prefixed to every element name that is looked up.
        /// </summary>
        private XNamespace _xNamespace;


        //Konstruktor
        private ImportMSProject(
            modulTechModelControl modulTechModelControl
            , GanttChart ganttChart)
        {
            _modulTechModelControl = modulTechModelControl;
            _ganttChart = ganttChart;
            // Gives the chart's first source node WBS "0" before beforeStart clones it. The fresh
            // root keeps that WBS until CreateNode overwrites it with the imported root's WBS.
            _ganttChart.GridDefdata.Source[0].WBS = "0";
            _createdNodes = new List<Node>();
        }

        //Po provedení
        private void completed()
        {
            if (_result == null)
            {
                return;
            }

            if (_result.Success)
            {
                
                // Replaces the chart data with the single rebuilt root and an empty
                // Ciselnik_Preruseni_Det_Dto list. It then stores the lowest code handed out: a
                // saved MinID of -10 plus five new nodes and links gives -15.
                _ganttChart.SetData(_result.GanttCollection, new List<AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto>());
                _ganttChart.GridDefdata.MinID = _ganttChartMinID;
            }
            else
            {
                // Failure empties both caller change lists, including any entries they held before
                // the import.
                _zmeneneUzlyCinnosti.Clear();
                _zmeneneUzlyVazby.Clear();
                var sb = new StringBuilder();
                foreach (string er in _result.ErrorList)
                {
                    sb.AppendLine(er);
                }

                MessageBox.Show(sb.ToString(), @"Aspe",MessageBoxButtons.OK,MessageBoxIcon.Hand);
            }
            // Runs on both branches and restarts the chart that beforeStart stopped.
            _ganttChart.StartGantt();
        }

        private void doWork(string argument)
        {

            // _result is created first because ReadXmlData writes to its ErrorList.
            _result = new ImportBackgroundWorkerResultDataModel();

            // Null both when the file is missing and when loading throws. In the second case
            // ReadXmlData has already added an error, so two messages are shown.
            XDocument xDocument = ReadXmlData(argument.ToString());

            if (xDocument == null)
            {
                _result.Success = false;
                _result.ErrorList.Add("Kritická chyba: Načítání XML bylo neúspěšné!\nImport byl přerušen.");
                return;
            }

            SetXNamespace(xDocument);

            try
            {
                // A missing or malformed UID, OutlineLevel, date, percent or link number reaches a
                // Parse call as text it cannot read. The resulting FormatException aborts the
                // whole import rather than skipping the task.
                ParseXmlData(xDocument);
            }
            catch (FormatException)
            {
                _result.Success = false;
                _result.ErrorList.Add("Chyba importovaných dat!");
                return;
            }

            // Stays null when no Task has OutlineLevel 0.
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

            // The first flatten feeds RemoveNodesAfterMillstone. The second is needed because
            // pruning detaches subtrees that would otherwise stay in the list and be joined.
            _msProjectNodes = _msProjectRootNode.GetNodeAndDescendants().ToList();

            RemoveNodesAfterMillstone();

            _msProjectNodes = _msProjectRootNode.GetNodeAndDescendants().ToList();

            _ganttChartNodes =
                _ganttChartRootNode.GetNodeAndDescendants().ToList();

            // The chart tree is changed only after validation passes, so a duplicate WBS leaves
            // nothing created.
            if (Validate())
            {
                DeleteAllDependencisAndTerminations();
                // Links must be pruned before Joining, which turns every remaining link into a
                // chart dependency.
                DeleteUnnecessaryDependencies();
                Joining();
                _result.GanttCollection = new ObservableCollection<Node>() { _ganttChartRootNode };
                _result.Success = true;
            }
            else
            {
                _result.Success = false;
            }
        }

        private bool Validate()
        {
            return ValidateImportedWBSCodeDuplicity();
        }

        private bool ValidateImportedWBSCodeDuplicity()
        {
            foreach (MSProjectNode node in _msProjectNodes)
            {
                // Each node is compared with all nodes, itself included, so a count above one
                // means a duplicate. Two tasks with empty WBS also count. The first duplicate
                // stops the check with a single message.
                var pomList = _msProjectNodes.FindAll(x => x.WBS == node.WBS);
                if (pomList.Count > 1)
                {
                    _result.ErrorList.Add("V importu byl nalezen duplicitní WBS kód, import nelze provést.");
                    return false;
                }
            }

            return true;
        }

        public static void Run(
            modulTechModelControl modulTechModelControl
            , string fileName
            , GanttChart ganttChart
            , ref List<Node> zmeneneUzlyCinnosti
            , ref List<Node> zmeneneUzlyVazby)
        {
            // The ref parameters are only read. Their list objects are shared through the static
            // fields.
            _importMsProject = new ImportMSProject(modulTechModelControl, ganttChart);

            _zmeneneUzlyCinnosti = zmeneneUzlyCinnosti;

            _zmeneneUzlyVazby = zmeneneUzlyVazby;

            _importMsProject.beforeStart(fileName);
        }

        private void beforeStart(string filePath)
        {
            // If either is null nothing runs and completed is not called, so the chart is not
            // stopped and no message appears.
            if (_modulTechModelControl == null || _ganttChart == null)
            {
                return;
            }

            _ganttChart.StopGantt();

            _ganttChartMinID = _ganttChart.GridDefdata.MinID;

            // From the clone only Kod, WBS, Start and End are kept, with Kod also used as
            // KodRStrom. The new root gets empty children, terminations and links, so the chart's
            // existing tree is not carried into the result.
            Node _ganttChartRoot = _ganttChart.GridDefdata.Source[0].Clone();

            _ganttChartRootNode =
                new Node()
                {
                    Kod = _ganttChartRoot.Kod,
                    KodRStrom = _ganttChartRoot.Kod,
                    WBS = _ganttChartRoot.WBS,
                    Start = _ganttChartRoot.Start,
                    End = _ganttChartRoot.End,
                    Childs = new ObservableCollection<Node>(),
                    Terminations = new List<Termination>(),
                    Dependencis = new List<Dependency>(),
                    TerminationsVazby = new List<TerminationVazby>()
                };

            // Registered so that FindGanttNode can match the root by WBS when first-level tasks
            // are joined.
            _createdNodes.Add(_ganttChartRootNode);

            doWork(filePath);

            completed();
        }

        private XDocument ReadXmlData(string filePath)
        {
            XDocument xDocument = null;
            try
            {
                // A missing file returns null without an error entry; doWork then reports the
                // critical load error.
                if (File.Exists(filePath))
                {
                    xDocument = XDocument.Load(filePath);

                }
            }
            catch (Exception)
            {
                // Any load failure, malformed XML included, is reported as a data error.
                _result.ErrorList.Add("Chyba importovaných dat!");
                return null;
            }

            return xDocument;
        }

        private void DeleteUnnecessaryDependencies()
        {
            foreach (MSProjectNode msProjectNode in _msProjectNodes)
            {
                if (msProjectNode.Dependencis != null && msProjectNode.Dependencis.Count != 0)
                {
                    // Iterates a copy so that entries can be removed from the node's own list
                    // inside the loop.
                    List<DependencyDataModel> dependencies = new List<DependencyDataModel>(msProjectNode.Dependencis);
                    foreach (DependencyDataModel dependency in dependencies)
                    {
                        // A link whose predecessor UID is not among the imported nodes is dropped.
                        // This covers a predecessor pruned under a milestone or never attached to
                        // the tree.
                        IEnumerable<MSProjectNode> pomList =
                            _msProjectNodes.Where(msProjectNode1 => msProjectNode1.UID == dependency.PredecessorUID);
                        if (pomList.Count() == 0)
                        {
                            msProjectNode.Dependencis.Remove(dependency);
                            if (msProjectNode.Dependencis.Count == 0)
                            {
                                break;
                            }
                            continue;
                        }
                        MSProjectNode node = msProjectNode;
                        // The lag becomes whole days by truncating division: 9600 gives 2, 4799
                        // gives 0 and -4800 gives -1.
                        int daysLag = dependency.LinkLag / 4800; //(8*60*10)
                        // For automatically scheduled tasks a link is dropped when the gap in days
                        // between the compared dates is smaller than the lag; manual tasks keep
                        // every link to a known predecessor. For example, with EndToStart, a
                        // predecessor finishing on the 10th, a task starting on the 11th and a lag
                        // of 2 days, the gap of 1 is less than 2, so the link is removed. With a
                        // lag of 0 the same link stays.
                        switch (dependency.Type) 
                        {
                            case DependencyTypes.StartToStart: 
                                if (((node.Start.Date - pomList.First().Start.Date).Days < daysLag) && !node.Manual)
                                {
                                    msProjectNode.Dependencis.Remove(dependency); 
                                }

                                break;
                            case DependencyTypes.StartToEnd:
                                if (((node.Finish.Date - pomList.First().Start.Date).Days < daysLag) && !node.Manual)
                                {
                                    msProjectNode.Dependencis.Remove(dependency);
                                }

                                break;
                            case DependencyTypes.EndToStart:
                                if (((node.Start.Date - pomList.First().Finish.Date).Days < daysLag) && !node.Manual)
                                {
                                    msProjectNode.Dependencis.Remove(dependency);
                                }

                                break;
                            case DependencyTypes.EndToEnd:
                                if (((node.Finish.Date - pomList.First().Finish.Date).Days < daysLag) && !node.Manual)
                                {
                                    msProjectNode.Dependencis.Remove(dependency);
                                }

                                break;
                        }
                        // Stops once no links are left, so the remaining entries of the copy are
                        // not checked.
                        if (msProjectNode.Dependencis.Count == 0)
                        {
                            break;
                        }
                    }
                }
            }
        }
        private void SetXNamespace(XDocument xDocument)
        {
            if (xDocument.Root != null)
            {
                _xNamespace = xDocument.Root.GetDefaultNamespace();
            }
            // Null only when the document has no root element. string.Empty converts to
            // XNamespace.None, so lookups then use unqualified names.
            if (_xNamespace == null)
            {
                _xNamespace = string.Empty;
            }
        }

        private void ParseXmlData(XDocument xDocument){
            List<MSProjectNode> msProjectNodeList = new List<MSProjectNode>();
            // Every Task element anywhere in the document is read, not only direct children of one
            // parent.
            List<XElement> listTasks = FindXmlNodes(xDocument, "Task");
            foreach (var task in listTasks)
            {
                // UID, OutlineLevel, Start, Finish and PercentComplete must be present with
                // parsable text. Absent flags become false and absent text fields become empty.
                var node = new MSProjectNode()
                {
                    UID = int.Parse(task.Element(_xNamespace + "UID")?.Value ?? string.Empty),
                    Name = task.Element(_xNamespace + "Name")?.Value ?? string.Empty,
                    Manual= BoolParser.GetValue(task.Element(_xNamespace + "Manual")?.Value ?? string.Empty),
                    WBS = task.Element(_xNamespace + "WBS")?.Value ?? string.Empty,
                    OutlineNumber = task.Element(_xNamespace + "OutlineNumber")?.Value ?? string.Empty,
                    OutlineLevel = int.Parse(task.Element(_xNamespace + "OutlineLevel")?.Value ?? string.Empty),
                    Start = DateTime.Parse(task.Element(_xNamespace + "Start")?.Value ?? string.Empty),
                    Finish = DateTime.Parse(task.Element(_xNamespace + "Finish")?.Value ?? string.Empty),
                    Milestone = BoolParser.GetValue(task.Element(_xNamespace + "Milestone")?.Value ?? string.Empty),
                    PercentComplete = double.Parse(task.Element(_xNamespace + "PercentComplete")?.Value ?? string.Empty)
                };
                // Descendants also finds PredecessorLink elements nested deeper in the task; each
                // becomes one DependencyDataModel.
                foreach (var dependency in task.Descendants(_xNamespace + "PredecessorLink"))
                {
                    var dependencyDataModel = new DependencyDataModel()
                    {
                        PredecessorUID = int.Parse(dependency.Element(_xNamespace + "PredecessorUID")?.Value ?? string.Empty),
                        Type = DependencyTypeParser(int.Parse(dependency.Element(_xNamespace + "Type")?.Value ?? string.Empty)),
                        CrossProject = int.Parse(dependency.Element(_xNamespace + "CrossProject")?.Value ?? string.Empty),
                        LinkLag = int.Parse(dependency.Element(_xNamespace + "LinkLag")?.Value ?? string.Empty),
                        LagFormat = int.Parse(dependency.Element(_xNamespace + "LagFormat")?.Value ?? string.Empty)
                    };
                    node.Dependencis.Add(dependencyDataModel);
                }

                // OutlineLevel 0 marks the project summary task. If several exist, the last one
                // read becomes the root. The root is never added to msProjectNodeList, so it gets
                // no parent.
                if (node.OutlineLevel == 0)
                {
                    _msProjectRootNode = node;
                    _msProjectRootNode.NodeType = TYP_UZLU.STAV;
                }
                else
                {
                    node.NodeType = node.Milestone ? TYP_UZLU.MS : TYP_UZLU.CINNOST;
                    msProjectNodeList.Add(node);
                }
            }

            CreateTreeStructure(msProjectNodeList);
        }

        private void RemoveNodesAfterMillstone()
        {
            foreach (var msProjectNode in _msProjectNodes)
            {
                // Empties a milestone's child list. Those descendants then vanish from the tree
                // and from the next flatten in doWork.
                if (msProjectNode.Milestone && msProjectNode.Nodes.Count > 0)
                {
                    msProjectNode.Nodes?.Clear();
                }
            }
        }

        private List<XElement> FindXmlNodes(XDocument xDocument, string nodeName)
        {
            var list = new List<XElement>();
            foreach (var element in xDocument.Descendants(_xNamespace + nodeName))
            {
                list.Add(element);
            }
            return list;
        }

        private DependencyTypes DependencyTypeParser(int type)
        {

            // Maps link type numbers 0 to 3 onto chart link types; any other number gives
            // EndToStart.
            switch (type)
            {
                case 0:
                    return DependencyTypes.EndToEnd;
                case 1:
                    return DependencyTypes.EndToStart;
                case 2:
                    return DependencyTypes.StartToEnd;
                case 3:
                    return DependencyTypes.StartToStart;
                default:
                    return DependencyTypes.EndToStart;
            }
        }

        private void CreateTreeStructure(List<MSProjectNode> msProjectNodeList)
        {
            if (_msProjectRootNode == null)
            {
                return;
            }

            // With no task below the root the loop does not run.
            for (int i = 1; i <= msProjectNodeList.Select(x => x.OutlineLevel).DefaultIfEmpty(0).Max(); i++)
            {
                // A level with no tasks gives an empty list and attaches nothing.
                var levelList = msProjectNodeList.Where(x => x.OutlineLevel == i).Select(x => x).ToList();
                if (i == 1)
                {
                    foreach (var node in levelList)
                    {
                        // Every level-1 task hangs directly under the root.
                        node.Parent = _msProjectRootNode;
                        _msProjectRootNode.Nodes.Add(node);
                    }
                }
                else
                {
                    foreach (var node in levelList)
                    {
                        int onChangeChars = 0;
                        if (node.OutlineNumber.Contains("."))
                        {
                            // Strips the last dot-separated segment and its dot. "2.3.1" loses two
                            // characters and gives "2.3"; "2.10" loses three and gives "2".
                            // Without a dot nothing is removed.
                            onChangeChars = node.OutlineNumber.Split('.').Last().Length+1;
                        }
                        string baseoutlineNumber = node.OutlineNumber.Remove(node.OutlineNumber.Length - onChangeChars, onChangeChars);
                        var parentNode = msProjectNodeList.FirstOrDefault(x => x.OutlineNumber == baseoutlineNumber);
                        // A task whose parent number is not found stays detached. It is left out
                        // of everything later flattened from the root.
                        if (parentNode != null)
                        {
                            node.Parent = parentNode;
                            parentNode.Nodes.Add(node);
                        }
                    }
                }
            }
        }
        private void DeleteAllDependencisAndTerminations()
        {
            foreach (Node node in _ganttChartNodes)
            {
                DeleteGanttDependencyAndTerminations(node);
            }
        }

        private void DeleteGanttDependencyAndTerminations(Node node)
        {

            // Null lists are skipped; existing lists are emptied in place.
            if (node.Dependencis != null)
                node.Dependencis.Clear();

            if (node.Terminations != null)
                node.Terminations.Clear();
        }

        private Node FindGanttNode(string wbs)
        {
            // Returns null when no created node has that WBS.
            return _createdNodes.FirstOrDefault(node => node.WBS == wbs);
        }

        //Slouceni dat
        private void Joining()
        {
            // A child's chart parent is looked up by WBS among nodes already created, so each
            // parent must appear in _msProjectNodes before its children. The one parentless entry
            // is the imported root, which maps onto _ganttChartRootNode.
            foreach (MSProjectNode msProjectNode in _msProjectNodes)
            {
                Node ganttNode = null;
                if (msProjectNode.Parent == null)
                {
                    ganttNode = _ganttChartRootNode;
                }
                else
                {
                    ganttNode = FindGanttNode(msProjectNode.Parent.WBS);
                }
                CreateNode(ganttNode, msProjectNode);
            }

            _ganttChartNodes = _ganttChartRootNode.GetNodeAndDescendants().ToList();


            foreach (MSProjectNode msProjectNode in _msProjectNodes)
            {
                if (msProjectNode.Dependencis != null && msProjectNode.Dependencis.Count != 0)
                {
                    foreach (DependencyDataModel dependency in msProjectNode.Dependencis)
                    {
                        // Links resolve in two steps: the predecessor UID to an imported task,
                        // then both tasks' WBS codes to created chart nodes. Links that cannot be
                        // resolved are skipped without an error.
                        MSProjectNode predecessorNode = FindMSProjectNode(dependency.PredecessorUID);
                        if (predecessorNode != null)
                        {
                            Node startNode = FindGanttNode(predecessorNode.WBS);
                            Node endNode = FindGanttNode(msProjectNode.WBS);

                            if (startNode != null && endNode != null)
                            {
                                CreateDependency(startNode, endNode, dependency);
                            }
                        }
                    }
                }
            }
        }

        private void CreateNode(Node parentNode, MSProjectNode projectNode)
        {
            if (projectNode.Parent == null)
            {
                // In the root branch, the chart root takes the imported summary's dates and WBS
                // and gets empty child, termination and link lists.
                parentNode.Start = projectNode.Start;
                parentNode.End = projectNode.Finish;
                parentNode.Childs = new ObservableCollection<Node>();
                parentNode.Terminations = new List<Termination>();
                parentNode.Dependencis = new List<Dependency>();
                parentNode.WBS = projectNode.WBS;
                parentNode.KodRStrom = parentNode.Kod;

                if (!_createdNodes.Contains(parentNode))
                    _createdNodes.Add(parentNode);
            }
            else
            {

                if (parentNode.Childs == null)
                {
                    parentNode.Childs = new ObservableCollection<Node>();
                }

                parentNode.RemoveAllTermination();

                // With MinID -10 the first child gets code -11 and the next -12, and dependencies
                // draw from the same counter. Pozice is one more than the highest sibling Pozice,
                // or 1 for a first child. Level is the parent's level plus one, and TypPozice
                // takes the task's Manual flag.
                var node =
                    new Node
                    {
                        Kod = --_ganttChartMinID,
                        KodRStromPredch = parentNode.KodRStrom,
                        Parent = parentNode,
                        IsVisible = parentNode.IsVisible && parentNode.IsExpanded,
                        WBS = projectNode.WBS,
                        Znacka = projectNode.WBS,
                        Nazev = projectNode.Name,
                        TypUzlu = projectNode.Milestone ? TYP_UZLU.MS : TYP_UZLU.CINNOST,
                        Start = projectNode.Start,
                        End = projectNode.Finish,
                        TypPozice = projectNode.Manual,
                        Level = parentNode.Level + 1,
                        Pozice = parentNode.Childs != null && parentNode.Childs.Count > 0 ? parentNode.Childs.Max(m => m.Pozice) + 1 : 1,
                        Childs = new ObservableCollection<Node>(),
                        NodeDetail = new NodeDetail
                        {
                            Typ = projectNode.Milestone ? TYP_UZLU.MS : TYP_UZLU.CINNOST,
                            Razitko = null
                        }
                    };

                // The node is its own KodRStrom; its children copy it as KodRStromPredch, and
                // links copy it as endpoint codes.
                node.KodRStrom = node.Kod;

                _createdNodes.Add(node);

                // Replaces any earlier entry with the same Kod, so the change list holds one entry
                // per node code.
                if (_zmeneneUzlyCinnosti.Any(X => X.Kod == node.Kod))
                {
                    _zmeneneUzlyCinnosti.Remove(_zmeneneUzlyCinnosti.SingleOrDefault(X => X.Kod == node.Kod));
                }
                _zmeneneUzlyCinnosti.Add(node);

                parentNode.Childs?.Add(node);
            
                node.Hotovo = 0;
            }




            // Runs for the root and after each child is added, so the parent ends expanded with an
            // empty termination list before SetDateByChild is called.
            parentNode.IsExpanded = true;
            parentNode.Terminations = new List<Termination>();

            parentNode.SetDateByChild();
        }

        private MSProjectNode FindMSProjectNode(int UID)
        {
            return _msProjectNodes.FirstOrDefault(node => node.UID == UID);
        }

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

            // One Dependency object is added to both endpoint lists, so each link is shared rather
            // than copied. Its Kod comes from the same counter as node codes, so within one import
            // the codes never collide.
            var ganttDependency = new Dependency
            {
                Kod = --_ganttChartMinID,
                DependencyType = dependency.Type,
                StartNodeKodRStrom = startNode.KodRStrom,
                StartNodeTyp = startNode.TypUzlu,
                EndNodeKodRStrom = endNode.KodRStrom,
                EndNodeTyp = endNode.TypUzlu,
                Delay = dependency.LinkLag / 4800 //(8*60*10)
            };

            startNode.Dependencis.Add(ganttDependency);
            endNode.Dependencis.Add(ganttDependency);

            // Each endpoint's earlier entry, matched by Kod against the endpoint's KodRStrom, is
            // removed before both endpoints are appended. For nodes created here the two codes are
            // equal.
            if (_zmeneneUzlyVazby.Any(X => X.Kod == ganttDependency.StartNodeKodRStrom))
            {
                _zmeneneUzlyVazby.Remove(_zmeneneUzlyVazby.SingleOrDefault(X => X.Kod == ganttDependency.StartNodeKodRStrom));
            }

            if (_zmeneneUzlyVazby.Any(X => X.Kod == ganttDependency.EndNodeKodRStrom))
            {
                _zmeneneUzlyVazby.Remove(_zmeneneUzlyVazby.SingleOrDefault(X => X.Kod == ganttDependency.EndNodeKodRStrom));
            }
            _zmeneneUzlyVazby.Add(startNode);
            _zmeneneUzlyVazby.Add(endNode);
        }
    }
}

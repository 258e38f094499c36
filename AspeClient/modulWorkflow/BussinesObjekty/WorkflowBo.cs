/*
 * Wraps a workflow detail DTO as a bindable business object that holds task, instance and table
 * lists and keeps the task list's DTOs in step with the workflow DTO through a CollectionChanged
 * handler. New workflows come from VytvorNovy, which creates a Start task, a Finish task and a
 * default two-item schema whose item IDs are the given GUIDs. Existing workflows come from
 * VratPodleKodu (with instances) or VytvorZDto (without). Tasks are edited through PridejDalsiTask
 * and SmazUlohu, which keep the CisloVRade order numbers consistent and give new tasks negative
 * codes. PrecislujPoradiUloh renumbers the tasks breadth-first along their outgoing joins.
 * ZkontrolujValidituSpojeniVeWF walks the joins backwards from Finish, and Kontrolavalidity
 * gathers user-facing validation messages.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeClient.modulWorkflow.Resources;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;
#endregion

namespace AspeClient.modulWorkflow.BussinesObjekty
{
    /// <summary>
    /// The DTO is held by the base class as Dto; every property setter writes straight into it, so
    /// the DTO is always the current state to be sent to the server.
    /// </summary>
    [System.Serializable]
    public class WorkflowBo : BussinesObjektBase<WorkflowDet_dto>
    {
        /// <summary>
        /// Task objects of the workflow; its CollectionChanged handler mirrors additions and
        /// removals into Dto.SeznamUloh, so replacing this collection without attaching the handler
        /// again would stop that sync.
        /// </summary>
        private ObservableCollection<TaskBo> _seznamUloh;
        /// <summary>
        /// Tables offered for the workflow, filled from DataHolder at construction.
        /// </summary>
        private ObservableCollection<TabulkaBo> _tabulky;
        /// <summary>
        /// Created in every constructor call, so SeznamInstanci is never null, but it is filled
        /// only when instances were requested.
        /// </summary>
        private ObservableCollection<InstanceBo> _seznamInstanci;
        
        /// <summary>
        /// BFS queue shared by PrecislujPoradiUloh and precisluj; it is recreated at the start of
        /// each renumbering, so precisluj must not run before PrecislujPoradiUloh has set it.
        /// </summary>
        private Queue<TaskBo> frontaPrecisluj;

        // Pro kreslení schemat 
        #region Schema

        /// <summary>
        /// XAML definice základního schematu pro workfow.
        /// </summary>
        private const string _schema =
            @"<Root>
                <DesignerItems>
                  <DesignerItem>
                    <Left>173</Left>
                    <Top>29</Top>
                    <Width>52</Width>
                    <Height>52</Height>
                    <ID>{0}</ID>
                    <zIndex>1</zIndex>
                    <IsGroup>false</IsGroup>
                    <ParentID>00000000-0000-0000-0000-000000000000</ParentID>
                    <Content>&lt;Path Tag=""START"" ToolTip=""Start"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:s=""clr-namespace:System;assembly=mscorlib"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"" xmlns:wks=""clr-namespace:AspeClient.modulWorkflow.Komponenty.Schema;assembly=modulWorkflow"" xmlns:wksc=""clr-namespace:AspeClient.modulWorkflow.Komponenty.Schema.Controls;assembly=modulWorkflow""&gt;&lt;Path.Style&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.BasedOn&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Shape.Fill""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FFFFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stroke""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FF000000&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeThickness""&gt;&lt;Setter.Value&gt;&lt;s:Double&gt;2&lt;/s:Double&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeLineJoin""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""PenLineJoin.Round"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stretch""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""Stretch.Fill"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.IsHitTestVisible""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;False&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.SnapsToDevicePixels""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;True&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Style.BasedOn&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Path.Data""&gt;&lt;Setter.Value&gt;&lt;StreamGeometry&gt;M0,28 A 19,19,0,1,1,49,19 A 19,19,0,1,1,0,28&lt;/StreamGeometry&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""FrameworkElement.Tag""&gt;&lt;Setter.Value&gt;START&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Path.Style&gt;&lt;wks:DesignerItem.DragThumbTemplate&gt;&lt;ControlTemplate&gt;&lt;Path&gt;&lt;Path.Style&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.BasedOn&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.BasedOn&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Shape.Fill""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FFFFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stroke""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FF000000&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeThickness""&gt;&lt;Setter.Value&gt;&lt;s:Double&gt;2&lt;/s:Double&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeLineJoin""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""PenLineJoin.Round"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stretch""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""Stretch.Fill"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.IsHitTestVisible""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;False&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.SnapsToDevicePixels""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;True&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Style.BasedOn&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Path.Data""&gt;&lt;Setter.Value&gt;&lt;StreamGeometry&gt;M0,28 A 19,19,0,1,1,49,19 A 19,19,0,1,1,0,28&lt;/StreamGeometry&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""FrameworkElement.Tag""&gt;&lt;Setter.Value&gt;START&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Style.BasedOn&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""UIElement.IsHitTestVisible""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;True&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Fill""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#00FFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stroke""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#00FFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Path.Style&gt;&lt;/Path&gt;&lt;/ControlTemplate&gt;&lt;/wks:DesignerItem.DragThumbTemplate&gt;&lt;wks:DesignerItem.ConnectorDecoratorTemplate&gt;&lt;ControlTemplate&gt;&lt;wksc:RelativePositionPanel Margin=""-4,-4,-4,-4""&gt;&lt;wks:Connector Orientation=""Bottom"" Position=""0,0"" ZnackaTypVystupu=""OK"" Name=""Bottom"" wksc:RelativePositionPanel.RelativePosition=""0.5,1"" /&gt;&lt;/wksc:RelativePositionPanel&gt;&lt;/ControlTemplate&gt;&lt;/wks:DesignerItem.ConnectorDecoratorTemplate&gt;&lt;/Path&gt;</Content>                    
                  </DesignerItem>
                  <DesignerItem>
                    <Left>173</Left>
                    <Top>200</Top>
                    <Width>52</Width>
                    <Height>52</Height>
                    <ID>{1}</ID>
                    <zIndex>1</zIndex>
                    <IsGroup>false</IsGroup>
                    <ParentID>00000000-0000-0000-0000-000000000000</ParentID>
                    <Content>&lt;Path Tag=""KONEC"" ToolTip=""Finish"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:s=""clr-namespace:System;assembly=mscorlib"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"" xmlns:wks=""clr-namespace:AspeClient.modulWorkflow.Komponenty.Schema;assembly=modulWorkflow"" xmlns:wksc=""clr-namespace:AspeClient.modulWorkflow.Komponenty.Schema.Controls;assembly=modulWorkflow""&gt;&lt;Path.Style&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.BasedOn&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Shape.Fill""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FFFFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stroke""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FF000000&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeThickness""&gt;&lt;Setter.Value&gt;&lt;s:Double&gt;2&lt;/s:Double&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeLineJoin""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""PenLineJoin.Round"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stretch""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""Stretch.Fill"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.IsHitTestVisible""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;False&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.SnapsToDevicePixels""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;True&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Style.BasedOn&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Path.Data""&gt;&lt;Setter.Value&gt;&lt;StreamGeometry&gt;M0,28 A 19,19,0,1,1,49,19 A 19,19,0,1,1,0,28&lt;/StreamGeometry&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""FrameworkElement.Tag""&gt;&lt;Setter.Value&gt;KONEC&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Path.Style&gt;&lt;wks:DesignerItem.DragThumbTemplate&gt;&lt;ControlTemplate&gt;&lt;Path&gt;&lt;Path.Style&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.BasedOn&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.BasedOn&gt;&lt;Style TargetType=""Path""&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Shape.Fill""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FFFFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stroke""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#FF000000&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeThickness""&gt;&lt;Setter.Value&gt;&lt;s:Double&gt;2&lt;/s:Double&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.StrokeLineJoin""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""PenLineJoin.Round"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stretch""&gt;&lt;Setter.Value&gt;&lt;x:Static Member=""Stretch.Fill"" /&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.IsHitTestVisible""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;False&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""UIElement.SnapsToDevicePixels""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;True&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Style.BasedOn&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""Path.Data""&gt;&lt;Setter.Value&gt;&lt;StreamGeometry&gt;M0,28 A 19,19,0,1,1,49,19 A 19,19,0,1,1,0,28&lt;/StreamGeometry&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""FrameworkElement.Tag""&gt;&lt;Setter.Value&gt;KONEC&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Style.BasedOn&gt;&lt;Style.Resources&gt;&lt;ResourceDictionary /&gt;&lt;/Style.Resources&gt;&lt;Setter Property=""UIElement.IsHitTestVisible""&gt;&lt;Setter.Value&gt;&lt;s:Boolean&gt;True&lt;/s:Boolean&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Fill""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#00FFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;Setter Property=""Shape.Stroke""&gt;&lt;Setter.Value&gt;&lt;SolidColorBrush&gt;#00FFFFFF&lt;/SolidColorBrush&gt;&lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;&lt;/Path.Style&gt;&lt;/Path&gt;&lt;/ControlTemplate&gt;&lt;/wks:DesignerItem.DragThumbTemplate&gt;&lt;wks:DesignerItem.ConnectorDecoratorTemplate&gt;&lt;ControlTemplate&gt;&lt;wksc:RelativePositionPanel Margin=""-4,-4,-4,-4""&gt;&lt;wks:Connector Orientation=""Top"" Position=""0,0"" Name=""Top"" wksc:RelativePositionPanel.RelativePosition=""0.5,0"" /&gt;&lt;/wksc:RelativePositionPanel&gt;&lt;/ControlTemplate&gt;&lt;/wks:DesignerItem.ConnectorDecoratorTemplate&gt;&lt;/Path&gt;</Content>                    
                  </DesignerItem>
                </DesignerItems>
                <Connections />
            </Root>";

        #endregion




        #region Workflow DTO vlastnosti

        /// <summary>
        /// Název workflow.
        /// </summary>
        public string Nazev
        {
            // Reads and writes go directly to the DTO; the true flag passed to OnPropertyChanged
            // is used by every setter in this class.
            get { return Dto.Nazev; }
            set
            {
                // When the stored name is null, the value is always written and the event raised,
                // even if the new value is also null.
                if (Dto.Nazev != null && Dto.Nazev.Equals(value)) return;
                Dto.Nazev = value;
                OnPropertyChanged("Nazev", true);
            }
        }

        /// <summary>
        /// Značka workflow.
        /// </summary>
        public string Znacka
        {
            get { return Dto.Znacka; }
            set
            {
                if (Dto.Znacka != null && Dto.Znacka.Equals(value)) return;
                Dto.Znacka = value;
                OnPropertyChanged("Znacka", true);
            }
        }

        /// <summary>
        /// Tabulka workflow instance.
        /// </summary>
        public TabulkaBo Tabulka
        {
            get { return TabulkaBo.VytvorZDto(Dto.Tabulka); }
            set
            {
                // Null or DTO-less values are ignored, so the table cannot be cleared through this
                // setter.
                if (value == null || value.VratDto() == null) return;
                // Tables are compared by Kod only, so a different DTO with the same Kod does not
                // replace the stored one and raises no event.
                if (Dto.Tabulka != null && Dto.Tabulka.Kod.Equals(value.VratDto().Kod)) return;
                Dto.Tabulka = value.VratDto();
                OnPropertyChanged("Tabulka", true);
            }
        }

        /// <summary>
        /// Autor workflow.
        /// </summary>
        public UzivatelBo Autor
        {
            get { return UzivatelBo.VytvorZDto(Dto.Autor); }
            set
            {
                if (value == null || value.VratDto() == null) return;
                // Unlike Tabulka, authors are compared with the DTO's own Equals.
                if ((Dto.Autor != null) && Dto.Autor.Equals(value.VratDto())) return;
                Dto.Autor = value.VratDto();
                OnPropertyChanged("Autor", true);
            }
        }

        /// <summary>
        /// Datum založení workflow.
        /// </summary>
        public DateTime Zalozeno
        {
            get { return Dto.Zalozeno; }
            set
            {
                if (Dto.Zalozeno != null && Dto.Zalozeno.Equals(value)) return;
                Dto.Zalozeno = value;
                OnPropertyChanged("Zalozeno", true);
            }
        }

        /// <summary>
        /// Read-only text of Zalozeno in the current UI culture, so its format follows the user's
        /// regional settings.
        /// </summary>
        public string DatumZalozeni
        {
            get { return Zalozeno.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Datum smazání workflow.
        /// </summary>
        public DateTime? Smazano
        {
            get { return Dto.Smazano; }
            set
            {
                // With no deletion date stored, the value is always written and the event raised,
                // even when a null is assigned again.
                if (Dto.Smazano != null)
                {
                    if (Dto.Smazano.Equals(value)) return;
                }
                Dto.Smazano = value;
                OnPropertyChanged("Smazano", true);
            }
        }

        /// <summary>
        /// Schéma workflow.
        /// </summary>
        public string Schema
        {
            get { return Dto.Schema; }
            // Private so that outside code must go through SetSchema, which checks the designer
            // item count first.
            private set
            {
                if (Dto.Schema != null && Dto.Schema.Equals(value)) return;
                Dto.Schema = value;
                OnPropertyChanged("Schema", true);
            }
        }

        /// <summary>
        /// Seznam jednotlivých tásků workflow.
        /// </summary>
        public ObservableCollection<TaskBo> SeznamUloh { get { return _seznamUloh; } }

        public ObservableCollection<InstanceBo> SeznamInstanci { get { return _seznamInstanci; } }

        public ObservableCollection<TabulkaBo> Tabulky
        {
            get { return _tabulky; }
            set { _tabulky = value; }
        }
      
        #endregion

        /// <summary>
        /// Found by order number 0, not by type, so it relies on the Start task keeping number 0
        /// (VytvorNovy and PrecislujPoradiUloh both give it 0); returns null if no task has 0.
        /// </summary>
        public TaskBo StartTask
        {
            get { return SeznamUloh.Where(X => X.CisloVRade == 0).FirstOrDefault(); }
        }

        public TaskBo FinishTask
        {
            // Found by comparing the task type's Znacka with the enum name KONEC; returns the
            // first match or null.
            get { return SeznamUloh.Where(X => X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())).FirstOrDefault(); }
        }

       

        #region Pomocné nesdílené vlastnosti

        /// <summary>
        /// Kód aktuálně přidaného tásku.
        /// Metoda PridejDalsiTask automaticky snižuje tuto hodnotu.
        /// Pro ukládání tásků na serveru musí být kódy záporné.
        /// </summary>
        private static int NovyKodUlohy { get; set; }

        /// <summary>
        /// A workflow becomes disabled as soon as a deletion date is set, for example by
        /// SmazWorkflow when it has instances.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (Smazano != null) return false;
                return true;
            }
        }

        /// <summary>
        /// True for an empty task list, since All holds vacuously.
        /// </summary>
        public bool HasAllTasksDefUserInUsers
        {
            get { return SeznamUloh.All(X => X.IsSetDefUserInUsers); }
        }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Order matters: tasks are built first, then the table and table list; instances come last
        /// because nastavSeznamInstanci builds each instance label from Znacka and Nazev.
        /// </summary>
        private WorkflowBo(WorkflowDet_dto dto, bool getInstance) : base(dto)
        {
            _seznamInstanci = new ObservableCollection<InstanceBo>();

            // Also attaches the CollectionChanged handler that keeps Dto.SeznamUloh in step.
            nastavSeznamUloh(dto.SeznamUloh);
            // Goes through the Tabulka setter, so a null table leaves the DTO unchanged.
            nastavVybrannouTabulku(dto.Tabulka);
            nastavSeznamTabulek();

            // Instances are loaded only when requested; VytvorNovy and VytvorZDto pass false.
            if(getInstance) nastavSeznamInstanci(dto.SeznamInstanci);
            

        }

        #endregion

        #region Pomocné metody

        /// <summary>
        /// A new or changed workflow always counts as changed; otherwise the result is true if any
        /// of its tasks reports a change.
        /// </summary>
        public override bool GetIsChanged()
        {
            if (Stav != StavObjektu.Novy && Stav != StavObjektu.Zmeneny)
            {
                return _seznamUloh.Any(X => X.GetIsChanged());
            }
            return true;
        }

        #endregion
        
        #region Veřejné metody

        /// <summary>
        /// Loads the full detail from the server through KomunikacniKontejner and includes its
        /// instances.
        /// </summary>
        public static WorkflowBo VratPodleKodu(int kod)
        {
            return new WorkflowBo(KomunikacniKontejner.VratDetailWorkflow(kod), true);
        }

        public WorkflowDet_dto VratDto()
        {
            return Dto;
        }

        /// <summary>
        /// Adds a task of the given type, bound to the schema item itemID, or returns null when the
        /// add is refused. With more than one task there must be exactly one Start and one Finish,
        /// and neither type may be added again. With zero or one task, any type other than KONEC
        /// needs an existing KONEC task. The new task takes Finish's order number and Finish moves
        /// up by one.
        /// </summary>
        public TaskBo PridejDalsiTask(TaskType_dto typUlohy, Guid itemID)
        {
            TaskBo startTask = null, finishTask = null, uloha = null;
            // Pokud tam nějaký task existje, je nutné provést kontrolu pořadí 
            if (SeznamUloh.Count > 1)
            {
                // Pro nějaký workflow musí existova start a finish
                finishTask = SeznamUloh.SingleOrDefault(X => X.TypUlohy.Kod == (int)TypyUlohy.KONEC);
                // SingleOrDefault throws InvalidOperationException if two tasks share the START or
                // KONEC type, so a malformed list fails here rather than returning null.
                startTask = SeznamUloh.SingleOrDefault(X => X.TypUlohy.Kod == (int)TypyUlohy.START);
                if (startTask == null || finishTask == null)
                {
                    return null;
                }
                if (typUlohy.Kod == startTask.TypUlohy.Kod || typUlohy.Kod == finishTask.TypUlohy.Kod)
                {
                    return null;
                }
            }
            // Jiný task než cílový lze přidat, jen pokud cílový task existuje
            else if (typUlohy.Kod < (int)TypyUlohy.KONEC || typUlohy.Kod > (int)TypyUlohy.KONEC)
            {
                // This branch covers a list with zero or one task and any type other than KONEC;
                // for example, adding a normal task to an empty list returns null.
                if (!SeznamUloh.Any(X => X.TypUlohy.Kod == (int)TypyUlohy.KONEC))
                {
                    return null;
                }
            }

            // Metoda PridejDalsiTask automaticky snižuje globální proměnou novyKodUlohy.
            // Pro ukládání tásků na serveru musí být kódy záporné.
            NovyKodUlohy--;
            // Nastavování čísla v řadě
            int nrInRow = 0;
            // pokud v aktuálním schamtu neexistuje ani start ani finish pak daný task bude START
            if (finishTask == null && startTask == null) nrInRow = 0;
            // pokud buď start nebo finish pak daný task bude FINISH
            else if (finishTask == null || startTask == null) nrInRow = 1;
            else nrInRow = finishTask.CisloVRade;

            // Nastavení cisla tásku
            int cislo = 0;
            // The code becomes one below the smallest existing code, or the static counter if that
            // is lower. Example: loaded codes 10 and 12 with the counter now at -1 give 9, and -1
            // < 9, so the code is -1. Codes -1 and -2 with the counter at -1 give -3. New codes
            // therefore stay negative and below every code in the list.
            if (SeznamUloh.Count > 0)
            {
                cislo = SeznamUloh.Min(X => X.Kod);
            }
            cislo--;
            if (NovyKodUlohy < cislo)
            {
                cislo = NovyKodUlohy;
            }

            // Vytvoření tásku
            uloha = TaskBo.VytvorNovy(nrInRow, cislo, itemID, typUlohy);
            // The back reference is set before Add, so the task is complete when the
            // CollectionChanged handler copies its DTO into Dto.SeznamUloh.
            uloha.Workflow = this;
            SeznamUloh.Add(uloha);
            // Finish is looked up again after the add so that it can shift one place. Example:
            // Start 0 and Finish 1 give the new task 1 and Finish 2. A lone KONEC added to an
            // empty list gets 0 and is then raised to 1.
            finishTask = SeznamUloh.Single(X => X.TypUlohy.Kod == (int)TypyUlohy.KONEC);
            if (finishTask != null || SeznamUloh.Count == 1)
            {
                finishTask.CisloVRade++;
            }
            SeznamUloh.OrderBy(X => X.CisloVRade);
            return uloha;
        }

        /// <summary>
        /// Renumbering runs first, while the task is still in the list. Every task numbered above
        /// the removed one moves down by one, so orders 0, 1, 2, 3 with 1 removed become 0, 1, 2.
        /// </summary>
        public void SmazUlohu(TaskBo uloha)
        {
            // Před smazáním tásku je nutné upravit jednotlivá čísla v řadě
            prepocitejPoradi(uloha.CisloVRade);

            // Označím daný task ke smazání a jsou i označeny k smazaní všechny jeho spoje. 
            uloha.smazTask();

            // Zde není nutné metod PrepocitejPoradi pouze se označí jako smazané veškěré spojení se vstupním užitvatelem.
            foreach (TaskBo temp in SeznamUloh)
            {
                // The removed task's own joins were already marked by smazTask.
                if (temp.Kod.Equals(uloha.Kod)) continue;
                // Joins from other tasks into the removed task are flagged Smazany in their DTOs
                // rather than removed, so the deletion can reach the server.
                if (temp.VystupujiciSpojeni.Any(X => X.KodVstupniTask.Equals(uloha.Kod)))
                {
                    temp.VystupujiciSpojeni.Single(X => X.KodVstupniTask.Equals(uloha.Kod)).VratDto().Stav = StavObjektu.Smazany;
                }
            }

            // Označíím vlastní objekt task jako smazaný.
            SeznamUloh.Remove(uloha);
        }

        /// <summary>
        /// Builds a new workflow with Start (code -1, order 0) and Finish (code -2, order 1). guidS
        /// and guidf become both the tasks' SchemaID and the IDs in the default schema, which links
        /// each task to its designer item. The next PridejDalsiTask call then yields -3 or lower.
        /// </summary>
        public static WorkflowBo VytvorNovy(Guid guidS, Guid guidf)
        {
            // START
            var task1 = new TaskRow_dto(-1, StavObjektu.Novy, string.Empty)
                            {
                                CisloVRade = 0,
                                Nazev = "Start",
                                Znacka = "s",
                                SchemaID = guidS,
                                Termin = 0,
                                TypUlohy = KomunikacniKontejner.VratStart(),
                                Data = @"<TASK><OUT>OK</OUT></TASK>",
                                OdpOsoba = null,
                                VystupujiciSpojeni = new ObservableCollection<TaskJoin_dto>(),
                                OdpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsoby_dto>()
                            };

            // CÍL
            var task2 = new TaskRow_dto(-2, StavObjektu.Novy, string.Empty)
                            {
                                CisloVRade = 1,
                                Nazev = "Finish",
                                Znacka = "f",
                                SchemaID = guidf,
                                Termin = 0,
                                TypUlohy = KomunikacniKontejner.VratFinish(),
                                Data = string.Empty,
                                OdpOsoba = null,
                                VystupujiciSpojeni = new ObservableCollection<TaskJoin_dto>(),
                                OdpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsoby_dto>()
                            };

            // The author is the current user, wrapped in a DTO in Ok state with the user's name.
            var kodAutora = ModulASPESpravce.KodAktualnihoUzivatele;
            var jmeno = ModulASPESpravce.JmenoAktualnihoUzivatele;

            var wf = new WorkflowDet_dto(-1, StavObjektu.Novy, string.Empty);
            {
                wf.Autor = new Uzivatel_dto(kodAutora, StavObjektu.Ok, string.Empty){Jmeno = jmeno};
                wf.Nazev = string.Empty;
                // The two GUIDs fill the {0} and {1} ID placeholders of the two designer items, so
                // the schema's item count (2) matches the two tasks and passes validSchema.
                wf.Schema = string.Format(_schema, guidS, guidf);
                wf.SeznamUloh = new ObservableCollection<TaskRow_dto>();
                wf.SeznamInstanci = new ObservableCollection<InstancesRow_dto>();
                wf.Zalozeno = DateTime.Now;
                wf.Znacka = string.Empty;
                wf.SeznamUloh.Add(task1);
                wf.SeznamUloh.Add(task2);
            }
            // Built without loading instances, so SeznamInstanci starts empty.
            return new WorkflowBo(wf, false);
        }

        /// <summary>
        /// With instances present, the workflow is only soft-deleted: the date and deleting user
        /// are stored, and IsEnabled turns false. Otherwise every task (with its joins) and the
        /// workflow DTO itself are marked Smazany. Tasks stay in SeznamUloh in both cases.
        /// </summary>
        public void SmazWorkflow()
        {
            // Pokud existují nějaké instance pak se workflow smaže je se nastavi datum smazání.
            // Pokud smaže od se všechny jeho tasky včetně spojení.
            // Inak pokud neexistují dojde k smazaní celého workflow.

            if (SeznamInstanci.Count > 0)
            {
                Smazano = DateTime.Now;
                Dto.KUzivSmazano =  ModulASPESpravce.KodAktualnihoUzivatele;
            }
            else
            { 
                _seznamUloh.ToList().ForEach(X => X.smazTask());
                VratDto().Stav = StavObjektu.Smazany;
            }
        }

        /// <summary>
        /// Metoda zkotroluje zda z každého workflow (s výjimkou Start a Finish)  existuje cesta k ukončení workflow.
        /// </summary>
        /// <returns></returns>
        public bool ZkontrolujValidituSpojeniVeWF()
        {
            // ExistujeCestaDoFisnishe doubles as the visited marker for kontrolaSpojeni, so flags
            // from a previous run must be cleared first.
            _seznamUloh.ToList().ForEach(X => X.ExistujeCestaDoFisnishe = false);
            // Without a Finish task the workflow is invalid; two Finish tasks make SingleOrDefault
            // throw.
            var finishTask = SeznamUloh.SingleOrDefault(X => X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString()));
            if (finishTask == null) return false;

            // Walks joins backwards from Finish and marks every task that can reach it; false if
            // some reached task other than Start has no live incoming join.
            var prvniKontrola = kontrolaSpojeni(finishTask);

            // Every task except Start and Finish must have been marked. Example: Start→A→Finish
            // with a task C that has no path to Finish leaves C unmarked, so the result is false.
            var druhaKontrola = _seznamUloh.Where(X => !X.TypUlohy.Znacka.Equals(TypyUlohy.START.ToString()) && !X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())).All(Y => Y.ExistujeCestaDoFisnishe);

            return prvniKontrola && druhaKontrola;
        }

        /// <summary>
        /// Renumbers tasks breadth-first from Start. Example: Start→A, Start→B, A→C, A→Finish gives
        /// Start 0, A 1, B 2, C 3, Finish 4. Each newly reached task gets one more than the current
        /// maximum, and Finish is always placed last.
        /// </summary>
        public void PrecislujPoradiUloh()
        {
            var startTask = SeznamUloh.Single(X => X.TypUlohy.Znacka.Equals(TypyUlohy.START.ToString()));
            if (startTask != null)
            {
                // -1 marks a task not yet numbered, and Precislovano marks a task already numbered
                // or queued; both are tested throughout precisluj.
                _seznamUloh.ToList().ForEach(X => X.CisloVRade = -1);
                _seznamUloh.ToList().ForEach(X => X.Precislovano = false);

                // Workflow se čísluje do šířky od Start po FINISH. 
                // Do fronty je nutno vložit pouze mnou vybrané tásky nikoli 
                // i tásky které jsou určeny pro precislování jako následek.
                frontaPrecisluj = new Queue<TaskBo>();
                // Start is fixed at 0 before the walk, so its successors start at 1.
                startTask.CisloVRade = 0;
                startTask.Precislovano = true;
                precisluj(startTask);
                // Tasks still at -1 are not reachable from Start through outgoing joins.
                if (SeznamUloh.Any(X => X.CisloVRade == -1))
                {
                    // Kontrola zbývajících tásků. Pokud mají navazní taksy pak do těchto tásků vložíme 
                    // v rámci řady vpravo (za nimi) taskude by se měly zařadit a dám je do fronty Queady.
                    foreach (var nextTask in SeznamUloh.Where(X => X.CisloVRade == -1))
                    {
                        if (nextTask.Precislovano) continue;
                        // Because the Where filter is checked per item, a task numbered by an
                        // earlier precisluj call in this loop no longer has -1 and is skipped.
                        // Leftover tasks without joins get a number but no Precislovano flag.
                        nextTask.CisloVRade = 1 + SeznamUloh.Where(X => !X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())).Max(X => X.CisloVRade);
                        if (nextTask.VystupujiciSpojeni.Count > 0)
                        {
                            nextTask.Precislovano = true;
                            precisluj(nextTask);
                        }
                    }
                }
                // Finish is set only here, at one more than the highest number among the other
                // tasks, so it ends last even though precisluj never numbers it.
                SeznamUloh.Single(X => X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())).CisloVRade = SeznamUloh.Where(X => !X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())).Max(X => X.CisloVRade) + 1;
            }
        }

        /// <summary>
        /// Returns the texts of all problems found; an empty list means the workflow passed these
        /// checks. Task messages are formatted with the task's order number.
        /// </summary>
        public List<string> Kontrolavalidity()
        {
            var listValid = new List<string>();

            // Kontrola zda existuje značka workflow.
            if (String.IsNullOrWhiteSpace(Znacka) || string.IsNullOrEmpty(Znacka))
            {
                listValid.Add(WorkflowStrings.wfStrings_ValidaceWorkflowZnacka);
            }

            // Kontrola zda existuje tabulka workflow.
            if (Tabulka.VratDto() == null)
            {
                listValid.Add(WorkflowStrings.wfStrings_ValidaceWorkflowTabulka);
            }

            // Kontrola zda známky tásků jsou unikátní a neexistují dvě stejné značky tásků v rámci jednoho workflow.
            foreach (TaskBo task in SeznamUloh)
            {
                if (String.IsNullOrWhiteSpace(task.Znacka) || String.IsNullOrEmpty(task.Znacka))
                {
                    listValid.Add(string.Format(WorkflowStrings.wfStrings_ValidaceTaskuZnacka, task.CisloVRade));
                }

                // Kontrola že značka je duplicitní ve work flow
                if (SeznamUloh.Count(X => string.Equals(X.Znacka, task.Znacka)) > 1)
                {
                    listValid.Add(string.Format(WorkflowStrings.wfString_validaceTaskuDuplicitniZnacka, task.CisloVRade));
                }
            }

            return listValid;
        }

        #endregion

        #region Veřejné sdílené metody

        /// <summary>
        /// Wraps a DTO without loading its instances.
        /// </summary>
        public static WorkflowBo VytvorZDto(WorkflowDet_dto dto)
        {
            return new WorkflowBo(dto, false);
        }
        
        /// <summary>
        /// Returns false and leaves the schema unchanged when the designer item count does not
        /// match the task count.
        /// </summary>
        public bool SetSchema(string value)
        {
            if (!validSchema(value))
            {
                return false;
            }
            Schema = value;
            return true;
        }

        #endregion

        #region Soukromé metody

        /// <summary>
        /// Counts DesignerItem elements under DesignerItems below the root and compares that count
        /// with the task count. Malformed XML makes XElement.Parse throw instead of returning
        /// false.
        /// </summary>
        private bool validSchema(string schema)
        {
            return XElement.Parse(schema).Elements().Where(X => X.Name.LocalName.Equals("DesignerItems")).Elements().Where(X => X.Name.LocalName.Equals("DesignerItem")).Count() == SeznamUloh.Count;
        }

        /// <summary>
        /// The handler is attached before the tasks are added, so each Add reaches it; its Contains
        /// check keeps an already-listed DTO from being appended twice. Tasks are added in
        /// CisloVRade order.
        /// </summary>
        private void nastavSeznamUloh(IEnumerable<TaskRow_dto> seznamUloh)
        {
            _seznamUloh = new ObservableCollection<TaskBo>();
            _seznamUloh.CollectionChanged += _seznamUloh_CollectionChanged;
            foreach (var uloha in seznamUloh.OrderBy(X => X.CisloVRade))
            {
                var task = TaskBo.VytvorZDto(uloha);
                task.Workflow = this;
                SeznamUloh.Add(task);
            }
            // The finished list is handed to DataHolder before the incoming tasks are resolved.
            DataHolder.NastavSeznamUloh(_seznamUloh);
            // Runs only after every task is in the list, so each task can see all the others when
            // setting its incoming task.
            SeznamUloh.ToList().ForEach(X => X.NastavVstupniTask());
        }

        private void nastavSeznamInstanci(IEnumerable<InstancesRow_dto> seznamInstanci)
        {
            foreach (InstancesRow_dto instance in seznamInstanci)
            {
                InstanceBo instanceBo = InstanceBo.VytvorZDto(instance);
                // Each instance is labelled with the workflow mark alone, or "mark - name" when a
                // name is set.
                instanceBo.Workflow = string.IsNullOrWhiteSpace(Nazev) ? Znacka : Znacka + " - " + Nazev;
                SeznamInstanci.Add(instanceBo);
            }
        }

        /// <summary>
        /// Goes through the Tabulka setter, so a null table or one without a DTO is ignored.
        /// </summary>
        private void nastavVybrannouTabulku(Tabulka_dto tabulka)
        {
            Tabulka = TabulkaBo.VytvorZDto(tabulka);
        }

        private void nastavSeznamTabulek()
        {
            Tabulky = DataHolder.VratSeznamTabulek();
        }

        private void prepocitejPoradi(int i)
        {
            // Only tasks numbered above i move down by one; the task at i itself keeps its number.
            var seznam = SeznamUloh.OrderBy(X => X.CisloVRade).ToList().FindAll(X => X.CisloVRade > i);
            SeznamUloh.Where(X => seznam.Contains(X)).ToList().ForEach(X => X.CisloVRade--);
        }

        /// <summary>
        /// Recursive backward walk: finds the tasks with a non-deleted outgoing join into task and
        /// marks each one as reaching Finish. Returns false if task has no such join at all.
        /// Already-marked tasks are skipped, which stops cycles; Start is marked but not followed
        /// further, and the loop stops at the first false result.
        /// </summary>
        private bool kontrolaSpojeni(TaskBo task)
        {
            var testValue = true;
            var uzivte = SeznamUloh.Where(X => X.VystupujiciSpojeni.Any(Y => Y.KodVstupniTask.Equals(task.Kod) && !Y.Stav.Equals(StavObjektu.Smazany)));
            if (uzivte.Count().Equals(0)) return false;
            foreach (var tsk in uzivte)
            {
                if (!tsk.ExistujeCestaDoFisnishe)
                {
                    tsk.ExistujeCestaDoFisnishe = true;
                    if (tsk.TypUlohy.Znacka.Equals(TypyUlohy.START.ToString())) continue;
                    testValue = kontrolaSpojeni(tsk);
                    if (!testValue) break;
                }
            }
            return testValue;
        }

        public static int NRUlohy { get; set; }

        /// <summary>
        /// Numbers the successors of uloha breadth-first through the shared queue. If uloha has no
        /// outgoing joins, the walk instead starts from the first unnumbered, unflagged task, other
        /// than Start or Finish, that has joins, and numbers it first. Finish is never numbered
        /// here; PrecislujPoradiUloh places it afterwards.
        /// </summary>
        private void precisluj(TaskBo uloha)
        {
            // Potřebuji vybrat první pro číslování.
            if (uloha.VystupujiciSpojeni.Count == 0)
            {
                uloha = SeznamUloh.Where(X => ((X.VystupujiciSpojeni.Count > 0) && (!X.TypUlohy.Znacka.Equals(TypyUlohy.START.ToString())) && (!X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())) && (X.CisloVRade == -1)) && (!X.Precislovano)).FirstOrDefault();
                if (uloha == null) return;
                // The fallback task is placed right after the highest number among the non-Finish
                // tasks.
                uloha.CisloVRade = 1 + SeznamUloh.Where(X => !X.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())).Max(X => X.CisloVRade);
                uloha.Precislovano = true;
            }

            foreach (var nextTask in uloha.VystupujiciSpojeni)
            {
                // Only Finish, already numbered, or already flagged targets are skipped, so each
                // task gets exactly one number per run.
                if (nextTask.VstupniTask.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())) continue;
                if (nextTask.VstupniTask.CisloVRade != -1) continue;
                if (nextTask.VstupniTask.Precislovano) continue;
                // The maximum is taken over all tasks, with Finish still at -1, so numbers are
                // handed out in discovery order.
                nextTask.VstupniTask.CisloVRade = 1 + SeznamUloh.Max(X => X.CisloVRade);
                nextTask.VstupniTask.Precislovano = true;
                frontaPrecisluj.Enqueue(nextTask.VstupniTask);
            }

            // Standard BFS: a task's successors are numbered when it leaves the queue, giving
            // level-by-level numbering.
            while (frontaPrecisluj.Count > 0)
            {
                var prcTask = frontaPrecisluj.Dequeue();
                if (prcTask.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())) continue;
                if (!prcTask.Precislovano) continue;
                // A task whose successors are all flagged has nothing left to number.
                if (!prcTask.VystupujiciSpojeni.Any(X => !X.VstupniTask.Precislovano)) continue;
                foreach (var nextTask in prcTask.VystupujiciSpojeni)
                {
                    if (nextTask.VstupniTask.TypUlohy.Znacka.Equals(TypyUlohy.KONEC.ToString())) continue;
                    if (nextTask.VstupniTask.CisloVRade != -1) continue;
                    if (nextTask.VstupniTask.Precislovano) continue;
                    nextTask.VstupniTask.CisloVRade = 1 + SeznamUloh.Max(X => X.CisloVRade);
                    nextTask.VstupniTask.Precislovano = true;
                    frontaPrecisluj.Enqueue(nextTask.VstupniTask);
                }
            }
        }

        /// <summary>
        /// Mirrors changes to the task list into the workflow DTO, using only the first item of
        /// each event. Added tasks have their DTO appended if it is missing. Removed tasks stay in
        /// Dto.SeznamUloh, and their DTO is marked Smazany so that the server sees the deletion.
        /// Other actions such as Reset or Replace are ignored.
        /// </summary>
        private void _seznamUloh_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    var temp = (e.NewItems[0] as TaskBo).VratDto();
                    if (!Dto.SeznamUloh.Contains(temp)) Dto.SeznamUloh.Add(temp);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    (e.OldItems[0] as TaskBo).VratDto().Stav = StavObjektu.Smazany;
                    break;
            }
        }
       
        #endregion
    }
}

/*
 * Builds and edits a workflow diagram on a WPF canvas. nactiSchema parses the XML schema of the
 * WorkflowBo in DataContext into DesignerItem shapes and gives each shape the task with the same
 * SchemaID. It then draws a Connection for every output join whose source and target tasks both
 * have a shape. prenactiSchemaVBoWF goes the other way, walking the canvas children and writing
 * positions, sizes, content and connections back as XML. Shapes and connections put themselves
 * into the canvas's shared SelectionService when clicked, and deleting, colouring and path marking
 * all act on that selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Schema.Controls;
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeServer.Interface.SharedDTO;

namespace AspeClient.modulWorkflow.Komponenty.Schema
{
    /// <summary>
    /// Plátno schématu workflow. Prvky (DesignerItem) bere z XML schématu šablony (WorkflowBo.Schema:
    /// Root/DesignerItems/DesignerItem s ID, Left, Top, Width, Height, Content), každému dá za
    /// DataContext úlohu se stejným SchemaID; spojení (Connection) kreslí z výstupních spojení úloh
    /// (TaskJoinBo: z úlohy do VstupniTask). prenactiSchemaVBoWF zapíše polohy a spojení zpět.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        private static readonly Brush barvaCesty = Brushes.Red;

        public DesignerCanvas()
        {
            // Each canvas owns its own selection; shapes and connections reach it through their
            // parent canvas.
            SelectionService = new SelectionService();
            // A non-null background lets empty areas receive mouse clicks, which the deselect
            // handler in OnMouseLeftButtonDown depends on.
            Background = Brushes.White;
        }

        public SelectionService SelectionService { get; private set; }

        /// <summary>Načte prvky a spojení schématu šablony z DataContextu (WorkflowBo).</summary>
        public void nactiSchema()
        {
            // The selection is published through DataHolder.Selection before the early return, so
            // it is set even when no schema is loaded.
            DataHolder.Selection = SelectionService;
            // Reloading starts from an empty canvas and selection; without this, a second call
            // would stack a second copy of every shape.
            SelectionService.CurrentSelection.Clear();
            Children.Clear();
            var wf = DataContext as WorkflowBo;
            if (wf == null || string.IsNullOrEmpty(wf.Schema))
                return;

            // XElement.Parse throws on malformed XML and nothing here catches it, so the exception
            // reaches the caller.
            var root = XElement.Parse(wf.Schema);
            var prvky = new Dictionary<Guid, DesignerItem>();
            // Elements are matched by local name only, so they are found with or without an XML
            // namespace; only DesignerItem elements directly under a DesignerItems child of the
            // root are read.
            foreach (var x in root.Elements().Where(e => e.Name.LocalName == "DesignerItems").Elements().Where(e => e.Name.LocalName == "DesignerItem"))
            {
                // ID must exist and be a valid Guid: a missing element gives null and new
                // Guid(null) throws.
                var id = new Guid(hodnota(x, "ID"));
                // The task may be null when no task has this SchemaID; the shape is still created,
                // with empty fallback text.
                var uloha = wf.SeznamUloh.FirstOrDefault(t => t.SchemaID == id);
                // A missing ParentID becomes Guid.Empty, and IsGroup is true only for the text
                // "true" in any case. Missing or unreadable sizes become 0.
                var item = new DesignerItem(id)
                {
                    Width = cislo(x, "Width"),
                    Height = cislo(x, "Height"),
                    DataContext = uloha,
                    Content = obsah(hodnota(x, "Content"), uloha),
                    ParentID = new Guid(hodnota(x, "ParentID") ?? Guid.Empty.ToString()),
                    IsGroup = "true".Equals(hodnota(x, "IsGroup"), StringComparison.OrdinalIgnoreCase)
                };
                SetLeft(item, cislo(x, "Left"));
                SetTop(item, cislo(x, "Top"));
                // zIndex is read as a double and truncated, so "2.7" gives 2.
                SetZIndex(item, (int)cislo(x, "zIndex"));
                Children.Add(item);
                // A duplicate ID overwrites the dictionary entry: both shapes stay on the canvas,
                // but connections attach to the later one.
                prvky[id] = item;
            }

            // Connections are rebuilt from each task's VystupujiciSpojeni, not from the
            // Connections element that prenactiSchemaVBoWF writes.
            foreach (var uloha in wf.SeznamUloh)
                foreach (var spoj in uloha.VystupujiciSpojeni)
                {
                    DesignerItem zdroj, cil;
                    // A join is skipped when it has no target task or when either end has no shape
                    // on the canvas.
                    if (spoj.VstupniTask == null || !prvky.TryGetValue(uloha.SchemaID, out zdroj) || !prvky.TryGetValue(spoj.VstupniTask.SchemaID, out cil))
                        continue;
                    // The join is kept as DataContext so that OznacCestu, deletion and saving can
                    // read its SchemaID.
                    Children.Add(new Connection(zdroj, cil) { DataContext = spoj });
                }
        }

        /// <summary>
        /// Zapíše do šablony <paramref name="wf"/> schéma podle plátna: polohy, velikosti a obsah
        /// prvků a spojení (ID spojení, zdrojového a cílového prvku).
        /// </summary>
        public void prenactiSchemaVBoWF(WorkflowBo wf)
        {
            if (wf == null)
                return;
            // Numbers are written in invariant culture, and unset Left/Top values (NaN) are
            // written as 0, so cislo can read them back. Only UIElement content other than a
            // TextBlock is saved as XAML. The fallback TextBlock is saved as empty text, so the
            // next load recreates it from the task's Znacka. A connection whose DataContext is not
            // a TaskJoinBo is saved with ID Guid.Empty.
            var root = new XElement("Root",
                new XElement("DesignerItems", Children.OfType<DesignerItem>().Select(i => new XElement("DesignerItem",
                    new XElement("Left", cisloText(GetLeft(i))),
                    new XElement("Top", cisloText(GetTop(i))),
                    new XElement("Width", cisloText(i.Width)),
                    new XElement("Height", cisloText(i.Height)),
                    new XElement("ID", i.ID),
                    new XElement("zIndex", GetZIndex(i)),
                    new XElement("IsGroup", i.IsGroup ? "true" : "false"),
                    new XElement("ParentID", i.ParentID),
                    new XElement("Content", i.Content is UIElement && !(i.Content is TextBlock) ? XamlWriter.Save(i.Content) : string.Empty)))),
                new XElement("Connections", Children.OfType<Connection>().Select(c => new XElement("Connection",
                    new XElement("ID", c.DataContext is TaskJoinBo ? ((TaskJoinBo)c.DataContext).SchemaID : Guid.Empty),
                    new XElement("SourceID", c.Source.ID),
                    new XElement("SinkID", c.Sink.ID)))));
            // The schema is stored as a single unindented line.
            wf.SetSchema(root.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>Vybraným spojením dá barvu zvolenou v liště.</summary>
        public void NastavBarvuZToolBaru(Brush barva)
        {
            // Only selected connections are coloured; selected shapes are ignored. A connection
            // that is still selected keeps showing blue until it is deselected, because selection
            // has priority in Connection.obnov.
            foreach (var spoj in SelectionService.CurrentSelection.OfType<Connection>())
                spoj.Barva = barva;
        }

        /// <summary>
        /// Vyznačí cestu, kterou instance workflow prošla (spojení a úlohy podle SchemaID), a úlohy
        /// <paramref name="ulohyNaCeste"/>.
        /// </summary>
        public void OznacCestu(List<PathWorkflow_dto> cesta, IEnumerable<RunningTaskBo> ulohyNaCeste)
        {
            // A null path is treated as empty; only steps that carry a join SchemaID mark a
            // connection.
            var spoje = new HashSet<Guid>((cesta ?? new List<PathWorkflow_dto>()).Where(p => p.JoinSchemaID.HasValue).Select(p => p.JoinSchemaID.Value));
            // Both the outgoing and incoming task of each step are marked, and null ids are
            // dropped.
            var ulohy = new HashSet<Guid>((cesta ?? new List<PathWorkflow_dto>()).SelectMany(p => new[] { p.TaskOutSchemaID, p.TaskInSchemaID }).Where(g => g.HasValue).Select(g => g.Value));
            // Running tasks are marked even if no path step mentions them.
            if (ulohyNaCeste != null)
                foreach (var r in ulohyNaCeste.Where(r => r.Task != null))
                    ulohy.Add(r.Task.SchemaID);
            // Every connection and shape is assigned true or false, so marks from an earlier call
            // are cleared. A connection without a TaskJoinBo is never marked.
            foreach (var spoj in Children.OfType<Connection>())
                spoj.NaCeste = spoj.DataContext is TaskJoinBo && spoje.Contains(((TaskJoinBo)spoj.DataContext).SchemaID);
            foreach (var item in Children.OfType<DesignerItem>())
                item.NaCeste = ulohy.Contains(item.ID);
        }

        /// <summary>Zvýrazní (nebo zruší zvýraznění) spojení vybraného výstupu úlohy.</summary>
        public void OznacCestuProVybrannyVystup(Connection spoj, bool oznacit)
        {
            // 4 highlights the connection, and 2 restores the width that Connection's Path starts
            // with.
            spoj.StrokeThickness = oznacit ? 4 : 2;
        }

        /// <summary>
        /// Smaže vybrané prvky i jejich spojení z plátna a jejich úlohy a spojení ze šablony.
        /// </summary>
        public void DeleteCurrentSelection()
        {
            // When DataContext is not a WorkflowBo, only the canvas changes and the template stays
            // as it was.
            var wf = DataContext as WorkflowBo;
            var prvky = SelectionService.CurrentSelection.OfType<DesignerItem>().ToList();
            // Connections touching a deleted shape are added, so no connection is left pointing at
            // a removed shape. Union lists a connection that is both selected and attached only
            // once.
            var spoje = SelectionService.CurrentSelection.OfType<Connection>()
                .Union(Children.OfType<Connection>().Where(c => prvky.Contains(c.Source) || prvky.Contains(c.Sink))).ToList();
            foreach (var spoj in spoje)
            {
                var join = spoj.DataContext as TaskJoinBo;
                // ToList copies the matching tasks first, so removing joins does not modify a
                // collection that is being enumerated.
                if (join != null && wf != null)
                    foreach (var uloha in wf.SeznamUloh.Where(u => u.VystupujiciSpojeni.Contains(join)).ToList())
                        uloha.VystupujiciSpojeni.Remove(join);
                Children.Remove(spoj);
            }
            // Connections are removed before shapes. A task is removed from SeznamUloh only if it
            // is actually in it.
            foreach (var item in prvky)
            {
                var uloha = item.DataContext as TaskBo;
                if (uloha != null && wf != null && wf.SeznamUloh.Contains(uloha))
                    wf.SeznamUloh.Remove(uloha);
                Children.Remove(item);
            }
            SelectionService.CurrentSelection.Clear();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Source equals the canvas only when the bare background is clicked; clicks on shapes
            // or connections have those as source. Each flag is reset through a copy of the list,
            // so borders and colours return to normal.
            if (e.Source == this)
            {
                foreach (var s in SelectionService.CurrentSelection.ToList())
                    s.IsSelected = false;
                SelectionService.CurrentSelection.Clear();
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // plátno je tak velké, aby se do něj vešly všechny prvky (posuvník ScrollVieweru)
            var velikost = new Size();
            foreach (UIElement prvek in InternalChildren)
            {
                // Children are measured without limits, so their DesiredSize is their natural
                // size.
                prvek.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                // An unset Left/Top is NaN and counts as 0. For example, a shape at Left 100 and
                // 80 wide needs a width of 180.
                double x = GetLeft(prvek), y = GetTop(prvek);
                velikost.Width = Math.Max(velikost.Width, (double.IsNaN(x) ? 0 : x) + prvek.DesiredSize.Width);
                velikost.Height = Math.Max(velikost.Height, (double.IsNaN(y) ? 0 : y) + prvek.DesiredSize.Height);
            }
            // A 10-pixel margin is added past the farthest child, so the example needs 190.
            velikost.Width += 10;
            velikost.Height += 10;
            return velikost;
        }

        private static string hodnota(XElement x, string jmeno)
        {
            // Returns the text of the first child with that local name, or null when there is
            // none.
            var e = x.Elements().FirstOrDefault(p => p.Name.LocalName == jmeno);
            return e == null ? null : e.Value;
        }

        private static double cislo(XElement x, string jmeno)
        {
            double d;
            // Missing or unparseable text gives 0; invariant culture means "12.5" gives 12.5,
            // while "12,5" fails and gives 0.
            return double.TryParse(hodnota(x, jmeno), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private static string cisloText(double d)
        {
            return (double.IsNaN(d) ? 0 : d).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Obsah prvku: uložený XAML tvaru (jeho jmenné prostory schématu jsou v tomto sestavení),
        /// jinak text se značkou úlohy.
        /// </summary>
        private static object obsah(string xaml, TaskBo uloha)
        {
            if (!string.IsNullOrEmpty(xaml))
            {
                try
                {
                    // The assembly name in the saved XAML is rewritten to this assembly's name, so
                    // clr-namespace references resolve here. Only XamlParseException is caught,
                    // which falls through to the text fallback; any other exception propagates.
                    return XamlReader.Parse(xaml.Replace(";assembly=modulWorkflow", ";assembly=" + typeof(DesignerCanvas).Assembly.GetName().Name));
                }
                catch (XamlParseException)
                {
                }
            }
            // The fallback shows the task's Znacka centred in the shape; with no task the text is
            // empty.
            return new TextBlock { Text = uloha == null ? string.Empty : uloha.Znacka, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }
    }

    /// <summary>
    /// Prvek schématu (úloha): tvar, který se tahem posouvá (DragThumb), a výběr kliknutím.
    /// </summary>
    public class DesignerItem : ContentControl, ISelectable, IGroupable
    {
        /// <summary>
        /// These are attached ControlTemplate properties with the usual Get/Set accessors; nothing
        /// in this class reads them.
        /// </summary>
        public static readonly DependencyProperty DragThumbTemplateProperty =
            DependencyProperty.RegisterAttached("DragThumbTemplate", typeof(ControlTemplate), typeof(DesignerItem));
        public static readonly DependencyProperty ConnectorDecoratorTemplateProperty =
            DependencyProperty.RegisterAttached("ConnectorDecoratorTemplate", typeof(ControlTemplate), typeof(DesignerItem));

        public static ControlTemplate GetDragThumbTemplate(UIElement prvek) { return (ControlTemplate)prvek.GetValue(DragThumbTemplateProperty); }
        public static void SetDragThumbTemplate(UIElement prvek, ControlTemplate hodnota) { prvek.SetValue(DragThumbTemplateProperty, hodnota); }
        public static ControlTemplate GetConnectorDecoratorTemplate(UIElement prvek) { return (ControlTemplate)prvek.GetValue(ConnectorDecoratorTemplateProperty); }
        public static void SetConnectorDecoratorTemplate(UIElement prvek, ControlTemplate hodnota) { prvek.SetValue(ConnectorDecoratorTemplateProperty, hodnota); }

        private bool isSelected, naCeste;

        /// <summary>
        /// A new shape gets a fresh Guid, while the loader passes the saved ID.
        /// </summary>
        public DesignerItem() : this(Guid.NewGuid()) { }

        public DesignerItem(Guid id)
        {
            ID = id;
            // The template is a 1-pixel Border bound to the item's BorderBrush, around a Grid that
            // holds an invisible DragThumb under a ContentPresenter. Because the presenter ignores
            // hit testing, clicks on the drawn shape reach the thumb. The thumb's DataContext is
            // the item itself.
            var mrizka = new FrameworkElementFactory(typeof(Grid));
            var tah = new FrameworkElementFactory(typeof(DragThumb));
            tah.SetValue(FrameworkElement.DataContextProperty, this);
            tah.SetValue(OpacityProperty, 0d);
            var obsah = new FrameworkElementFactory(typeof(ContentPresenter));
            obsah.SetValue(IsHitTestVisibleProperty, false);
            mrizka.AppendChild(tah);
            mrizka.AppendChild(obsah);
            var okraj = new FrameworkElementFactory(typeof(Border));
            okraj.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            okraj.SetBinding(Border.BorderBrushProperty, new System.Windows.Data.Binding("BorderBrush") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            okraj.AppendChild(mrizka);
            Template = new ControlTemplate(typeof(DesignerItem)) { VisualTree = okraj };
            // The border is transparent so it keeps its layout space but stays hidden until the
            // shape is selected or on the path.
            BorderBrush = Brushes.Transparent;
        }

        public Guid ID { get; private set; }
        public bool IsGroup { get; set; }
        public Guid ParentID { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; obnovOkraj(); }
        }

        /// <summary>Úloha leží na cestě, kterou instance workflow prošla.</summary>
        public bool NaCeste
        {
            get { return naCeste; }
            set { naCeste = value; obnovOkraj(); }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            var canvas = VisualTreeHelper.GetParent(this) as DesignerCanvas;
            if (canvas == null)
                return;
            // A plain click on an unselected shape replaces the selection. Shift or Ctrl adds to
            // it, and a plain click on an already selected shape keeps the whole group selected.
            if ((Keyboard.Modifiers & (ModifierKeys.Shift | ModifierKeys.Control)) == ModifierKeys.None && !IsSelected)
            {
                foreach (var s in canvas.SelectionService.CurrentSelection.ToList())
                    s.IsSelected = false;
                canvas.SelectionService.CurrentSelection.Clear();
            }
            if (!IsSelected)
            {
                IsSelected = true;
                canvas.SelectionService.CurrentSelection.Add(this);
            }
        }

        /// <summary>Místa prvku, odkud a kam vedou spojení (výstupy rozdělení, vstupy spojení).</summary>
        public List<Connector> Connectors { get; } = new List<Connector>();

        /// <summary>
        /// Smaže (Smaz) nebo spočítá (Spocitej) místa spojení prvku <paramref name="item"/> na straně
        /// <paramref name="strana"/>; vrací jejich počet.
        /// </summary>
        internal int ProvedOperaciSConnectory(DesignerItem item, ConnectorOrientation strana, OperaceSKonektory operace)
        {
            // The count is taken before removal, so with Smaz it returns how many were removed. It
            // acts on the item argument, not on this shape.
            int pocet = item.Connectors.Count(c => c.Orientation == strana);
            if (operace == OperaceSKonektory.Smaz)
                item.Connectors.RemoveAll(c => c.Orientation == strana);
            return pocet;
        }

        /// <summary>Přidá rozdělení <paramref name="pocet"/> výstupů typu <paramref name="vystup"/> (dole).</summary>
        public void pridejVystupniConnectoryProSplit(int pocet, TaskOutputs_dto vystup)
        {
            // Connectors are spread evenly along the bottom edge: for 3 outputs, X is 0.25, 0.5
            // and 0.75 and Y is 1. The mark is null when the output or its type is missing.
            for (int i = 0; i < pocet; i++)
                Connectors.Add(new Connector
                {
                    Name = "Bottom" + i,
                    Orientation = ConnectorOrientation.Bottom,
                    Position = new Point((i + 1) / (double)(pocet + 1), 1),
                    ZnackaTypVystupu = vystup == null || vystup.TypVystupu == null ? null : vystup.TypVystupu.Znacka
                });
        }

        /// <summary>Přidá spojení <paramref name="pocet"/> vstupů (nahoře).</summary>
        public void pridejVstupniConnectoryProJoin(int pocet)
        {
            // Same spacing as for outputs, but on the top edge (Y 0).
            for (int i = 0; i < pocet; i++)
                Connectors.Add(new Connector { Name = "Top" + i, Orientation = ConnectorOrientation.Top, Position = new Point((i + 1) / (double)(pocet + 1), 0) });
        }

        /// <summary>Otevře okno detailu úlohy prvku (automatické nebo uživatelské).</summary>
        public void OpenDetailWindow()
        {
            var uloha = DataContext as TaskBo;
            if (uloha == null)
                return;
            // The window gets the automatic flag only when the task has a type and that type is
            // JeAutomaticka. ShowDialog blocks until the window closes.
            var okno = new Windows.DesignItemWindow(uloha.TypUlohy != null && uloha.TypUlohy.JeAutomaticka) { DataContext = uloha };
            okno.ShowDialog();
        }

        private void obnovOkraj()
        {
            // Selection outranks the path mark: a selected shape on the path shows blue, not red.
            BorderBrush = isSelected ? Brushes.DodgerBlue : naCeste ? Brushes.Red : Brushes.Transparent;
        }
    }

    /// <summary>Spojení dvou prvků schématu (výstup úlohy do další úlohy): čára se šipkou.</summary>
    public class Connection : ContentControl, ISelectable
    {
        /// <summary>
        /// Fill matches Stroke so the arrowhead triangle is drawn solid.
        /// </summary>
        private readonly Path cara = new Path { StrokeThickness = 2, Stroke = Brushes.Black, Fill = Brushes.Black };
        private Brush barva = Brushes.Black;
        private bool isSelected, naCeste;

        public Connection(DesignerItem source, DesignerItem sink)
        {
            Source = source;
            Sink = sink;
            Content = cara;
            // překreslí se, když se prvek posune (DragThumb mění Canvas.Left/Top) nebo změní velikost
            foreach (var prvek in new[] { source, sink })
            {
                // The connection follows both ends, redrawing on resizing and on Canvas.Left/Top
                // changes.
                prvek.SizeChanged += (s, e) => prekresli();
                System.ComponentModel.DependencyPropertyDescriptor.FromProperty(Canvas.LeftProperty, typeof(DesignerItem)).AddValueChanged(prvek, (s, e) => prekresli());
                System.ComponentModel.DependencyPropertyDescriptor.FromProperty(Canvas.TopProperty, typeof(DesignerItem)).AddValueChanged(prvek, (s, e) => prekresli());
            }
            // Before layout, ActualWidth and ActualHeight are 0, so the first correct drawing
            // happens on Loaded.
            Loaded += (s, e) => prekresli();
            MouseLeftButtonDown += (s, e) =>
            {
                // Clicking a connection adds it to the selection without clearing other items.
                // Handled stops the click from bubbling further.
                var canvas = Parent as DesignerCanvas;
                if (canvas == null) return;
                IsSelected = true;
                if (!canvas.SelectionService.CurrentSelection.Contains(this))
                    canvas.SelectionService.CurrentSelection.Add(this);
                e.Handled = true;
            };
        }

        public DesignerItem Source { get; private set; }
        public DesignerItem Sink { get; private set; }

        public Brush Barva
        {
            get { return barva; }
            set { barva = value; obnov(); }
        }

        public double StrokeThickness
        {
            get { return cara.StrokeThickness; }
            set { cara.StrokeThickness = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; obnov(); }
        }

        public bool NaCeste
        {
            get { return naCeste; }
            set { naCeste = value; obnov(); }
        }

        private void obnov()
        {
            // As with shapes, selected (blue) beats on-path (red), which beats the chosen colour.
            var b = isSelected ? Brushes.DodgerBlue : naCeste ? Brushes.Red : barva;
            cara.Stroke = b;
            cara.Fill = b;
        }

        private static Point stred(DesignerItem i)
        {
            double x = Canvas.GetLeft(i), y = Canvas.GetTop(i);
            // Centre of the shape, with an unset Left/Top counted as 0.
            return new Point((double.IsNaN(x) ? 0 : x) + i.ActualWidth / 2, (double.IsNaN(y) ? 0 : y) + i.ActualHeight / 2);
        }

        private void prekresli()
        {
            Point a = stred(Source), b = stred(Sink);
            // čára končí na okraji cílového prvku, tam je šipka
            var smer = b - a;
            // When the centres are under 1 pixel apart, Normalize would yield NaN, so the previous
            // geometry is kept.
            if (smer.Length < 1) return;
            smer.Normalize();
            // Example: centres (0,0) and (100,0) with a 40×40 target give okraj 20 and an end at
            // (80,0). The arrowhead corners are then (70,5) and (70,-5).
            double okraj = Math.Min(Sink.ActualWidth, Sink.ActualHeight) / 2;
            var konec = b - smer * okraj;
            var kolmo = new Vector(-smer.Y, smer.X);
            var g = new StreamGeometry();
            using (var ctx = g.Open())
            {
                // The first figure is an open, unfilled line; the second is a closed, filled
                // triangle for the arrowhead.
                ctx.BeginFigure(a, false, false);
                ctx.LineTo(konec, true, false);
                ctx.BeginFigure(konec, true, true);
                ctx.LineTo(konec - smer * 10 + kolmo * 5, true, false);
                ctx.LineTo(konec - smer * 10 - kolmo * 5, true, false);
            }
            cara.Data = g;
        }
    }

    /// <summary>Místo prvku schématu, odkud vede spojení (výstup úlohy), jak je ukládá obsah prvku.</summary>
    public class Connector : Control
    {
        public ConnectorOrientation Orientation { get; set; }
        /// <summary>
        /// Position is a fraction (0..1) of the shape's area, as set by the connector-adding
        /// methods.
        /// </summary>
        public Point Position { get; set; }
        public string ZnackaTypVystupu { get; set; }
    }
}

namespace AspeClient.modulWorkflow.Komponenty.Schema.Controls
{
    /// <summary>Panel, který prvky klade na relativní místo (0..1) své plochy, jak je ukládá obsah prvku schématu.</summary>
    public class RelativePositionPanel : Panel
    {
        /// <summary>
        /// AffectsParentArrange makes a change of position re-arrange the panel.
        /// </summary>
        public static readonly DependencyProperty RelativePositionProperty = DependencyProperty.RegisterAttached("RelativePosition", typeof(Point),
            typeof(RelativePositionPanel), new FrameworkPropertyMetadata(new Point(0, 0), FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static Point GetRelativePosition(UIElement prvek) { return (Point)prvek.GetValue(RelativePositionProperty); }
        public static void SetRelativePosition(UIElement prvek, Point hodnota) { prvek.SetValue(RelativePositionProperty, hodnota); }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement prvek in InternalChildren)
                prvek.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // The panel asks for no size and uses whatever area its parent arranges.
            return new Size();
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement prvek in InternalChildren)
            {
                var p = GetRelativePosition(prvek);
                // The fraction applies to the free space, so 0.5 centres a child: a 20-wide child
                // in a 200-wide panel lands at 90, and 1 puts it flush right. NaN (for example 0 ×
                // infinity) falls back to 0.
                double x = (arrangeSize.Width - prvek.DesiredSize.Width) * p.X;
                double y = (arrangeSize.Height - prvek.DesiredSize.Height) * p.Y;
                prvek.Arrange(new Rect(new Point(double.IsNaN(x) ? 0 : x, double.IsNaN(y) ? 0 : y), prvek.DesiredSize));
            }
            return arrangeSize;
        }
    }
}

// Stand-in for Dundas Chart for Windows Forms (Dundas.Charting.WinControl, not served on NuGet), drawn by
// ZedGraph 5.2.1 (NuGet), which runs under Mono. Only the members the investment plan's chart (025 graf) uses:
// the Chart is a ZedGraphControl, its one ChartArea is the control's GraphPane (axes and scales), each Series
// is a curve of that pane over the series' own points, the one Legend is the pane's legend.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;

namespace Dundas.Charting.WinControl
{
    public enum AntiAliasing { None = 0, Graphics = 2 }

    public enum ChartColorPalette { None, BrightPastel }

    public enum LegendStyle { Column, Row }

    public enum LegendDocking { Top, Right, Bottom, Left }

    public enum ChartValueTypes { Auto, DateTime }

    public enum TickMarkStyle { None, Outside, Inside, Cross }

    /// <summary>The chart control: series and one chart area on ZedGraph's pane, the one legend.</summary>
    public class Chart : ZedGraphControl
    {
        /// <summary>Dundas' BrightPastel palette: the series take its colours in turn.</summary>
        private static readonly Color[] BrightPastel =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146),
            Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221),
            Color.FromArgb(202, 107, 75), Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129),
            Color.FromArgb(241, 185, 168), Color.FromArgb(224, 131, 10), Color.FromArgb(120, 147, 190)
        };

        private AntiAliasing _vyhlazovani;
        private ChartColorPalette _paleta;
        private bool _inicializace;

        public Chart()
        {
            GraphPane.Title.IsVisible = false;
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Legend = new Legend(this);
            BorderSkin = new BorderSkin();
        }

        public ChartAreaCollection ChartAreas { get; }

        public SeriesCollection Series { get; }

        public Legend Legend { get; }

        public BorderSkin BorderSkin { get; }

        /// <summary>Data of the chart in Dundas' serialized form; kept, not read.</summary>
        public string ChartData { get; set; }

        /// <summary>Graphics: the curves' lines and markers are anti-aliased.</summary>
        public AntiAliasing AntiAliasing
        {
            get { return _vyhlazovani; }
            set { _vyhlazovani = value; Series.Serie.ForEach(Obarvi); }
        }

        public ChartColorPalette Palette
        {
            get { return _paleta; }
            set { _paleta = value; Series.Serie.ForEach(Obarvi); }
        }

        /// <summary>The chart's background: the pane's fill.</summary>
        public new Color BackColor
        {
            get { return GraphPane.Fill.Color; }
            set { base.BackColor = value; GraphPane.Fill = new Fill(value); }
        }

        public Color BorderLineColor
        {
            get { return GraphPane.Border.Color; }
            set { GraphPane.Border.Color = value; }
        }

        /// <summary>Dundas stops drawing from BeginInit to EndInit; EndInit scales the axes to the data and draws.</summary>
        public void BeginInit() { _inicializace = true; }

        public void EndInit()
        {
            _inicializace = false;
            GraphPane.AxisChange();
            Invalidate();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (!_inicializace) base.OnPaint(e);
        }

        /// <summary>A series' colour from the palette (by its place) and the chart's anti-aliasing.</summary>
        internal void Obarvi(Series serie)
        {
            int poradi = Series.Serie.IndexOf(serie);
            if (_paleta == ChartColorPalette.BrightPastel && poradi >= 0)
            {
                Color barva = BrightPastel[poradi % BrightPastel.Length];
                serie.Krivka.Line.Color = barva;
                serie.Krivka.Symbol.Fill = new Fill(barva);
            }
            serie.Krivka.Line.IsAntiAlias = serie.Krivka.Symbol.IsAntiAlias = _vyhlazovani == AntiAliasing.Graphics;
        }
    }

    /// <summary>Dundas' frame around the chart; without a skin style (ZedGraph draws none) its page colour is not drawn.</summary>
    public class BorderSkin
    {
        public Color PageColor { get; set; }
    }

    /// <summary>The chart's areas; ZedGraph's control has one pane, so one area.</summary>
    public class ChartAreaCollection
    {
        private readonly Chart _graf;
        private readonly List<ChartArea> _oblasti = new List<ChartArea>();

        internal ChartAreaCollection(Chart graf) { _graf = graf; }

        public ChartArea this[int index] { get { return _oblasti[index]; } }

        /// <summary>The area's pane (its axes) becomes the chart's pane, with what the chart had set on its pane so far.</summary>
        public void Add(ChartArea item)
        {
            if (_oblasti.Count > 0) throw new NotSupportedException("ZedGraph's control has one pane: one chart area.");
            GraphPane dosud = _graf.GraphPane;
            item.Pane.Rect = dosud.Rect;
            item.Pane.Fill = dosud.Fill;
            item.Pane.Border = dosud.Border;
            item.Pane.Legend.IsHStack = dosud.Legend.IsHStack;
            item.Pane.Legend.Position = dosud.Legend.Position;
            item.Pane.Legend.IsReverse = dosud.Legend.IsReverse;
            item.Pane.CurveList.AddRange(dosud.CurveList);
            _graf.GraphPane = item.Pane;
            _oblasti.Add(item);
        }
    }

    /// <summary>A chart area: ZedGraph's pane with its X and Y axes.</summary>
    public class ChartArea
    {
        internal readonly GraphPane Pane = new GraphPane();

        public ChartArea()
        {
            Pane.Title.IsVisible = false;
            // Dundas draws fonts at their size, whatever the chart's size.
            Pane.IsFontsScaled = false;
            AxisX = new Axis(Pane.XAxis);
            AxisY = new Axis(Pane.YAxis);
        }

        public string Name { get; set; }

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        /// <summary>One font size for all axes when labels are fitted; the fonts here are not fitted (see <see cref="Axis.LabelsAutoFit"/>).</summary>
        public bool EquallySizedAxesFont { get; set; }
    }

    /// <summary>An axis of the area, on ZedGraph's axis and its scale.</summary>
    public class Axis
    {
        private readonly ZedGraph.Axis _osa;

        internal Axis(ZedGraph.Axis osa)
        {
            _osa = osa;
            // Dundas labels the values whole; ZedGraph would divide them by a power of ten shown by the title.
            osa.Scale.Mag = 0;
            LabelStyle = new LabelStyle(osa);
            MajorTickMark = new TickMark(osa.MajorTic);
        }

        public LabelStyle LabelStyle { get; }

        public TickMark MajorTickMark { get; }

        /// <summary>Dundas fits the labels to the room; ZedGraph leaves out labels that would overlap.</summary>
        public bool LabelsAutoFit
        {
            get { return _osa.Scale.IsPreventLabelOverlap; }
            set { _osa.Scale.IsPreventLabelOverlap = value; }
        }

        /// <summary>A margin beyond the data at both ends of the axis: ZedGraph's grace.</summary>
        public bool Margin
        {
            get { return _osa.Scale.MaxGrace > 0; }
            set { _osa.Scale.MinGrace = _osa.Scale.MaxGrace = value ? Scale.Default.MaxGrace : 0; }
        }

        public double Minimum
        {
            get { return _osa.Scale.Min; }
            set { _osa.Scale.Min = value; }
        }

        public double Maximum
        {
            get { return _osa.Scale.Max; }
            set { _osa.Scale.Max = value; }
        }

        /// <summary>Dundas' axis may start from zero; ZedGraph chooses the range itself (kept, not read).</summary>
        public bool StartFromZero { get; set; }

        public string Title
        {
            get { return _osa.Title.Text; }
            set { _osa.Title.Text = value; }
        }

        /// <summary>Where along the axis Dundas puts the title; ZedGraph centres it (kept, not read).</summary>
        public StringAlignment TitleAlignment { get; set; }

        public Font TitleFont
        {
            get { return LabelStyle.Pismo(_osa.Title.FontSpec); }
            set { LabelStyle.Nastav(_osa.Title.FontSpec, value); }
        }
    }

    /// <summary>An axis' labels: ZedGraph's scale font, format and step.</summary>
    public class LabelStyle
    {
        private readonly ZedGraph.Axis _osa;

        internal LabelStyle(ZedGraph.Axis osa) { _osa = osa; }

        public Font Font
        {
            get { return Pismo(_osa.Scale.FontSpec); }
            set { Nastav(_osa.Scale.FontSpec, value); }
        }

        public string Format
        {
            get { return _osa.Scale.Format; }
            set { _osa.Scale.Format = value; }
        }

        /// <summary>0 is Dundas' automatic interval.</summary>
        public double Interval
        {
            get { return _osa.Scale.MajorStepAuto ? 0 : _osa.Scale.MajorStep; }
            set { if (value == 0) _osa.Scale.MajorStepAuto = true; else _osa.Scale.MajorStep = value; }
        }

        internal static Font Pismo(FontSpec pismo)
        {
            return pismo.GetFont(1f);
        }

        internal static void Nastav(FontSpec pismo, Font font)
        {
            pismo.Family = font.FontFamily.Name;
            pismo.Size = font.SizeInPoints;
            pismo.IsBold = font.Bold;
            pismo.IsItalic = font.Italic;
            pismo.IsUnderline = font.Underline;
        }
    }

    /// <summary>An axis' major tick marks, on ZedGraph's major tics (a cross one is inside and outside).</summary>
    public class TickMark
    {
        private readonly MajorTic _znacka;

        internal TickMark(MajorTic znacka) { _znacka = znacka; }

        public TickMarkStyle Style
        {
            get { return (TickMarkStyle)((_znacka.IsOutside ? 1 : 0) + (_znacka.IsInside ? 2 : 0)); }
            set
            {
                _znacka.IsOutside = value == TickMarkStyle.Outside || value == TickMarkStyle.Cross;
                _znacka.IsInside = value == TickMarkStyle.Inside || value == TickMarkStyle.Cross;
                _znacka.IsOpposite = false;
            }
        }
    }

    /// <summary>The chart's one legend: the pane's legend.</summary>
    public class Legend
    {
        private readonly Chart _graf;
        private StringAlignment _zarovnani = StringAlignment.Center;
        private LegendDocking _ukotveni = LegendDocking.Top;

        internal Legend(Chart graf) { _graf = graf; _graf.GraphPane.Legend.IsReverse = true; Umisti(); }

        /// <summary>Row: the entries side by side; Column: one under another.</summary>
        public LegendStyle LegendStyle
        {
            get { return _graf.GraphPane.Legend.IsHStack ? LegendStyle.Row : LegendStyle.Column; }
            set { _graf.GraphPane.Legend.IsHStack = value == LegendStyle.Row; }
        }

        public LegendDocking Docking
        {
            get { return _ukotveni; }
            set { _ukotveni = value; Umisti(); }
        }

        /// <summary>Along the docked side: at the top and bottom ZedGraph's centred or flush-left place.</summary>
        public StringAlignment Alignment
        {
            get { return _zarovnani; }
            set { _zarovnani = value; Umisti(); }
        }

        /// <summary>The area the legend is drawn in; "" is outside the areas, the only place used here (kept, not read).</summary>
        public string InsideChartArea { get; set; }

        private void Umisti()
        {
            bool stred = _zarovnani == StringAlignment.Center, vlevo = _zarovnani == StringAlignment.Near;
            switch (_ukotveni)
            {
                case LegendDocking.Top: _graf.GraphPane.Legend.Position = stred ? LegendPos.TopCenter : vlevo ? LegendPos.TopFlushLeft : LegendPos.Top; break;
                case LegendDocking.Bottom: _graf.GraphPane.Legend.Position = stred ? LegendPos.BottomCenter : vlevo ? LegendPos.BottomFlushLeft : LegendPos.Bottom; break;
                case LegendDocking.Left: _graf.GraphPane.Legend.Position = LegendPos.Left; break;
                default: _graf.GraphPane.Legend.Position = LegendPos.Right; break;
            }
        }
    }

    /// <summary>The chart's series; adding one puts its curve into the pane, coloured by the palette.</summary>
    public class SeriesCollection
    {
        private readonly Chart _graf;
        internal readonly List<Series> Serie = new List<Series>();

        internal SeriesCollection(Chart graf) { _graf = graf; }

        public Series this[int index] { get { return Serie[index]; } }

        public void Add(Series item)
        {
            // Dundas draws the series in order, each over the ones before; ZedGraph draws its curve list
            // from the end, so a series goes to its front, and the legend reads the list reversed.
            Serie.Add(item);
            _graf.GraphPane.CurveList.Insert(0, item.Krivka);
            if (item.XValueType == ChartValueTypes.DateTime)
                _graf.GraphPane.XAxis.Type = AxisType.Date;
            _graf.Obarvi(item);
        }
    }

    /// <summary>A series: its points and a ZedGraph curve over them (the legend shows its name).</summary>
    public class Series
    {
        private string _typ;

        internal readonly KrivkaSerie Krivka;

        public Series()
        {
            Points = new DataPointCollection();
            Krivka = new KrivkaSerie(Points);
            ChartType = "Line";
        }

        public DataPointCollection Points { get; }

        public string Name
        {
            get { return Krivka.Label.Text; }
            set { Krivka.Label.Text = value; }
        }

        /// <summary>"Line": the points joined by a line; "Point": a marker at each point.</summary>
        public string ChartType
        {
            get { return _typ; }
            set
            {
                if (value != "Line" && value != "Point") throw new NotSupportedException("Chart type " + value + " is not drawn here: Line or Point.");
                _typ = value;
                Krivka.Line.IsVisible = value == "Line";
                Krivka.Symbol.Type = value == "Point" ? SymbolType.Circle : SymbolType.None;
            }
        }

        /// <summary>The markers' border colour.</summary>
        public Color BorderColor
        {
            get { return Krivka.Symbol.Border.Color; }
            set { Krivka.Symbol.Border.Color = value; }
        }

        /// <summary>The line's width (and the markers' border).</summary>
        public int BorderWidth
        {
            get { return (int)Krivka.Line.Width; }
            set { Krivka.Line.Width = Krivka.Symbol.Border.Width = value; }
        }

        /// <summary>Dundas' shadow under the series; ZedGraph draws curves without one (kept, not read).</summary>
        public int ShadowOffset { get; set; }

        /// <summary>DateTime: the X values are dates (OLE dates, ZedGraph's XDate) on a date axis.</summary>
        public ChartValueTypes XValueType { get; set; }
    }

    /// <summary>
    /// The curve of a series: ZedGraph's line item over the series' points, which also draws what Dundas
    /// draws per point: a marker in the point's own colour and the point's label above or below it.
    /// </summary>
    internal class KrivkaSerie : LineItem
    {
        private readonly DataPointCollection _body;
        private readonly FontSpec _pismo = new FontSpec("Microsoft Sans Serif", 8f, Color.Black, false, false, false);

        public KrivkaSerie(DataPointCollection body) : base("", body, Color.Black, SymbolType.None)
        {
            _body = body;
            _pismo.Border.IsVisible = false;
            _pismo.Fill.IsVisible = false;
        }

        public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor)
        {
            base.Draw(g, pane, pos, scaleFactor);
            if (!IsVisible) return;
            Fill vypln = Symbol.Fill;
            for (int i = 0; i < _body.Count; i++)
            {
                DataPoint bod = _body[i];
                float x = pane.XAxis.Scale.Transform(bod.XValue), y = pane.YAxis.Scale.Transform(bod.YValues[0]);
                if (!bod.Color.IsEmpty && Symbol.Type != SymbolType.None)
                {
                    Symbol.Fill = new Fill(bod.Color);
                    Symbol.DrawSymbol(g, pane, (int)x, (int)y, scaleFactor, false, ((IPointList)_body)[i]);
                }
                if (!string.IsNullOrEmpty(bod.Label))
                {
                    bool dole = bod["LabelStyle"] == "Bottom";
                    float odstup = Symbol.Size * scaleFactor;
                    _pismo.Draw(g, pane, bod.Label, x, dole ? y + odstup : y - odstup, AlignH.Center, dole ? AlignV.Top : AlignV.Bottom, scaleFactor);
                }
            }
            Symbol.Fill = vypln;
        }
    }

    /// <summary>A series' points; ZedGraph's curve reads them as its point list.</summary>
    public class DataPointCollection : IPointList
    {
        private readonly List<DataPoint> _body = new List<DataPoint>();

        public DataPoint this[int index] { get { return _body[index]; } }

        PointPair IPointList.this[int index] { get { return new PointPair(_body[index].XValue, _body[index].YValues[0]); } }

        public int Count { get { return _body.Count; } }

        /// <summary>A point; a DateTime X is stored as its OLE date (ZedGraph's XDate).</summary>
        public int AddXY(object xValue, double yValue)
        {
            double x = xValue is DateTime ? ((DateTime)xValue).ToOADate() : Convert.ToDouble(xValue);
            _body.Add(new DataPoint(x, yValue));
            return _body.Count - 1;
        }

        public void Clear() { _body.Clear(); }

        public DataPoint FindMinValue() { return FindMinValue("Y"); }

        public DataPoint FindMaxValue() { return FindMaxValue("Y"); }

        /// <summary>The first point with the least value named ("X", "Y"); null when there are no points.</summary>
        public DataPoint FindMinValue(string valueName) { return Najdi(valueName, -1); }

        public DataPoint FindMaxValue(string valueName) { return Najdi(valueName, 1); }

        private DataPoint Najdi(string valueName, int smer)
        {
            Func<DataPoint, double> hodnota;
            if (valueName == "X") hodnota = b => b.XValue;
            else if (valueName == "Y") hodnota = b => b.YValues[0];
            else throw new ArgumentException("Value name " + valueName + ": X or Y.", "valueName");
            DataPoint nalezeny = null;
            foreach (DataPoint b in _body)
                if (nalezeny == null || Math.Sign(hodnota(b) - hodnota(nalezeny)) == smer) nalezeny = b;
            return nalezeny;
        }

        public object Clone()
        {
            DataPointCollection kopie = new DataPointCollection();
            foreach (DataPoint b in _body) kopie._body.Add(new DataPoint(b.XValue, b.YValues[0]) { Label = b.Label, Color = b.Color });
            return kopie;
        }
    }

    /// <summary>A point of a series: its X, its Y values, label, own colour and custom attributes ("LabelStyle").</summary>
    public class DataPoint
    {
        private readonly Dictionary<string, string> _vlastnosti = new Dictionary<string, string>();

        internal DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; }

        public double[] YValues { get; }

        public string Label { get; set; }

        public Color Color { get; set; }

        /// <summary>A custom attribute; null when not set.</summary>
        public string this[string name]
        {
            get { string hodnota; return _vlastnosti.TryGetValue(name, out hodnota) ? hodnota : null; }
            set { _vlastnosti[name] = value; }
        }
    }
}

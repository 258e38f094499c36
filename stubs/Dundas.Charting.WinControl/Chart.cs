// Stand-in for Dundas Chart for Windows Forms (Dundas.Charting.WinControl, not served on NuGet).
// Its successor is .NET Framework's System.Windows.Forms.DataVisualization.Charting: every class here is
// that library's class under the Dundas name, with the Dundas names of the members the investment plan's
// chart (025 graf) uses handed on to their successors (LabelsAutoFit -> IsLabelAutoFit, Margin ->
// IsMarginVisible, a string ChartType -> SeriesChartType, the single Legend -> Legends[0], …).
using System;
using System.Drawing;
using DV = System.Windows.Forms.DataVisualization.Charting;

namespace Dundas.Charting.WinControl
{
    public enum AntiAliasing { None = 0, Text = 1, Graphics = 2, All = 3 }

    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }

    public enum LegendStyle { Column, Row, Table }

    public enum LegendDocking { Top, Right, Bottom, Left }

    public enum ChartValueTypes { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }

    public enum TickMarkStyle { None, Outside, Inside, Cross }

    /// <summary>Enum of the Dundas name to the successor's enum of the same member name.</summary>
    internal static class Prevod
    {
        public static T Na<T>(Enum hodnota) where T : struct
        {
            return (T)Enum.Parse(typeof(T), hodnota.ToString());
        }
    }

    /// <summary>The chart control with one legend (Dundas' <c>Legend</c>), the series as Dundas series.</summary>
    public class Chart : DV.Chart
    {
        private readonly SeriesCollection _serie;

        public Chart()
        {
            base.Legends.Add(new Legend { Name = "Default" });
            _serie = new SeriesCollection(this);
        }

        public new AntiAliasing AntiAliasing
        {
            get { return (AntiAliasing)(int)base.AntiAliasing; }
            set { base.AntiAliasing = (DV.AntiAliasingStyles)(int)value; }
        }

        public Color BorderLineColor
        {
            get { return BorderlineColor; }
            set { BorderlineColor = value; }
        }

        /// <summary>Data of the chart in Dundas' serialized form; kept, not read.</summary>
        public string ChartData { get; set; }

        public Legend Legend
        {
            get { return (Legend)base.Legends[0]; }
        }

        public new ChartColorPalette Palette
        {
            get { return Prevod.Na<ChartColorPalette>(base.Palette); }
            set { base.Palette = Prevod.Na<DV.ChartColorPalette>(value); }
        }

        public new SeriesCollection Series
        {
            get { return _serie; }
        }
    }

    /// <summary>The chart's series, each a Dundas <see cref="WinControl.Series"/>.</summary>
    public class SeriesCollection
    {
        private readonly DV.Chart _graf;

        internal SeriesCollection(DV.Chart graf) { _graf = graf; }

        public Series this[int index] { get { return (Series)_graf.Series[index]; } }

        public Series this[string name] { get { return (Series)_graf.Series[name]; } }

        public int Count { get { return _graf.Series.Count; } }

        public void Add(Series item) { _graf.Series.Add(item); }

        public void Clear() { _graf.Series.Clear(); }
    }

    public class Series : DV.Series
    {
        /// <summary>Dundas names the chart type by a string ("Line", "Point", …): the successor's member of that name.</summary>
        public new string ChartType
        {
            get { return base.ChartType.ToString(); }
            set { base.ChartType = (DV.SeriesChartType)Enum.Parse(typeof(DV.SeriesChartType), value, true); }
        }

        public new ChartValueTypes XValueType
        {
            get { return Prevod.Na<ChartValueTypes>(base.XValueType); }
            set { base.XValueType = Prevod.Na<DV.ChartValueType>(value); }
        }
    }

    public class ChartArea : DV.ChartArea
    {
        public ChartArea()
        {
            base.AxisX = new Axis();
            base.AxisY = new Axis();
        }

        public new Axis AxisX { get { return (Axis)base.AxisX; } }

        public new Axis AxisY { get { return (Axis)base.AxisY; } }

        public bool EquallySizedAxesFont
        {
            get { return IsSameFontSizeForAllAxes; }
            set { IsSameFontSizeForAllAxes = value; }
        }
    }

    public class Axis : DV.Axis
    {
        public bool LabelsAutoFit
        {
            get { return IsLabelAutoFit; }
            set { IsLabelAutoFit = value; }
        }

        public new TickMark MajorTickMark { get { return new TickMark(base.MajorTickMark); } }

        public bool Margin
        {
            get { return IsMarginVisible; }
            set { IsMarginVisible = value; }
        }

        public bool StartFromZero
        {
            get { return IsStartedFromZero; }
            set { IsStartedFromZero = value; }
        }
    }

    /// <summary>A tick mark of an axis, its style under the Dundas names.</summary>
    public class TickMark
    {
        private readonly DV.TickMark _znacka;

        internal TickMark(DV.TickMark znacka) { _znacka = znacka; }

        public TickMarkStyle Style
        {
            get
            {
                switch (_znacka.TickMarkStyle)
                {
                    case DV.TickMarkStyle.OutsideArea: return TickMarkStyle.Outside;
                    case DV.TickMarkStyle.InsideArea: return TickMarkStyle.Inside;
                    case DV.TickMarkStyle.AcrossAxis: return TickMarkStyle.Cross;
                    default: return TickMarkStyle.None;
                }
            }
            set
            {
                switch (value)
                {
                    case TickMarkStyle.Outside: _znacka.TickMarkStyle = DV.TickMarkStyle.OutsideArea; break;
                    case TickMarkStyle.Inside: _znacka.TickMarkStyle = DV.TickMarkStyle.InsideArea; break;
                    case TickMarkStyle.Cross: _znacka.TickMarkStyle = DV.TickMarkStyle.AcrossAxis; break;
                    default: _znacka.TickMarkStyle = DV.TickMarkStyle.None; break;
                }
            }
        }
    }

    public class Legend : DV.Legend
    {
        public new LegendStyle LegendStyle
        {
            get { return Prevod.Na<LegendStyle>(base.LegendStyle); }
            set { base.LegendStyle = Prevod.Na<DV.LegendStyle>(value); }
        }

        public new LegendDocking Docking
        {
            get { return Prevod.Na<LegendDocking>(base.Docking); }
            set { base.Docking = Prevod.Na<DV.Docking>(value); }
        }
    }

    /// <summary>Dundas' searches of a series' points, handed on to the successor's FindMinByValue/FindMaxByValue.</summary>
    public static class DataPointCollectionRozsireni
    {
        public static DV.DataPoint FindMinValue(this DV.DataPointCollection body)
        {
            return body.FindMinByValue();
        }

        public static DV.DataPoint FindMinValue(this DV.DataPointCollection body, string valueName)
        {
            return body.FindMinByValue(valueName);
        }

        public static DV.DataPoint FindMaxValue(this DV.DataPointCollection body)
        {
            return body.FindMaxByValue();
        }

        public static DV.DataPoint FindMaxValue(this DV.DataPointCollection body, string valueName)
        {
            return body.FindMaxByValue(valueName);
        }
    }
}

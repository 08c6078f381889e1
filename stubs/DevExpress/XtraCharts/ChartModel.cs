// Stand-in for the DevExpress chart model (not DevExpress code), written from the program's calls: series and
// their points, line/point views, the XY diagram with its axes, the legend and text annotations.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.Utils;

namespace DevExpress.Charts.Native
{
    /// <summary>Size of a layout element; the program reads it from the diagram through reflection.</summary>
    public struct GRealSize2D
    {
        public GRealSize2D(double width) { Width = width; }
        public double Width { get; }
    }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType { Line, Point, Spline, FastLine }

    public enum LegendMarkerMode { Marker, CheckBoxAndMarker }

    public enum PointLabelPosition { Outside, Center }

    /// <summary>Collection that tells its owner when it changes (the chart then repaints).</summary>
    public class ChartItemCollection<T> : Collection<T>
    {
        internal Action<T> Added;
        internal Action Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }

        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class SeriesPoint
    {
        private readonly object argument;

        public SeriesPoint(double argument, params double[] values) { this.argument = argument; Values = values; }

        public SeriesPoint(string argument, params double[] values) { this.argument = argument; Values = values; }

        public string Argument => Convert.ToString(argument, CultureInfo.CurrentCulture);
        public double[] Values { get; }
        internal object ArgumentValue => argument;
        internal bool IsNumeric => argument is double;
        internal Series Series;
    }

    public class Series : ISupportInitialize
    {
        private SeriesViewBase view;

        public Series() : this(null, ViewType.Line) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            view = viewType == ViewType.Point ? (SeriesViewBase)new PointSeriesView() : new LineSeriesView { Smooth = viewType == ViewType.Spline };
            Points.Added = p => p.Series = this;
            Points.Changed = () => Chart?.Invalidate();
        }

        public string Name { get; set; }
        public ChartItemCollection<SeriesPoint> Points { get; } = new ChartItemCollection<SeriesPoint>();
        public SeriesViewBase View { get => view; set { view = value; Chart?.Invalidate(); } }
        public bool ShowInLegend { get; set; } = true;
        /// <summary>Tooltip text near the mouse: {A} is the argument, {V} the value, {S} the series name.</summary>
        public string CrosshairLabelPattern { get; set; }
        public DefaultBoolean CrosshairLabelVisibility { get; set; }
        public PointSeriesLabel Label { get; set; } = new PointSeriesLabel();
        public DefaultBoolean LabelsVisibility { get; set; }
        internal ChartControl Chart;
        /// <summary>Unticked in the legend check box.</summary>
        internal bool Hidden;

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PointSeriesLabel : ISupportInitialize
    {
        public int Angle { get; set; }
        public PointLabelPosition Position { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Marker
    {
        public int Size { get; set; } = 8;
    }

    public class LineStyle
    {
        public int Thickness { get; set; } = 2;
    }

    public class RangeControlOptions
    {
        public bool Visible { get; set; } = true;
    }

    public abstract class SeriesViewBase : ISupportInitialize
    {
        /// <summary>The Y axis the series is measured against: the diagram's AxisY or one of its secondary axes.</summary>
        public AxisYBase AxisY { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        internal abstract void Draw(Graphics g, PointF[] points, Color color);
        internal abstract void DrawMarker(Graphics g, Rectangle r, Color color);
    }

    public class LineSeriesView : SeriesViewBase
    {
        public LineStyle LineStyle { get; } = new LineStyle();
        public Marker LineMarkerOptions { get; } = new Marker();
        public RangeControlOptions RangeControlOptions { get; } = new RangeControlOptions();
        internal bool Smooth;

        internal override void Draw(Graphics g, PointF[] points, Color color)
        {
            if (points.Length < 2) return;
            using (var pen = new Pen(color, LineStyle.Thickness))
            {
                if (Smooth) g.DrawCurve(pen, points);
                else g.DrawLines(pen, points);
            }
        }

        internal override void DrawMarker(Graphics g, Rectangle r, Color color)
        {
            using (var pen = new Pen(color, 2)) g.DrawLine(pen, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
        }
    }

    public class PointSeriesView : SeriesViewBase
    {
        public Marker PointMarkerOptions { get; } = new Marker();

        internal override void Draw(Graphics g, PointF[] points, Color color)
        {
            float s = PointMarkerOptions.Size;
            using (var brush = new SolidBrush(color))
                foreach (PointF p in points) g.FillEllipse(brush, p.X - s / 2, p.Y - s / 2, s, s);
        }

        internal override void DrawMarker(Graphics g, Rectangle r, Color color)
        {
            using (var brush = new SolidBrush(color)) g.FillEllipse(brush, r.Left + r.Width / 2 - 4, r.Top + r.Height / 2 - 4, 8, 8);
        }
    }

    /// <summary>The range an axis shows, set each time the chart is drawn.</summary>
    public class VisualRange
    {
        public double MinValueInternal { get; internal set; }
        public double MaxValueInternal { get; internal set; } = 1;
    }

    public class AxisLabel
    {
        public Font Font { get; set; } = Control.DefaultFont;
    }

    public class Axis2D
    {
        public string VisibleInPanesSerializable { get; set; }
        public AxisLabel Label { get; } = new AxisLabel();
        public VisualRange VisualRange { get; } = new VisualRange();
        /// <summary>Distance between ticks of the range last drawn.</summary>
        internal double Step = 1;

        /// <summary>Sets the visual range to the given data bounds (rounded out to whole ticks when
        /// <paramref name="round"/>) with about one tick per <paramref name="tickPixels"/> of <paramref name="length"/>.</summary>
        internal void Fit(double min, double max, bool round, double length, double tickPixels)
        {
            if (max <= min) { min -= 1; max += 1; }
            double raw = (max - min) / Math.Max(1, length / tickPixels);
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            Step = (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
            if (round)
            {
                min = Math.Floor(min / Step) * Step;
                max = Math.Ceiling(max / Step) * Step;
            }
            VisualRange.MinValueInternal = min;
            VisualRange.MaxValueInternal = max;
        }

        internal double[] Ticks()
        {
            var list = new System.Collections.Generic.List<double>();
            for (double v = Math.Ceiling(VisualRange.MinValueInternal / Step) * Step; v <= VisualRange.MaxValueInternal + Step * 1e-9; v += Step)
                list.Add(Math.Round(v, 10));
            return list.ToArray();
        }
    }

    public class AxisX : Axis2D { }

    public class AxisYBase : Axis2D { }

    public class AxisY : AxisYBase { }

    public class SecondaryAxisY : AxisYBase, ISupportInitialize
    {
        public SecondaryAxisY() { }
        public SecondaryAxisY(string name) { Name = name; }
        public string Name { get; set; }
        public int AxisID { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RectangleIndents
    {
        public int Bottom { get; set; } = 5;
    }

    public class Diagram { }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public ChartItemCollection<SecondaryAxisY> SecondaryAxesY { get; } = new ChartItemCollection<SecondaryAxisY>();
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }
        public RectangleIndents Margins { get; } = new RectangleIndents();
        /// <summary>Area of the diagram last drawn, from the chart's left edge to the right end of the plot.</summary>
        internal Rectangle LastBounds { get; set; }
        /// <summary>Width needed by the axis labels plus a minimal plot.</summary>
        internal GRealSize2D MinimumLayoutSize { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Legend
    {
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; }
        public LegendMarkerMode MarkerMode { get; set; }
    }

    public class RelativePosition
    {
        public RelativePosition(double angle, double connectorLength) { Angle = angle; ConnectorLength = connectorLength; }
        internal double Angle, ConnectorLength;
    }

    public class SeriesPointAnchorPoint
    {
        public SeriesPoint SeriesPoint { get; set; }
    }

    /// <summary>Text drawn near a series point, joined to it by a connector line.</summary>
    public class TextAnnotation
    {
        public string Text { get; set; }
        public int Angle { get; set; }
        public RelativePosition ShapePosition { get; set; }
        public SeriesPointAnchorPoint AnchorPoint { get; set; }
        public bool RuntimeRotation { get; set; }
        public bool RuntimeResizing { get; set; }
        public bool RuntimeMoving { get; set; }
        public bool RuntimeAnchoring { get; set; }
    }
}

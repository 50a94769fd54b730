// Stand-in for System.Windows.Forms.DataVisualization.Charting, the Chart control of .NET Framework.
// Mono ships only an empty shell of that assembly, so this unsigned library of the same name is loaded
// from the program's folder instead. It holds only the members MDRX1_ControlBox calls and paints
// plainly: background, title, axes with their labels, each series as a line or as markers, and the
// point labels, in the colours the program set.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum ChartValueType { Auto, Double }
    public enum MarkerStyle { None, Square, Circle }
    public enum AxisType { Primary, Secondary }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class TickMark : Grid { }

    public class LabelStyle
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = Control.DefaultFont;
        public Color TitleForeColor { get; set; } = Color.Black;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; } = Color.Black;
        public double Interval { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public bool IsLabelAutoFit { get; set; } = true;
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public TickMark MajorTickMark { get; } = new TickMark();
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Color BackColor { get; set; } = Color.White;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string Label { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// This returns the new point; the library's AddXY returns the point's index as an int.
        /// </summary>
        public DataPoint AddXY(double xValue, double yValue)
        {
            DataPoint point = new DataPoint { XValue = xValue, YValues = new[] { yValue } };
            Add(point);
            return point;
        }
    }

    public class SmartLabelStyle
    {
        /// <summary>
        /// Enabled is never read here, so labels are drawn where they fall, while the library's
        /// smart labels move overlapping labels apart.
        /// </summary>
        public bool Enabled { get; set; } = true;
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Point;
        public AxisType YAxisType { get; set; } = AxisType.Primary;
        public ChartValueType YValueType { get; set; } = ChartValueType.Auto;
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
        public Color MarkerColor { get; set; } = Color.Empty;
        /// <summary>
        /// The default here is black; the library's default is Color.Empty, which takes the next
        /// palette colour.
        /// </summary>
        public Color Color { get; set; } = Color.Black;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public Color LabelForeColor { get; set; } = Color.Black;
        public string LabelFormat { get; set; } = "";
        public bool IsValueShownAsLabel { get; set; }
        /// <summary>
        /// This stub draws no legend, so this flag has no effect.
        /// </summary>
        public bool IsVisibleInLegend { get; set; } = true;
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Title
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; } = Control.DefaultFont;
        public Color ForeColor { get; set; } = Color.Black;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.TopCenter;
    }

    /// <summary>A collection that repaints its chart whenever it changes.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Control owner;
        internal ChartElementCollection(Control owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); owner.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); owner.Invalidate(); }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Series = new ChartElementCollection<Series>(this);
            Titles = new ChartElementCollection<Title>(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; }
        public ChartElementCollection<Series> Series { get; }
        public ChartElementCollection<Title> Titles { get; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int top = 4;
            foreach (Title title in Titles)
            {
                Size size = TextRenderer.MeasureText(title.Text, title.Font);
                int x = (title.Alignment == ContentAlignment.MiddleLeft || title.Alignment == ContentAlignment.TopLeft) ? 4 : (Width - size.Width) / 2;
                TextRenderer.DrawText(g, title.Text, title.Font, new Point(x, top), title.ForeColor);
                top += size.Height + 2;
            }
            if (ChartAreas.Count == 0) { return; }
            ChartArea area = ChartAreas[0];
            // Only the first chart area is painted, and Series.ChartArea is never read, so every
            // series is drawn in it; the library draws each area with its own series.
            Rectangle plot = Rectangle.FromLTRB(56, top + 16, Width - 56, Height - 40);
            if (plot.Width <= 0 || plot.Height <= 0) { return; }
            using (SolidBrush back = new SolidBrush(area.BackColor)) { g.FillRectangle(back, plot); }

            // X runs over the points' range, each Y axis over its Minimum..Maximum.
            DataPoint[] all = Series.SelectMany(s => s.Points).ToArray();
            // The X range comes from the points of every series; AxisX.Minimum and Maximum are not
            // read, unlike the library, which honours them.
            double xMin = all.Length > 0 ? all.Min(p => p.XValue) : 0;
            double xMax = all.Length > 0 ? all.Max(p => p.XValue) : 1;
            if (xMax <= xMin) { xMax = xMin + 1; }
            Func<double, float> toX = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);

            DrawYAxis(g, area.AxisY, plot, all, true);
            DrawYAxis(g, area.AxisY2, plot, all, false);
            using (Pen axisPen = new Pen(area.AxisX.LineColor, area.AxisX.LineWidth))
            {
                g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }
            double step = area.AxisX.Interval > 0 ? area.AxisX.Interval : Math.Max(1, Math.Ceiling((xMax - xMin) / 10));
            for (double x = xMin; x <= xMax + 1e-9; x += step)
            {
                TextRenderer.DrawText(g, x.ToString("0.##"), area.AxisX.LabelStyle.Font, new Point((int)toX(x) - 8, plot.Bottom + 2), area.AxisX.LabelStyle.ForeColor);
            }
            TextRenderer.DrawText(g, area.AxisX.Title, area.AxisX.TitleFont, new Point(plot.Left + plot.Width / 2 - 40, plot.Bottom + 18), area.AxisX.TitleForeColor);

            foreach (Series series in Series)
            {
                Axis axis = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
                double yMin, yMax;
                Range(axis, all, out yMin, out yMax);
                PointF[] points = series.Points.Select(p => new PointF(toX(p.XValue), (float)(plot.Bottom - (p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                if (series.ChartType == SeriesChartType.Line && points.Length > 1)
                {
                    using (Pen line = new Pen(series.Color, series.BorderWidth)) { g.DrawLines(line, points); }
                }
                for (int i = 0; i < points.Length; i++)
                {
                    if (series.MarkerStyle != MarkerStyle.None)
                    {
                        RectangleF mark = new RectangleF(points[i].X - 3, points[i].Y - 3, 7, 7);
                        Color fill = series.MarkerColor.IsEmpty ? series.Color : series.MarkerColor;
                        using (SolidBrush brush = new SolidBrush(fill))
                        using (Pen edge = new Pen(series.BorderColor.IsEmpty ? series.Color : series.BorderColor))
                        {
                            if (series.MarkerStyle == MarkerStyle.Circle) { g.FillEllipse(brush, mark); g.DrawEllipse(edge, mark); }
                            else { g.FillRectangle(brush, mark); g.DrawRectangle(edge, mark.X, mark.Y, mark.Width, mark.Height); }
                        }
                    }
                    string label = series.Points[i].Label;
                    if (label == "" && series.IsValueShownAsLabel) { label = series.Points[i].YValues[0].ToString(series.LabelFormat); }
                    if (label != "")
                    {
                        TextRenderer.DrawText(g, label, Font, new Point((int)points[i].X - 6, (int)points[i].Y - 18), series.LabelForeColor);
                    }
                }
            }
        }

        private static void Range(Axis axis, DataPoint[] all, out double min, out double max)
        {
            min = !double.IsNaN(axis.Minimum) ? axis.Minimum : (all.Length > 0 ? all.Min(p => p.YValues[0]) : 0);
            max = !double.IsNaN(axis.Maximum) ? axis.Maximum : (all.Length > 0 ? all.Max(p => p.YValues[0]) : 1);
            if (max <= min) { max = min + 1; }
        }

        private static void DrawYAxis(Graphics g, Axis axis, Rectangle plot, DataPoint[] all, bool left)
        {
            double min, max;
            Range(axis, all, out min, out max);
            double step = axis.Interval > 0 ? axis.Interval : (max - min) / 10;
            int x = left ? plot.Left : plot.Right;
            for (double y = min; y <= max + 1e-9; y += step)
            {
                int py = (int)(plot.Bottom - (y - min) / (max - min) * plot.Height);
                if (axis.MajorGrid.Enabled && !axis.MajorGrid.LineColor.IsEmpty)
                {
                    // Grid lines are always dotted; LineDashStyle, Grid.Interval, the minor grid
                    // and tick marks are not read, unlike the library.
                    using (Pen grid = new Pen(axis.MajorGrid.LineColor)) { grid.DashStyle = Drawing.Drawing2D.DashStyle.Dot; g.DrawLine(grid, plot.Left, py, plot.Right, py); }
                }
                string text = y.ToString("0.##");
                int width = TextRenderer.MeasureText(text, axis.LabelStyle.Font).Width;
                TextRenderer.DrawText(g, text, axis.LabelStyle.Font, new Point(left ? x - width - 2 : x + 2, py - 7), axis.LabelStyle.ForeColor);
            }
            using (Pen axisPen = new Pen(axis.LineColor, axis.LineWidth)) { g.DrawLine(axisPen, x, plot.Top, x, plot.Bottom); }
            TextRenderer.DrawText(g, axis.Title, axis.TitleFont, new Point(left ? 2 : plot.Right - 60, plot.Top - 16), axis.TitleForeColor);
        }
    }
}

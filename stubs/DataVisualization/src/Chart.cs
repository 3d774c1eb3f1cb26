/*
 * Stands in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), whose
 * Mono build throws NotImplementedException from every collection, so no window with a chart can
 * even be created under Mono. Only the members the programs call are here: chart areas with X/Y
 * axes (Minimum, Maximum, Interval; NaN means automatic), line and column series bound to data,
 * titles, a legend, and SaveImage. The chart draws itself with GDI+.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Column }
    public enum ChartImageFormat { Png }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartImageAlignmentStyle { Top }

    public abstract class ChartNamedElement
    {
        internal Chart Chart;
        public string Name { get; set; }
        public override string ToString() { return Name; }
        internal void Invalidate() { Chart?.Invalidate(); }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;
        internal ChartNamedElementCollection(Chart chart) { this.chart = chart; }

        public T this[string name]
        {
            get { return this.FirstOrDefault(e => e.Name == name) ?? throw new ArgumentException("No element named " + name); }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class Axis
    {
        private readonly ChartNamedElement owner;
        private double minimum = double.NaN, maximum = double.NaN, interval;
        internal Axis(ChartNamedElement owner) { this.owner = owner; }
        public double Minimum { get { return minimum; } set { minimum = value; owner.Invalidate(); } }
        public double Maximum { get { return maximum; } set { maximum = value; owner.Invalidate(); } }
        public double Interval { get { return interval; } set { interval = value; owner.Invalidate(); } }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea() { AxisX = new Axis(this); AxisY = new Axis(this); }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
    }

    public class Legend : ChartNamedElement { }

    public class Title : ChartNamedElement
    {
        public string Text { get; set; }
        public Docking Docking { get; set; }
        public ChartImageAlignmentStyle BackImageAlignment { get; set; }
    }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[1]; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public bool IsEmpty { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>Replaces the points with one per y value, at x = its position from 1 on.</summary>
        public void DataBindY(params IEnumerable[] yValue)
        {
            Bind(null, yValue[0]);
        }

        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Bind(xValue, yValues[0]);
        }

        private void Bind(IEnumerable xs, IEnumerable ys)
        {
            Clear();
            List<double> x = xs?.Cast<object>().Select(Convert.ToDouble).ToList();
            int i = 0;
            foreach (object y in ys)
            {
                Add(new DataPoint(x == null ? i + 1 : x[i], Convert.ToDouble(y)));
                i++;
            }
            series.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        public Series() { Points = new DataPointCollection(this); ChartType = SeriesChartType.Column; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public DataPointCollection Points { get; }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Titles = new ChartNamedElementCollection<Title>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public ChartNamedElementCollection<Title> Titles { get; }

        public void BeginInit() { }
        public void EndInit() { }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g);
                bitmap.Save(imageFileName, ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        private void Draw(Graphics g)
        {
            g.Clear(BackColor);
            Rectangle area = new Rectangle(0, 0, Width, Height);
            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text ?? "", Font);
                int h = (int)size.Height + 4, w = (int)size.Width + 4;
                if (title.Docking == Docking.Left)
                {
                    var state = g.Save();
                    g.TranslateTransform(area.Left + 2, area.Top + area.Height / 2 + size.Width / 2);
                    g.RotateTransform(-90);
                    g.DrawString(title.Text, Font, Brushes.Black, 0, 0);
                    g.Restore(state);
                    area = new Rectangle(area.Left + h, area.Top, area.Width - h, area.Height);
                }
                else if (title.Docking == Docking.Bottom)
                {
                    g.DrawString(title.Text, Font, Brushes.Black, area.Left + (area.Width - w) / 2, area.Bottom - h);
                    area.Height -= h;
                }
                else if (title.Docking == Docking.Right)
                {
                    g.DrawString(title.Text, Font, Brushes.Black, area.Right - w, area.Top + area.Height / 2);
                    area.Width -= w;
                }
                else
                {
                    g.DrawString(title.Text, Font, Brushes.Black, area.Left + (area.Width - w) / 2, area.Top + 2);
                    area = new Rectangle(area.Left, area.Top + h, area.Width, area.Height - h);
                }
            }

            if (Legends.Count > 0 && Series.Count > 0)
            {
                int w = (int)Series.Max(s => g.MeasureString(s.LegendText ?? s.Name, Font).Width) + 24;
                int y = area.Top + 10;
                foreach (Series s in Series)
                {
                    using (var brush = new SolidBrush(s.Color))
                        g.FillRectangle(brush, area.Right - w, y + 3, 12, 8);
                    g.DrawString(s.LegendText ?? s.Name, Font, Brushes.Black, area.Right - w + 16, y);
                    y += Font.Height + 4;
                }
                area.Width -= w + 4;
            }

            if (ChartAreas.Count == 0)
                return;
            ChartArea chartArea = ChartAreas[0];
            List<DataPoint> all = Series.SelectMany(s => s.Points).Where(p => !p.IsEmpty).ToList();
            double xMin = Bound(chartArea.AxisX.Minimum, all.Select(p => p.XValue), Enumerable.Min, 0);
            double xMax = Bound(chartArea.AxisX.Maximum, all.Select(p => p.XValue), Enumerable.Max, 1);
            double yMin = Bound(chartArea.AxisY.Minimum, all.Select(p => p.YValues[0]), Enumerable.Min, 0);
            double yMax = Bound(chartArea.AxisY.Maximum, all.Select(p => p.YValues[0]), Enumerable.Max, 1);
            if (double.IsNaN(chartArea.AxisY.Minimum) && yMin > 0) yMin = 0;
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;

            int labelWidth = (int)g.MeasureString("-00000.0", Font).Width;
            Rectangle plot = new Rectangle(area.Left + labelWidth, area.Top + 8, area.Width - labelWidth - 12, area.Height - Font.Height - 16);
            if (plot.Width < 10 || plot.Height < 10)
                return;
            Func<double, float> px = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height);

            double xStep = Step(chartArea.AxisX.Interval, xMax - xMin), yStep = Step(chartArea.AxisY.Interval, yMax - yMin);
            // Automatic bounds widen to whole steps, so the labels are round numbers.
            if (double.IsNaN(chartArea.AxisY.Minimum)) yMin = Math.Floor(yMin / yStep) * yStep;
            if (double.IsNaN(chartArea.AxisY.Maximum)) yMax = Math.Ceiling(yMax / yStep) * yStep;
            for (double x = xMin; x <= xMax + xStep / 1000; x += xStep)
            {
                g.DrawLine(Pens.LightGray, px(x), plot.Top, px(x), plot.Bottom);
                string text = Math.Round(x, 3).ToString();
                g.DrawString(text, Font, Brushes.Black, px(x) - g.MeasureString(text, Font).Width / 2, plot.Bottom + 2);
            }
            for (double y = yMin; y <= yMax + yStep / 1000; y += yStep)
            {
                g.DrawLine(Pens.LightGray, plot.Left, py(y), plot.Right, py(y));
                string text = Math.Round(y, 3).ToString();
                g.DrawString(text, Font, Brushes.Black, plot.Left - g.MeasureString(text, Font).Width - 2, py(y) - Font.Height / 2);
            }
            g.DrawRectangle(Pens.Black, plot);

            var clip = g.Clip;
            g.SetClip(plot);
            int columnSeries = Series.Count(s => s.ChartType == SeriesChartType.Column), column = 0;
            foreach (Series s in Series)
            {
                List<DataPoint> points = s.Points.Where(p => !p.IsEmpty).ToList();
                using (var pen = new Pen(s.Color))
                using (var brush = new SolidBrush(s.Color))
                {
                    if (s.ChartType == SeriesChartType.Line)
                    {
                        PointF[] line = points.Select(p => new PointF(px(p.XValue), py(p.YValues[0]))).ToArray();
                        if (line.Length > 1)
                            g.DrawLines(pen, line);
                    }
                    else
                    {
                        float slot = (float)(plot.Width / (xMax - xMin) * 0.8), width = Math.Max(slot / columnSeries, 1);
                        foreach (DataPoint p in points)
                        {
                            float left = px(p.XValue) - slot / 2 + column * width, top = Math.Min(py(p.YValues[0]), py(0));
                            g.FillRectangle(brush, left, top, width, Math.Abs(py(p.YValues[0]) - py(0)));
                        }
                        column++;
                    }
                }
            }
            g.Clip = clip;
        }

        private static double Bound(double set, IEnumerable<double> values, Func<IEnumerable<double>, double> pick, double empty)
        {
            if (!double.IsNaN(set))
                return set;
            return values.Any() ? pick(values) : empty;
        }

        /// <summary>The axis interval, or about five steps of a round size when it is not set.</summary>
        private static double Step(double interval, double range)
        {
            if (interval > 0 && range / interval <= 100)
                return interval;
            double step = Math.Pow(10, Math.Floor(Math.Log10(range / 5)));
            return range / step > 10 ? step * (range / step > 25 ? 5 : 2) : step;
        }
    }
}

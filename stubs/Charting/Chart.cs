// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// built in its place where that control does not run (Mono ships an empty shell of it).
// It holds only the types and members SyroLor's Graph uses, and draws plain line charts:
// titles, legend, axes with titles and point labels, grid lines, line series with markers,
// a secondary Y axis, and an X zoom by dragging across the plot.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only Line exists here. The library's SeriesChartType has many more types, such as Column,
    /// Pie and Spline.
    /// </summary>
    public enum SeriesChartType { Line }
    public enum MarkerStyle { None, Square, Circle }
    public enum AxisType { Primary, Secondary }
    /// <summary>
    /// The library's AxisEnabled also has False. Here only Auto and True exist, and only True on
    /// AxisY2 makes room for and draws the secondary Y axis.
    /// </summary>
    public enum AxisEnabled { Auto, True }

    /// <summary>
    /// Empty here, unlike the library's ViewEventArgs, which carries the Axis, the ChartArea and
    /// the new position and size of the view.
    /// </summary>
    public class ViewEventArgs : EventArgs
    {
    }

    public class Title
    {
        public Title(string text) { Text = text; }
        public string Text { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
    }

    public class Legend
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9);
    }

    public class LabelStyle
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8);
        public bool IsStaggered { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class Cursor
    {
        /// <summary>
        /// Never read here, so no cursor line is drawn. In the library, a true value shows a cursor
        /// line where the user clicks.
        /// </summary>
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color SelectionColor { get; set; } = Color.LightGray;
        public Color LineColor { get; set; } = Color.Red;
    }

    public class AxisScaleView
    {
        internal Chart Owner;

        public bool Zoomable { get; set; } = true;
        public bool IsZoomed { get; private set; }
        public double ViewMinimum { get; private set; } = double.NaN;
        public double ViewMaximum { get; private set; } = double.NaN;

        public void Zoom(double viewStart, double viewEnd)
        {
            ViewMinimum = Math.Min(viewStart, viewEnd);
            ViewMaximum = Math.Max(viewStart, viewEnd);
            IsZoomed = true;
            Owner?.Invalidate();
        }

        /// <summary>
        /// Drops the zoom in one step because no zoom history is kept. The library's ZoomReset()
        /// undoes only the last zoom.
        /// </summary>
        public void ZoomReset()
        {
            IsZoomed = false;
            ViewMinimum = ViewMaximum = double.NaN;
            Owner?.Invalidate();
        }
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font(FontFamily.GenericSansSerif, 9);
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public string AxisLabel { get; set; } = "";
        public string LegendText { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int BorderWidth { get; set; } = 1;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name] => this.First(s => s.Name == name);
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        internal Chart Owner;

        protected override void InsertItem(int index, ChartArea item)
        {
            item.AxisX.ScaleView.Owner = item.AxisY.ScaleView.Owner = item.AxisY2.ScaleView.Owner = Owner;
            base.InsertItem(index, item);
        }
    }

    public class Chart : Control
    {
        private Point? dragStart;
        private Point dragEnd;

        public Chart()
        {
            ChartAreas.Owner = this;
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public Collection<Title> Titles { get; } = new Collection<Title>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();

        public event EventHandler Customize;
        public event EventHandler<ViewEventArgs> AxisViewChanged;

        private Rectangle PlotArea
        {
            get
            {
                int top = 10 + Titles.Sum(t => t.Font.Height + 6) + (Legends.Count > 0 ? Legends[0].Font.Height + 6 : 0);
                bool y2 = ChartAreas.Count > 0 && ChartAreas[0].AxisY2.Enabled == AxisEnabled.True;
                return Rectangle.FromLTRB(90, top, Width - (y2 ? 90 : 30), Height - 80);
            }
        }

        // The X range shown: the zoomed view, else all the points.
        private void GetXRange(out double min, out double max)
        {
            var scaleView = ChartAreas[0].AxisX.ScaleView;
            var xs = Series.SelectMany(s => s.Points).Select(p => p.XValue).ToList();
            min = scaleView.IsZoomed ? scaleView.ViewMinimum : (xs.Count > 0 ? xs.Min() : 0);
            max = scaleView.IsZoomed ? scaleView.ViewMaximum : (xs.Count > 0 ? xs.Max() : 1);
            if (max <= min) { min -= 0.5; max += 0.5; }
        }

        private static void GetYRange(Series[] series, double xMin, double xMax, out double min, out double max)
        {
            var ys = series.SelectMany(s => s.Points).Where(p => p.XValue >= xMin && p.XValue <= xMax).Select(p => p.YValues[0]).ToList();
            min = ys.Count > 0 ? ys.Min() : 0;
            max = ys.Count > 0 ? ys.Max() : 1;
            double pad = (max - min) * 0.05;
            if (pad == 0) pad = 1;
            min -= pad;
            max += pad;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Customize?.Invoke(this, EventArgs.Empty);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            // Only ChartAreas[0] is drawn, and a control smaller than 200 by 150 is left blank.
            // The library lays out and draws every chart area.
            if (ChartAreas.Count == 0 || Width < 200 || Height < 150) return;

            var area = ChartAreas[0];
            Rectangle plot = PlotArea;
            var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            // Titles, then the legend under them.
            int y = 6;
            foreach (var title in Titles)
            {
                g.DrawString(title.Text, title.Font, Brushes.Black, new RectangleF(0, y, Width, title.Font.Height + 4), center);
                y += title.Font.Height + 6;
            }
            // The legend is one right-aligned row of colour swatches and series names above the
            // plot, taken from Legends[0] only. The library docks a legend to the right of the
            // chart by default.
            if (Legends.Count > 0)
            {
                float x = plot.Right;
                foreach (var series in Series.Reverse())
                {
                    SizeF size = g.MeasureString(series.Name, Legends[0].Font);
                    x -= size.Width;
                    g.DrawString(series.Name, Legends[0].Font, Brushes.Black, x, y);
                    x -= 22;
                    using (var brush = new SolidBrush(series.Color))
                        g.FillRectangle(brush, x, y + size.Height / 2 - 4, 16, 8);
                    x -= 14;
                }
            }

            GetXRange(out double xMin, out double xMax);
            var primary = Series.Where(s => s.YAxisType == AxisType.Primary).ToArray();
            var secondary = Series.Where(s => s.YAxisType == AxisType.Secondary).ToArray();
            GetYRange(primary, xMin, xMax, out double yMin, out double yMax);
            GetYRange(secondary, xMin, xMax, out double y2Min, out double y2Max);
            bool hasY2 = area.AxisY2.Enabled == AxisEnabled.True;

            // Grid lines and value labels: five steps on Y.
            for (int i = 0; i <= 5; i++)
            {
                // Always five equal Y steps across the padded data range, whereas the library
                // picks round interval values itself.
                float gy = plot.Bottom - plot.Height * i / 5f;
                if (area.AxisY.MajorGrid.Enabled)
                    using (var pen = new Pen(area.AxisY.MajorGrid.LineColor))
                        g.DrawLine(pen, plot.Left, gy, plot.Right, gy);
                string text = (yMin + (yMax - yMin) * i / 5).ToString("0.#");
                SizeF size = g.MeasureString(text, area.AxisY.LabelStyle.Font);
                g.DrawString(text, area.AxisY.LabelStyle.Font, Brushes.Black, plot.Left - size.Width - 2, gy - size.Height / 2);
                if (hasY2)
                    g.DrawString((y2Min + (y2Max - y2Min) * i / 5).ToString("0.#"), area.AxisY2.LabelStyle.Font, Brushes.Black, plot.Right + 2, gy - size.Height / 2);
            }

            // Point labels along X: one every 160 pixels at most, spread over the visible points.
            var visible = Series.Count > 0 ? Series[0].Points.Where(p => p.XValue >= xMin && p.XValue <= xMax).ToList() : new System.Collections.Generic.List<DataPoint>();
            int step = Math.Max(1, (int)Math.Ceiling(visible.Count / Math.Max(1.0, plot.Width / 160)));
            for (int i = 0; i < visible.Count; i += step)
            {
                float gx = (float)(plot.Left + (visible[i].XValue - xMin) / (xMax - xMin) * plot.Width);
                if (area.AxisX.MajorGrid.Enabled)
                    using (var pen = new Pen(area.AxisX.MajorGrid.LineColor))
                        g.DrawLine(pen, gx, plot.Top, gx, plot.Bottom);
                // LabelStyle.IsStaggered is never read, so labels are not staggered here. X labels
                // also come from Series[0] only.
                g.DrawString(visible[i].AxisLabel, area.AxisX.LabelStyle.Font, Brushes.Black, new RectangleF(gx - 80, plot.Bottom + 2, 160, 45), new StringFormat { Alignment = StringAlignment.Center });
            }

            g.DrawRectangle(Pens.Black, plot);

            // Axis titles.
            g.DrawString(area.AxisX.Title, area.AxisX.TitleFont, Brushes.Black, new RectangleF(plot.Left, Height - 32, plot.Width, 30), center);
            DrawVertical(g, area.AxisY.Title, area.AxisY.TitleFont, 14, plot);
            if (hasY2)
                DrawVertical(g, area.AxisY2.Title, area.AxisY2.TitleFont, Width - 14, plot);

            // The series, clipped to the plot.
            g.SetClip(plot);
            foreach (var series in Series)
            {
                bool second = series.YAxisType == AxisType.Secondary;
                double lo = second ? y2Min : yMin, hi = second ? y2Max : yMax;
                var points = series.Points
                    .Where(p => p.XValue >= xMin && p.XValue <= xMax)
                    .Select(p => new PointF(
                        (float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
                        (float)(plot.Bottom - (p.YValues[0] - lo) / (hi - lo) * plot.Height)))
                    .ToArray();
                using (var pen = new Pen(series.Color, series.BorderWidth))
                using (var brush = new SolidBrush(series.Color))
                {
                    if (points.Length > 1)
                        g.DrawLines(pen, points);
                    float r = series.MarkerSize / 2f;
                    foreach (var p in points)
                    {
                        if (series.MarkerStyle == MarkerStyle.Circle)
                            g.FillEllipse(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                        else if (series.MarkerStyle == MarkerStyle.Square)
                            g.FillRectangle(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                    }
                }
            }

            // The range being dragged.
            if (dragStart.HasValue)
                using (var brush = new SolidBrush(area.CursorX.SelectionColor))
                    g.FillRectangle(brush, Math.Min(dragStart.Value.X, dragEnd.X), plot.Top, Math.Abs(dragEnd.X - dragStart.Value.X), plot.Height);
            g.ResetClip();
        }

        private static void DrawVertical(Graphics g, string text, Font font, float x, Rectangle plot)
        {
            var state = g.Save();
            g.TranslateTransform(x, plot.Top + plot.Height / 2f);
            g.RotateTransform(-90);
            g.DrawString(text, font, Brushes.Black, new RectangleF(-plot.Height / 2f, -12, plot.Height, 24), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            g.Restore(state);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && ChartAreas.Count > 0 && ChartAreas[0].CursorX.IsUserSelectionEnabled
                && ChartAreas[0].AxisX.ScaleView.Zoomable && PlotArea.Contains(e.Location))
            {
                dragStart = dragEnd = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue)
            {
                dragEnd = e.Location;
                Invalidate();
            }
        }

        // A drag across the plot zooms X to the dragged range.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragStart.HasValue) return;
            int from = dragStart.Value.X;
            dragStart = null;
            Invalidate();
            if (Math.Abs(e.X - from) < 4) return;

            Rectangle plot = PlotArea;
            GetXRange(out double xMin, out double xMax);
            double a = xMin + (Math.Max(plot.Left, Math.Min(from, e.X)) - plot.Left) * (xMax - xMin) / plot.Width;
            double b = xMin + (Math.Min(plot.Right, Math.Max(from, e.X)) - plot.Left) * (xMax - xMin) / plot.Width;
            // Only a mouse drag raises AxisViewChanged here, and no scroll bar appears on the
            // zoomed axis as it does in the library.
            ChartAreas[0].AxisX.ScaleView.Zoom(a, b);
            AxisViewChanged?.Invoke(this, new ViewEventArgs());
        }
    }
}

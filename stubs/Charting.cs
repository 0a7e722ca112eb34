// Stand-in for the .NET Framework's chart control, System.Windows.Forms.DataVisualization.Charting,
// built only where that assembly is missing: Mono ships it as an unimplemented shell (Chart.BeginInit
// throws NotImplementedException) and no served package holds it. It has just the members that
// FormMain uses and draws each enabled series as a line over its axes' range, with the axis titles and a
// legend. It is not the real control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { FastLine }
    public enum AxisType { Primary, Secondary }
    public enum LegendStyle { Row }

    public class ElementPosition
    {
        public bool Auto = true;
        public float X, Y, Width, Height;
    }

    public class TickMark { public bool Enabled = true; }
    public class LabelStyle { public Color ForeColor = Color.Black; }
    public class Grid { public Color LineColor = Color.Gray; }
    public class AxisScrollBar { public Color BackColor, ButtonColor, LineColor; }

    public class AxisScaleView
    {
        public double MinSize = double.NaN;
        public double Position = double.NaN;
        public double Size = double.NaN;
    }

    public class Axis
    {
        public double Interval, Maximum = double.NaN, Minimum = double.NaN;
        public bool IsLabelAutoFit = true;
        public string Title = "";
        public TickMark MajorTickMark = new TickMark();
        public AxisScaleView ScaleView = new AxisScaleView();
        public AxisScrollBar ScrollBar = new AxisScrollBar();
        public LabelStyle LabelStyle = new LabelStyle();
        public Grid MajorGrid = new Grid();
    }

    public class Cursor
    {
        public double Interval;
        public bool IsUserEnabled, IsUserSelectionEnabled;
    }

    public class ChartArea
    {
        public string Name = "";
        public Color BackColor = Color.White;
        public Axis AxisX = new Axis(), AxisY = new Axis(), AxisY2 = new Axis();
        public Cursor CursorX = new Cursor(), CursorY = new Cursor();
        public ElementPosition Position = new ElementPosition();
    }

    public class Legend
    {
        public string Name = "";
        public Color BackColor;
        public LegendStyle LegendStyle;
        public ElementPosition Position = new ElementPosition();
        public Font TitleFont;
    }

    public class DataPoint
    {
        public double[] YValues = new double[1];
        public bool IsEmpty;
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>
        /// X is a label (a time string): points are placed by their index, from 1.
        /// </summary>
        public DataPoint AddXY(object x, double y)
        {
            DataPoint p = new DataPoint { YValues = new double[] { y } };
            Add(p);
            return p;
        }

        /// <summary>
        /// valueName is ignored in this stub, which always compares the first Y value; the
        /// library's FindMaxByValue and FindMinByValue compare the value that valueName names.
        /// </summary>
        public DataPoint FindMaxByValue(string valueName, int startIndex)
        {
            return this.Skip(startIndex).Where(p => !p.IsEmpty).OrderByDescending(p => p.YValues[0]).FirstOrDefault();
        }

        public DataPoint FindMinByValue(string valueName, int startIndex)
        {
            return this.Skip(startIndex).Where(p => !p.IsEmpty).OrderBy(p => p.YValues[0]).FirstOrDefault();
        }
    }

    public class Series
    {
        public string Name = "", ChartArea = "", Legend = "";
        public bool Enabled = true;
        public int BorderWidth = 1;
        public Color Color = Color.Blue;
        public SeriesChartType ChartType;
        public AxisType YAxisType;
        public DataPointCollection Points = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas = new List<ChartArea>();
        public List<Legend> Legends = new List<Legend>();
        public List<Series> Series = new List<Series>();

        private Timer repaint = new Timer { Interval = 500 };

        public Chart()
        {
            DoubleBuffered = true;
            // The series do not tell the chart of new points; it repaints twice a second.
            repaint.Tick += delegate { Invalidate(); };
            repaint.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) repaint.Dispose();
            base.Dispose(disposing);
        }

        public void BeginInit() { }
        public void EndInit() { }

        private static double[] range(Axis axis, IEnumerable<double> values)
        {
            double lo = axis.Minimum, hi = axis.Maximum;
            if (double.IsNaN(lo)) lo = values.DefaultIfEmpty(0).Min();
            if (double.IsNaN(hi)) hi = values.DefaultIfEmpty(1).Max();
            if (hi <= lo) hi = lo + 1;
            return new double[] { lo, hi };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (ChartAreas.Count == 0) return;
            // Only the first chart area is drawn, and grid lines, tick marks, axis intervals,
            // cursors, scroll bars and the Legend objects are stored but never drawn, whereas the
            // library's Chart draws them.
            ChartArea area = ChartAreas[0];
            Rectangle r = new Rectangle(60, 10, Width - 130, Height - 70);
            if (r.Width < 10 || r.Height < 10) return;
            using (Brush b = new SolidBrush(area.BackColor)) g.FillRectangle(b, r);
            g.DrawRectangle(Pens.Black, r);

            Axis ax = area.AxisX;
            double x0 = !double.IsNaN(ax.ScaleView.Position) ? ax.ScaleView.Position : (double.IsNaN(ax.Minimum) ? 1 : ax.Minimum);
            double x1 = !double.IsNaN(ax.ScaleView.Size) ? x0 + ax.ScaleView.Size : (double.IsNaN(ax.Maximum) ? x0 + 60 : ax.Maximum);
            if (x1 <= x0) x1 = x0 + 1;
            g.DrawString(x0.ToString("G6"), Font, Brushes.Black, r.Left, r.Bottom + 2);
            g.DrawString(x1.ToString("G6"), Font, Brushes.Black, r.Right - 30, r.Bottom + 2);
            g.DrawString(ax.Title, Font, Brushes.Black, r.Left + r.Width / 2 - 15, r.Bottom + 2);

            int legendX = r.Left;
            foreach (Series s in Series)
            {
                bool secondary = s.YAxisType == AxisType.Secondary;
                Axis ay = secondary ? area.AxisY2 : area.AxisY;
                double[] y = range(ay, s.Points.Where(p => !p.IsEmpty).Select(p => p.YValues[0]));
                using (Brush b = new SolidBrush(ay.LabelStyle.ForeColor))
                {
                    int lx = secondary ? r.Right + 4 : 2;
                    g.DrawString(y[1].ToString("G5"), Font, b, lx, r.Top);
                    g.DrawString(y[0].ToString("G5"), Font, b, lx, r.Bottom - 12);
                    g.DrawString(ay.Title, Font, b, lx, r.Top + r.Height / 2);
                }
                if (!s.Enabled) continue;
                List<PointF> line = new List<PointF>();
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (p.IsEmpty || i + 1 < x0 || i + 1 > x1) continue;
                    double v = Math.Max(y[0], Math.Min(y[1], p.YValues[0]));
                    line.Add(new PointF((float)(r.Left + (i + 1 - x0) / (x1 - x0) * r.Width),
                                        (float)(r.Bottom - (v - y[0]) / (y[1] - y[0]) * r.Height)));
                }
                using (Pen pen = new Pen(s.Color, s.BorderWidth))
                {
                    if (line.Count > 1) g.DrawLines(pen, line.ToArray());
                    else if (line.Count == 1) g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                    g.DrawLine(pen, legendX, Height - 22, legendX + 20, Height - 22);
                }
                g.DrawString(s.Name, Font, Brushes.Black, legendX + 24, Height - 29);
                legendX += 40 + (int)g.MeasureString(s.Name, Font).Width;
            }
        }
    }
}

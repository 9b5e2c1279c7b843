// Stand-in for Gigasoft.ProEssentials.Pego (commercial Windows chart control) and Api.PEvsetW:
// a plain control that keeps the values set through its property objects and draws the
// subsets as lines over a fixed window of points (log or linear Y axis). Only the members
// RealTimeForm uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>A list indexed by position that grows when a position past its end is set.</summary>
    public class Arr<T>
    {
        readonly List<T> items = new List<T>();

        public T this[int index]
        {
            get { return index < items.Count ? items[index] : default(T); }
            set
            {
                while (items.Count <= index)
                    items.Add(default(T));
                items[index] = value;
            }
        }

        public int Count => items.Count;
    }

    public class Pego : Control
    {
        static readonly Dictionary<int, Pego> handles = new Dictionary<int, Pego>();
        static int nextHandle = 1;

        public Pego()
        {
            PeData = new DataT(this);
            lock (handles)
            {
                PeSpecial.HObject = nextHandle++;
                handles[PeSpecial.HObject] = this;
            }
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            PeFunction = new FunctionT(this);
        }

        protected override void Dispose(bool disposing)
        {
            lock (handles)
                handles.Remove(PeSpecial.HObject);
            base.Dispose(disposing);
        }

        internal static Pego FromHandle(int hObject)
        {
            lock (handles)
                return handles[hObject];
        }

        public ConfigureT PeConfigure { get; } = new ConfigureT();
        public DataT PeData { get; }
        public ColorT PeColor { get; } = new ColorT();
        public UserInterfaceT PeUserInterface { get; } = new UserInterfaceT();
        public PlotT PePlot { get; } = new PlotT();
        public StringT PeString { get; } = new StringT();
        public GridT PeGrid { get; } = new GridT();
        public FontT PeFont { get; } = new FontT();
        public SpecialT PeSpecial { get; } = new SpecialT();
        public FunctionT PeFunction { get; }

        public class ConfigureT { public bool PrepareImages; public bool CacheBmp; public TextShadows TextShadows; }
        public class ColorT { public Arr<Color> SubsetColors = new Arr<Color>(); public bool BitmapGradientMode; public QuickStyle QuickStyle; }
        public class AllowUiT { public bool FocalRect; public bool Customization; public bool Popup; public AllowUserInterface UserInterface; }
        public class ScrollbarT { public int PointsToGraph; public PointsToGraphInit PointsToGraphInit; }
        public class DialogT { public bool PointsToGraph; }
        public class UserInterfaceT { public ScrollbarT Scrollbar = new ScrollbarT(); public DialogT Dialog = new DialogT(); public AllowUiT Allow = new AllowUiT(); }
        public class AllowPlotT { public bool StackedData; public bool Histogram; }
        public class PlotT { public GraphPlottingMethod Method; public DataShadows DataShadows; public Arr<LineType> SubsetLineTypes = new Arr<LineType>(); public AllowPlotT Allow = new AllowPlotT(); }
        public class StringT
        {
            public string MainTitle = "", SubTitle = "", XAxisLabel = "", YAxisLabel = "", RYAxisLabel = "";
            public Arr<string> SubsetLabels = new Arr<string>();
            public Arr<string> PointLabels = new Arr<string>();
        }
        public class GridConfigureT
        {
            public ManualScaleControl ManualScaleControlY, ManualScaleControlRY;
            public double ManualMinY, ManualMaxY, ManualMinRY, ManualMaxRY;
            public ScaleControl YAxisScaleControl, RYAxisScaleControl;
            public string ManualMaxDataString, ManualMaxPointLabel;
        }
        public class GridOptionT { public bool LogScaleExpLabels; public string AxisFormatY, AxisFormatRY; public bool ForceRightYAxis; public ShowAxis ShowRYAxis; }
        public class GridT { public GridConfigureT Configure = new GridConfigureT(); public GridOptionT Option = new GridOptionT(); public GridLineControl LineControl; }
        public class BoldT { public bool Bold; }
        public class FontT { public bool Fixed; public BoldT MainTitle = new BoldT(), SubTitle = new BoldT(), Label = new BoldT(); public FontSize FontSize; }
        public class SpecialT { public int DpiX, DpiY; public int HObject; }

        public class FunctionT
        {
            readonly Pego owner;
            internal FunctionT(Pego owner) { this.owner = owner; }

            /// <summary>Redraws the chart from the current settings and data.</summary>
            public void ReinitializeResetImage() { owner.Invalidate(); }
        }

        public class DataT
        {
            readonly Pego owner;
            int subsets = 1, points = 1;
            internal DataT(Pego owner) { this.owner = owner; Y = new YData(this); }

            public int Subsets { get { return subsets; } set { subsets = value; Y.Clear(); } }
            public int Points { get { return points; } set { points = value; Y.Clear(); } }
            public bool AutoScaleData;
            public double ScaleForYData;
            public DataPrecision Precision;
            public YData Y { get; }
            internal Pego Owner => owner;
        }

        /// <summary>Y values by [subset, point]; a point not above 0 counts as empty.</summary>
        public class YData
        {
            readonly DataT data;
            float[,] values;
            internal YData(DataT data) { this.data = data; values = new float[1, 1]; }

            public float this[int subset, int point]
            {
                get { return values[subset, point]; }
                set { values[subset, point] = value; }
            }

            public void Clear()
            {
                values = new float[data.Subsets, data.Points];
            }

            internal float[,] Values => values;

            /// <summary>Shifts every subset one point to the left and puts the new values last.</summary>
            internal void Append(float[] newValues)
            {
                int s = values.GetLength(0), p = values.GetLength(1);
                for (int i = 0; i < s; i++)
                {
                    for (int j = 1; j < p; j++)
                        values[i, j - 1] = values[i, j];
                    values[i, p - 1] = i < newValues.Length ? newValues[i] : 0;
                }
            }
        }

        /// <summary>
        /// Only the titles, the Y scale (manual MinMax or automatic, log or linear), the grid,
        /// every fifth point label, the X-axis label and the subset lines and legend are drawn.
        /// SubsetLineTypes, DataShadows, QuickStyle, BitmapGradientMode, the right-axis scale
        /// settings, ScaleForYData, AutoScaleData and Precision are stored but never read. The
        /// library applies these settings when it draws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            FontStyle bold = PeFont.MainTitle.Bold ? FontStyle.Bold : FontStyle.Regular;
            using (var titleFont = new Font(Font.FontFamily, Font.Size + 3, bold))
            using (var labelFont = new Font(Font, PeFont.Label.Bold ? FontStyle.Bold : FontStyle.Regular))
            using (var textBrush = new SolidBrush(ForeColor))
            using (var gridPen = new Pen(Color.LightGray))
            {
                var center = new StringFormat { Alignment = StringAlignment.Center };
                g.DrawString(PeString.MainTitle, titleFont, textBrush, new RectangleF(0, 4, Width, titleFont.Height), center);
                g.DrawString(PeString.SubTitle, labelFont, textBrush, new RectangleF(0, 6 + titleFont.Height, Width, labelFont.Height), center);

                int left = 80, right = PeGrid.Option.ShowRYAxis == ShowAxis.All ? 80 : 20;
                int top = 12 + titleFont.Height + labelFont.Height, bottom = 3 * labelFont.Height + 10;
                var plot = new Rectangle(left, top, Math.Max(1, Width - left - right), Math.Max(1, Height - top - bottom));
                g.DrawRectangle(Pens.Black, plot);

                bool log = PeGrid.Configure.YAxisScaleControl == Enums.ScaleControl.Log;
                float[,] v = PeData.Y.Values;
                double min = PeGrid.Configure.ManualMinY, max = PeGrid.Configure.ManualMaxY;
                if (PeGrid.Configure.ManualScaleControlY != ManualScaleControl.MinMax)
                {
                    min = log ? 1 : 0;
                    max = min + 1;
                    foreach (float f in v)
                        max = Math.Max(max, f);
                }
                if (log && min <= 0)
                    min = 1;
                double lo = log ? Math.Log10(min) : min, hi = log ? Math.Log10(max) : max;
                if (hi <= lo)
                    hi = lo + 1;
                Func<double, float> yPos = y => (float)(plot.Bottom - ((log ? Math.Log10(y) : y) - lo) / (hi - lo) * plot.Height);

                // Y grid lines and labels (both axes show the same scale).
                string fmt = (PeGrid.Option.AxisFormatY ?? "").Contains(",") ? "N0" : "0.#";
                int steps = log ? (int)Math.Round(hi - lo) : 5;
                for (int k = 0; k <= steps; k++)
                {
                    double y = log ? Math.Pow(10, lo + k) : lo + (hi - lo) * k / steps;
                    float py = yPos(y);
                    g.DrawLine(gridPen, plot.Left, py, plot.Right, py);
                    string text = y.ToString(fmt, CultureInfo.CurrentCulture);
                    SizeF size = g.MeasureString(text, labelFont);
                    g.DrawString(text, labelFont, textBrush, plot.Left - size.Width - 2, py - size.Height / 2);
                    if (right > 20)
                        g.DrawString(text, labelFont, textBrush, plot.Right + 2, py - size.Height / 2);
                }

                // X grid lines and point labels.
                int points = v.GetLength(1);
                Func<int, float> xPos = j => plot.Left + (points > 1 ? (float)j * plot.Width / (points - 1) : 0);
                for (int j = 0; j < points; j++)
                {
                    g.DrawLine(gridPen, xPos(j), plot.Top, xPos(j), plot.Bottom);
                    string label = PeString.PointLabels[j];
                    if (!string.IsNullOrEmpty(label) && j % 5 == 4)
                        g.DrawString(label, labelFont, textBrush, new RectangleF(xPos(j) - 40, plot.Bottom + 2, 80, labelFont.Height), center);
                }
                g.DrawString(PeString.XAxisLabel, labelFont, textBrush, new RectangleF(plot.Left, plot.Bottom + labelFont.Height + 4, plot.Width, labelFont.Height), center);

                // The subsets, as lines, and a legend beneath.
                float legendX = plot.Left;
                for (int i = 0; i < v.GetLength(0); i++)
                {
                    using (var pen = new Pen(PeColor.SubsetColors[i].IsEmpty ? Color.Black : PeColor.SubsetColors[i], 2))
                    {
                        PointF? last = null;
                        for (int j = 0; j < points; j++)
                        {
                            if (v[i, j] <= 0 || (log && v[i, j] < min))
                            {
                                last = null;
                                continue;
                            }
                            var pt = new PointF(xPos(j), Math.Max(plot.Top, Math.Min(plot.Bottom, yPos(Math.Min(v[i, j], max)))));
                            if (last.HasValue)
                                g.DrawLine(pen, last.Value, pt);
                            last = pt;
                        }
                        float ly = Height - labelFont.Height - 2;
                        g.DrawLine(pen, legendX, ly + labelFont.Height / 2, legendX + 20, ly + labelFont.Height / 2);
                        string name = PeString.SubsetLabels[i] ?? "";
                        g.DrawString(name, labelFont, textBrush, legendX + 22, ly);
                        legendX += 30 + g.MeasureString(name, labelFont).Width;
                    }
                }
            }
        }
    }

    public static class Api
    {
        /// <summary>Point-label property: appends one label at the end of the window.</summary>
        const int PointLabels = 3277;
        /// <summary>Y-data property: appends one point of every subset at the end of the window.</summary>
        const int YData = 3276;

        public static int PEvsetW(int hObject, int property, string value, int count)
        {
            Pego chart = Pego.FromHandle(hObject);
            // Only the point-label append property is taken, and any other property id throws. The
            // library's PEvsetW accepts many array properties.
            if (property != PointLabels)
                throw new ArgumentException("Unknown text property " + property, nameof(property));
            // count is not read. Exactly one label is shifted in at the last point, where the
            // library takes count as the number of items in the buffer.
            Arr<string> labels = chart.PeString.PointLabels;
            int points = chart.PeData.Points;
            for (int j = 1; j < points; j++)
                labels[j - 1] = labels[j];
            labels[points - 1] = value;
            chart.Invalidate();
            return 0;
        }

        public static int PEvsetW(int hObject, int property, float[] values, int count)
        {
            Pego chart = Pego.FromHandle(hObject);
            if (property != YData)
                throw new ArgumentException("Unknown data property " + property, nameof(property));
            // count is not read here either. Each subset gets the entry at its own index in
            // values, and any subset past the end of values gets 0, so one call moves every subset
            // by exactly one point.
            chart.PeData.Y.Append(values);
            chart.Invalidate();
            return 0;
        }
    }
}

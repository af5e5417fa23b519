// Stand-in for the DevExpress WPF chart control (DevExpress.Xpf.Charts): ChartControl draws the bar
// series of its XYDiagram2D plainly (one slot per point argument, the series' bars side by side in
// it, value labels and a legend when asked for). It stands in for the vendor's renderer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public class ChartControl : Control
    {
        public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register("Diagram", typeof(XYDiagram2D), typeof(ChartControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty LegendProperty = DependencyProperty.Register("Legend", typeof(Legend), typeof(ChartControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public XYDiagram2D Diagram { get { return (XYDiagram2D)GetValue(DiagramProperty); } set { SetValue(DiagramProperty, value); } }
        public Legend Legend { get { return (Legend)GetValue(LegendProperty); } set { SetValue(LegendProperty, value); } }

        // Drawn left to right whatever the screen's direction, so the texts are not mirrored.
        public ChartControl() { FlowDirection = FlowDirection.LeftToRight; }

        static readonly Brush[] palette = { Brushes.SteelBlue, Brushes.DarkOrange, Brushes.SeaGreen, Brushes.IndianRed, Brushes.MediumPurple, Brushes.Goldenrod, Brushes.CadetBlue, Brushes.Sienna };

        FormattedText Text(string s, double maxWidth)
        {
            var t = new FormattedText(s, CultureInfo.CurrentCulture, FlowDirection.RightToLeft, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground ?? Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            t.MaxTextWidth = Math.Max(1, maxWidth); t.MaxLineCount = 1; t.Trimming = TextTrimming.CharacterEllipsis; t.TextAlignment = TextAlignment.Center;
            return t;
        }

        protected override void OnRender(DrawingContext dc)
        {
            double w = ActualWidth, h = ActualHeight;
            dc.DrawRectangle(Background ?? Brushes.White, null, new Rect(0, 0, w, h));
            var series = Diagram == null ? new List<BarSideBySideSeries2D>() : Diagram.Series.Where(s => s.Points.Count > 0).ToList();
            var args = series.SelectMany(s => s.Points).Select(p => p.Argument).Distinct().ToList();
            if (args.Count == 0) return;
            double max = Math.Max(series.SelectMany(s => s.Points).Max(p => p.Value), 0);
            if (max == 0) max = 1;
            double legendWidth = Legend != null ? Math.Min(160, w / 3) : 0, line = FontSize * 1.5;
            var plot = new Rect(10, line + 5, Math.Max(1, w - legendWidth - 20), Math.Max(1, h - 2 * line - 10));
            double slot = plot.Width / args.Count, bar = slot * 0.8 / series.Count;
            var legend = new List<KeyValuePair<string, Brush>>();
            for (int j = 0; j < series.Count; j++)
                foreach (var p in series[j].Points)
                {
                    int i = args.IndexOf(p.Argument);
                    // ColorEach gives each argument its own colour; otherwise each series has one.
                    var brush = palette[(series[j].ColorEach ? i : j) % palette.Length];
                    // Negative values come out as empty bars at the axis line in this stub, unlike
                    // DevExpress, whose bars for negative values reach below the zero line.
                    double bh = plot.Height * Math.Max(p.Value, 0) / max, x = plot.Left + i * slot + slot * 0.1 + j * bar;
                    dc.DrawRectangle(brush, null, new Rect(x, plot.Bottom - bh, bar, bh));
                    if (series[j].LabelsVisibility)
                        dc.DrawText(Text(p.Value.ToString(CultureInfo.CurrentCulture), bar + slot * 0.1), new Point(x - slot * 0.05, plot.Bottom - bh - line));
                    if (!legend.Any(l => l.Key == p.Argument && l.Value == brush)) legend.Add(new KeyValuePair<string, Brush>(p.Argument, brush));
                }
            var axis = new Pen(Brushes.Gray, 1);
            dc.DrawLine(axis, new Point(plot.Left, plot.Bottom), new Point(plot.Right, plot.Bottom));
            for (int i = 0; i < args.Count; i++)
                dc.DrawText(Text(args[i], slot), new Point(plot.Left + i * slot, plot.Bottom + 3));
            if (Legend == null) return;
            for (int k = 0; k < legend.Count; k++)
            {
                double y = plot.Top + k * line;
                dc.DrawRectangle(legend[k].Value, null, new Rect(w - legendWidth, y + 3, 10, 10));
                var t = Text(legend[k].Key, legendWidth - 20);
                t.TextAlignment = TextAlignment.Left;
                dc.DrawText(t, new Point(w - legendWidth + 15, y));
            }
        }
    }

    /// <summary>
    /// Legend is empty in this stub, so settings that the DevExpress Legend offers, such as
    /// HorizontalPosition and VerticalPosition, are missing. Setting a Legend here only makes
    /// OnRender draw the list in a column at the right edge.
    /// </summary>
    public class Legend : FrameworkContentElement
    {
    }

    public class XYDiagram2D : DependencyObject
    {
        public ObservableCollection<BarSideBySideSeries2D> Series { get; } = new ObservableCollection<BarSideBySideSeries2D>();
    }

    public class BarSideBySideSeries2D : DependencyObject
    {
        public bool ColorEach { get; set; }
        public bool LabelsVisibility { get; set; }
        public ObservableCollection<SeriesPoint> Points { get; } = new ObservableCollection<SeriesPoint>();
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, double value) { Argument = argument; Value = value; }
        public string Argument { get; private set; }
        public double Value { get; private set; }
    }
}

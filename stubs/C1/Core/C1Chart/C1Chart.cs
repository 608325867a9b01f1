// Stand-in for ComponentOne C1.WPF.C1Chart.C1Chart (C1.WPF.C1Chart.4.dll): a plain chart control
// that keeps its view (axes and layers), its data series and its mouse actions, draws the series
// as lines against their axes, places chart panel objects at data points and lets the mouse zoom,
// scale and move the visible part of the axes.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace C1.WPF.C1Chart
{
    /// <summary>The chart's view: the main X and Y axes, further axes and the layers drawn over the plot.</summary>
    public class ChartView : FrameworkElement
    {
        internal C1Chart Chart;
        Axis _x, _y;

        public ChartView()
        {
            Axes = new AxisCollection();
            Layers = new LayerCollection();
            AxisX = new Axis { AxisType = AxisType.X };
            AxisY = new Axis { AxisType = AxisType.Y };
            Axes.CollectionChanged += (s, e) => { foreach (var a in Axes) a.Chart = Chart; if (Chart != null) Chart.RebuildFrame(); };
            Layers.CollectionChanged += (s, e) => { if (Chart != null) Chart.RebuildFrame(); };
        }

        public Axis AxisX { get { return _x; } set { _x = value; value.AxisType = AxisType.X; value.Chart = Chart; if (Chart != null) Chart.RebuildFrame(); } }
        public Axis AxisY { get { return _y; } set { _y = value; value.AxisType = AxisType.Y; value.Chart = Chart; if (Chart != null) Chart.RebuildFrame(); } }
        public AxisCollection Axes { get; }
        public LayerCollection Layers { get; }

        internal Axis[] AllAxes { get { return new[] { _x, _y }.Concat(Axes).ToArray(); } }

        internal Axis YAxisOf(DataSeries s)
        {
            return string.IsNullOrEmpty(s.AxisY) ? _y : Axes.FirstOrDefault(a => a.Name == s.AxisY && a.AxisType == AxisType.Y) ?? _y;
        }

        internal Axis XAxisOf(DataSeries s)
        {
            return string.IsNullOrEmpty(s.AxisX) ? _x : Axes.FirstOrDefault(a => a.Name == s.AxisX && a.AxisType == AxisType.X) ?? _x;
        }
    }

    public class AxisCollection : ObservableCollection<Axis> { }

    /// <summary>Layers drawn over the plot, such as chart panels.</summary>
    public class LayerCollection : ObservableCollection<UIElement> { }

    /// <summary>Base of the chart's mouse actions.</summary>
    public abstract class Action
    {
        public MouseButton MouseButton { get; set; } = MouseButton.Left;
        public ModifierKeys Modifiers { get; set; }
    }

    /// <summary>Dragging a rectangle zooms into it.</summary>
    public class ZoomAction : Action { }

    /// <summary>Dragging moves the visible part of the axes.</summary>
    public class TranslateAction : Action { }

    /// <summary>Dragging up or down scales the axes.</summary>
    public class ScaleAction : Action { }

    [ContentProperty("View")]
    public class C1Chart : Control
    {
        readonly DockPanel _frame = new DockPanel();
        readonly Grid _plotHost = new Grid();
        readonly PlotElement _plot;
        readonly Grid _children = new Grid();
        readonly Rectangle _band = new Rectangle { Stroke = Brushes.Gray, StrokeDashArray = new DoubleCollection { 2, 2 }, Visibility = Visibility.Collapsed, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, IsHitTestVisible = false };
        ChartView _view;
        int _updates;
        Action _active;
        Point _start, _last;

        public C1Chart()
        {
            Data = new ChartData(this);
            Actions = new ObservableCollection<Action>();
            _plot = new PlotElement(this);
            View = new ChartView();
            AddVisualChild(_frame);
            AddLogicalChild(_frame);
            Background = Brushes.White;
            Foreground = Brushes.Black;
        }

        protected override int VisualChildrenCount { get { return 1; } }
        protected override Visual GetVisualChild(int index) { return _frame; }

        public ChartData Data { get; }
        public ObservableCollection<Action> Actions { get; }
        public ChartType ChartType { get { return _chartType; } set { _chartType = value; Invalidate(); } }
        ChartType _chartType;

        /// <summary>Elements shown over the plot area.</summary>
        public UIElementCollection Children { get { return _children.Children; } }

        public ChartView View
        {
            get { return _view; }
            set
            {
                _view = value;
                value.Chart = this;
                foreach (var a in value.AllAxes) a.Chart = this;
                RebuildFrame();
            }
        }

        public event EventHandler ActionEnter;
        public event EventHandler ActionLeave;

        public void BeginUpdate() { _updates++; }

        public void EndUpdate()
        {
            if (_updates > 0) _updates--;
            Invalidate();
        }

        internal void Invalidate()
        {
            if (_updates > 0) return;
            _plot.InvalidateArrange();
            _plot.InvalidateVisual();
            foreach (var l in _view.Layers) l.InvalidateArrange();
        }

        /// <summary>Lays out the frame again: axis titles and scroll bars around the plot, layers over it.</summary>
        internal void RebuildFrame()
        {
            if (_view == null) return;
            foreach (UIElement c in _frame.Children.Cast<UIElement>().ToList()) Detach(c);
            _frame.Children.Clear();
            foreach (var p in _plotHost.Children.OfType<Panel>().Where(p => p != _children).ToList()) _plotHost.Children.Remove(p);
            var x = _view.AxisX;
            if (x.ScrollBar != null) Dock(x.ScrollBar, System.Windows.Controls.Dock.Bottom);
            if (x.Title != null) Dock(Titled(x), System.Windows.Controls.Dock.Bottom);
            foreach (var y in _view.AllAxes.Where(a => a.AxisType == AxisType.Y))
            {
                var side = y.Position == AxisPosition.Far ? System.Windows.Controls.Dock.Right : System.Windows.Controls.Dock.Left;
                if (y == _view.AxisY && y.ScrollBar != null) Dock(y.ScrollBar, side);
                if (y.Title != null) Dock(Titled(y), side);
            }
            if (_plotHost.Children.Count == 0)
            {
                _plotHost.Children.Add(_plot);
                _plotHost.Children.Add(_children);
                _children.Children.Add(_band);
            }
            foreach (var layer in _view.Layers)
            {
                var panel = layer as ChartPanel;
                if (panel != null) panel.Chart = this;
                Detach(layer);
                // Only layers that are panels are placed over the plot here, and any other layer
                // is taken off its parent and not shown, unlike C1Chart, which shows its other
                // layer kinds too.
                if (layer is Panel) _plotHost.Children.Insert(_plotHost.Children.IndexOf(_children), layer);
            }
            _frame.Children.Add(_plotHost);
            Invalidate();
        }

        static void Detach(UIElement e)
        {
            var parent = VisualTreeHelper.GetParent(e) as Panel;
            if (parent != null) parent.Children.Remove(e);
            var cp = VisualTreeHelper.GetParent(e) as ContentPresenter;
            if (cp != null) cp.Content = null;
        }

        UIElement Titled(Axis axis)
        {
            var title = axis.Title as UIElement;
            if (title != null) { Detach(title); return title; }
            return new TextBlock { Text = Convert.ToString(axis.Title), Margin = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }

        void Dock(UIElement e, Dock side)
        {
            Detach(e);
            DockPanel.SetDock(e, side);
            _frame.Children.Add(e);
        }

        /// <summary>The rectangle the data is drawn in, in the plot element's coordinates.</summary>
        internal Rect PlotRect { get { return _plot.PlotRect; } }

        /// <summary>Pixel point of a data point against the main axes (NaN stays NaN).</summary>
        public Point DataToPoint(Point data)
        {
            return new Point(_plot.ToPixel(_view.AxisX, data.X), _plot.ToPixel(_view.AxisY, data.Y));
        }

        public Point PointToData(Point pt)
        {
            return new Point(_plot.ToData(_view.AxisX, pt.X), _plot.ToData(_view.AxisY, pt.Y));
        }

        #region Mouse actions

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            _active = Actions.FirstOrDefault(a => a.MouseButton == e.ChangedButton && a.Modifiers == Keyboard.Modifiers);
            if (_active == null) return;
            _start = _last = e.GetPosition(_plot);
            CaptureMouse();
            if (ActionEnter != null) ActionEnter(_active, EventArgs.Empty);
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_active == null) return;
            var pt = e.GetPosition(_plot);
            var rc = PlotRect;
            if (_active is ZoomAction)
            {
                _band.Visibility = Visibility.Visible;
                _band.Margin = new Thickness(Math.Min(_start.X, pt.X), Math.Min(_start.Y, pt.Y), 0, 0);
                _band.Width = Math.Abs(pt.X - _start.X);
                _band.Height = Math.Abs(pt.Y - _start.Y);
            }
            else if (_active is TranslateAction)
            {
                Move(_view.AxisX, -(pt.X - _last.X) / rc.Width);
                Move(_view.AxisY, (pt.Y - _last.Y) / rc.Height);
            }
            else
            {
                double f = Math.Exp((pt.Y - _last.Y) / 100);
                foreach (var a in new[] { _view.AxisX, _view.AxisY }) a.Scale = Math.Max(a.MinScale, Math.Min(1, a.Scale * f));
            }
            _last = pt;
        }

        static void Move(Axis a, double share)
        {
            if (a.Scale >= 1) return;
            a.Value = Math.Max(0, Math.Min(1, a.Value + share * a.Scale / (1 - a.Scale)));
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            if (_active == null) return;
            var action = _active;
            _active = null;
            ReleaseMouseCapture();
            if (action is ZoomAction)
            {
                _band.Visibility = Visibility.Collapsed;
                var pt = e.GetPosition(_plot);
                if (Math.Abs(pt.X - _start.X) > 2 && Math.Abs(pt.Y - _start.Y) > 2)
                {
                    ZoomTo(_view.AxisX, _plot.ToData(_view.AxisX, _start.X), _plot.ToData(_view.AxisX, pt.X));
                    ZoomTo(_view.AxisY, _plot.ToData(_view.AxisY, _start.Y), _plot.ToData(_view.AxisY, pt.Y));
                }
            }
            if (ActionLeave != null) ActionLeave(action, EventArgs.Empty);
        }

        static void ZoomTo(Axis a, double v1, double v2)
        {
            double span = a.ActualMax - a.ActualMin;
            if (span <= 0) return;
            double lo = Math.Min(v1, v2), scale = Math.Max(a.MinScale, Math.Min(1, Math.Abs(v2 - v1) / span));
            a.Scale = scale;
            if (scale < 1) a.Value = Math.Max(0, Math.Min(1, (lo - a.ActualMin) / (span * (1 - scale))));
        }

        #endregion
    }

    /// <summary>Draws the grid lines, the axis labels and the series of a chart.</summary>
    internal class PlotElement : FrameworkElement
    {
        /// <summary>
        /// Label space is fixed in this stub, LabelWidth for each visible Y axis on its side and
        /// LabelHeight under the plot, whereas C1Chart sizes the plot area from its measured labels
        /// and titles.
        /// </summary>
        const double LabelWidth = 44, LabelHeight = 18;
        readonly C1Chart _chart;

        public PlotElement(C1Chart chart) { _chart = chart; }

        public Rect PlotRect { get; private set; } = new Rect(0, 0, 1, 1);

        Axis[] YAxes(AxisPosition pos)
        {
            return _chart.View.AllAxes.Where(a => a.AxisType == AxisType.Y && a.Visible && a.Position == pos && a.AnnoPosition != AnnoPosition.None).ToArray();
        }

        /// <summary>Sets each axis' limits in use: its Min/Max, or the range of the series drawn against it.</summary>
        void UpdateLimits()
        {
            var series = _chart.Data.Children.Where(s => s.Visibility == Visibility.Visible).ToList();
            foreach (var a in _chart.View.AllAxes)
            {
                var vals = series.SelectMany(s => a.AxisType == AxisType.X ? (_chart.View.XAxisOf(s) == a ? s.GetXValues() : new double[0])
                                                                           : (_chart.View.YAxisOf(s) == a ? s.GetValues() : new double[0]))
                                 .Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
                double lo = vals.Count > 0 ? vals.Min() : 0, hi = vals.Count > 0 ? vals.Max() : 1;
                a.ActualMin = !a.AutoMin && !double.IsNaN(a.Min) ? a.Min : lo;
                a.ActualMax = !a.AutoMax && !double.IsNaN(a.Max) ? a.Max : hi;
                if (a.ActualMax <= a.ActualMin) a.ActualMax = a.ActualMin + 1;
            }
        }

        public double ToPixel(Axis a, double v)
        {
            if (double.IsNaN(v)) return double.NaN;
            double min, max;
            a.GetVisibleRange(out min, out max);
            var rc = PlotRect;
            return a.AxisType == AxisType.X ? rc.Left + (v - min) / (max - min) * rc.Width : rc.Bottom - (v - min) / (max - min) * rc.Height;
        }

        public double ToData(Axis a, double px)
        {
            double min, max;
            a.GetVisibleRange(out min, out max);
            var rc = PlotRect;
            return a.AxisType == AxisType.X ? min + (px - rc.Left) / rc.Width * (max - min) : min + (rc.Bottom - px) / rc.Height * (max - min);
        }

        static double Step(Axis a, double min, double max)
        {
            if (!double.IsNaN(a.MajorUnit) && a.MajorUnit > 0 && (max - min) / a.MajorUnit <= 200) return a.MajorUnit;
            double raw = (max - min) / 8, mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            return (n < 1.5 ? 1 : n < 3 ? 2 : n < 7 ? 5 : 10) * mag;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            UpdateLimits();
            double left = YAxes(AxisPosition.Near).Length * LabelWidth, right = YAxes(AxisPosition.Far).Length * LabelWidth;
            PlotRect = new Rect(left, 4, Math.Max(1, finalSize.Width - left - right - 4), Math.Max(1, finalSize.Height - LabelHeight - 4));
            return finalSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            var size = new Size(ActualWidth, ActualHeight);
            dc.DrawRectangle(_chart.Background ?? Brushes.Transparent, null, new Rect(size));
            UpdateLimits();
            var rc = PlotRect;
            var fg = _chart.Foreground ?? Brushes.Black;
            dc.PushClip(new RectangleGeometry(new Rect(size)));
            // Only the main X axis is drawn here, so an X axis added to Axes gets its limits but
            // no labels or grid lines, whereas C1Chart draws every visible axis.
            DrawAxis(dc, _chart.View.AxisX, rc, 0, fg, true);
            int near = 0, far = 0;
            foreach (var a in _chart.View.AllAxes.Where(a => a.AxisType == AxisType.Y))
            {
                int slot = a.Position == AxisPosition.Far ? far++ : near++;
                DrawAxis(dc, a, rc, slot, fg, a == _chart.View.AxisY);
            }
            dc.DrawRectangle(null, new Pen(fg, 1), rc);
            dc.PushClip(new RectangleGeometry(rc));
            foreach (var s in _chart.Data.Children.Where(s => s.Visibility == Visibility.Visible)) DrawSeries(dc, s);
            dc.Pop();
            dc.Pop();
        }

        void DrawAxis(DrawingContext dc, Axis a, Rect rc, int slot, Brush fg, bool grid)
        {
            if (!a.Visible) return;
            // A dependent axis marks the ticks of the main axis of its direction, labelled through its converter.
            var src = !a.IsDependent ? a : a.AxisType == AxisType.X ? _chart.View.AxisX : _chart.View.AxisY;
            double min, max;
            src.GetVisibleRange(out min, out max);
            double step = Step(src, min, max);
            var gridPen = a.MajorGridStroke == null ? null : new Pen(a.MajorGridStroke, a.MajorGridStrokeThickness) { DashStyle = a.MajorGridStrokeDashes == null ? DashStyles.Solid : new DashStyle(a.MajorGridStrokeDashes, 0) };
            var brush = a.Foreground ?? fg;
            double lastEdge = double.NaN;
            for (double v = Math.Ceiling(min / step) * step; v <= max + step * 1e-9; v += step)
            {
                double px = ToPixel(src, v);
                if (a.AxisType == AxisType.X)
                {
                    if (grid && gridPen != null) dc.DrawLine(gridPen, new Point(px, rc.Top), new Point(px, rc.Bottom));
                }
                else if (grid && gridPen != null) dc.DrawLine(gridPen, new Point(rc.Left, px), new Point(rc.Right, px));
                if (a.AnnoPosition == AnnoPosition.None) continue;
                string text = a.Label(v);
                if (text == null) continue;
                var ft = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 11, brush, 1.0);
                if (a.AxisType == AxisType.X)
                {
                    double x = px - ft.Width / 2;
                    if (a.AnnoVisibility == AnnoVisibility.HideOverlapped && x < lastEdge) continue;
                    dc.DrawText(ft, new Point(x, rc.Bottom + 2));
                    lastEdge = x + ft.Width + 2;
                }
                else
                {
                    double x = a.Position == AxisPosition.Far ? rc.Right + 2 + slot * LabelWidth : rc.Left - (slot + 1) * LabelWidth + (LabelWidth - 2 - ft.Width);
                    dc.DrawText(ft, new Point(x, px - ft.Height / 2));
                }
            }
        }

        void DrawSeries(DrawingContext dc, DataSeries s)
        {
            var ys = s.GetValues();
            var xs = s.GetXValues();
            var ax = _chart.View.XAxisOf(s);
            var ay = _chart.View.YAxisOf(s);
            var type = s.ChartType ?? _chart.ChartType;
            var pen = new Pen(s.ConnectionStroke ?? _chart.Foreground ?? Brushes.Black, s.ConnectionStrokeThickness);
            if (s.ConnectionStrokeDashes != null) pen.DashStyle = new DashStyle(s.ConnectionStrokeDashes, 0);
            // Apart from Scatter and the two step types, every chart type is drawn as a plain
            // polyline in this stub, and StepsArea gets no fill; C1Chart draws bars, columns,
            // areas and its other types in their own shapes.
            bool step = type == ChartType.StepsArea || type == ChartType.XY_Polyline_Step;
            var geo = new StreamGeometry();
            using (var g = geo.Open())
            {
                bool open = false;
                Point prev = new Point();
                for (int i = 0; i < Math.Min(xs.Length, ys.Length); i++)
                {
                    var p = new Point(ToPixel(ax, xs[i]), ToPixel(ay, ys[i]));
                    if (double.IsNaN(p.X) || double.IsNaN(p.Y)) { open = false; continue; }
                    // Symbols appear only for Scatter in this stub and always as filled squares,
                    // while C1Chart also draws symbols for its line-with-symbols types and in
                    // other marker shapes.
                    if (type == ChartType.Scatter)
                    {
                        dc.DrawRectangle(s.SymbolFill ?? pen.Brush, null, new Rect(p.X - s.SymbolSize / 2, p.Y - s.SymbolSize / 2, s.SymbolSize, s.SymbolSize));
                        continue;
                    }
                    if (!open) { g.BeginFigure(p, false, false); open = true; }
                    else
                    {
                        if (step) g.LineTo(new Point(p.X, prev.Y), true, false);
                        g.LineTo(p, true, false);
                    }
                    prev = p;
                }
            }
            geo.Freeze();
            dc.DrawGeometry(null, pen, geo);
        }
    }
}

// Stand-in for ComponentOne C1.WPF.C1Chart.ChartPanel and ChartPanelObject (C1.WPF.C1Chart.4.dll):
// a layer over the plot whose objects sit at data points; a NaN coordinate stretches an object
// over the plot in that direction, and the mouse drags objects to new data points.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace C1.WPF.C1Chart
{
    public class ChartPanel : Panel
    {
        internal C1Chart Chart;

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement c in InternalChildren) c.Measure(availableSize);
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement c in InternalChildren)
            {
                var o = c as ChartPanelObject;
                if (o == null || Chart == null) { c.Arrange(new Rect(finalSize)); continue; }
                var rc = Chart.PlotRect;
                var p = Chart.DataToPoint(o.DataPoint);
                var sz = c.DesiredSize;
                double w = double.IsNaN(p.X) ? rc.Width : sz.Width, h = double.IsNaN(p.Y) ? rc.Height : sz.Height;
                double x = double.IsNaN(p.X) ? rc.Left : Align(p.X, w, o.HorizontalAlignment == HorizontalAlignment.Left, o.HorizontalAlignment == HorizontalAlignment.Right);
                double y = double.IsNaN(p.Y) ? rc.Top : Align(p.Y, h, o.VerticalAlignment == VerticalAlignment.Top, o.VerticalAlignment == VerticalAlignment.Bottom);
                c.Arrange(new Rect(x, y, w, h));
            }
            return finalSize;
        }

        static double Align(double at, double size, bool start, bool end)
        {
            return start ? at : end ? at - size : at - size / 2;
        }
    }

    public class ChartPanelObject : ContentControl
    {
        public static readonly DependencyProperty DataPointProperty = DependencyProperty.Register(
            "DataPoint", typeof(Point), typeof(ChartPanelObject),
            new PropertyMetadata(new Point(double.NaN, double.NaN), (d, e) => ((ChartPanelObject)d).OnDataPointChanged()));

        bool _dragging;

        /// <summary>The data point the object sits at; NaN in X or Y stretches it over the plot.</summary>
        public Point DataPoint
        {
            get { return (Point)GetValue(DataPointProperty); }
            set { SetValue(DataPointProperty, value); }
        }

        public event EventHandler DataPointChanged;

        void OnDataPointChanged()
        {
            var panel = Parent as ChartPanel;
            if (panel != null) panel.InvalidateArrange();
            if (DataPointChanged != null) DataPointChanged(this, EventArgs.Empty);
        }

        ChartPanel Panel { get { return Parent as ChartPanel; } }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (Panel == null || Panel.Chart == null || e.Handled) return;
            _dragging = CaptureMouse();
            e.Handled = _dragging;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging || Panel == null || Panel.Chart == null) return;
            var d = Panel.Chart.PointToData(e.GetPosition(Panel));
            var old = DataPoint;
            DataPoint = new Point(double.IsNaN(old.X) ? double.NaN : d.X, double.IsNaN(old.Y) ? double.NaN : d.Y);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!_dragging) return;
            _dragging = false;
            ReleaseMouseCapture();
        }
    }
}

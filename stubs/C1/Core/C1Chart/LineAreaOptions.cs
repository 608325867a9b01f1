// Stand-in for ComponentOne C1.WPF.C1Chart.LineAreaOptions: attached drawing options of line and
// area charts. The plain stand-in chart draws every point, so the value is only kept.
using System.Windows;

namespace C1.WPF.C1Chart
{
    public static class LineAreaOptions
    {
        public static readonly DependencyProperty OptimizationRadiusProperty =
            DependencyProperty.RegisterAttached("OptimizationRadius", typeof(double), typeof(LineAreaOptions), new PropertyMetadata(0.0));

        public static double GetOptimizationRadius(DependencyObject obj) { return (double)obj.GetValue(OptimizationRadiusProperty); }

        public static void SetOptimizationRadius(DependencyObject obj, double value) { obj.SetValue(OptimizationRadiusProperty, value); }
    }
}

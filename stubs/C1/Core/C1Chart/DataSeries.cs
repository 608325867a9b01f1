// Stand-in for ComponentOne C1.WPF.C1Chart series and chart data (C1.WPF.C1Chart.4.dll): a
// series keeps its values (and X values), the name of its Y axis and its line look; the chart's
// data keeps its series.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public enum ChartType
    {
        Line, LineSymbols, LineSymbolsEx, Spline, Scatter, StepsArea, Area, Bar, Column, XYPlot, XY_Polyline, XY_Polyline_Step
    }

    public class DataSeries : FrameworkElement
    {
        public static readonly DependencyProperty ConnectionStrokeProperty = DependencyProperty.Register(
            "ConnectionStroke", typeof(Brush), typeof(DataSeries), new PropertyMetadata(null, (d, e) => ((DataSeries)d).Invalidate()));

        internal C1Chart Chart;
        IEnumerable _values;
        ChartType? _chartType;

        /// <summary>The Y values: numbers, or anything Convert.ToDouble takes.</summary>
        public IEnumerable ValuesSource { get { return _values; } set { Unhook(_values); _values = value; Hook(value); Invalidate(); } }
        public DoubleCollection Values { get; set; }
        public string Label { get; set; }

        /// <summary>Name of the chart axis the values are drawn against; empty for the main Y axis.</summary>
        public string AxisY { get; set; } = string.Empty;
        public string AxisX { get; set; } = string.Empty;
        public ChartType? ChartType { get { return _chartType; } set { _chartType = value; Invalidate(); } }
        public Brush ConnectionStroke { get { return (Brush)GetValue(ConnectionStrokeProperty); } set { SetValue(ConnectionStrokeProperty, value); } }
        public double ConnectionStrokeThickness { get; set; } = 1;
        public DoubleCollection ConnectionStrokeDashes { get; set; }
        public Brush SymbolFill { get; set; }
        public double SymbolSize { get; set; } = 5;

        internal static double[] ToArray(IEnumerable source, DoubleCollection values)
        {
            if (source == null) return values == null ? new double[0] : values.ToArray();
            return source.Cast<object>().Select(v => v == null ? double.NaN : Convert.ToDouble(v)).ToArray();
        }

        internal double[] GetValues() { return ToArray(_values, Values); }

        internal virtual double[] GetXValues()
        {
            return Enumerable.Range(0, GetValues().Length).Select(i => (double)i).ToArray();
        }

        protected void Hook(IEnumerable source)
        {
            var n = source as System.Collections.Specialized.INotifyCollectionChanged;
            if (n != null) n.CollectionChanged += OnSourceChanged;
        }

        protected void Unhook(IEnumerable source)
        {
            var n = source as System.Collections.Specialized.INotifyCollectionChanged;
            if (n != null) n.CollectionChanged -= OnSourceChanged;
        }

        void OnSourceChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { Invalidate(); }

        protected void Invalidate()
        {
            if (Chart != null) Chart.Invalidate();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) Invalidate();
        }
    }

    public class XYDataSeries : DataSeries
    {
        IEnumerable _xValues;

        public IEnumerable XValuesSource { get { return _xValues; } set { Unhook(_xValues); _xValues = value; Hook(value); Invalidate(); } }
        public DoubleCollection XValues { get; set; }

        internal override double[] GetXValues()
        {
            return _xValues == null && XValues == null ? base.GetXValues() : ToArray(_xValues, XValues);
        }
    }

    public class DataSeriesCollection : ObservableCollection<DataSeries>
    {
        readonly C1Chart _chart;

        internal DataSeriesCollection(C1Chart chart) { _chart = chart; }

        protected override void InsertItem(int index, DataSeries item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            _chart.Invalidate();
        }
    }

    /// <summary>The chart's data: its series.</summary>
    public class ChartData
    {
        internal ChartData(C1Chart chart) { Children = new DataSeriesCollection(chart); }

        public DataSeriesCollection Children { get; }
    }
}

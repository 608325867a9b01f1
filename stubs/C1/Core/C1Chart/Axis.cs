// Stand-in for ComponentOne C1.WPF.C1Chart axes (C1.WPF.C1Chart.4.dll): an axis keeps its range
// (Min, Max, or the data's range when automatic), the visible part of it (Scale and Value), its
// ticks, grid lines and labels; the axis scroll bar moves the visible part.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public enum AxisType { X, Y }
    public enum AxisPosition { Near, Far }
    public enum AnnoPosition { Auto, Near, Far, None }
    public enum AnnoVisibility { HideOverlapped, ShowAll }

    /// <summary>Converts a value of the main axis to the value a dependent axis shows.</summary>
    public delegate double AxisConverter(double value);

    public delegate void AxisRangeChangedEventHandler(object sender, AxisRangeChangedEventArgs e);

    public class AxisRangeChangedEventArgs : EventArgs
    {
        public AxisRangeChangedEventArgs(double value, double scale)
        {
            Value = value;
            Scale = scale;
        }

        public double Value { get; private set; }
        public double Scale { get; private set; }
    }

    /// <summary>Raised for each label an axis creates; Cancel hides the label.</summary>
    public class AnnoCreatedEventArgs : EventArgs
    {
        public AnnoCreatedEventArgs(double value, object label)
        {
            Value = value;
            Label = label;
        }

        public double Value { get; private set; }
        public object Label { get; set; }
        public bool Cancel { get; set; }
    }

    public class Axis : FrameworkContentElement
    {
        static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) { ((Axis)d).Invalidate(); }

        static DependencyProperty Reg(string name, object def, PropertyChangedCallback cb = null)
        {
            return DependencyProperty.Register(name, def.GetType(), typeof(Axis), new PropertyMetadata(def, cb ?? Changed));
        }

        public static readonly DependencyProperty MinProperty = Reg("Min", double.NaN, (d, e) => { ((Axis)d).AutoMin = false; Changed(d, e); });
        public static readonly DependencyProperty MaxProperty = Reg("Max", double.NaN, (d, e) => { ((Axis)d).AutoMax = false; Changed(d, e); });
        public static readonly DependencyProperty MajorUnitProperty = Reg("MajorUnit", double.NaN);
        public static readonly DependencyProperty MinorUnitProperty = Reg("MinorUnit", double.NaN);
        public static readonly DependencyProperty ValueProperty = Reg("Value", 0.0, (d, e) => ((Axis)d).OnRangeChanged());
        public static readonly DependencyProperty ScaleProperty = Reg("Scale", 1.0, (d, e) => ((Axis)d).OnRangeChanged());

        internal C1Chart Chart;
        AxisScrollBar _scrollBar;
        object _title;

        public Axis() { AutoMin = AutoMax = true; }

        public double Min { get { return (double)GetValue(MinProperty); } set { SetValue(MinProperty, value); } }
        public double Max { get { return (double)GetValue(MaxProperty); } set { SetValue(MaxProperty, value); } }
        public double MajorUnit { get { return (double)GetValue(MajorUnitProperty); } set { SetValue(MajorUnitProperty, value); } }
        public double MinorUnit { get { return (double)GetValue(MinorUnitProperty); } set { SetValue(MinorUnitProperty, value); } }

        /// <summary>Position of the visible part, from 0 (start) to 1 (end).</summary>
        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }

        /// <summary>Visible share of the axis range, from MinScale to 1.</summary>
        public double Scale { get { return (double)GetValue(ScaleProperty); } set { SetValue(ScaleProperty, value); } }

        public double MinScale { get; set; } = 1e-5;
        public bool AutoMin { get; set; }
        public bool AutoMax { get; set; }
        public bool UseExactLimits { get; set; }

        /// <summary>The limits in use, set by the chart from Min/Max or from the data.</summary>
        public double ActualMin { get; internal set; }
        public double ActualMax { get; internal set; }

        public AxisType AxisType { get; set; } = AxisType.Y;
        public AxisPosition Position { get; set; }
        public bool IsDependent { get; set; }
        public AxisConverter DependentAxisConverter { get; set; }
        public bool Visible { get { return _visible; } set { _visible = value; Invalidate(); } }
        bool _visible = true;

        public object Title { get { return _title; } set { _title = value; if (Chart != null) Chart.RebuildFrame(); } }
        public string AnnoFormat { get; set; }
        /// <summary>
        /// AnnoAngle, the tick sizes, MinorUnit and the minor grid settings are only stored in this
        /// stub, because its PlotElement draws no ticks, no minor grid and only unrotated labels;
        /// C1Chart draws tick marks and minor grid lines and turns labels by AnnoAngle.
        /// </summary>
        public double AnnoAngle { get; set; }
        public AnnoPosition AnnoPosition { get; set; }
        public AnnoVisibility AnnoVisibility { get; set; }
        public Brush Foreground { get; set; }
        public Brush MajorGridStroke { get; set; }
        public double MajorGridStrokeThickness { get; set; } = 1;
        public DoubleCollection MajorGridStrokeDashes { get; set; }
        public Brush MinorGridStroke { get; set; }
        public double MinorGridStrokeThickness { get; set; }
        public DoubleCollection MinorGridStrokeDashes { get; set; }
        public double MajorTickHeight { get; set; } = 4;
        public double MajorTickThickness { get; set; } = 1;
        public double MajorTickOverlap { get; set; }
        public double MinorTickHeight { get; set; } = 2;
        public double MinorTickThickness { get; set; } = 1;
        public double MinorTickOverlap { get; set; }

        public event EventHandler<AnnoCreatedEventArgs> AnnoCreated;

        /// <summary>The scroll bar that moves the visible part of the axis.</summary>
        public AxisScrollBar ScrollBar
        {
            get { return _scrollBar; }
            set
            {
                _scrollBar = value;
                if (value != null) value.Axis = this;
                if (Chart != null) Chart.RebuildFrame();
            }
        }

        /// <summary>The visible range, from the limits in use, Scale and Value.</summary>
        public void GetVisibleRange(out double min, out double max)
        {
            double span = ActualMax - ActualMin, scale = Math.Max(MinScale, Math.Min(1, Scale));
            min = ActualMin + span * (1 - scale) * Math.Max(0, Math.Min(1, Value));
            max = min + span * scale;
        }

        /// <summary>Label text of a value: through the dependent converter and AnnoFormat; null when AnnoCreated cancels it.</summary>
        internal string Label(double value)
        {
            if (IsDependent && DependentAxisConverter != null) value = DependentAxisConverter(value);
            var args = new AnnoCreatedEventArgs(value, value.ToString(AnnoFormat ?? "G4", CultureInfo.CurrentCulture));
            if (AnnoCreated != null) AnnoCreated(this, args);
            return args.Cancel ? null : Convert.ToString(args.Label, CultureInfo.CurrentCulture);
        }

        void OnRangeChanged()
        {
            if (_scrollBar != null) _scrollBar.Sync();
            Invalidate();
        }

        void Invalidate()
        {
            if (Chart != null) Chart.Invalidate();
        }
    }

    /// <summary>Scroll bar of an axis: its thumb is the visible part (Scale), its position the axis Value.</summary>
    public class AxisScrollBar : ScrollBar
    {
        Axis _axis;
        bool _syncing;

        public AxisScrollBar()
        {
            Minimum = 0;
            Maximum = 1;
            SmallChange = 0.01;
        }

        public event AxisRangeChangedEventHandler AxisRangeChanged;

        internal Axis Axis
        {
            get { return _axis; }
            set
            {
                _axis = value;
                Orientation = value.AxisType == AxisType.X ? Orientation.Horizontal : Orientation.Vertical;
                Sync();
            }
        }

        internal void Sync()
        {
            if (_axis == null) return;
            _syncing = true;
            double scale = Math.Max(_axis.MinScale, Math.Min(1, _axis.Scale));
            ViewportSize = scale >= 1 ? double.MaxValue : scale / (1 - scale);
            LargeChange = Math.Max(SmallChange, scale);
            Value = Orientation == Orientation.Vertical ? 1 - _axis.Value : _axis.Value;
            _syncing = false;
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            if (_syncing || _axis == null) return;
            double v = Orientation == Orientation.Vertical ? 1 - newValue : newValue;
            _axis.Value = v;
            if (AxisRangeChanged != null) AxisRangeChanged(this, new AxisRangeChangedEventArgs(v, _axis.Scale));
        }
    }
}

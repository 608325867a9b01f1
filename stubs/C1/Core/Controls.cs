// Stand-in for ComponentOne C1.WPF core controls (C1.WPF.4.dll): tab control and tab item,
// numeric box and drop-down button, as plain WPF controls.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace C1.WPF
{
    public class C1TabControl : TabControl { }

    public class C1TabItem : TabItem { }

    /// <summary>A text box that holds a number between Minimum and Maximum, shown with Format.</summary>
    public class C1NumericBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((C1NumericBox)d).OnValueChanged((double)e.OldValue, (double)e.NewValue),
                (d, v) => ((C1NumericBox)d).Clamp((double)v)));

        public C1NumericBox()
        {
            Text = Value.ToString(Format, CultureInfo.CurrentCulture);
            LostKeyboardFocus += (s, e) => Commit();
            KeyDown += (s, e) => { if (e.Key == System.Windows.Input.Key.Enter) Commit(); };
        }

        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public double Minimum { get; set; } = double.MinValue;
        public double Maximum { get; set; } = double.MaxValue;
        public double Increment { get; set; } = 1;
        public string Format { get; set; } = "G";

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        double Clamp(double v) { return Math.Max(Minimum, Math.Min(Maximum, v)); }

        void Commit()
        {
            double v;
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v)) Value = v;
            Text = Value.ToString(Format, CultureInfo.CurrentCulture);
        }

        void OnValueChanged(double oldValue, double newValue)
        {
            Text = newValue.ToString(Format, CultureInfo.CurrentCulture);
            if (ValueChanged != null) ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(oldValue, newValue));
        }
    }

    /// <summary>A button (its Header) that opens its Content in a drop-down.</summary>
    public class C1DropDownButton : HeaderedContentControl
    {
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            "IsDropDownOpen", typeof(bool), typeof(C1DropDownButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static C1DropDownButton()
        {
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            var button = new FrameworkElementFactory(typeof(ToggleButton));
            button.SetValue(ContentControl.ContentProperty, new TemplateBindingExtension(HeaderProperty));
            button.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsDropDownOpen") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            var popup = new FrameworkElementFactory(typeof(Popup));
            popup.SetValue(Popup.StaysOpenProperty, false);
            popup.SetBinding(Popup.IsOpenProperty, new Binding("IsDropDownOpen") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(ContentProperty));
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, System.Windows.SystemColors.WindowBrush);
            border.SetValue(Border.BorderBrushProperty, System.Windows.SystemColors.ActiveBorderBrush);
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.AppendChild(content);
            popup.AppendChild(border);
            dock.AppendChild(button);
            dock.AppendChild(popup);
            TemplateProperty.OverrideMetadata(typeof(C1DropDownButton), new FrameworkPropertyMetadata(new ControlTemplate(typeof(C1DropDownButton)) { VisualTree = dock }));
        }

        public bool IsDropDownOpen { get { return (bool)GetValue(IsDropDownOpenProperty); } set { SetValue(IsDropDownOpenProperty, value); } }
    }
}

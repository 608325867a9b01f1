/*
 * Shows one status bit as a grid cell and copies the label into the row's ItemMonDisp, which is
 * held in Tag. "0" gives a left-aligned OFF and "1" gives a right-aligned ON, and each label is
 * also written to StatusUnit. Null and empty strings both give a dim-gray cell with cleared text.
 * All updates run through the static callback of the Value property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// MonStatusGridAxisCells.xaml の相互作用ロジック
    /// </summary>
    public partial class MonStatusGridAxisCells : UserControl
    {
        private const string _SIGNALON = "ON";
        private const string _SIGNALOFF = "OFF";

        private static System.Windows.Media.Brush _brNothingValue = 
            new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DimGray);

        private static System.Windows.Media.Brush _brValue = 
            System.Windows.Media.Brushes.Transparent;

        public static readonly DependencyProperty
            ValueProperty = DependencyProperty.Register("Value",
                                                        typeof(string),
                                                        typeof(MonStatusGridAxisCells),
                                                        new PropertyMetadata(null, ValueChanged));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public MonStatusGridAxisCells()
        {
            InitializeComponent();

            // 初期化
            _txtAxisValue.VerticalAlignment = VerticalAlignment.Center;
            _txtAxisValue.TextAlignment = TextAlignment.Left;
            _txtAxisValue.Padding = new Thickness(15, 0, 15, 0);
            // The empty look is set directly here, because the callback does not run for the
            // default null.
            this._root.Background = _brNothingValue;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wk = d as MonStatusGridAxisCells;
            var value = (string)e.NewValue;

            if (String.IsNullOrEmpty(value))
            {
                // StatusUnit is not touched in this branch, so it keeps whatever the last
                // non-empty value put there.
                wk._root.Background = _brNothingValue;
            }
            else
            {
                // Tag must hold an ItemMonDisp whenever a non-empty value arrives, because every
                // branch below writes StatusUnit through it.
                var dispval = wk.Tag as NorroBex.Modules.Monitor.DataItem.ItemMonDisp;
                wk._root.Background = _brValue;
                if (value.Equals("0"))
                {
                    value = _SIGNALOFF;
                    wk._txtAxisValue.TextAlignment = TextAlignment.Left;
                    // StatusUnit is set to empty before the label. Its setter therefore sees two
                    // assignments in that order, even when the label is the same as before.
                    dispval.StatusUnit = string.Empty;
                    dispval.StatusUnit = _SIGNALOFF;
                }
                else if (value.Equals("1"))
                {
                    value = _SIGNALON;
                    wk._txtAxisValue.TextAlignment = TextAlignment.Right;
                    dispval.StatusUnit = string.Empty;
                    dispval.StatusUnit = _SIGNALON;
                }
                else
                {
                    // Any other string is shown as it is, keeps the previous alignment, and leaves
                    // StatusUnit empty.
                    dispval.StatusUnit = string.Empty;
                }
            }
            wk._txtAxisValue.Text = value;
        }
    }
}

/*
 * Shows one I/O signal as a grid cell. Null gives an empty dim-gray cell, an empty string gives a
 * centered dash, "0" gives a left-aligned Lo, "1" gives a right-aligned Hi, and any other string
 * shows its own text. All updating is done by the static callback of the Value dependency
 * property, which writes to the XAML elements _root and _txtAxisValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// MonIOGridAxisCells.xaml の相互作用ロジック
    /// </summary>
    public partial class MonIOGridAxisCells : UserControl
    {
        private const string _NOSIGNAL = "－";
        private const string _SIGNALON = "Hi";
        private const string _SIGNALOFF = "Lo";

        /// <summary>
        /// Both brushes are static and shared by every instance of the cell.
        /// </summary>
        private static System.Windows.Media.Brush _brNothingValue = 
            new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DimGray);

        private static System.Windows.Media.Brush _brValue = 
            System.Windows.Media.Brushes.Transparent;

        public static readonly DependencyProperty
            ValueProperty = DependencyProperty.Register("Value",
                                                        typeof(string),
                                                        typeof(MonIOGridAxisCells),
                                                        new PropertyMetadata(null, ValueChanged));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public MonIOGridAxisCells()
        {
            InitializeComponent();

            // 初期化
            _txtAxisValue.VerticalAlignment = VerticalAlignment.Center;
            _txtAxisValue.TextAlignment = TextAlignment.Left;
            _txtAxisValue.Padding = new Thickness(15, 0, 15, 0);
            // The change callback does not run for the default null, so the constructor applies
            // the null look itself.
            this._root.Background = _brNothingValue;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wk = d as MonIOGridAxisCells;
            var value = (string)e.NewValue;

            if (String.IsNullOrEmpty(value))
            {
                if (value == null)
                {
                    wk._root.Background = _brNothingValue;
                }
                else
                {
                    wk._root.Background = _brValue;
                    value = _NOSIGNAL;
                    wk._txtAxisValue.TextAlignment = TextAlignment.Center;
                }
            }
            else
            {
                wk._root.Background = _brValue;
                // A string other than "0" or "1" keeps its own text and whatever alignment the
                // previous value set. For example, "1" followed by "7" leaves "7" right-aligned.
                if (value.Equals("0"))
                {
                    value = _SIGNALOFF;
                    wk._txtAxisValue.TextAlignment = TextAlignment.Left;
                }
                else if (value.Equals("1"))
                {
                    value = _SIGNALON;
                    wk._txtAxisValue.TextAlignment = TextAlignment.Right;
                }
            }
            // For null this clears the text, since value is still null here.
            wk._txtAxisValue.Text = value;
        }
    }
}

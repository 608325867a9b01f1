/*
 * Code-behind for a grid cell that shows a bound string right-aligned and greys the cell when
 * there is no value. Value is a dependency property so that the cell factory can bind it to a row
 * property. Each change runs ValueChanged, which copies the text into _txtAxisValue and sets the
 * background of _root.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;


namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// Interaction logic for MonMotionGridAxisCells.xaml
    /// </summary>
    public partial class MonMotionGridAxisCells : UserControl
    {
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        static public readonly DependencyProperty ValueProperty = DependencyProperty.Register
                                                                  (
                                                                      "Value", typeof(string), typeof(MonMotionGridAxisCells),
                                                                      new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged))
                                                                  );

        /// <summary>
        /// These brushes are shared by all instances. DimGray marks a cell without a value, and
        /// Transparent lets the grid's own background show through.
        /// </summary>
        static private Brush _brNothingValue = new SolidColorBrush(Colors.DimGray);
        static private Brush _brValue = Brushes.Transparent;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonMotionGridAxisCells"/> class.
        /// </summary>
        public MonMotionGridAxisCells()
        {
            InitializeComponent();
            this._txtAxisValue.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            this._txtAxisValue.TextAlignment     = System.Windows.TextAlignment.Right;
            this._txtAxisValue.Padding           = new Thickness(0, 0, 3, 0);
            // The cell starts grey because the default null Value never triggers ValueChanged. A
            // cell whose binding yields null therefore keeps this look.
            this._root.Background                = _brNothingValue;
        }

        static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MonMotionGridAxisCells mhaguc = d as MonMotionGridAxisCells;
            string strVal = (string)e.NewValue;

            // Null and empty both count as no value. For example, "12.5" turns the cell
            // transparent and "" turns it grey again.
            if (string.IsNullOrEmpty(strVal))
            {
                mhaguc._root.Background = _brNothingValue;
            }
            else
            {
                mhaguc._root.Background = _brValue;
            }

            mhaguc._txtAxisValue.Text = strVal;
        }
    }
}

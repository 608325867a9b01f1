/*
 * Displays one parameter value in a grid cell as right-aligned text on a light grey background,
 * and colours that text to mark comparison results. Setting the Value dependency property rebuilds
 * the text from the ItemParameterEditValue held in Tag, formatted by its GetDispVal with the flag
 * passed to the constructor. AxisValue and Tag must therefore be assigned before Value, because
 * the callback runs only when Value changes. CompDiffColor and CompEqualValue together choose
 * black or red text, and CompDiffColor decides on its own whenever it is not -1.
 */
using NorroBex.Modules.Parameter.DataItem;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridControllerCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridControllerCells : UserControl
    {
        /// <summary>
        /// The change callback rebuilds the displayed text; WPF raises it only when the new string
        /// differs from the old one, so setting the same value again does not refresh the cell.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
              "Value",
              typeof(string),
              typeof(ParaGridControllerCells), 
              new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// The default true means equal values and black text; the constructor sets black itself
        /// because keeping the default raises no callback.
        /// </summary>
        public static readonly DependencyProperty CompEqualValueProperty =
            DependencyProperty.Register(
              "CompEqualValue",
              typeof(bool),
              typeof(ParaGridControllerCells),
              new PropertyMetadata(true, new PropertyChangedCallback(CompEqualChanged)));

        /// <summary>
        /// -1, the default, leaves the colour choice to CompEqualValue; 0 forces black and any
        /// other number forces red.
        /// </summary>
        public static readonly DependencyProperty CompDiffColorProperty =
            DependencyProperty.Register(
              "CompDiffColor",
              typeof(int),
              typeof(ParaGridControllerCells),
              new PropertyMetadata(-1, new PropertyChangedCallback(CompDiffColorChanged)));

        /// <summary>
        /// Background used when the cell has no AxisValue.
        /// </summary>
        private Brush _brNothingValue = Brushes.DimGray;

        private Brush _DEFCOL_COLOR = new SolidColorBrush(Color.FromArgb(0xff, 0xf5, 0xf5, 0xf5));

        /// <summary>
        /// Handed to GetDispVal on every text update to choose how the value is rendered; it is
        /// fixed at construction.
        /// </summary>
        private bool _RefUnitSelectedFlg = false;

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool CompEqualValue
        {
            get { return (bool)GetValue(CompEqualValueProperty); }
            set { SetValue(CompEqualValueProperty, value); }
        }

        public int CompDiffColor
        {
            get { return (int)GetValue(CompDiffColorProperty); }
            set { SetValue(CompDiffColorProperty, value); }
        }

        private ItemParameterEditValue _axisValue;
        public ItemParameterEditValue AxisValue
        { 
            // Assigning null greys the cell out at once; assigning an object neither restores the
            // default background nor redraws the text.
            set
            {
                _axisValue = value;
                if(_axisValue == null)
                {
                    _root.Background = _brNothingValue;
                }
            }
            get
            {
                return _axisValue;
            }

        }

        public ParaGridControllerCells(bool refUnitSelectedFlg)
        {
            InitializeComponent();

            _RefUnitSelectedFlg = refUnitSelectedFlg;
            _root.Background = _DEFCOL_COLOR;
            _txtControllerValue.FontWeight = FontWeights.Normal;
            _txtControllerValue.Foreground = Brushes.Black;
            _txtControllerValue.VerticalAlignment = VerticalAlignment.Center;
            _txtControllerValue.TextAlignment = TextAlignment.Right;
            _txtControllerValue.Padding = new Thickness(0, 0, 10, 0);
            _txtControllerValue.Margin = new Thickness(0);
        }

        public void SetForeground(Brush brushColor)
        {
            _txtControllerValue.Foreground = brushColor;
        }

        /// <summary>
        /// The text comes from the ItemParameterEditValue in Tag, not from the new string, which
        /// only decides whether a dash is shown. Example: with DispType 3, ClassFlg true and
        /// ReadErrFlg false, a GetDispVal result of "12" is displayed as "12 H".
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as ParaGridControllerCells;
            ItemParameterEditValue col = c.Tag as ItemParameterEditValue;
            var value = (string)e.NewValue;
            string str = string.Empty;
            // Without AxisValue nothing is written, so any earlier text stays on the grey
            // background.
            if(c.AxisValue == null)
            {
                c._root.Background = c._brNothingValue;
                return;
            }
            // An empty value, or a Tag that is not an ItemParameterEditValue, shows a dash
            // placeholder instead of a formatted value.
            if (string.IsNullOrEmpty(value) || col == null)
            {
                c._txtControllerValue.Text = "－";
                return;
            }

            if (col.DispType == 3)
            {
                if (col.ClassFlg == true && col.ReadErrFlg == false)
                {
                    str = " H";
                }
            }

            c._txtControllerValue.Text = col.GetDispVal(c._RefUnitSelectedFlg) + str;
        }

        /// <summary>
        /// Acts only while CompDiffColor is -1, so the equality flag never overrides an explicit
        /// difference colour.
        /// </summary>
        private static void CompEqualChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as ParaGridControllerCells;
            var value = (bool)e.NewValue;
            if(c.CompDiffColor == -1)
            {
                if (value )
                {
                    c._txtControllerValue.FontWeight = FontWeights.Normal;
                    c._txtControllerValue.Foreground = Brushes.Black;
                }
                else
                {
                    c._txtControllerValue.FontWeight = FontWeights.Normal;
                    c._txtControllerValue.Foreground = Brushes.Red;
                }
            }
        }

        private static void CompDiffColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as ParaGridControllerCells;
            var value = (int)e.NewValue;
            // Returning to -1 re-applies the CompEqualValue rule, so the equality colour comes
            // back.
            if (value == -1)
            {
                if (c.CompEqualValue)
                {
                    c._txtControllerValue.FontWeight = FontWeights.Normal;
                    c._txtControllerValue.Foreground = Brushes.Black;
                }
                else
                {
                    c._txtControllerValue.FontWeight = FontWeights.Normal;
                    c._txtControllerValue.Foreground = Brushes.Red;
                }
            }
            else if (value == 0)
            {
                c._txtControllerValue.FontWeight = FontWeights.Normal;
                c._txtControllerValue.Foreground = Brushes.Black;
            }
            else
            {
                c._txtControllerValue.FontWeight = FontWeights.Normal;
                c._txtControllerValue.Foreground = Brushes.Red;
            }
        }
    }
}

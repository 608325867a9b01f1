/*
 * Displays a controller-side parameter value as right-aligned text on a fixed light-gray
 * background. When Value changes, the cell reads the ItemParameterEditValue held in Tag and writes
 * the text from its GetDispVal. It appends " H" for DispType 3 items that have ClassFlg set and no
 * read error. A null AxisValue paints the cell dim gray and writes no text. CompEqualValue and
 * CompDiffColor together pick the text color: CompDiffColor -1 defers to CompEqualValue (black
 * when equal, red otherwise), 0 gives black and any other value gives red. AxisValue and Tag must
 * be set before Value changes, because ValueChanged checks them first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    public partial class ParaGridControllerCells : UserControl
    {
        /// <summary>
        /// Passed unchanged to GetDispVal, which decides how the unit is shown.
        /// </summary>
        private bool _RefUnitSelectedFlg;
     
        /// <summary>
        /// Backing field for AxisValue; null means this cell has no controller value.
        /// </summary>
        private ItemParameterEditValue _axisValue;
        public ParaGridControllerCells(bool refUnitSelectedFlg)
        {
            InitializeComponent();

            _RefUnitSelectedFlg = refUnitSelectedFlg;
            // Field initializers run before this constructor body, so _DEFCOL_COLOR already holds
            // the opaque 245,245,245 brush here.
            this._root.Background = _DEFCOL_COLOR;

            //コントローラは体裁整えているので、フォーマットを使用しない
            _txtControllerValue.FontWeight = FontWeights.Normal;
            _txtControllerValue.Foreground =Brushes.Black;
            _txtControllerValue.VerticalAlignment = VerticalAlignment.Center;
            _txtControllerValue.TextAlignment = TextAlignment.Right;
            // The 10 px right padding keeps right-aligned numbers away from the cell border.
            _txtControllerValue.Padding = new Thickness(0, 0, 10, 0);

            _txtControllerValue.Margin = new Thickness(0);
        }

        /// <summary>
        /// 色を指定
        /// </summary>
        /// <param name="brushColor"></param>
        public void SetForeground(Brush brushColor)
        {
            // A later change to CompEqualValue or CompDiffColor overwrites this color.
            _txtControllerValue.Foreground = brushColor;
        }

        /// <summary>
        /// The default is null, and ValueChanged runs only when the string actually differs, so
        /// assigning the same text again does not refresh the cell.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =DependencyProperty.Register("Value", typeof(string), typeof(ParaGridControllerCells),new PropertyMetadata(null,ValueChanged));
        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The default is true, so a new cell starts with black text.
        /// </summary>
        public static readonly DependencyProperty CompEqualValueProperty =DependencyProperty.Register("CompEqualValue", typeof(bool), typeof(ParaGridControllerCells), new PropertyMetadata(true, CompEqualChanged));

        /// <summary>
        /// 比較編集　
        /// </summary>
        public bool CompEqualValue
        {
            get { return (bool)GetValue(CompEqualValueProperty); }
            set { SetValue(CompEqualValueProperty, value); }
        }

        /// <summary>
        /// The default -1 means no difference color has been decided yet, and CompEqualValue then
        /// chooses the color.
        /// </summary>
        public static readonly DependencyProperty CompDiffColorProperty =DependencyProperty.Register("CompDiffColor", typeof(int), typeof(ParaGridControllerCells), new PropertyMetadata(-1, CompDiffColorChanged));

        /// <summary>
        /// 比較編集　
        /// </summary>
        public int CompDiffColor
        {
            get { return (int)GetValue(CompDiffColorProperty); }
            set { SetValue(CompDiffColorProperty, value); }
        }
        /// <summary>
        /// 軸設定とコントローラ値でNothingを決定する
        /// </summary>
        public ItemParameterEditValue AxisValue
        {
            get { return _axisValue; }
            set
            {
                _axisValue = value;
                // Only null changes the background here; assigning a non-null item later does not
                // restore the light-gray brush.
                if (_axisValue == null)
                {
                    this._root.Background = _brNothingValue;
                }
            }
        }

        private Brush _brNothingValue = Brushes.DimGray;
        private System.Windows.Media.Brush _DEFCOL_COLOR = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 245, 245, 245));
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridControllerCells ctrl = d as ParaGridControllerCells;
            var refParItem = ctrl.Tag as ItemParameterEditValue;
            string strNewValue = (string)e.NewValue;
            string strValue = string.Empty;

            // With no AxisValue the method returns before touching the text, so any earlier text
            // stays under the dim-gray background.
            if (ctrl.AxisValue == null)
            {
                ctrl._root.Background = ctrl._brNothingValue;
                return;
            }

            //空白の場合は(-)を表示
            if (string.IsNullOrEmpty(strNewValue) || refParItem==null)
            {
               // An empty value or a Tag that is not an ItemParameterEditValue shows a full-width
               // dash.
               ctrl._txtControllerValue.Text ="－";
                return;
            }

            if(refParItem==null)
                return;

            // Example: with DispType 3, ClassFlg true, ReadErrFlg false and GetDispVal returning
            // "120", the cell shows "120 H".
            if (refParItem.DispType == 3 && refParItem.ClassFlg&&!refParItem.ReadErrFlg)
            {
                strValue = " H";
            }
                // The text comes from the item, not from e.NewValue; the new Value only triggers
                // the refresh and serves for the empty check.
                ctrl._txtControllerValue.Text = refParItem.GetDispVal(ctrl._RefUnitSelectedFlg) +strValue;


        }
        private static void CompEqualChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridControllerCells ctrl = d as ParaGridControllerCells;
            var newValue = (bool)e.NewValue;

            // When CompDiffColor is anything other than -1, its color takes precedence and a
            // change in equality leaves the text as it is.
            if (ctrl.CompDiffColor == -1)
            {
                if (newValue)
                {
                    ctrl._txtControllerValue.FontWeight = FontWeights.Normal;
                    ctrl._txtControllerValue.Foreground = Brushes.Black;
                }
                else
                {
                    ctrl._txtControllerValue.FontWeight = FontWeights.Normal;
                    ctrl._txtControllerValue.Foreground = Brushes.Red;
                }
            }
        }
        private static void CompDiffColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridControllerCells ctrl = d as ParaGridControllerCells;
            int iNum = (int)e.NewValue;

            //設定前  判断していないため、判別に失敗
            if (iNum == -1)
            {
                // This mirrors CompEqualChanged, so the cell ends in the same color whichever of
                // the two properties is set last.
                if (ctrl.CompEqualValue)
                {
                    ctrl._txtControllerValue.FontWeight = FontWeights.Normal;
                    ctrl._txtControllerValue.Foreground = Brushes.Black;
                }
                else
                {
                    ctrl._txtControllerValue.FontWeight = FontWeights.Normal;
                    ctrl._txtControllerValue.Foreground = Brushes.Red;
                }
                return;
            }

            //顧客毎の変更か最新か
            if (iNum == 0)
            {
                // A value of 0 gives black text.
                ctrl._txtControllerValue.FontWeight = FontWeights.Normal;
                ctrl._txtControllerValue.Foreground = Brushes.Black;
                return;
            }

            //今後の変更があった場合
            ctrl._txtControllerValue.FontWeight = FontWeights.Normal;
            // Every value other than -1 and 0, negatives included, gives red text.
            ctrl._txtControllerValue.Foreground = Brushes.Red;

        }
    }
}

/*
 * Shows one axis value of a parameter row as a right-aligned text cell whose background reflects
 * the row's state. The grid puts an ItemParameterEditValue in Tag and binds Value. Each change of
 * Value runs ValueChanged, which colours the background from the row's flags and writes the row's
 * display text, adding " H" for hex rows. Tag must be set before Value changes, because a null Tag
 * leaves the cell untouched. SetReadOnlyBack and SetCompareDiff are separate overrides, and the
 * next non-empty Value change repaints the background set by SetReadOnlyBack.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.TableEdit.DataItem;

/// <summary>
/// ParaGridAxisCells.xaml に対するコードビハインド
/// </summary>
namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridAxisCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridAxisCells : UserControl
    {
        // フィールド
        private static Brush _brNothingValue = Brushes.DimGray;
        /// <summary>
        /// The background brushes are static and shared by every axis cell. _brValue is
        /// transparent, so the grid's own background shows through for an unchanged row.
        /// </summary>
        private static Brush _brValue = Brushes.Transparent;
        private static Brush _brChangeValue = Brushes.LightGreen;
        /// <summary>
        /// Used when the row's NeedFlashFlg is set and EditFlg is not.
        /// </summary>
        private static Brush _brNeedFlashValue = new SolidColorBrush(Color.FromArgb(255, 253, 181, 12));
        
        /// <summary>
        /// Only the emptiness of Value is read. The shown text comes from the row data in Tag, not
        /// from this string.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(string),
            typeof(ParaGridAxisCells),
            new PropertyMetadata(default(string), ValueChanged));

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ParaGridAxisCells()
        {
            InitializeComponent();

            // The cell starts in the empty-value colour until the first non-empty Value arrives.
            _root.Background = _brNothingValue;

            _txtAxisValue.VerticalAlignment = VerticalAlignment.Center;
            _txtAxisValue.TextAlignment = TextAlignment.Right;
            _txtAxisValue.Padding = new Thickness(0.0d, 0.0d, 3.0d, 0.0d);
            _txtAxisValue.Margin = new Thickness(0.0d);
        }

        /// <summary>
        /// A later non-empty Value change replaces this background with a state colour.
        /// </summary>
        public void SetReadOnlyBack()
        {
            _root.Background = Brushes.Gainsboro;
        }
        
        public void SetForeground(Brush brushColor)
        {
            _txtAxisValue.Foreground = brushColor;
        }

        /// <summary>
        /// 比較結果を反映させる
        /// </summary>
        /// <param name="iFlg">0:差異有 | 1:差異無</param>
        public void SetCompareDiff(int iFlg)
        {
            // Any value other than 0 counts as no difference and restores normal black text.
            if (iFlg == 0)
            {
                _txtAxisValue.FontWeight = FontWeights.Bold;
                _txtAxisValue.Foreground = Brushes.Red;
            }
            else
            {
                _txtAxisValue.FontWeight = FontWeights.Normal;
                _txtAxisValue.Foreground = Brushes.Black;
            }
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Runs on every change of Value. It picks the background from the row flags and then
        /// rebuilds the text from the row data, not from the new value.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as ParaGridAxisCells;
            var rowdat = myUserControl.Tag as ItemParameterEditValue;
            var newValue = (string)e.NewValue;
            var unit = string.Empty;

            // A null or empty value greys the cell but leaves the previous text in place.
            if (string.IsNullOrEmpty(newValue) == true)
            {
                myUserControl._root.Background = _brNothingValue;
                return;
            }
            else if (rowdat == null)
            {
                // Without row data, both the background and the text stay as they were.
                return;
            }

            // EditFlg takes precedence over NeedFlashFlg, so a row with both flags shows the
            // changed colour.
            if (rowdat.EditFlg)
                myUserControl._root.Background = _brChangeValue;
            else if (rowdat.NeedFlashFlg)
                myUserControl._root.Background = _brNeedFlashValue;
            else
                myUserControl._root.Background = _brValue;

            // スイッチデータの場合は、単位を16進数にして表示する。 0xは頭に付けない。
            if (rowdat.DispType == TableEditCommon.DISP_TYPE_HEX && rowdat.ReadErrFlg == false)
            {
                // The suffix is skipped when ReadErrFlg is set. For example, a hex row with a read
                // error shows its display value with no " H".
                unit = " H";
            }

            myUserControl._txtAxisValue.Text = rowdat.GetDispVal() + unit;
        }
    }
}

/*
 * Shows a parameter row's value in a grid cell, either as a left-aligned choice label or as a
 * right-aligned number. Its background reflects the row's state. The constructor fixes the mode
 * and a string that is passed to GetDispVal. Both are stored per cell and handed to GetDispVal on
 * every Value change, so cells in the same grid can format differently. As in the axis cell, Tag
 * must hold the row data before Value changes, and Value itself only decides whether the cell
 * counts as empty. Each state colour is applied to both the text box and the root, so the whole
 * cell is painted uniformly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.TableEdit.DataItem;

/// <summary>
/// ParaGridNibbleCells.xaml に対するコードビハインド
/// </summary>
namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridNibbleCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridNibbleCells : UserControl
    {
        // フィールド
        bool _ChoiceSelectedFlg = false;
        /// <summary>
        /// Each cell holds its own display options.
        /// </summary>
        string _SelectNoDataStr = string.Empty;

        /// <summary>
        /// The background brushes are static and shared by every nibble cell.
        /// </summary>
        private static Brush _brNothingValue = Brushes.DimGray;
        private static Brush _brValue = Brushes.Transparent;
        private static Brush _brChangeValue = Brushes.LightGreen;
        /// <summary>
        /// Used when the row's NeedFlashFlg is set and EditFlg is not.
        /// </summary>
        private static Brush _brNeedFlashValue = new SolidColorBrush(Color.FromArgb(255, 253, 181, 12));

        /// <summary>
        /// Only the emptiness of Value is read. The shown text is rebuilt from the row data in Tag.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(string),
            typeof(ParaGridNibbleCells),
            new PropertyMetadata(default(string), ValueChanged));

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ParaGridNibbleCells(bool choiceFlg, string selectNoDataStr)
        {
            InitializeComponent();

            // Unlike the axis cell, a new nibble cell starts transparent rather than grey.
            _root.Background = _brValue;
            
            _txtNibbleValue.VerticalAlignment = VerticalAlignment.Center;
            _txtNibbleValue.Margin = new Thickness(0.0d);

            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;

            // 選択肢
            if (choiceFlg == true)
            {
                // Choice labels align left with 3 pixels of padding on the left. Numbers align
                // right with 3 pixels on the right.
                _txtNibbleValue.TextAlignment = TextAlignment.Left;
                _txtNibbleValue.Padding = new Thickness(3.0d, 0.0d, 0.0d, 0.0d);
            }
            // 数値入力
            else
            {
                _txtNibbleValue.TextAlignment = TextAlignment.Right;
                _txtNibbleValue.Padding = new Thickness(0.0d, 0.0d, 3.0d, 0.0d);
            }
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
        
        public void SetReadOnlyBack()
        {
            // A later non-empty Value change replaces this background with a state colour.
            _root.Background = Brushes.Gainsboro;
        }
        
        public void SetForeground(Brush brushColor)
        {
            _txtNibbleValue.Foreground = brushColor;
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
                _txtNibbleValue.FontWeight = FontWeights.Bold;
                _txtNibbleValue.Foreground = Brushes.Red;
            }
            else
            {
                _txtNibbleValue.FontWeight = FontWeights.Normal;
                _txtNibbleValue.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Runs on every change of Value. It paints the text box and the root with the same brush,
        /// then writes the text produced by the row with this cell's stored options.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as ParaGridNibbleCells;
            var rowdat = myUserControl.Tag as ItemParameterEditValue;

            if(string.IsNullOrEmpty((string)e.NewValue) == true)
            {
                // A null or empty value greys the cell but leaves the previous text in place.
                myUserControl._txtNibbleValue.Background = _brNothingValue;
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
            {
                myUserControl._txtNibbleValue.Background = _brChangeValue;
                myUserControl._root.Background = _brChangeValue;
            }
            else if(rowdat.NeedFlashFlg)
            {
                myUserControl._txtNibbleValue.Background = _brNeedFlashValue;
                myUserControl._root.Background = _brNeedFlashValue;
            }
            else
            {
                myUserControl._txtNibbleValue.Background = _brValue;
                myUserControl._root.Background = _brValue;
            }

            // Passes the values held by this instance.
            myUserControl._txtNibbleValue.Text = rowdat.GetDispVal(myUserControl._ChoiceSelectedFlg, myUserControl._SelectNoDataStr);
        }
        
    }
}

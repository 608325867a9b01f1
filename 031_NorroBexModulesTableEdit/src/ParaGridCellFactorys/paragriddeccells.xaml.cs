/*
 * Displays one grid value as a text block whose background reports the edit state of the
 * ItemParameterEditValue held in the control's Tag. The bound Value property only triggers a
 * refresh: ValueChanged colors the cell and shows text taken from the edit value's GetDispVal, not
 * the bound string, so Tag must be set before a value arrives. Alignment and padding come from the
 * choice flag given to the constructor, and public methods let the grid apply read-only,
 * foreground and comparison styling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.TableEdit.DataItem;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridDecCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridDecCells : UserControl
    {
        // 何かの値が入っていない場合の背景色
        private static Brush _brNothingValue = Brushes.DimGray;
        // デフォルト表示背景色
        private static Brush _brValue = Brushes.Transparent;
        // 末取得表示背景色
        private static Brush _brChangeValue = Brushes.LightGreen;
        // 再取得表示背景色
        private static Brush _brNeedFlashValue = new SolidColorBrush(Color.FromArgb(255, 253, 181, 12));
        /// <summary>選択画面サポートdisp使用フラグ</summary>
        private bool _ChoiceSelectedFlg;
        /// <summary>選択窓内: "==None==" Display</summary>
        private string _SelectNoDataStr;

        public ParaGridDecCells(bool choiceFlg, string selectNoDataStr)
        {
            InitializeComponent();
            _root.Background = _brValue; 
            _txtDecValue.VerticalAlignment = VerticalAlignment.Center;
            _txtDecValue.Margin = new Thickness(0);

            // These fields belong to this cell, and ValueChanged uses them when it sets this
            // cell's text.
            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;
            // Choice displays are left-aligned with padding on the left; plain values are
            // right-aligned with padding on the right.
            if (choiceFlg)
            {
                _txtDecValue.TextAlignment = TextAlignment.Left;
                _txtDecValue.Padding = new Thickness(3, 0, 0, 0);
            }
            else
            {
                _txtDecValue.TextAlignment = TextAlignment.Right;
                _txtDecValue.Padding = new Thickness(0, 0, 3, 0);
            }
        }

        /// <summary>
        /// 表示値
        /// </summary>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// 表示値プロパティ
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(ParaGridDecCells),
            new PropertyMetadata(
                null,
                new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// 表示値が変更された
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridDecCells sender = d as ParaGridDecCells;
            ItemParameterEditValue rowdata = sender.Tag as ItemParameterEditValue;
            // A null or empty value grays both the text and the cell and returns before the text
            // is set, so any earlier text stays.
            if (string.IsNullOrEmpty((string)e.NewValue))
            {
                sender._txtDecValue.Background = _brNothingValue;
                sender._root.Background = _brNothingValue;
                return;
            }

            // Without an edit value in Tag, the colors and text are left as they were.
            if (rowdata == null)
            {
                return;
            }

            // EditFlg takes priority over NeedFlashFlg, so a value that is both edited and flagged
            // shows light green.
            if (rowdata.EditFlg)
            {
                sender._txtDecValue.Background = _brChangeValue;
                sender._root.Background = _brChangeValue;
            }
            else if (rowdata.NeedFlashFlg)
            {
                sender._txtDecValue.Background = _brNeedFlashValue;
                sender._root.Background = _brNeedFlashValue;
            }
            else
            {
                sender._txtDecValue.Background = _brValue;
                sender._root.Background = _brValue;
            }
            sender._txtDecValue.Text = rowdata.GetDispVal(sender._ChoiceSelectedFlg, sender._SelectNoDataStr);
        }

        /// <summary>
        /// ReadOnlyの場合，背景を灰色設定
        /// </summary>
        public void SetReadOnlyBack()
        {
            // Only the outer background changes; the text block's own background, set by
            // ValueChanged, is kept.
            _root.Background = Brushes.Gainsboro; 
        }

        /// <summary>
        /// 文字色の設定
        /// </summary>
        /// <param name="brushColor">Brush色</param>
        public void SetForeground(Brush brushColor)
        {
            _txtDecValue.Foreground = brushColor;
        }

        /// <summary>
        /// Baseと比較差分の設定
        /// </summary>
        /// <param name="iFlg">0=差分有、0以外=なし </param>
        public void SetCompareDiff(int iFlg)
        {
            // 0 marks a difference from the base and shows bold red text; any other value restores
            // normal black text, replacing a foreground set through SetForeground.
            if (iFlg == 0)
            {
                // 差分有
                _txtDecValue.FontWeight = FontWeights.Bold;
                _txtDecValue.Foreground = Brushes.Red;
            }
            else
            {
                // 差分なし
                _txtDecValue.FontWeight = FontWeights.Normal;
                _txtDecValue.Foreground = Brushes.Black;
            }
        }
    }
}

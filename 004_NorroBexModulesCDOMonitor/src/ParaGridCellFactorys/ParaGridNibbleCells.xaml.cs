/*
 * Shows one nibble or choice value of a parameter grid, colouring both the text block and the cell
 * root by the state of the ItemParameterEditValue held in Tag. The constructor fixes the display:
 * choice cells align left and others right. The choice flag, no-data string and unit flag are
 * passed to GetDispVal each time Value changes. ValueChanged picks the background from the edit,
 * flash and auto-calculation flags, while SetReadOnlyBack, SetAutoReflectionBack and
 * SetCompareDiff change colours between updates. Tag must be set before Value, because the
 * callback runs only when the string changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridNibbleCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridNibbleCells : UserControl
    {

        /// <summary>
        /// Registered with ValueChanged, which runs only when the new string differs from the old
        /// one.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(ParaGridNibbleCells), new PropertyMetadata(null, ValueChanged));
        /// <summary>
        /// 選択肢者フラグ
        /// </summary>
        private bool _ChoiceSelectedFlg = false;
        /// <summary>
        /// 未対応データ表示文字列
        /// </summary>
        private string _SelectNoDataStr = string.Empty;
        /// <summary>
        /// ユニット表示フラグ
        /// </summary>
        private bool _RefUnitSelectedFlg = false;
        /// <summary>
        /// 自動演算ﾌﾗｸﾞ
        /// falseにした時点で自動演算だった背景色になる
        /// </summary>
        private bool _autoReflectionFlg = false;
        public bool AutoReflectionFlg
        {
            get
            {
                return _autoReflectionFlg;
            }
            set
            {
                // Only stores the flag; colours change on the next ValueChanged or
                // SetAutoReflectionBack call.
                _autoReflectionFlg = value;

            }
        }

        /// <summary>
        /// リソース(値なし)
        /// </summary>
        private Brush _brNothingValue = Brushes.DimGray;
        /// <summary>
        /// リソース(値あり)
        /// </summary>
        private Brush _brValue = Brushes.Transparent;
        /// <summary>
        /// リソース(変更)
        /// </summary>
        private Brush _brChangeValue = Brushes.LightGreen;

        /// <summary>
        /// 要Flash時の背景色
        /// </summary>
        private Brush _brNeedFlashValue = Brushes.Yellow;
        /// <summary>
        /// 自動演算で書き込まれた時の背景色
        /// </summary>
        private Brush _brAutoReflectionValue = Brushes.Yellow;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParaGridNibbleCells(bool choiceFlg, string selectNoDataStr, bool refUnitSelectedFlg)
        {
            InitializeComponent();
            // The cell starts transparent until the first Value greys or colours it.
            _root.Background = _brValue;
            _txtNibbleValue.VerticalAlignment = VerticalAlignment.Center;
            _txtNibbleValue.Margin = new Thickness(0);

            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;

            _RefUnitSelectedFlg = refUnitSelectedFlg;
            // Choice cells are left-aligned with left padding; numeric cells are right-aligned
            // with right padding.
            if (choiceFlg)
            {
                _txtNibbleValue.TextAlignment = TextAlignment.Left;
                _txtNibbleValue.Padding = new Thickness(3, 0, 0, 0);
            }
            else
            {
                _txtNibbleValue.TextAlignment = TextAlignment.Right;
                _txtNibbleValue.Padding = new Thickness(0, 0, 3, 0);
            }
        }

        /// <summary>
        /// ニブル表示プロパティ
        /// </summary>
        public string Value
        {
            get
            {
                return (string)GetValue(ValueProperty);
            }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// 読み取り専用の背景色をセット
        /// </summary>
        public void SetReadOnlyBack()
        {
            // Only the root is painted here, and the next ValueChanged that finds a data item
            // replaces the colour, since it sets both backgrounds in every branch.
            _root.Background = Brushes.Gainsboro;
        }

        /// <summary>
        /// 文字色を設定
        /// </summary>
        /// <param name="brushColor"></param>
        public void SetForeground(Brush brushColor)
        {
            _txtNibbleValue.Foreground = brushColor;
        }

        /// <summary>
        /// 比較ツールの差分情報を表示
        /// </summary>
        /// <param name="iFlg">差分フラグ</param>
        public void SetCompareDiff( int iFlg )
        {
            // Different and SourceNotConvertable give bold red text. Any other result gives normal
            // black, overriding a colour set through SetForeground.
            if ( iFlg == (int)DataObject.CompareResult.Different ||
                iFlg == (int)DataObject.CompareResult.SourceNotConvertable)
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
        /// 自動演算で格納された値の背景色
        /// </summary>
        public void SetAutoReflectionBack()
        {
            // The flag stays set even when an edited value keeps its colour, so a later
            // ValueChanged without EditFlg shows the auto-calculation colour.
            AutoReflectionFlg = true;
            // A non-null Tag is cast directly, so it must be an ItemParameterEditValue.
            if (Tag != null &&
                !((ItemParameterEditValue)Tag).EditFlg)
            {
                _root.Background = _brAutoReflectionValue;
            }
        }
        /// <summary>
        /// データ値変更
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridNibbleCells p = d as ParaGridNibbleCells;

            ItemParameterEditValue ipe = p.Tag as ItemParameterEditValue;
            // A null or empty value greys both layers and returns early, leaving the old text in
            // place.
            if (string.IsNullOrEmpty((string)e.NewValue))
            {
                p._txtNibbleValue.Background = p._brNothingValue;
                p._root.Background = p._brNothingValue;
                return;
            }
            // With no data item, the colours and text stay as they were.
            if (ipe == null)
            {
                return;
            }

            //値変更されているか
            if (ipe.EditFlg)
            {
                p._txtNibbleValue.Background = p._brChangeValue;
                p._root.Background = p._brChangeValue;
            }
            else if (ipe.NeedFlashFlg)
            {
                p._txtNibbleValue.Background = p._brNeedFlashValue;
                p._root.Background = p._brNeedFlashValue;
            }
            else if (p.AutoReflectionFlg)
            {
                p._txtNibbleValue.Background = p._brAutoReflectionValue;
                p._root.Background = p._brAutoReflectionValue;
            }
            else
            {
                p._txtNibbleValue.Background = p._brValue;
                p._root.Background = p._brValue;
            }

            // No hex suffix is added here. GetDispVal receives the choice flag, the unit flag and
            // the text to show for unsupported data.
            p._txtNibbleValue.Text = ipe.GetDispVal(p._ChoiceSelectedFlg, p._RefUnitSelectedFlg, p._SelectNoDataStr);
        }
    }
}

/*
 * Shows one axis value of a parameter grid as right-aligned text, with a background colour that
 * reflects the state of the ItemParameterEditValue held in Tag. Writing Value runs ValueChanged,
 * which picks the background from the edit, flash and auto-calculation flags and fills the text
 * from GetDispVal, adding " H" for hex values. SetReadOnlyBack, SetAutoReflectionBack and
 * SetCompareDiff change colours between updates. Tag must be set before Value, because the
 * callback runs only when Value actually changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridAxisCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridAxisCells : UserControl
    {

        /// <summary>
        /// Registered with ValueChanged, so the cell repaints only when the new string differs from
        /// the old one; assigning the same string again does nothing.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(ParaGridAxisCells), new PropertyMetadata(null, ValueChanged));
        /// <summary>
        /// 自動演算ﾌﾗｸﾞ
        /// falseにした時点で自動演算だった背景色になる
        /// </summary>
        public bool AutoReflectionFlg
        {
            get
            {
                return _autoReflectionFlg;
            }
            set
            {
                // Only stores the flag; the colour changes on the next ValueChanged or
                // SetAutoReflectionBack call.
                _autoReflectionFlg = value;
            }
        }


        /// <summary>
        /// 値なしの背景色
        /// </summary>
        private Brush _brNothingValue = Brushes.DimGray;
        /// <summary>
        /// 値ありの背景色
        /// </summary>
        private Brush _brValue = Brushes.Transparent;
        /// <summary>
        /// 値変更時の背景色
        /// </summary>
        private Brush _brChangeValue = Brushes.LightGreen;


        /// <summary>
        /// ユニット表示フラグ
        /// </summary>
        private bool _RefUnitSelectedFlg = false;


        /// <summary>
        /// 要Flash時の背景色
        /// </summary>
        private Brush _brNeedFlashValue = Brushes.Yellow;
        /// <summary>
        /// 自動演算で書き込まれた時の背景色
        /// </summary>
        private Brush _brAutoReflectionValue = Brushes.Yellow;
        /// <summary>
        /// 自動演算ﾌﾗｸﾞ
        /// </summary>
        private bool _autoReflectionFlg = false;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParaGridAxisCells(bool refUnitSelectedFlg)
        {
            InitializeComponent();
            _RefUnitSelectedFlg = refUnitSelectedFlg;
            // The cell starts in the no-value colour until a non-empty Value arrives.
            _root.Background = _brNothingValue;
            _txtAxisValue.VerticalAlignment = VerticalAlignment.Center;
            _txtAxisValue.TextAlignment = TextAlignment.Right;
            _txtAxisValue.Padding = new Thickness(0, 0, 3, 0);
            _txtAxisValue.Margin = new Thickness(0);
        }

        /// <summary>
        /// 読み取り専用の背景色を設定
        /// </summary>
        public void SetReadOnlyBack()
        {
            // This colour lasts only until the next ValueChanged, which sets the background in
            // every branch that finds a data item.
            _root.Background = Brushes.Gainsboro;
        }
        /// <summary>
        /// 文字色を設定
        /// </summary>
        /// <param name="brushColor"></param>
        public void SetForeground(Brush brushColor)
        {
            _txtAxisValue.Foreground = brushColor;
        }

        /// <summary>
        /// 比較ツールの差分情報を表示
        /// </summary>
        /// <param name="iFlg">差分フラグ</param>
        public void SetCompareDiff(int iFlg)
        {
            // Different and SourceNotConvertable show as bold red. Any other result resets the
            // text to normal black, replacing a colour set earlier through SetForeground.
            if (iFlg == (int)DataObject.CompareResult.Different ||
                iFlg == (int)DataObject.CompareResult.SourceNotConvertable)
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
        /// <summary>
        /// 軸データの設定
        /// </summary>
        public string Value
        {
            get 
            {
                return (string)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// 自動演算で格納された値の背景色
        /// </summary>
        public void SetAutoReflectionBack()
        {
            // The flag stays set even when the edited colour wins below, so a later ValueChanged
            // on an unedited value still shows the auto-calculation colour.
            AutoReflectionFlg = true;
            // A non-null Tag is cast directly, so it must be an ItemParameterEditValue.
            if (Tag != null &&
                !((ItemParameterEditValue)Tag).EditFlg )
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
            ParaGridAxisCells p = d as ParaGridAxisCells;

            ItemParameterEditValue ipe = p.Tag as ItemParameterEditValue;
            string str = (string)e.NewValue;
            string strType = string.Empty;

            // A null or empty value only greys the background and returns before the text is
            // touched, so the previously shown text stays.
            if (string.IsNullOrEmpty(str))
            {
                p._root.Background = p._brNothingValue;
                return;
            }
            // With no data item, both the background and the text keep their previous state.
            if (ipe == null)
            {
                return;
            }

            //値変更されているか
            if (ipe.EditFlg)
            {
                p._root.Background = p._brChangeValue;
            }
            else if (ipe.NeedFlashFlg)
            {
                p._root.Background = p._brNeedFlashValue;
            }
            else if (p.AutoReflectionFlg)
            {
                p._root.Background = p._brAutoReflectionValue;
            }
            else
            {
                p._root.Background = p._brValue;
            }

            // The suffix marks hex display, except when the item reports a read error; for
            // example, GetDispVal returning "1A" in hex mode shows "1A H".
            if (ipe.DispType == (int)CDOMonitor.DataObject.DispType.Hex &&
                !ipe.ReadErrFlg)
            {
                strType = " H";
            }

            p._txtAxisValue.Text = ipe.GetDispVal(p._RefUnitSelectedFlg) + strType;
        }
    }
}

/*
 * Displays one parameter value from the ItemParameterEditValue held in Tag, using GetDispVal, with
 * a background that marks its state. On a Value change, an empty string turns the cell dim gray.
 * Otherwise the background follows this order: EditFlg (light green), NeedFlashFlg (yellow),
 * auto-reflection (yellow), then transparent. Choice grids left-align the text and other grids
 * right-align it. SetReadOnlyBack, SetAutoReflectionBack and SetCompareDiff change the appearance
 * between updates, and the next Value change resets the background.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// 小数点
    /// </summary>
    public partial class ParaGridDecCells : UserControl
    {

        /// <summary>
        /// Passed to GetDispVal as its choice-grid flag.
        /// </summary>
        private bool _ChoiceSelectedFlg;
        /// <summary>
        /// Passed to GetDispVal as the text for a choice grid with no data.
        /// </summary>
        private string _SelectNoDataStr;
        public bool AutoReflectionFlg
        {
            get { return _autoReflectionFlg; }
            set { _autoReflectionFlg = value; }
        }

        /// <summary>
        /// Set by SetAutoReflectionBack and never cleared here, so once true, each later value that
        /// is neither edited nor flagged for flashing gets the yellow background.
        /// </summary>
        private bool _autoReflectionFlg;
        private bool _RefUnitSelectedFlg;

        private Brush _brNothingValue = Brushes.DimGray;
        private Brush _brValue = Brushes.Transparent;
        private Brush _brChangeValue = Brushes.LightGreen;
        private Brush _brNeedFlashValue = Brushes.Yellow;
        private Brush _brAutoReflectionValue = Brushes.Yellow;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="choiceFlg">選択グリッドの場合:true</param>
        /// <param name="selectNoDataStr">選択グリッドでデータ無しの表示文字列</param>
        /// <param name="refUnitSelectedFlg">単位表記を選択できるかどうか</param>
        /// <param name="iDispType">0：その他パラ 1：シーケンス監視 2：コンソール 3：ＰＦ符号情報</param>
        public ParaGridDecCells(bool choiceFlg,string selectNoDataStr,bool refUnitSelectedFlg,int iDispType)
        {
            InitializeComponent();

            this._root.Background= _brValue;
            _txtDecValue.VerticalAlignment = VerticalAlignment.Center;
            _txtDecValue.Margin = new Thickness(0);

            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;
            _RefUnitSelectedFlg = refUnitSelectedFlg;

            if (choiceFlg)
            {
                // Every iDispType value ends in the same left alignment with 3 px left padding.
                switch (iDispType)
                {
                    case 1://シーケンス監視
                        _txtDecValue.TextAlignment = TextAlignment.Left;
                        _txtDecValue.Padding = new Thickness(3, 0, 0, 0);
                        break;
                    default:
                        _txtDecValue.TextAlignment = TextAlignment.Left;
                        _txtDecValue.Padding = new Thickness(3, 0, 0, 0);
                        break;
                }
            }
            else 
            {
                // Non-choice cells are right-aligned with 3 px right padding.
                _txtDecValue.TextAlignment = TextAlignment.Right;
                _txtDecValue.Padding = new Thickness(0, 0, 3, 0);
            }
        }

        /// <summary>
        /// ValueChanged runs only when the string differs from the current one.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(ParaGridDecCells), new PropertyMetadata(null, ValueChanged));
        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

   
        /// <summary>
        /// Cellの背景色を読み取りモードの灰色にする
        /// </summary>
        public void SetReadOnlyBack()
        {
            // The next Value change overwrites this gray, because ValueChanged always sets
            // _root.Background.
            this._root.Background = Brushes.Gainsboro;
        }

        /// <summary>
        /// 文字色を指定
        /// </summary>
        /// <param name="brushColor"></param>
        public void SetForeground(Brush brushColor)
        {
            _txtDecValue.Foreground = brushColor;
        }
        /// <summary>
        /// 比較編集時の差異表示するセルの表示を変更する
        /// </summary>
        /// <param name="iFlg"></param>
        public void SetCompareDiff(int iFlg)
        {
            //0:MAC異なる  7:REV異なる
            if (iFlg == 0 || iFlg == 7)
            {
                _txtDecValue.FontWeight = FontWeights.Bold;
                _txtDecValue.Foreground = Brushes.Red;
                return;
            }
            _txtDecValue.FontWeight = FontWeights.Normal;
            _txtDecValue.Foreground = Brushes.Black;
        }
        /// <summary>
        /// 自動反映の背景色
        /// </summary>
        public void SetAutoReflectionBack()
        {
            // The flag is set even when Tag is null, so the next ValueChanged still applies the
            // yellow background.
            this.AutoReflectionFlg = true;
            if (Tag == null)
                return;
            // Tag must be an ItemParameterEditValue here, or the cast throws; edited items keep
            // their green background.
            if (!((ItemParameterEditValue)Tag).EditFlg)
            {
                _root.Background = _brAutoReflectionValue;
            }
        }
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridDecCells ctrl = d as ParaGridDecCells;
            var refParItem = ctrl.Tag as ItemParameterEditValue;
            //値がない時は空欄にする
            if (string.IsNullOrEmpty((string)e.NewValue))
            {
                // Both the text block and the root turn dim gray, and the method returns before
                // GetDispVal is called.
                ctrl._txtDecValue.Background = ctrl._brNothingValue;
                ctrl._root.Background = ctrl._brNothingValue;
                return;
            }
            // With no item in Tag, the background and text stay as they were.
            if (refParItem == null)
                return;
            //変更フラグの状態を見て背景色を変更する
            if (refParItem.EditFlg)
            {
                ctrl._txtDecValue.Background = ctrl._brChangeValue;
                ctrl._root.Background = ctrl._brChangeValue;
            }
            else if (refParItem.NeedFlashFlg)
            {
                ctrl._txtDecValue.Background = ctrl._brNeedFlashValue;
                ctrl._root.Background = ctrl._brNeedFlashValue;
            }
            else if (ctrl.AutoReflectionFlg)
            {
                ctrl._txtDecValue.Background = ctrl._brAutoReflectionValue;
                ctrl._root.Background = ctrl._brAutoReflectionValue;
            }
            else
            {
                ctrl._txtDecValue.Background = ctrl._brValue;
                ctrl._root.Background = ctrl._brValue;
            }

            // The text comes from the item rather than from e.NewValue.
            ctrl._txtDecValue.Text = refParItem.GetDispVal(ctrl._ChoiceSelectedFlg, ctrl._RefUnitSelectedFlg, ctrl._SelectNoDataStr);
        }
    }
}

/*
 * Shows one axis parameter value as a grid cell and uses its background colour to report the
 * value's state. The cell's Tag holds an ItemParameterEditValue. Setting Value runs ValueChanged,
 * which reads that Tag to choose the background and build the text, so Tag must be set before
 * Value for anything beyond the empty-value colour to apply. The grid can also call
 * SetReadOnlyBack, SetCompareDiff and SetAutoReflectionBack to override colours, and each later
 * Value change recomputes the background from the item's flags.
 */
using NorroBex.Modules.Parameter.DataItem;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridAxisCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridAxisCells : UserControl
    {

        #region ##### プロパティ #####

        /// <summary>
        /// 自動反映のON/OFF(ON：True、OFF:False）
        /// </summary>
        public bool AutoReflectionFlg
        {
            get
            {
                return _autoReflectionFlg;
            }
            set
            {
                _autoReflectionFlg = value;
            }
        }
        /// <summary>カラムの生成・取得するための指定文字列<c>string</c></summary>
        /// <remarks>
        /// このプロパティは、カラムの生成の文字列となります。.<br/>
        /// このプロパティは、カラムの取得の文字列となります。.
        /// </remarks>
        public static readonly DependencyProperty ValueProperty =
          DependencyProperty.Register("Value", typeof(string), typeof(ParaGridAxisCells),
            new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        #endregion

        #region ##### メンバー #####

        /// <summary>
        /// Set only by SetAutoReflectionBack and read by ValueChanged as the third-priority reason
        /// for colouring; nothing in this class clears it.
        /// </summary>
        private bool _autoReflectionFlg = false;
        /// <summary>
        /// Fixed at construction and passed unchanged to the item's GetDispVal on every value
        /// change.
        /// </summary>
        private bool _RefUnitSelectedFlg = false;
        /// <summary>
        /// ValueChanged picks from the brushes below: DimGray for no value, Transparent for a plain
        /// value, LightGreen for an edited one, and Yellow for both the flash-needed and
        /// auto-reflected states.
        /// </summary>
        private Brush _brNothingValue = Brushes.DimGray;
        private Brush _brValue = Brushes.Transparent;
        private Brush _brChangeValue = Brushes.LightGreen;
        private Brush _brNeedFlashValue = Brushes.Yellow;
        private Brush _brAutoReflectionValue = Brushes.Yellow;
        #endregion

        #region ##### コンストラクタ #####

        public ParaGridAxisCells(bool refUnitSelectedFlg)
        {
            InitializeComponent();

            _RefUnitSelectedFlg = refUnitSelectedFlg;

            // The cell starts in the no-value colour and keeps it until a non-empty Value arrives
            // while a Tag item is set.
            _root.Background = _brNothingValue;

            _txtAxisValue.VerticalAlignment = VerticalAlignment.Center;
            _txtAxisValue.TextAlignment = TextAlignment.Right;
            _txtAxisValue.Padding = new Thickness(0, 0, 3, 0);
            _txtAxisValue.Margin = new Thickness(0);
        }
        #endregion

        #region ##### カラムの背景を読み取り専用色に変更 #####

        public void SetReadOnlyBack()
        {
            _root.Background = Brushes.Gainsboro;
        }

        #endregion

        #region ##### セルの文字色を設定#####

        public void SetForeground(Brush brushColor)
        {
            this._txtAxisValue.Foreground = brushColor;
        }

        #endregion

        #region ##### 比較モードのとき各ｻｰﾎﾞ間の設定が異なるときは赤太字とする #####

        public void SetCompareDiff(int iFlg)
        {
            // Only flag values 0 and 7 mark a difference; any other value resets the text to
            // normal weight and black, which also replaces a colour given earlier by
            // SetForeground.
            if ((iFlg == 0) || (iFlg == 7))
            {
                this._txtAxisValue.FontWeight = FontWeights.Bold;
                this._txtAxisValue.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                this._txtAxisValue.FontWeight = FontWeights.Normal;
                this._txtAxisValue.Foreground = new SolidColorBrush(Colors.Black);
            }
        }
        #endregion

        #region ##### カラムの文字列の取得 #####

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
        #endregion

        #region ##### 自動反映後の背景値設定 #####
        /// <summary>自動反映後の背景値設定</summary>
        public void SetAutoReflectionBack()
        {
            AutoReflectionFlg = true;
            // An edited item keeps its edit colour here, but the flag is still set, so a later
            // ValueChanged shows yellow once the item is neither edited nor flash-needed.
            if (this.Tag != null && !((ItemParameterEditValue)this.Tag).EditFlg)
            {
                _root.Background = _brAutoReflectionValue;
            }
        }
        #endregion

        #region ##### 値変更時処理 #####
        /// <summary>値変更時処理</summary>
        /// <param name="d">依存関係オブジェクト<c>DependencyObject</c></param>
        /// <param name="e">プロパティの変更時に発生するイベントデータ<c>DependencyPropertyChangedEventArgs</c></param>
        static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridAxisCells c = d as ParaGridAxisCells;
            ItemParameterEditValue cell = c.Tag as ItemParameterEditValue;

            // Only whether the new value is empty is checked; the text shown comes from the Tag
            // item, not from this string.
            string value = (string)e.NewValue;
            string sDispVal2 = string.Empty;

            if (string.IsNullOrEmpty(value))
            {
                c._root.Background = c._brNothingValue;
                return;
            }
            // Without a Tag item the background and text keep whatever they showed before.
            if (cell == null)
            {
                return;
            }

            // Priority is edited, then flash-needed, then auto-reflected; for example, an edited
            // item that also needs flashing shows LightGreen.
            if (cell.EditFlg)
            {
                c._root.Background = c._brChangeValue;
            }
            else if (cell.NeedFlashFlg)
            {
                c._root.Background = c._brNeedFlashValue;
            }
            else if (c.AutoReflectionFlg)
            {
                c._root.Background = c._brAutoReflectionValue;
            }
            else
            {
                c._root.Background = c._brValue;
            }
            // Display type 3 with a successful read gets a " H" suffix, so a display value of 10
            // is shown as "10 H".
            if (cell.DispType == 3 && cell.ReadErrFlg == false)
            {
                sDispVal2 = " H";
            }
            c._txtAxisValue.Text = cell.GetDispVal(c._RefUnitSelectedFlg) + sDispVal2;
        }
        #endregion

    }
}

/*
 * Shows one nibble-type parameter value as a grid cell, colouring both the cell root and its text
 * block by the value's state. As in the axis cell, Tag holds the ItemParameterEditValue and must
 * be set before Value so that ValueChanged can choose the background and render the text. The
 * constructor fixes the choice-list mode, the text shown for a choice with no data and the unit
 * flag, all of which are passed on to GetDispVal; choice mode also aligns the text left instead of
 * right.
 */
using NorroBex.Modules.Parameter.DataItem;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridNibbleCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridNibbleCells : UserControl
    {

        #region ##### プロパティ #####

        /// <summary>自動反映のON/OFF(ON：True、OFF:False）</summary>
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
          DependencyProperty.Register("Value", typeof(string), typeof(ParaGridNibbleCells),
            new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        #endregion

        #region ##### メンバー #####
        /// <summary>
        /// In choice mode the text is left-aligned with left padding, and GetDispVal receives this
        /// flag; otherwise the text is right-aligned like a number.
        /// </summary>
        private bool _ChoiceSelectedFlg = false;
        /// <summary>
        /// Passed to GetDispVal as its third argument on every value change.
        /// </summary>
        private string _SelectNoDataStr = string.Empty;
        private bool _autoReflectionFlg = false;
        private bool _RefUnitSelectedFlg = false;
        private Brush _brNothingValue = Brushes.DimGray;
        private Brush _brValue = Brushes.Transparent;
        private Brush _brChangeValue = Brushes.LightGreen;
        private Brush _brNeedFlashValue = Brushes.Yellow;
        private Brush _brAutoReflectionValue = Brushes.Yellow;
        #endregion

        #region ##### コンストラクタ #####

        public ParaGridNibbleCells(bool choiceFlg, string selectNoDataStr, bool refUnitSelectedFlg)
        {
            this.InitializeComponent();

            // Starts Transparent, unlike the axis cell's DimGray, until the first non-empty Value
            // sets a state colour.
            _root.Background = this._brValue;

            _txtNibbleValue.VerticalAlignment = VerticalAlignment.Center;
            _txtNibbleValue.Margin = new Thickness(0);

            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;
            _RefUnitSelectedFlg = refUnitSelectedFlg;

            if (choiceFlg == true)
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

        #region ##### カラムの背景を読み取り専用色に変更 #####

        public void SetReadOnlyBack()
        {
            // Only the root is recoloured; the text block keeps whatever background ValueChanged
            // last gave it.
            _root.Background = Brushes.Gainsboro;
        }

        #endregion

        #region ##### セルの文字色を設定#####

        public void SetForeground(Brush brushColor)
        {
            this._txtNibbleValue.Foreground = brushColor;
        }

        #endregion

        #region ##### 比較モードのとき各ｻｰﾎﾞ間の設定が異なるときは赤太字とする #####

        public void SetCompareDiff(int iFlg)
        {
            // Flag values 0 and 7 mark a difference; any other value resets the text to normal
            // black, replacing a colour set by SetForeground.
            if ((iFlg == 0) || (iFlg == 7))
            {
                this._txtNibbleValue.FontWeight = FontWeights.Bold;
                this._txtNibbleValue.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                this._txtNibbleValue.FontWeight = FontWeights.Normal;
                this._txtNibbleValue.Foreground = new SolidColorBrush(Colors.Black);
            }
        }
        #endregion

        #region ##### 自動反映後の背景値設定 #####
        /// <summary>自動反映後の背景値設定</summary>
        public void SetAutoReflectionBack()
        {
            AutoReflectionFlg = true;
            // An edited item keeps its edit colour; the flag stays set, so a later value change
            // shows yellow once the item is neither edited nor flash-needed.
            if (this.Tag != null && ((ItemParameterEditValue)this.Tag).EditFlg == false)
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
            ParaGridNibbleCells c = d as ParaGridNibbleCells;
            ItemParameterEditValue cell = c.Tag as ItemParameterEditValue;

            string value = (string)e.NewValue;

            // An empty or null value paints both the root and the text block DimGray and leaves
            // the text as it was.
            if (string.IsNullOrEmpty(value))
            {
                c._txtNibbleValue.Background = c._brNothingValue;
                c._root.Background = c._brNothingValue;
                return;
            }
            // Without a Tag item neither the colours nor the text change.
            if (cell == null)
            {
                return;
            }

            // Uses the same priority as the axis cell: LightGreen when edited, then yellow when
            // flash-needed, then yellow when auto-reflected, else Transparent; both elements get
            // the same brush, so the text block matches its cell.
            if (cell.EditFlg)
            {
                c._txtNibbleValue.Background = c._brChangeValue;
                c._root.Background = c._brChangeValue;
            }
            else if (cell.NeedFlashFlg)
            {
                c._txtNibbleValue.Background = c._brNeedFlashValue;
                c._root.Background = c._brNeedFlashValue;
            }
            else if (c.AutoReflectionFlg)
            {
                c._txtNibbleValue.Background = c._brAutoReflectionValue;
                c._root.Background = c._brAutoReflectionValue;
            }
            else
            {
                c._txtNibbleValue.Background = c._brValue;
                c._root.Background = c._brValue;
            }
            // Unlike the axis cell, no suffix is added; the text is whatever GetDispVal returns
            // for the three stored settings.
            c._txtNibbleValue.Text = cell.GetDispVal(c._ChoiceSelectedFlg, c._RefUnitSelectedFlg, c._SelectNoDataStr);
        }
        #endregion

    }
}

/*
 * Shows a parameter value, optionally as a choice, in a grid cell driven by the
 * ItemParameterEditValue placed in Tag. The constructor records the choice flag, no-data text and
 * unit flag and sets the alignment. Each change of Value runs ValueChanged, which colors the text
 * block and the root together and then asks the item for the text. The colors are gray for an
 * empty value, light green for an edited item, yellow once SetAutoReflectionBack has run, and
 * transparent otherwise. Tag has to be set before Value changes, otherwise the change does
 * nothing. The read-only and auto-reflection methods also paint both layers.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.DataItem;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridNibbleCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridNibbleCells : UserControl
    {
        /// <summary>
        /// These three values are kept for the cell's lifetime and passed to GetDispVal on each
        /// value change.
        /// </summary>
        private bool _ChoiceSelectedFlg = false;
        private string _SelectNoDataStr = string.Empty;
        private bool _RefUnitSelectedFlg = false;
        private bool _autoReflectionFlg;
        /// <summary>
        /// Once SetAutoReflectionBack sets it, every later value change for an unedited item paints
        /// yellow instead of transparent.
        /// </summary>
        public bool AutoReflectionFlg
        {
            get { return _autoReflectionFlg; }
            set { _autoReflectionFlg = value; }
        }
        
        private System.Windows.Media.Brush _brNothingValue = System.Windows.Media.Brushes.DimGray;
        private System.Windows.Media.Brush _brValue = System.Windows.Media.Brushes.Transparent;
        private System.Windows.Media.Brush _brChangeValue = System.Windows.Media.Brushes.LightGreen;
        private System.Windows.Media.Brush _brNeedFlashValue = System.Windows.Media.Brushes.Yellow;
        private System.Windows.Media.Brush _brAutoReflectionValue = System.Windows.Media.Brushes.Yellow;

        /// <summary>
        /// A choice cell aligns left with a 3 px left padding; a numeric cell aligns right with 3
        /// px on the right.
        /// </summary>
        public ParaGridNibbleCells(bool choiceFlg, string selectNoDataStr, bool refUnitSelectedFlg)
        {
            this.InitializeComponent();
            // Transparent until Value changes. Gray appears only after an empty value is set.
            _root.Background = _brValue;

            this._txtNibbleValue.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            this._txtNibbleValue.Margin = new System.Windows.Thickness(0);
            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;
            _RefUnitSelectedFlg = refUnitSelectedFlg;
            if (choiceFlg)
            {
                this._txtNibbleValue.TextAlignment = System.Windows.TextAlignment.Left;
                this._txtNibbleValue.Padding = new System.Windows.Thickness(3, 0, 0, 0);
            }
            else
            {
                this._txtNibbleValue.TextAlignment = System.Windows.TextAlignment.Right;
                this._txtNibbleValue.Padding = new System.Windows.Thickness(0, 0, 3, 0);
            }

        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Both layers turn gray, but any later Value change repaints them through ValueChanged.
        /// </summary>
        public void SetReadOnlyBack()
        {
            this._txtNibbleValue.Background = System.Windows.Media.Brushes.Gainsboro;
            _root.Background = System.Windows.Media.Brushes.Gainsboro;
        }

        public void SetForeground(System.Windows.Media.Brush brushColor)
        {
            this._txtNibbleValue.Foreground = brushColor;
        }

        /// <summary>
        /// テキスト比較機能 文字色 レンダリング
        /// </summary>
        /// <param name="iFlg">現パラ比較状態フラグ 0:現ﾊﾟﾗと異なる(WITH)、1:現ﾊﾟﾗと等しい(WITH)、2:現ﾊﾟﾗのみに存在(DATAONLY)、3:登録のみに存在(WITHONLY)、
        /// 4:現ﾊﾟﾗのみに存在(DATAONLY)の親存在版、5:登録のみに存在(WITHONLY)の親存在版、6:比較反対側無し現ﾊﾟﾗに存在、7:比較反対側無し現ﾊﾟﾗに存在していない パラメータ
        /// </param>
        public void SetCompareDiff(int iFlg)
        {
            // Only codes 0 and 7 switch to bold red. Every other code, including unlisted ones,
            // gives normal black.
            if (iFlg == 0 || iFlg == 7)
            {
                this._txtNibbleValue.FontWeight = FontWeights.Bold;
                this._txtNibbleValue.Foreground = System.Windows.Media.Brushes.Red;
            }
            else
            {
                this._txtNibbleValue.FontWeight = FontWeights.Normal;
                this._txtNibbleValue.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        /// <summary>
        /// The flag is set even when the item is edited, so yellow appears on a later value change
        /// once the item is unedited. The direct cast throws if Tag holds another type.
        /// </summary>
        public void SetAutoReflectionBack()
        {
            this.AutoReflectionFlg = true;
            if (this.Tag != null && !((ItemParameterEditValue)this.Tag).EditFlg)
            {
                _txtNibbleValue.Background = _brAutoReflectionValue;
                _root.Background = _brAutoReflectionValue;
            }
        }
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(ParaGridNibbleCells),
            new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// WPF invokes this only for a real change of Value, so setting the same string twice does
        /// not reformat.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridNibbleCells src = d as ParaGridNibbleCells;
            ItemParameterEditValue item = src.Tag as ItemParameterEditValue;

            // Empty or null values paint both layers gray and return early, leaving any earlier
            // text in place.
            if (string.IsNullOrEmpty((string)e.NewValue))
            {
                src._txtNibbleValue.Background = src._brNothingValue;
                src._root.Background = src._brNothingValue;
                return;
            }
            // With no item in Tag, nothing more changes.
            if (item == null)
            {
                return;
            }
            // Edit state outranks auto-reflection, so an edited item stays green.
            if (item.EditFlg)
            {
                src._txtNibbleValue.Background = src._brChangeValue;
                src._root.Background = src._brChangeValue;
            }
            else
            {
                if (src.AutoReflectionFlg)
                {
                    src._txtNibbleValue.Background = src._brAutoReflectionValue;
                    src._root.Background = src._brAutoReflectionValue;
                }
                else
                {
                    src._txtNibbleValue.Background = src._brValue;
                    src._root.Background = src._brValue;
                }
            }
            // The text comes from the item; the Value string serves only as the trigger.
            src._txtNibbleValue.Text = item.GetDispVal(
                src._ChoiceSelectedFlg, src._RefUnitSelectedFlg, src._SelectNoDataStr);
        }
    }
}

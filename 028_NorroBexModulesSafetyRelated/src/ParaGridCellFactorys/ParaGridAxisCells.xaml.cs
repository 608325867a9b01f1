/*
 * Shows one axis parameter value as a grid cell. The background reflects the edit state of the
 * ItemParameterEditValue held in Tag, and the text comes from that item rather than from the bound
 * string. Setting Value fires ValueChanged, which paints gray for an empty value, light green for
 * an edited item, yellow once SetAutoReflectionBack has run, and transparent otherwise, then
 * writes the item's display text. Tag must hold the item before Value changes, because without an
 * item the change leaves the cell untouched. SetCompareDiff and SetForeground only restyle the
 * text.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.DataItem;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridAxisCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridAxisCells : UserControl
    {
        private bool _autoReflectionFlg;
        /// <summary>
        /// SetAutoReflectionBack sets this and ValueChanged reads it, so later value changes keep
        /// the yellow background for an unedited item.
        /// </summary>
        public bool AutoReflectionFlg
        {
            get { return _autoReflectionFlg; }
            set { _autoReflectionFlg = value; }
        }

        /// <summary>
        /// These are the background brushes chosen in ValueChanged. The empty-value gray is also
        /// the starting background set in the constructor.
        /// </summary>
        private System.Windows.Media.Brush _brNothingValue = System.Windows.Media.Brushes.DimGray;
        private System.Windows.Media.Brush _brValue = System.Windows.Media.Brushes.Transparent;
        private System.Windows.Media.Brush _brChangeValue = System.Windows.Media.Brushes.LightGreen;
        private System.Windows.Media.Brush _brNeedFlashValue = System.Windows.Media.Brushes.Yellow;
        private System.Windows.Media.Brush _brAutoReflectionValue = System.Windows.Media.Brushes.Yellow;

        /// <summary>
        /// Passed unchanged to GetDispVal on every value change.
        /// </summary>
        bool _RefUnitSelectedFlg = false;
        public ParaGridAxisCells(bool refUnitSelectedFlg)
        {
            this.InitializeComponent();
            _RefUnitSelectedFlg = refUnitSelectedFlg;

            // Starts gray, so a cell whose Value never changes looks empty.
            _root.Background = _brNothingValue;

            this._txtAxisValue.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            this._txtAxisValue.TextAlignment = System.Windows.TextAlignment.Right;
            this._txtAxisValue.Padding = new System.Windows.Thickness(0, 0, 3, 0);

            this._txtAxisValue.Margin = new System.Windows.Thickness(0);
        }

        /// <summary>
        /// A later Value change repaints the background through ValueChanged and replaces this
        /// gray.
        /// </summary>
        public void SetReadOnlyBack()
        {
            _root.Background = System.Windows.Media.Brushes.Gainsboro;
        }

        public void SetForeground(System.Windows.Media.Brush brushColor)
        {
            this._txtAxisValue.Foreground = brushColor;
        }

        /// <summary>
        /// テキスト比較機能 文字色 レンダリング
        /// </summary>
        /// <param name="iFlg">現パラ比較状態フラグ 0:現ﾊﾟﾗと異なる(WITH)、1:現ﾊﾟﾗと等しい(WITH)、2:現ﾊﾟﾗのみに存在(DATAONLY)、3:登録のみに存在(WITHONLY)、
        /// 4:現ﾊﾟﾗのみに存在(DATAONLY)の親存在版、5:登録のみに存在(WITHONLY)の親存在版、6:比較反対側無し現ﾊﾟﾗに存在、7:比較反対側無し現ﾊﾟﾗに存在していない パラメータ
        /// </param>
        public void SetCompareDiff(int iFlg)
        {
            // Codes 0 and 7 show bold red. Every other code, including any outside 0 to 7, resets
            // the text to normal black.
            if (iFlg == 0 || iFlg == 7)
            {
                this._txtAxisValue.FontWeight = FontWeights.Bold;
                this._txtAxisValue.Foreground = System.Windows.Media.Brushes.Red;
            }
            else
            {
                this._txtAxisValue.FontWeight = FontWeights.Normal;
                this._txtAxisValue.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public void SetAutoReflectionBack()
        {
            this.AutoReflectionFlg = true;
            // The direct cast throws if Tag holds another type. An edited item keeps its green,
            // but the flag stays set, so the next value change shows yellow if the item is then
            // unedited.
            if (this.Tag != null && !((ItemParameterEditValue)this.Tag).EditFlg)
            {
                _root.Background = _brAutoReflectionValue;
            }
            
        }
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(ParaGridAxisCells),
            new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// WPF calls this only when the effective value changes, so assigning the same string again
        /// refreshes neither colors nor text.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridAxisCells src = d as ParaGridAxisCells;
            ItemParameterEditValue item = src.Tag as ItemParameterEditValue;
            string dispVal = (string)e.NewValue;
            string strDispVal = string.Empty;

            // Empty or null values paint gray and return before the item is read, so any previous
            // text stays visible.
            if (string.IsNullOrEmpty(dispVal))
            {
                src._root.Background = src._brNothingValue;
                return;
            }

            // With no item, the background stays as it was and no text is written.
            if (item == null)
            {
                return;
            }

            // Edit state takes precedence, so an edited item is green even after
            // SetAutoReflectionBack.
            if (item.EditFlg)
            {
                src._root.Background = src._brChangeValue;
            }
            else
            {
                if (src.AutoReflectionFlg)
                {
                    src._root.Background = src._brAutoReflectionValue;
                }
                else
                {
                    src._root.Background = src._brValue;
                }
            }

            // Display type 3 appends " H" unless the item had a read error. For example, a
            // formatted "10" becomes "10 H".
            if (item.DispType == 3 && !item.ReadErrFlg)
            {
                strDispVal = " H";
            }
            // The Value string only triggers this refresh; the shown text is whatever the item
            // formats for the unit flag.
            src._txtAxisValue.Text =  item.GetDispVal(src._RefUnitSelectedFlg) + strDispVal;
        }
    }
}

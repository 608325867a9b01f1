/*
 * Grid cell that displays a parameter's text and colours its background by the row's state. It
 * expects the row in Tag as an ItemParameterEditValue. Whenever the Value dependency property
 * changes, ValueChanged picks the colour and asks the row for its display text, using the flags
 * captured in the constructor. The public Set methods let the grid override background, foreground
 * and font for read-only, comparison and auto-reflection cases.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NorroBex.Modules.Parameter.DataItem;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    public partial class ParaGridDecCells : UserControl
    {
        private System.Windows.Media.Brush _brNothingValue = Brushes.DimGray;
        private System.Windows.Media.Brush _brValue = Brushes.Transparent;

        private System.Windows.Media.Brush _brChangeValue = Brushes.LightGreen;
        private System.Windows.Media.Brush _brNeedFlashValue = Brushes.Yellow;
        /// <summary>
        /// This is the same colour as the needing-flash highlight, so auto-reflected rows and rows
        /// needing a flash look alike.
        /// </summary>
        private System.Windows.Media.Brush _brAutoReflectionValue = Brushes.Yellow;

        public bool AutoReflectionFlg
        {
            get { return this._autoReflectionFlg; }
            set { this._autoReflectionFlg = value; }
        }

        /// <summary>
        /// When choiceFlg is set, the value is left-aligned with left padding; otherwise it is
        /// right-aligned with right padding. The flags and the no-data text are stored for
        /// ValueChanged to pass to the row.
        /// </summary>
        public ParaGridDecCells(bool choiceFlg,string selectNoDataStr,bool refUnitSelectedFlg,int iDispType=1)
        {
            InitializeComponent();
            _root.Background = _brValue;
            _txtDecValue.VerticalAlignment = VerticalAlignment.Center;
            _txtDecValue.Margin = new Thickness(0);
            _ChoiceSelectedFlg = choiceFlg;
            _SelectNoDataStr = selectNoDataStr;
            _RefUnitSelectedFlg = refUnitSelectedFlg;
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


        public string Value
        {
            get { return (string)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Defaults to null. The callback runs only when the value actually changes, so setting the
        /// same text again leaves colours and text untouched.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(ParaGridDecCells)
            , new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// The next Value change overwrites _root.Background in ValueChanged, replacing this grey.
        /// </summary>
        public void SetReadOnlyBack()
        {
            _root.Background = Brushes.Gainsboro;
        }

        public void SetForeground(Brush brushColor)
        {
            _txtDecValue.Foreground = brushColor;
        }

        /// <summary>
        /// Codes 0 and 7 show the value in bold red; every other code restores normal black text,
        /// which also replaces any colour set by SetForeground.
        /// </summary>
        public void SetCompareDiff(int iFlg)
        {
            if (iFlg == 0 || iFlg == 7)
            {
                _txtDecValue.FontWeight = FontWeights.Bold;
                _txtDecValue.Foreground = Brushes.Red;
            }
            else
            {
                _txtDecValue.FontWeight = FontWeights.Normal;
                _txtDecValue.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Sets the flag first so later Value changes keep the auto-reflection colour. The
        /// immediate paint is skipped for a row being edited, where the edit colour wins. Tag is
        /// cast directly, so it must be null or an ItemParameterEditValue.
        /// </summary>
        public void SetAutoReflectionBack()
        {
            AutoReflectionFlg = true;
            if (this.Tag != null && ((ItemParameterEditValue)this.Tag).EditFlg == false)
            {
                this._root.Background = _brAutoReflectionValue;
            }
        }
        private bool _ChoiceSelectedFlg;
        private string _SelectNoDataStr;
        private bool _autoReflectionFlg=false;
        private bool _RefUnitSelectedFlg;


        /// <summary>
        /// Priority order: an empty or null value paints both layers dim grey and returns without
        /// updating the text. A missing row leaves everything unchanged. Otherwise editing (light
        /// green) beats needing flash (yellow), which beats auto-reflection (yellow), which beats
        /// transparent. The text is then taken from the row, not from e.NewValue.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thisCtrl = d as ParaGridDecCells;

            ItemParameterEditValue rowdat = thisCtrl.Tag as ItemParameterEditValue;
            if (string.IsNullOrEmpty(e.NewValue as string))
            {
                thisCtrl._txtDecValue.Background = thisCtrl._brNothingValue;
                thisCtrl._root.Background = thisCtrl._brNothingValue;
                return;
            }
            if (rowdat == null)
                return;
            //設定値変更中の色追加
            if (rowdat.EditFlg == true)
            {
                thisCtrl._txtDecValue.Background = thisCtrl._brChangeValue;
                thisCtrl._root.Background = thisCtrl._brChangeValue;
            }
            else if (rowdat.NeedFlashFlg == true)
            {
                thisCtrl._txtDecValue.Background = thisCtrl._brNeedFlashValue;
                thisCtrl._root.Background = thisCtrl._brNeedFlashValue;
            }
            else if (thisCtrl.AutoReflectionFlg == true)
            {
                thisCtrl._txtDecValue.Background = thisCtrl._brAutoReflectionValue;
                thisCtrl._root.Background = thisCtrl._brAutoReflectionValue;
            }
            else
            {
                thisCtrl._txtDecValue.Background = thisCtrl._brValue;
                thisCtrl._root.Background = thisCtrl._brValue;
            }
            thisCtrl._txtDecValue.Text = rowdat.GetDispVal(thisCtrl._ChoiceSelectedFlg,thisCtrl._RefUnitSelectedFlg, thisCtrl._SelectNoDataStr);
        }


    }
}

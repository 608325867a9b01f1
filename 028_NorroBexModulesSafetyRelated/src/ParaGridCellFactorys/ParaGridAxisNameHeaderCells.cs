/*
 * A grid header cell that shows axis text centred in a panel, with colours that follow the
 * Selecting dependency property. Selecting true gives the shared select brush and black text, and
 * false gives the shared normal brush and white text. The two brushes are static, so every header
 * cell uses whichever pair the most recently constructed cell supplied.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    public class ParaGridAxisNameHeaderCells : StackPanel
    {
        public static readonly DependencyProperty SelectingProperty =
            DependencyProperty.Register("Selecting", typeof(bool), typeof(ParaGridAxisNameHeaderCells)
            , new PropertyMetadata(false, SelectingBackChanged));

        /// <summary>
        /// WPF calls this only when the value actually changes. Because the default is false, a new
        /// cell keeps no panel background until Selecting first becomes true.
        /// </summary>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridAxisNameHeaderCells thisUc = d as ParaGridAxisNameHeaderCells;
            if ((bool)e.NewValue)
            {
                thisUc.Background = _SelectBackGround;
                thisUc._axisNm.Foreground = Brushes.Black;
            }
            else
            {
                thisUc.Background = _NormalBackGround;
                thisUc._axisNm.Foreground = Brushes.White;
            }
        }

        /// <summary>
        /// Built once in the constructor; AxisNmText reads and writes its Text directly, and the
        /// Selecting callback recolours it.
        /// </summary>
        private TextBlock _axisNm = null;
        public static Brush _SelectBackGround { get; set; }
        public static Brush _NormalBackGround { get; set; }

        public bool Selecting
        {
            get
            {
                return (bool)this.GetValue(SelectingProperty);
            }
            set
            {
                this.SetValue(SelectingProperty, value);
            }
        }

        public string AxisNmText
        {
            get
            {
                return this._axisNm.Text;
            }
            set
            {
                this._axisNm.Text = value;
            }
        }

        /// <summary>
        /// Each construction overwrites the static brushes, which changes the colours later
        /// selection changes give to every existing cell.
        /// </summary>
        public ParaGridAxisNameHeaderCells(Brush slct, Brush Normal)
        {
            _SelectBackGround = slct;
            _NormalBackGround = Normal;

            _axisNm = new System.Windows.Controls.TextBlock();
            _axisNm.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            _axisNm.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            _axisNm.TextAlignment = System.Windows.TextAlignment.Center;
            // White matches the unselected state, because the callback does not run for the
            // initial false value.
            _axisNm.Foreground = Brushes.White;
            _axisNm.Margin = new System.Windows.Thickness(0, 2, 0, 0);
            this.Children.Add(_axisNm);
        }
    }
}

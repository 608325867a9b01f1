/*
 * Header cell that shows an axis name and swaps its colours when Selecting changes. Its select and
 * normal brushes are static, so every instance uses the pair passed to the most recently
 * constructed header.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// 軸名ヘッダーセル
    /// </summary>
    public class ParaGridAxisNameHeaderCells : StackPanel
    {
        public static readonly DependencyProperty SelectingProperty =
                    DependencyProperty.Register("Selecting", typeof(bool), typeof(ParaGridAxisNameHeaderCells), new PropertyMetadata(false, SelectingBackChanged));

        /// <summary>
        /// Static, so each constructor call overwrites these for all header cells, including ones
        /// already on screen the next time their selection changes.
        /// </summary>
        public static Brush _SelectBackGround { get; set; }
        public static Brush _NormalBackGround { get; set; }

        private TextBlock _axisNm = null;
        /// <summary>
        /// 選択プロパティ
        /// </summary>
        public bool Selecting
        {
            get { return (bool)GetValue(SelectingProperty); }
            set { SetValue(SelectingProperty, value); }
        }

        /// <summary>
        /// 軸選択変更
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridAxisNameHeaderCells paraGridAxisNameHeader = d as ParaGridAxisNameHeaderCells;
            // A selected header gets black text on the select brush; an unselected one gets white
            // text on the normal brush, matching the white set at construction.
            if ((bool)e.NewValue )
            {
                paraGridAxisNameHeader.Background = _SelectBackGround;
                paraGridAxisNameHeader._axisNm.Foreground = Brushes.Black;
            }
            else
            {
                paraGridAxisNameHeader.Background = _NormalBackGround;
                paraGridAxisNameHeader._axisNm.Foreground = Brushes.White;
            }
        }

        public string AxisNmText
        {
            set
            {
                _axisNm.Text = value;
            }
            get
            {
                return _axisNm.Text;
            }
        }

        public ParaGridAxisNameHeaderCells( Brush slct , Brush Normal)
        {
            _SelectBackGround = slct;
            _NormalBackGround = Normal;

            _axisNm = new TextBlock();
            _axisNm.VerticalAlignment = VerticalAlignment.Center;
            _axisNm.HorizontalAlignment = HorizontalAlignment.Stretch;
            _axisNm.TextAlignment = TextAlignment.Center;
            _axisNm.Foreground = Brushes.White;
            _axisNm.Margin = new Thickness(0, 2, 0, 0);

            // Selecting defaults to false, and its callback does not run at construction, so the
            // white text and unset background stay until Selecting first changes.
            this.Children.Add(_axisNm);
        }

    }
}

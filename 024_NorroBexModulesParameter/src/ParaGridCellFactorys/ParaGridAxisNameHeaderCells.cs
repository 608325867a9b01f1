/*
 * Header cell that shows an axis name as centred text in a panel and switches colours through its
 * Selecting dependency property. The select and normal backgrounds are static and shared by every
 * instance, so each new cell's constructor replaces the brushes that all cells use.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// 軸名を表示するためのグリッドセルクラス
    /// </summary>
    public class ParaGridAxisNameHeaderCells : StackPanel
    {

        #region ##### プロパティ #####

        /// <summary>カラムの行を選択状態にする指定文字列<c>string</c></summary>
        /// <remarks>
        /// このプロパティは、カラムの行を選択状態にする指定文字列となります。.<br/>
        /// このプロパティは、カラムの行を選択状態 の文字列となります。.
        /// </remarks>
        public static readonly DependencyProperty SelectingProperty =
          DependencyProperty.Register("Selecting", typeof(Boolean), typeof(ParaGridAxisNameHeaderCells),
            new PropertyMetadata(false, new PropertyChangedCallback(SelectingBackChanged)));

        /// <summary>
        /// 選択された軸セルの背景色
        /// </summary>
        public static Brush _SelectBackGround { get; set; }
        /// <summary>
        /// 通常セルの背景色
        /// </summary>
        public static Brush _NormalBackGround { get; set; }

        /// <summary>
        /// 選択状態プロパティ
        /// </summary>
        public bool Selecting
        {
            get => (bool)GetValue(SelectingProperty); set => SetValue(SelectingProperty, value);
        }

        /// <summary>
        /// 選択状態変更時
        /// </summary>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            ParaGridAxisNameHeaderCells _StkPnl = d as ParaGridAxisNameHeaderCells;

            // A selected cell uses the select brush with black text and an unselected one the
            // normal brush with white text. The constructor sets no background, so the normal
            // brush applies only after Selecting goes from true back to false.
            if ((bool)e.NewValue)
            {
                _StkPnl.Background = _SelectBackGround;
                _StkPnl._axisNm.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                _StkPnl.Background = _NormalBackGround;
                _StkPnl._axisNm.Foreground = new SolidColorBrush(Colors.White);

            }
        }


        /// <summary>
        /// Created in the constructor, so AxisNmText and the selection callback can use it at any
        /// time after construction.
        /// </summary>
        private TextBlock _axisNm;
        public string AxisNmText
        {
            get => _axisNm.Text;
            set => _axisNm.Text = value;
        }
        #endregion

        #region ##### コンストラクタ #####

        public ParaGridAxisNameHeaderCells(Brush slct, Brush Normal)
        {

            // These static brushes are overwritten here, so the brushes given to the newest cell
            // are used for selection changes in every cell.
            _SelectBackGround = slct;
            _NormalBackGround = Normal;

            _axisNm = new TextBlock();

            _axisNm.VerticalAlignment = VerticalAlignment.Center;
            _axisNm.HorizontalAlignment = HorizontalAlignment.Stretch;
            _axisNm.TextAlignment = TextAlignment.Center;
            _axisNm.Foreground = new SolidColorBrush(Colors.White);
            // The small top margin and white text match the unselected state.
            _axisNm.Margin = new Thickness(0, 2, 0, 0);
            Children.Add(_axisNm);

        }
        #endregion

    }
}

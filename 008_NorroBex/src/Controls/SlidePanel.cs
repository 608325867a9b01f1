/*
 * Content control that shrinks its reported size along one axis by the Slide factor, so changing
 * Slide shows more or less of its content. ExpandDirection picks the axis: Left or Right scales
 * the width, Up or Down scales the height. A change to either property invalidates measure, and
 * arrange clips rendering to the final size so that the hidden part is not drawn outside the
 * panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Controls
{
    /// <summary>
    /// スライドパネル用のコントロールロジック
    /// </summary>
    public class SlidePanel : ContentControl
    {
        /// <summary>
        /// スライド方向の設定プロパティ
        /// </summary>
        public static readonly DependencyProperty ExpandDirectionProperty
            = DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(SlidePanel)
            , new PropertyMetadata(ExpandDirection.Right, OnExpandDirectionPropertyChanged));

        /// <summary>
        /// スライド方向の設定プロパティを取得・設定する
        /// </summary>
        public ExpandDirection ExpandDirection
        {
            get { return (ExpandDirection)this.GetValue(ExpandDirectionProperty); }
            set { this.SetValue(ExpandDirectionProperty, value); }
        }

        /// <summary>
        /// スライド方向の設定プロパティ変更時イベント
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        /// <summary>
        /// スライド幅の設定プロパティ
        /// </summary>
        public static readonly DependencyProperty SlideProperty
            = DependencyProperty.Register("Slide", typeof(double), typeof(SlidePanel)
            , new PropertyMetadata(1.0, OnSlidePropertyChanged));

        /// <summary>
        /// スライド幅の設定プロパティを取得・設定する
        /// </summary>
        public double Slide
        {
            get { return (double)this.GetValue(SlideProperty); }
            set { this.SetValue(SlideProperty, value); }
        }

        /// <summary>
        /// スライド幅の設定プロパティ変更時イベント
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        /// <summary>
        /// Example: content measured at 200 by 80 with ExpandDirection Right and Slide 0.25 reports
        /// 50 by 80; Slide 1.0 reports the full size and 0 collapses the width.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var original = base.MeasureOverride(availableSize);
            return new Size(
                original.Width * ((this.ExpandDirection == ExpandDirection.Left || this.ExpandDirection == ExpandDirection.Right) ? this.Slide : 1.0),
                original.Height * ((this.ExpandDirection == ExpandDirection.Up || this.ExpandDirection == ExpandDirection.Down) ? this.Slide : 1.0)
                );
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);
            // 見かけ上の領域を変更するだけなので、画面外に描画されないように Clip を設定
            this.Clip = new RectangleGeometry { Rect = new Rect(0, 0, finalSize.Width, finalSize.Height) };
            // The clip rectangle is rebuilt on every arrange, so it follows the current size.
            return finalSize;
        }
    }
}

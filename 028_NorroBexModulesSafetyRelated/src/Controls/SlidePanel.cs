/*
 * A content control that scales its measured size by Slide along the axis chosen by
 * ExpandDirection, and clips the arranged area to its own bounds, so a Slide below 1 reports a
 * smaller desired size and the clip keeps the content from drawing past it. Changing either
 * dependency property invalidates measure, which reruns MeasureOverride and then ArrangeOverride,
 * so both overrides always see the current Slide and direction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.SafetyRelated.Controls
{
    /// <summary>
    /// スライド方向クラス
    /// </summary>
    public class SlidePanel : ContentControl
    {
        #region ExpandDirection

        /// <summary>
        /// ExpandDirectionプロパティ
        /// </summary>
        public static readonly DependencyProperty ExpandDirectionProperty =
            DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(SlidePanel), new PropertyMetadata(ExpandDirection.Right, OnExpandDirectionPropertyChanged));

        /// <summary>
        /// ExpandDirection
        /// </summary>
        public ExpandDirection ExpandDirection
        {
            get { return (ExpandDirection)GetValue(ExpandDirectionProperty); }
            set { SetValue(ExpandDirectionProperty, value); }
        }

        /// <summary>
        /// ExpandDirection変更イベント
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        #endregion

        #region Slide

        /// <summary>
        /// Slideプロパティ
        /// </summary>
        public static readonly DependencyProperty SlideProperty =
            DependencyProperty.Register("Slide", typeof(double), typeof(SlidePanel), new PropertyMetadata(1.0, new PropertyChangedCallback(OnSlidePropertyChanged)));

        /// <summary>
        /// スライド
        /// </summary>
        public double Slide
        {
            get { return (double)GetValue(SlideProperty); }
            set { SetValue(SlideProperty, value); }
        }

        /// <summary>
        /// スライド変更イベント
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// Measures the override
        /// </summary>
        /// <param name="availableSize">Size of the available.</param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Example: content that wants 200×100 with ExpandDirection Left or Right and Slide 0.5
            // reports 100×100, while Up or Down reports 200×50. The default Slide of 1 leaves the
            // size unchanged.
            var size = base.MeasureOverride(availableSize);
            return new Size(
                size.Width * ((ExpandDirection == ExpandDirection.Left || ExpandDirection == ExpandDirection.Right) ? Slide : 1),
                size.Height * ((ExpandDirection == ExpandDirection.Up || ExpandDirection == ExpandDirection.Down) ? Slide : 1));
        }

        /// <summary>
        /// Arranges the override
        /// </summary>
        /// <param name="finalSize">Size of the final.</param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);
            // The clip is rebuilt on each arrange from the size the base arrange returned, so it
            // always matches the panel's current bounds and content cannot paint outside them.
            this.Clip = new RectangleGeometry { Rect = new Rect(0, 0, finalSize.Width, finalSize.Height) };
            return finalSize;
        }

        #endregion
    }

}

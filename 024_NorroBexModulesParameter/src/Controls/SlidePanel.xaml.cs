/*
 * Content control that shows only a fraction of its content along one axis, as for a sliding
 * panel. Slide multiplies the measured width for Left or Right, or the height for Up or Down.
 * Arrange clips drawing to the final size, so the cut-off part stays hidden. A change to either
 * dependency property invalidates measure, so the layout reruns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.Controls
{
    public class SlidePanel : ContentControl
    {
        public ExpandDirection ExpandDirection
        {
            get { return (ExpandDirection)GetValue(ExpandDirectionProperty); }
            set { SetValue(ExpandDirectionProperty, value); }
        }

        private static void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }
        
        public double Slide
        {
            get { return (double)GetValue(SlideProperty); }
            set { SetValue(SlideProperty, value); }
        }

        private static void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size size = base.MeasureOverride(availableSize);
            // For example, content measured at 200x50 with ExpandDirection Right and Slide 0.25
            // asks for 50x50. The default Slide of 1.0 keeps the full size, and Slide is not
            // clamped.
            return new Size(
                size.Width * (ExpandDirection == ExpandDirection.Left || ExpandDirection == ExpandDirection.Right ? Slide : 1),
                size.Height * (ExpandDirection == ExpandDirection.Up || ExpandDirection == ExpandDirection.Down ? Slide : 1));
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);
            // Content may be arranged larger than the reduced area. Without this clip it would
            // draw past the panel's edges.
            Clip = new RectangleGeometry
            {
                Rect = new Rect(0, 0, finalSize.Width, finalSize.Height),
            };
            return finalSize;
        }

        #region DependencyProperty

        public static readonly DependencyProperty ExpandDirectionProperty =
            DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(SlidePanel), new PropertyMetadata(ExpandDirection.Right, OnExpandDirectionPropertyChanged));

        public static readonly DependencyProperty SlideProperty =
            DependencyProperty.Register("Slide", typeof(double), typeof(SlidePanel), new PropertyMetadata(1.0, OnSlidePropertyChanged));

        #endregion
    }
}

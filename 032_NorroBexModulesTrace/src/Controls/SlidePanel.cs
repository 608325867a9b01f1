/*
 * A content control that shows only a fraction of its content along one axis, for slide-in and
 * slide-out effects. ExpandDirection picks the axis: Left or Right scales the width, and Up or
 * Down scales the height. Slide is the fraction kept, defaulting to 1.0 (full size). Changing
 * either property invalidates measure, so the new size is computed on the next layout pass.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Trace.Controls
{
    public class SlidePanel : ContentControl
    {
        public static readonly DependencyProperty ExpandDirectionProperty =
            DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(SlidePanel), new PropertyMetadata(ExpandDirection.Right, new PropertyChangedCallback(OnExpandDirectionPropertyChanged)));

        public ExpandDirection ExpandDirection
        {
            get
            {
                return (ExpandDirection)base.GetValue(SlidePanel.ExpandDirectionProperty);
            }
            set
            {
                base.SetValue(SlidePanel.ExpandDirectionProperty, value);
            }
        }

        /// <summary>
        /// Only a new measure is needed, because the direction changes only which dimension
        /// MeasureOverride scales.
        /// </summary>
        private static void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        public static readonly DependencyProperty SlideProperty =
            DependencyProperty.Register("Slide", typeof(double), typeof(SlidePanel), new PropertyMetadata(1.0, new PropertyChangedCallback(OnSlidePropertyChanged)));

        public double Slide
        {
            get
            {
                return (double)base.GetValue(SlidePanel.SlideProperty);
            }
            set
            {
                base.SetValue(SlidePanel.SlideProperty, value);
            }
        }

        /// <summary>
        /// Animating Slide goes through this callback on every step, so the panel re-measures each
        /// frame.
        /// </summary>
        private static void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size finalSize = base.MeasureOverride(availableSize);
            // The content is measured at full size, and only the reported size is scaled. For
            // example, content of 200x100 with Right and Slide 0.5 reports 100x100, and with Down
            // and Slide 0.5 it reports 200x50.
            return new Size(finalSize.Width * ((ExpandDirection == ExpandDirection.Left || ExpandDirection == ExpandDirection.Right) ? Slide : 1.0), finalSize.Height * ((ExpandDirection == ExpandDirection.Up || ExpandDirection == ExpandDirection.Down) ? Slide : 1.0));
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);
            // Clipping to the arranged rectangle hides the part of the content that falls outside
            // the reduced size, so it is cut off rather than drawn over neighbouring elements.
            base.Clip = new RectangleGeometry
            {
                Rect = new Rect(0.0, 0.0, finalSize.Width, finalSize.Height)
            };
            return finalSize;
        }
    }
}

/*
 * A content control whose measured size is its content's desired size scaled by Slide along the
 * axis chosen by ExpandDirection. Arranged content is clipped to the final bounds, so animating
 * Slide from 0 to 1 reveals the content progressively, like a drawer sliding open. Changing either
 * property invalidates measure so the next layout pass applies it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.TableEdit.Controls
{
    public class SlidePanel : ContentControl
    {
        // Using a DependencyProperty as the backing store for ExpandDirection.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ExpandDirectionProperty =
            DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(SlidePanel),
            new PropertyMetadata(ExpandDirection.Right, OnExpandDirectionPropertyChanged));

        public ExpandDirection ExpandDirection
        {
            get { return (ExpandDirection)GetValue(ExpandDirectionProperty); }
            set { SetValue(ExpandDirectionProperty, value); }
        }

        static private void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        // Using a DependencyProperty as the backing store for Slide.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SlideProperty =
            DependencyProperty.Register("Slide", typeof(Double), typeof(SlidePanel),
            new PropertyMetadata(1.0, OnSlidePropertyChanged));

        public Double Slide
        {
            get { return (Double)GetValue(SlideProperty); }
            set { SetValue(SlideProperty, value); }
        }

        /// <summary>
        /// Because each change re-measures, animating Slide causes a layout pass on every animated
        /// value.
        /// </summary>
        static private void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        /// <summary>
        /// Example: content wanting 200×100 with ExpandDirection Right and Slide 0.5 measures as
        /// 100×100; with Up it would be 200×50. Slide is applied without clamping.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size desireSize = base.MeasureOverride(availableSize);
            return new Size(
                desireSize.Width * ((ExpandDirection == ExpandDirection.Left || ExpandDirection == ExpandDirection.Right) ? Slide : 1),
                desireSize.Height * ((ExpandDirection == ExpandDirection.Up || ExpandDirection == ExpandDirection.Down) ? Slide : 1));
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);

            // The clip is rebuilt on each arrange to the arranged rectangle, so content larger
            // than the shrunk size is cut off instead of overflowing.
            Clip = new RectangleGeometry()
            {
                Rect = new Rect(0, 0, finalSize.Width, finalSize.Height)
            };

            return finalSize;
        }
    }
}

using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;

namespace NorroBex.Modules.SigmaLinkII.Views
{
    /// <summary>
    /// Scales its reported size along the ExpandDirection axis by Slide. 1.0 gives the full size
    /// and smaller values shrink it, which is how the panel slides.
    /// </summary>
    public class SlidePanel : ContentControl
    {
        /// <summary>
        /// The owner type is SlidePanel, so the callbacks' cast always succeeds.
        /// </summary>
        public static readonly DependencyProperty ExpandDirectionProperty = DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(SlidePanel), new PropertyMetadata(ExpandDirection.Right, new PropertyChangedCallback(OnExpandDirectionPropertyChanged)));
        public ExpandDirection ExpandDirection
        {
            get { return (ExpandDirection)GetValue(ExpandDirectionProperty); }
            set { SetValue(ExpandDirectionProperty, value); }
        }

        /// <summary>
        /// Dependency property changed event handler for ExpandDirection
        /// </summary>
        /// <param name="d">Dependency oject sending event</param>
        /// <param name="e">Event argument</param>
        static private void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }



        /// <summary>
        /// Any change to Slide, animated changes included, invalidates measure so the layout
        /// follows.
        /// </summary>
        public static readonly DependencyProperty SlideProperty = DependencyProperty.Register("Slide", typeof(double), typeof(SlidePanel), new PropertyMetadata(1.0, new PropertyChangedCallback(OnSlidePropertyChanged)));
        public double Slide
        {
            get { return (double)GetValue(SlideProperty); }
            set { SetValue(SlideProperty, value); }
        }

        /// <summary>
        /// Dependency property changed event handler for Slide
        /// </summary>
        /// <param name="d">Dependency oject sending event</param>
        /// <param name="e">Event argument</param>
        static private void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        /// <summary>
        /// Measures object for layout
        /// </summary>
        /// <param name="availableSize">Available space</param>
        /// <returns>Size of control</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size desiredSize = base.MeasureOverride(availableSize);
            // Example: desired size 200x80, Slide 0.5, Right gives 100x80; with Down it gives
            // 200x40. Slide is not clamped, and a negative value makes the Size constructor throw.
            return new Size(desiredSize.Width * (ExpandDirection == ExpandDirection.Left || ExpandDirection == ExpandDirection.Right ? Slide : 1),
                            desiredSize.Height * (ExpandDirection == ExpandDirection.Up || ExpandDirection == ExpandDirection.Down ? Slide : 1));
        }
		
        /// <summary>
        /// Arranges object with final size
        /// </summary>
        /// <param name="finalSize">Layout space allocated</param>
        /// <returns>Size of the control</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);

            // Clipping to the arranged bounds keeps content drawn at full size from spilling
            // outside while Slide is below 1.
            Clip = new System.Windows.Media.RectangleGeometry() { Rect = new Rect(0, 0, finalSize.Width, finalSize.Height) };

            return finalSize;
        }
    }
}

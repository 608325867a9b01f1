namespace NorroBex.Modules.CDOMonitor.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Provides a panel component that can be expanded/collapsed by sliding in a provided direction. The panel will be
    /// clipped and content will not be visible from the user when collapsed.
    /// </summary>
    public class SlidePanel : ContentControl
    {
        #region DependencyProperties
        /// <summary>
        /// Dependency property used binding to the ExpandDirection of the slide panel.
        /// </summary>
        public static readonly DependencyProperty ExpandDirectionProperty = DependencyProperty.Register(
            "ExpandDirection",
            typeof(ExpandDirection),
            typeof(SlidePanel),
            new PropertyMetadata(
                ExpandDirection.Right,
                OnExpandDirectionPropertyChanged));

        /// <summary>
        /// Dependency property used for binding to the slide amount as a percentage between 0 & 1.
        /// </summary>
        public static readonly DependencyProperty SlideProperty = DependencyProperty.Register(
            "Slide",
            typeof(double),
            typeof(SlidePanel),
            new PropertyMetadata(
                1d,
                OnSlidePropertyChanged));
        #endregion

        /// <summary>
        /// Left and Right scale the width by Slide; Up and Down scale the height. The direction
        /// changes only which dimension shrinks, not where the content sits.
        /// </summary>
        public ExpandDirection ExpandDirection
        {
            get
            {
                return (ExpandDirection)GetValue(ExpandDirectionProperty);
            }

            set
            {
                SetValue(ExpandDirectionProperty, value);
            }
        }

        /// <summary>
        /// Registered with SlidePanel as owner, so d is always a SlidePanel. The measure is redone
        /// because a new direction can change which dimension is scaled.
        /// </summary>
        private static void OnExpandDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        /// <summary>
        /// A fraction of the content's natural size: 0 is collapsed and 1, the default, is fully
        /// expanded. The value is used as given, so 1.5 reports 150% of the natural size.
        /// </summary>
        public double Slide
        {
            get
            {
                return (double)GetValue(SlideProperty);
            }
            set
            {
                SetValue(SlideProperty, value);
            }
        }

        /// <summary>
        /// Re-measuring on every change lets an animated Slide resize the panel frame by frame.
        /// </summary>
        private static void OnSlidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SlidePanel).InvalidateMeasure();
        }

        /// <summary>
        /// Example: content measuring 200x100 with ExpandDirection Right and Slide 0.25 reports
        /// 50x100. With Down and the same Slide it reports 200x25.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size baseSize = base.MeasureOverride(availableSize);

            double width = baseSize.Width * ((ExpandDirection == ExpandDirection.Left || ExpandDirection == ExpandDirection.Right) ? Slide : 1);
            double height = baseSize.Height * ((ExpandDirection == ExpandDirection.Down || ExpandDirection == ExpandDirection.Up) ? Slide : 1);

            return new Size(width, height);
        }

        /// <summary>
        /// The content is arranged into the reduced size.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            finalSize = base.ArrangeOverride(finalSize);

            // The clip is rebuilt on every arrange to match the size just given, so content drawn
            // beyond it is hidden. It is anchored at the panel's top-left corner.
            Clip = new RectangleGeometry
                       {
                           Rect = new Rect(0, 0, finalSize.Width, finalSize.Height)
                       };

            return finalSize;
        }
    }
}

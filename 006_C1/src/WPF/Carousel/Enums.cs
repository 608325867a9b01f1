namespace C1.WPF.Carousel
{
    /// <summary>
    /// Represents the horizontal position of an item inside a <see cref="CarouselPanel"/>, specified by the <see cref="C1CarouselPanel.ItemsAnchor"/> property.
    /// </summary>
    public enum HorizontalItemAnchor
    {
        /// <summary>
        /// Anchor items at the left end of a horizontal carousel panel.
        /// </summary>
        Left,
        /// <summary>
        /// Anchor items at the horizontal center of a carousel panel.
        /// </summary>
        Center,
        /// <summary>
        /// Anchor items at the right end of a horizontal carousel panel.
        /// </summary>
        Right
    }
    /// <summary>
    /// Represents the vertical position of an item inside a <see cref="CarouselPanel"/>, specified by the <see cref="C1CarouselPanel.ItemsAnchor"/> property.
    /// </summary>
    public enum VerticalItemAnchor
    {
        /// <summary>
        /// Anchor items at the top end of a vertical carousel panel.
        /// </summary>
        Top,
        /// <summary>
        /// Anchor items at the vertical center of a carousel panel.
        /// </summary>
        Center,
        /// <summary>
        /// Anchor items at the bottom end of a vertical carousel panel.
        /// </summary>
        Bottom
    }
}

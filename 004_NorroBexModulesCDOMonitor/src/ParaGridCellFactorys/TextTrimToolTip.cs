/*
 * Adds an AutoTooltip attached property for TextBlocks. When it is true, the text is trimmed with
 * an ellipsis, and a wrapping tooltip with the full text appears only while the text does not fit.
 * The fit is rechecked on SizeChanged and, through the private TrackedText property bound to the
 * block's own Text, on every text change. Setting it false unhooks both but leaves the trimming
 * and any current tooltip.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{

    public class TextTrimToolTip
    {
        public static readonly DependencyProperty AutoTooltipProperty =DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool), typeof(TextTrimToolTip), new PropertyMetadata(false, SetToolTip));

        /// <summary>
        /// Binding this to the block's own Text makes OnTrackedTextChanged run whenever Text
        /// changes.
        /// </summary>
        private static readonly DependencyProperty TrackedTextProperty = DependencyProperty.RegisterAttached("TrackedText", typeof(string), typeof(TextTrimToolTip), new PropertyMetadata(null, OnTrackedTextChanged));

        private static void OnTrackedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBlock txtBlock = d as TextBlock;
            if (txtBlock != null)
                ComputeAutoTooltip(txtBlock);
        }

        public static bool GetAutoTooltip(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoTooltipProperty);
        }
        public static void SetAutoTooltip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoTooltipProperty, value);
        }
        private static void SetToolTip(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBlock txtBlock = d as TextBlock;
            // Elements other than TextBlock are ignored.
            if (txtBlock == null)
                return;
            if (e.NewValue.Equals(true))
            {
                txtBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                ComputeAutoTooltip(txtBlock);
                //ヘッダーの文字設定
                txtBlock.SizeChanged += txtBlock_SizeChanged;
                txtBlock.SetBinding(TrackedTextProperty, new Binding("Text") { RelativeSource = RelativeSource.Self });
            }
            else
            {
                txtBlock.SizeChanged -= txtBlock_SizeChanged;
                BindingOperations.ClearBinding(txtBlock, TrackedTextProperty);
            }
        }
        private static void txtBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoTooltip(sender as TextBlock);
        }
        private static void ComputeAutoTooltip(TextBlock txtBlock)
        {
            // Measuring with infinite space yields the untrimmed single-line width, which is
            // compared with the width actually given.
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double headerTextWidth = txtBlock.DesiredSize.Width;
            // Example: ActualWidth 80 and desired width 120 means the text is trimmed, so the
            // tooltip is set.
            if (txtBlock.ActualWidth < headerTextWidth)
            {
                BulletDecorator decorator = new BulletDecorator();
                TextBlock tooltip = new TextBlock();
                tooltip.TextWrapping = TextWrapping.Wrap;
                tooltip.Text = txtBlock.Text;
                decorator.Child = tooltip;
                // Full text longer than 300 units wraps inside the tooltip.
                decorator.MaxWidth = 300;
                ToolTipService.SetToolTip(txtBlock, decorator);
            }
            else
            {
                // Text that fits gets no tooltip.
                ToolTipService.SetToolTip(txtBlock, null);
            }
        }
    }
}

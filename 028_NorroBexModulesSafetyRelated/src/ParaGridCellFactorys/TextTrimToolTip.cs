/*
 * Attached boolean property for TextBlocks that trims overflowing text with an ellipsis and shows
 * the full text as a tooltip only while the text is cut off. Setting it true turns on trimming,
 * evaluates the tooltip once, and re-evaluates it on each size change; setting it false detaches
 * the size handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    public class TextTrimToolTip
    {
        public static readonly DependencyProperty AutoTooltipProperty =
        DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool),
        typeof(TextTrimToolTip), new PropertyMetadata(false, SetToolTip));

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
            // Targets that are not TextBlocks are ignored.
            if (txtBlock == null)
            {
                return;
            }

            if (((bool)e.NewValue).Equals(true))
            {
                txtBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                ComputeAutoTooltip(txtBlock);
                txtBlock.SizeChanged += new SizeChangedEventHandler(txtBlock_SizeChanged);
            }
            else
            {
                // Removing a new delegate works because delegates for the same static method
                // compare equal; trimming and any tooltip already set stay in place.
                txtBlock.SizeChanged -= new SizeChangedEventHandler(txtBlock_SizeChanged);
            }
        }

        private static void txtBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoTooltip(sender as TextBlock);
        }

        private static void ComputeAutoTooltip(TextBlock txtBlock)
        {
            // Measuring with unlimited space gives the untrimmed width; for example, a desired
            // width of 180 against an actual 120 sets the tooltip, while 120 against 120 clears
            // it.
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double idealWidth = txtBlock.DesiredSize.Width;
            if (txtBlock.ActualWidth < idealWidth)
            {
                var border = new BulletDecorator();
                var textBlock = new TextBlock();
                textBlock.TextWrapping = TextWrapping.Wrap;
                textBlock.Text = txtBlock.Text;
                border.Child = textBlock;
                // The tooltip text wraps within 300 units, so long values do not give a very wide
                // tooltip.
                border.MaxWidth = 300;
                ToolTipService.SetToolTip(txtBlock, border);
            }
            else
            {
                ToolTipService.SetToolTip(txtBlock, null);
            }
        }
    }
}

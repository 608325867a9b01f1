/*
 * Attached property that gives a TextBlock ellipsis trimming plus a tooltip with the full text,
 * shown only while the text is cut off. Turning it on sets the trimming, checks once and rechecks
 * on every SizeChanged. Turning it off stops the rechecks but leaves the trimming and any current
 * tooltip in place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    public class TextTrimToolTip
    {
        public static bool GetAutoTooltip(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoTooltipProperty);
        }
        public static void SetAutoTooltip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoTooltipProperty, value);
        }

        // Using a DependencyProperty as the backing store for AutoTooltip.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AutoTooltipProperty =
            DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool), typeof(TextTrimToolTip), new PropertyMetadata(false, SetToolTip));

        /// <summary>
        /// Non-TextBlock targets are ignored. The callback fires only on a real change, so setting
        /// true repeatedly never subscribes twice.
        /// </summary>
        private static void SetToolTip(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBlock txtBlock = d as TextBlock;
            if (txtBlock == null) return;
            bool autoTooltip = e.NewValue.Equals(true);
            if (autoTooltip)
            {
                txtBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                ComputeAutoTooltip(txtBlock);
                txtBlock.SizeChanged += txtBlock_SizeChanged;
            }
            else
            {
                txtBlock.SizeChanged -= txtBlock_SizeChanged;
            }

        }

        static void txtBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoTooltip(sender as TextBlock);
        }

        /// <summary>
        /// Measuring with unbounded size gives the untrimmed width; if that exceeds the rendered
        /// width, the text is cut. For example, a desired width of 180 against an actual width of
        /// 120 sets a tooltip whose text wraps within 300 units. Otherwise the tooltip is cleared.
        /// </summary>
        private static void ComputeAutoTooltip(TextBlock txtBlock)
        {
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var desiredWidth = txtBlock.DesiredSize.Width;
            if (txtBlock.ActualWidth < desiredWidth)
            {
                BulletDecorator bd = new BulletDecorator();
                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;
                tb.Text = txtBlock.Text;
                bd.Child = tb;
                bd.MaxWidth = 300;
                ToolTipService.SetToolTip(txtBlock, bd);
            }
            else
            {
                ToolTipService.SetToolTip(txtBlock, null);
            }
        }
    }
}

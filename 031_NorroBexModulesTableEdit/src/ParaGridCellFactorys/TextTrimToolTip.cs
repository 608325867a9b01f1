/*
 * Adds an attachable bool, AutoTooltip. When it is set true on a TextBlock, the block trims with a
 * character ellipsis and gets a tooltip holding its full text only while that text is wider than
 * the block. The check runs when the property is set and again on every SizeChanged. Setting it
 * false unhooks the size handler but leaves trimming and any current tooltip in place. Elements
 * that are not TextBlocks are ignored.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// TextTrimToolTip
    /// </summary>
    public class TextTrimToolTip
    {
        /// <summary>
        /// AutoTooltipProperty プロパティ
        /// </summary>
        public static readonly DependencyProperty AutoTooltipProperty = DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool),
            typeof(TextTrimToolTip), new PropertyMetadata(false, new PropertyChangedCallback(SetToolTip)));

        /// <summary>
        /// GetAutoTooltip
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns>AutoTooltipの値</returns>
        public static bool GetAutoTooltip(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoTooltipProperty);
        }

        /// <summary>
        /// SetAutoTooltip
        /// </summary>
        /// <param name="obj">obj</param>
        /// <param name="value">value</param>
        public static void SetAutoTooltip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoTooltipProperty, value);
        }

        /// <summary>
        /// Tooltipを設定する
        /// </summary>
        /// <param name="d">d</param>
        /// <param name="e">e</param>
        private static void SetToolTip(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var txtBlock = d as TextBlock;
            if (txtBlock == null)
            {
                return;
            }

            // NewValue arrives boxed, so it is compared with Equals(true) instead of a cast.
            if (e.NewValue.Equals(true))
            {
                txtBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                ComputeAutoTooltip(txtBlock);
                // Width can change after layout, so the tooltip decision is recomputed on each
                // size change.
                txtBlock.SizeChanged += txtBlock_SizeChanged;
            }
            else
            {
                txtBlock.SizeChanged -= txtBlock_SizeChanged;
            }
        }

        /// <summary>
        /// Sizeが変更時のイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private static void txtBlock_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            ComputeAutoTooltip(sender as TextBlock);
        }

        /// <summary>
        /// Tooltipを作成する
        /// </summary>
        /// <param name="txtBlock">txtBlock</param>
        private static void ComputeAutoTooltip(TextBlock txtBlock)
        {
            // Measuring with unlimited space gives the width the full text would need. For
            // example, 180 needed against an ActualWidth of 120 means the text is trimmed, so a
            // tooltip is set.
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var desiredWidth = txtBlock.DesiredSize.Width;
            if (txtBlock.ActualWidth < desiredWidth)
            {
                // The tooltip content wraps and is capped at 300 wide, so long text shows as
                // several lines rather than one wide line.
                var decorator = new System.Windows.Controls.Primitives.BulletDecorator();
                var txt = new TextBlock();
                txt.TextWrapping = TextWrapping.Wrap;
                txt.Text = txtBlock.Text;
                decorator.Child = txt;
                decorator.MaxWidth = 300;
                ToolTipService.SetToolTip(txtBlock, decorator);
            }
            else
            {
                // Removes the tooltip once the text fits again.
                ToolTipService.SetToolTip(txtBlock, null);
            }
        }
    }
}

/*
 * Slider that replaces the default wheel handling with a step of SmallChange for each wheel notch.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ALWIN-32295 マウスホイールによる1回転速度補正指令の感度修正
    /// </summary>
    public class ucSlider : Slider
    {
        public ucSlider() : base()
        {
            // The wheel handler is added on Loaded and removed on Unloaded, so a slider that is
            // loaded into the tree again gets the handler again.
            this.Loaded += (s, e) => 
            {
                this.PreviewMouseWheel += UcSWSlider_PreviewMouseWheel;
            };
            this.Unloaded += (s, e) => 
            {
                this.PreviewMouseWheel -= UcSWSlider_PreviewMouseWheel;
            };
        }

        private void UcSWSlider_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (sender is ucSlider slider)
            {
                // Delta is 120 per standard notch, so with a SmallChange of 0.5 one notch up adds
                // 0.5, and a finer delta of 40 adds about 0.167. RangeBase keeps the result within
                // Minimum and Maximum.
                slider.Value += (slider.SmallChange * e.Delta) / 120.0;
            }
            // Marking the event handled stops the base Slider and parent elements from also acting
            // on the same wheel turn.
            e.Handled = true;
        }
    }
}

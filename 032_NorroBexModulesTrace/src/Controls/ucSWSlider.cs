/*
 * Turns each wheel notch (Delta 120) into one SmallChange step: SmallChange 0.5 with Delta -240
 * lowers Value by 1.0. The handler is attached on Loaded and removed on Unloaded, and the event is
 * marked handled so the wheel does nothing else.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary>
    /// マウスホイール1ノッチでSmallChange分だけ動くスライダー
    /// </summary>
    public class ucSWSlider : Slider
    {
        public ucSWSlider() : base()
        {
            this.Loaded += (s, e) => { this.PreviewMouseWheel += UcSWSlider_PreviewMouseWheel; };
            this.Unloaded += (s, e) => { this.PreviewMouseWheel -= UcSWSlider_PreviewMouseWheel; };
        }

        private void UcSWSlider_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (sender is ucSWSlider slider)
            {
                slider.Value += (slider.SmallChange * e.Delta) / 120.0;
            }
            e.Handled = true;
        }
    }
}

/*
 * A Slider whose mouse wheel changes the value by SmallChange per notch and never scrolls an
 * enclosing ScrollViewer. The wheel handler is attached on Loaded and detached on Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.AnomalyDetection.Controls
{
    public class ucSWSlider : Slider
    {
        public ucSWSlider()
        {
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
            var Sld = sender as ucSWSlider;

            // One standard notch reports a Delta of 120. For example, a Delta of 240 with
            // SmallChange 0.5 adds 1.0, and the Slider keeps the result within Minimum and
            // Maximum.
            if (Sld != null)
            {
                // マウスホイールの回転幅から、スライダーの値を設定
                Sld.Value = Sld.Value + (Sld.SmallChange * e.Delta / 120);
            }

            // ScrollViewer にマウスホイールの操作を渡さない
            e.Handled = true;
        }
    }
}

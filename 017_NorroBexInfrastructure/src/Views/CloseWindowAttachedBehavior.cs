/*
 * Attached property that closes the window it is set on once its value becomes true, so a view
 * model can close a window through a binding.
 */
using System.Windows;

namespace NorroBex.Infrastructure.Views
{
    /// <summary> ウィンドウを閉じる添付ビヘイビア（Close が true に変わるとウィンドウを閉じる） </summary>
    public static class CloseWindowAttachedBehavior
    {
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(CloseWindowAttachedBehavior),
                new PropertyMetadata(false, OnCloseChanged));

        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }

        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            // Only a Window target reacts, and only on a change to true; resetting to false does
            // nothing, and setting true again after a close needs a change back to false first.
            if (window != null && (bool)e.NewValue)
            {
                window.Close();
            }
        }
    }
}

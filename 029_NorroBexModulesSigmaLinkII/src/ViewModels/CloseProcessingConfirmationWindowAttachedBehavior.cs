/*
 * Defines an attached bool property, Close, whose change callback closes the Window it is attached
 * to once the value becomes true, so a bound bool can close its window.
 */
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.ViewModels
{
    public class CloseProcessingConfirmationWindowAttachedBehavior
    {
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(CloseProcessingConfirmationWindowAttachedBehavior),
            new PropertyMetadata(false, new PropertyChangedCallback(OnCloseChanged)));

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
            if (window != null)
            {
                // Only a change to true closes the window; a change back to false, or a change on
                // anything other than a Window, does nothing.
                if (GetClose(d))
                {
                    window.Close();
                }
            }
        }
    }
}

using System.Windows;

namespace NorroBex.Modules.Ripple.Behaviors
{
    /// <summary> ウィンドウを閉じる添付ビヘイビア                  </summary>
    public class CloseWindowAttachedBehavior
    {
        /// <summary> Close 添付プロパティ                           </summary>
        public static readonly DependencyProperty CloseProperty = 
            DependencyProperty.RegisterAttached(
                "Close",
                typeof(bool),
                typeof(CloseWindowAttachedBehavior),
                new PropertyMetadata(
                    false,
                    OnCloseChanged)
            );

        /// <summary> Getter                                        </summary>
        /// <param name="obj"> 依存プロパティを保持するオブジェクト </param>
        /// <returns> Close 添付プロパティの値 </returns>
        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }

        /// <summary> Setter                                        </summary>
        /// <param name="obj"> 依存プロパティを保持するオブジェクト </param>
        /// <param name="value"> Close 添付プロパティの値 </param>
        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        /// <summary> Close 添付プロパティ変更リスナー         </summary>
        /// <param name="d"> 依存プロパティを保持するオブジェクト </param>
        /// <param name="e"> 依存プロパティの変更情報 </param>
        private static void OnCloseChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;

            // The window closes only on a change to true. A false value, or an attachment to
            // anything that is not a Window, does nothing.
            if (window != null && GetClose(d))
            {
                // Because the callback fires only when the value changes, the source must go back
                // to false before a true can close a window again.
                window.Close();
            }
        }
    }
}

/*
 * Defines an attached bool property, Close, that closes the WPF Window it is set on when it
 * becomes true. Its metadata gives a default of false and registers OnCloseChanged, so every
 * change runs that handler. The handler ignores elements that are not a Window and ignores the
 * value false.
 */
namespace NorroBex.Modules.CDOMonitor.Controls
{
    using System.Windows;

    /// <summary>
    /// ProcessingConfirmationWindow クローズ処理の添付動作クラス
    /// </summary>
    public class CloseProcessingConfirmationWindowAttachedBehavior
    {
        /// <summary>
        /// クローズ要求フラグの依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty CloseProperty =
           DependencyProperty.RegisterAttached(
               "Close",
               typeof(bool),
               typeof(CloseProcessingConfirmationWindowAttachedBehavior),
               new PropertyMetadata(false, OnCloseChanged));

        /// <summary>
        /// クローズ要求フラグの状態を取得するメソッド
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <returns>真偽値 クローズ要求があった場合、真を返す</returns>
        public static bool GetClose(DependencyObject obj)
        {
            // The stored value is always a bool, since the property is registered with type bool
            // and a default of false.
            return (bool)obj.GetValue(CloseProperty);
        }

        /// <summary>
        /// クローズ要求フラグの状態を更新するメソッド
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <param name="value">真偽値</param>
        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// クローズ要求フラグの状態が更新された際に自動的に処理が呼び出されるメソッド
        /// </summary>
        /// <param name="d">依存関係オブジェクト</param>
        /// <param name="e">依存関係プロパティ変更通知関連情報</param>
        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = d as Window;
            // The handler reads the current value through GetClose rather than e.NewValue. A
            // change to false, or a change on an element that is not a Window, does nothing.
            if (window != null && CloseProcessingConfirmationWindowAttachedBehavior.GetClose(d))
            {
                window.Close();
            }
        }
    }
}

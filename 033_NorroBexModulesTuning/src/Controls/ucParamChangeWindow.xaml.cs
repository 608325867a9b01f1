using System.Windows;
using System.Windows.Interop;
using static System.Windows.DependencyProperty;
namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// Behavior to close a View
    /// </summary>
    public class CloseProcessingConfirmationWindowAttachedBehavior
    {
        /// <summary>
        /// Setting the attachment.
        /// </summary>
        public static readonly DependencyProperty CloseProperty =
            RegisterAttached("Close", typeof(bool), typeof(CloseProcessingConfirmationWindowAttachedBehavior), new PropertyMetadata(false, OnCloseChanged));

        /// <summary>
        /// 要素にアタッチされた添付プロパティ Closeを取得する
        /// </summary>
        /// <param name="obj">アタッチ済みプロパティを取得するターゲット要素。</param>
        /// <returns>要素にアタッチされた添付プロパティの Close の値。</returns>
        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }

        /// <summary>
        /// 要素にアタッチされた添付プロパティ Closeを設定する
        /// </summary>
        /// <param name="obj">アタッチ済みのプロパティを設定する要素</param>
        /// <param name="value">添付プロパティ Closeを設定する値。</param>
        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// 値が変更されたとき。
        /// </summary>
        /// <param name="d">イベントを発生依存オブジェクト</param>
        /// <param name="e">プロパティの変更に関するデータ</param>
        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a Window is closed, and only when the value changes to true. A false value, or
            // a target that is not a Window, does nothing.
            if ((d is Window window) && GetClose(d))
            {
                // Because the callback runs only on a change, the value must go back to false
                // before a later true can trigger it again.
                window.Close();
            }
        }
    }
}

/*
 * Attached property that closes a window from data: setting Close to true on a Window calls its
 * Close method, while false or a non-Window target does nothing. The callback runs only when the
 * value actually changes. With the default of false, the first true closes the window, but
 * assigning true again while it is already true does not run it again.
 */
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// 処理確認ウィンドウを閉じるサービスクラス
    /// </summary>
    public class CloseProcessingConfirmationWindowAttachedBehavior
    {
        /// <summary>
        /// 処理確認ウィンドウを閉じるサービスクラス(DependencyProperty)
        /// </summary>
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(CloseProcessingConfirmationWindowAttachedBehavior), new PropertyMetadata(false, OnCloseChanged));

        /// <summary>
        /// ウィンドウを閉じるかのフラグ取得
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }
            
        /// <summary>
        /// ウィンドウを閉じるかのフラグ設定
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// ウィンドウを閉じるかのフラグ変更時の処理
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            // GetClose reads back the new value. A change to false is ignored, so resetting the
            // flag never touches the window.
            if (window != null && GetClose(d))
            {
                window.Close();
            }
        }
    }
}

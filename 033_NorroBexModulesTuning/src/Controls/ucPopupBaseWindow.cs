/*
 * Popup window that hosts a given UserControl, sized to its content and centered on its owner.
 * When the control's DataContext implements IPopupContents, the window gives it a close command
 * and itself as parent, and asks it on each close attempt whether to cancel. Dispose removes the
 * handler and the content, because a WPF element can have only one logical parent, so the same
 * control can then be placed in another window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Tuning.Interface;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// ポップアップ共通ウィンドウ
    /// 渡されたUserControlを表示し、そのViewModelがIPopupContentsであれば閉じるコマンドと親ウィンドウを渡す。
    /// </summary>
    public class ucPopupBaseWindow : Window, IDisposable
    {
        /// <summary>表示するコンテンツ</summary>
        private UserControl m_contents;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="contents">表示するコンテンツ</param>
        /// <param name="container">Unityインスタンス</param>
        /// <param name="bResize">サイズ変更可否</param>
        public ucPopupBaseWindow(string title, UserControl contents, IUnityContainer container, bool bResize = false)
        {
            Title = title;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            // A resize grip is shown only when bResize is true; otherwise the size is fixed.
            ResizeMode = bResize ? ResizeMode.CanResizeWithGrip : ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            m_contents = contents;
            Content = contents;

            //閉じるコマンドと親ウィンドウをコンテンツへ渡す
            IPopupContents popupContents = contents.DataContext as IPopupContents;
            // DataContext is read once here, so a view model assigned later gets no close command
            // or parent.
            if (popupContents != null)
            {
                // The command calls Window.Close, which raises Closing, so the content can still
                // cancel a close it requested itself.
                popupContents.CommandPopupClose = new DelegateCommand(Close);
                popupContents.ParentPopWindow = this;
            }
            Closing += PopupBaseWindow_Closing;
        }

        /// <summary>
        /// 閉じる前にコンテンツの終了処理を行う（trueが返れば閉じない）
        /// </summary>
        private void PopupBaseWindow_Closing(object sender, CancelEventArgs e)
        {
            // DataContext is read again at closing time; after Dispose, m_contents is null and
            // nothing is asked.
            IPopupContents popupContents = m_contents != null ? m_contents.DataContext as IPopupContents : null;
            if (popupContents != null)
            {
                e.Cancel = popupContents.PopupClose();
            }
        }

        /// <summary>
        /// コンテンツを切り離す（同じコンテンツを別のポップアップで再表示できるように）
        /// </summary>
        public void Dispose()
        {
            // The handler is removed first, so a Close after Dispose does not query the detached
            // content.
            Closing -= PopupBaseWindow_Closing;
            Content = null;
            m_contents = null;
        }
    }
}

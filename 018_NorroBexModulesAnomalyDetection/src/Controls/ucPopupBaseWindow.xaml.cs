/*
 * Wraps any user control in a window with the given title, and hands the control's view model, if
 * it implements IPopupContents, a reference to this window and a command that closes it. Dispose
 * detaches the control so another popup can host it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Modules.AnomalyDetection.Interface;

namespace NorroBex.Modules.AnomalyDetection.Controls
{
    /// <summary>
    /// ポップアップ共通ウィンドウ
    /// ユーザコントロールを内容として表示し、そのビューモデル（IPopupContents）へ
    /// 親ウィンドウと閉じるコマンドを渡します。
    /// </summary>
    public partial class ucPopupBaseWindow : Window, IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="contents">表示するユーザコントロール</param>
        public ucPopupBaseWindow(string title, UserControl contents)
        {
            InitializeComponent();

            this.Title = title;
            uiContent.Content = contents;

            // The view model is read from the control's DataContext here, so the control must have
            // its DataContext set before it is passed in; otherwise the popup cannot be closed
            // from the view model.
            IPopupContents popup = contents.DataContext as IPopupContents;
            if (popup != null)
            {
                popup.ParentPopWindow = this;
                popup.CommandPopupClose = new DelegateCommand(Close);
            }
        }

        /// <summary>
        /// 内容を切り離します（同じユーザコントロールを次のポップアップで再表示できるように）
        /// </summary>
        public void Dispose()
        {
            // Clearing Content releases the control from this window, because a WPF element can
            // have only one logical parent at a time.
            uiContent.Content = null;
        }
    }
}

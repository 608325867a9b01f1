/*
 * Shows a borderless, topmost wait window on a separate STA thread that runs its own dispatcher
 * loop, so the window keeps drawing while the calling thread is busy. ShowWindow returns at once
 * and the window field is set later by that thread, so until then ShowMsg falls back to an unowned
 * message box and CloseWindow does nothing.
 */
using System.Threading;
using System.Windows.Forms;
using NorroBex.Infrastructure.Service;
using System.Windows;
using Window = System.Windows.Window;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Controls;
using System.Windows.Threading;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.Controls
{
    /// <summary>
    /// アプリケーション処理中の待ち表示。
    /// UIスレッドが処理中でも描画されるよう、待ちウィンドウは専用スレッドで表示する。
    /// ShowFlg はウィンドウが表示された時点で true になる。
    /// </summary>
    public class WaitWindowHandler
    {
        /// <summary>
        /// Methods copy this field to a local before use, so the null check and the call that
        /// follows see the same reference.
        /// </summary>
        private Window _window;

        public bool ShowFlg { get; set; }

        /// <summary>
        /// 待ちウィンドウ表示（専用スレッドを起動して戻る）
        /// </summary>
        public void ShowWindow(IResourceService resourceService, string message)
        {
            Thread thread = new Thread(() =>
            {
                var content = new WaitProgressControl();
                content.DataContext = new { ProcessMessage = message, CancelVisibility = Visibility.Collapsed };
                _window = new Window
                {
                    Content = content,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ShowInTaskbar = false,
                    Topmost = true,
                };
                // Inside the handler CurrentDispatcher is this thread's dispatcher, so shutting it
                // down makes Dispatcher.Run return and lets the thread end.
                _window.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                _window.ContentRendered += (s, e) => ShowFlg = true;
                _window.Show();
                Dispatcher.Run();
            });
            // WPF windows need an STA thread, and as a background thread it will not keep the
            // process alive on exit.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 待ちウィンドウを親にしたメッセージ表示（待ちウィンドウのスレッドで表示する）
        /// </summary>
        public DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon, MessageBoxDefaultButton defaultBtn)
        {
            Window window = _window;
            if (window == null)
            {
                return MessageBox.Show(msg, title, btn, icon, defaultBtn);
            }
            // Invoke blocks until the user answers and runs the box on the wait window's thread,
            // so the wait window can be its owner.
            return window.Dispatcher.Invoke(new System.Func<DialogResult>(() =>
                MessageBox.Show(new WpfConvertWin32Window(window), msg, title, btn, icon, defaultBtn)));
        }

        /// <summary>
        /// 待ちウィンドウを閉じる
        /// </summary>
        public void CloseWindow()
        {
            Window window = _window;
            _window = null;
            if (window != null)
            {
                window.Dispatcher.BeginInvoke(new System.Action(window.Close));
            }
        }
    }
}

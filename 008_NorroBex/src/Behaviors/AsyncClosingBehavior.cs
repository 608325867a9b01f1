/*
 * Attaches to the shell window's Closing event and asks the shell's view model, through
 * IShellViewModel.CheckClosing, whether the window may close. When it may, the docking layout's
 * root panel is emptied and the handler unhooks itself before the close goes ahead; otherwise the
 * close is cancelled. A volatile flag turns away any further Closing event raised before the
 * dispatcher next reaches idle priority. The ClosingAsyncAction dependency property holds a
 * Task-returning delegate that is coerced so that reading it never gives null.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interactivity;

namespace NorroBex.Behaviors
{
    using NorroBex.Interfaces;
    using NorroBex.Views;

    /// <summary>
    /// ウィンドウを閉じる際に実行するコルーチン（非同期メソッド）のビヘイビア
    /// </summary>
    public class AsyncClosingBehavior : Behavior<ShellView>
    {
        /// <summary>ユーザーをリリースしたかの判定用</summary>
        bool cancelClosing = true;

        /// <summary>ダブルログイン制御（チラツキ解消） </summary>
        private volatile bool _CloseFlg = false;

        /// <summary>
        /// Delegate that yields true or false asynchronously; both the property default and the
        /// coercion callback fall back to FalseAction.
        /// </summary>
        public Func<Task<bool>> ClosingAsyncAction
        {
            get => (Func<Task<bool>>)GetValue(ClosingAsyncActionProperty);
            set => SetValue(ClosingAsyncActionProperty, value);
        }

        /// <summary>
        /// Shared fallback delegate that completes at once with false; it serves as the property
        /// default and as the coerced value for null.
        /// </summary>
        private static readonly Func<Task<bool>> FalseAction = () => Task.FromResult(false);

        /// <summary>
        /// 依存プロパティの作成
        /// </summary>
        public static readonly DependencyProperty ClosingAsyncActionProperty =
            DependencyProperty.Register(nameof(ClosingAsyncAction), typeof(Func<Task<bool>>), typeof(AsyncClosingBehavior), new PropertyMetadata(FalseAction, null, CoerceClosingAsyncAction));

        /// <summary>
        /// 依存プロパティの値を補正する
        /// </summary>
        /// <param name="d"></param>
        private static object CoerceClosingAsyncAction(DependencyObject d, object baseValue)
        {
            // Null is replaced by FalseAction, so a binding that sets null still leaves a callable
            // delegate.
            return baseValue ?? FalseAction;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Hooking here means AssociatedObject is already set; the matching unhook is in
            // Cleanup, which runs on detach or once a close is allowed.
            this.AssociatedObject.Closing += this.ClosingApp;
        }

        protected override void OnDetaching()
        {
            this.Cleanup();
            base.OnDetaching();
        }

        /// <summary>
        /// ウィンドウを閉じる処理
        /// </summary>
        private void Cleanup()
        {
            this.AssociatedObject.Closing -= this.ClosingApp;
        }

        bool processing = false;

        private async void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = cancelClosing;
            if (cancelClosing && !processing)
            {
                processing = true;

                await this.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        if (((IShellViewModel)this.AssociatedObject.DataContext).CheckClosing())
                        {
                            this.Cleanup();
                            this.AssociatedObject.Close();
                        }
                    }
                    finally
                    {
                        processing = false;
                    }
                });
            }
        }

        private void ClosingApp(object sender, CancelEventArgs e)
        {
            // A Closing event that arrives while the flag is still set is cancelled outright, so
            // CheckClosing runs at most once per burst of close requests.
            if (_CloseFlg)
            {
                e.Cancel = true;
                return;
            }
            _CloseFlg = true;

            // The flag is cleared only when the dispatcher reaches ApplicationIdle priority, after
            // the current close request and all work queued ahead of it have been processed.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { _CloseFlg = false; }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);

            // A true result from CheckClosing lets the window close; false keeps it open.
            cancelClosing = ((IShellViewModel)this.AssociatedObject.DataContext).CheckClosing();

            if (cancelClosing)
            {
                int cnt = this.AssociatedObject.DockingRegion.Layout.RootPanel.ChildrenCount;

                // cnt is read once and index 0 is removed on each pass, so every child present at
                // the start is removed as the remaining ones shift down.
                for (int i = 0; i < cnt; i++)
                {
                    this.AssociatedObject.DockingRegion.Layout.RootPanel.RemoveChildAt(0);
                }

                ///キャンセルフラグをクリア
                e.Cancel = false;

                //ウィンドウクローズ時のイベント削除
                this.Cleanup();
            }
            else
            {
                ///キャンセル
                e.Cancel = true;
            }

            return;
        }
    }
}

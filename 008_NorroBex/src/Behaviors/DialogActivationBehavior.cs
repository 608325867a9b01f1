/*
 * Prism region behavior that shows each view activated in its region in a separate window owned by
 * the application's main window. Adding a view to ActiveViews closes any dialog already open,
 * activates the new view and builds a window around it; removing one closes the dialog. While a
 * dialog is open the main window ignores hit tests. Closing the dialog restores them, disposes the
 * view if it is IDisposable, removes it from the region and pumps the dispatcher once. The
 * contentDialog field carries the window between these steps.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;

using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Behaviors
{
    /// <summary>
    /// ダイアログ表示を制御するビヘイビアー
    /// </summary>
    public class DialogActivationBehavior : RegionBehavior, IHostAwareRegionBehavior
    {
        #region フィールド
        /// <summary>ビヘイビアーのkey</summary>
        public const string BehaviorKey = "DialogActivation";
        /// <summary>ウィンドウ</summary>
        private Window contentDialog;
        #endregion // フィールド

        #region プロパティ
        /// <summary>
        /// ホストのコントロールを取得または設定する
        /// </summary>
        public DependencyObject HostControl { get; set; }
        #endregion // プロパティ

        #region 処理メソッド
        /// <summary>
        /// RegionBehavior との関連付けが行われ、Region プロパティが設定された後に呼ばれる
        /// </summary>
        protected override void OnAttach()
        {
            // Only ActiveViews changes are watched, so a view added to the region but never
            // activated gets no window.
            Region.ActiveViews.CollectionChanged += ActiveViews_CollectionChanged;
        }

        /// <summary>
        /// ActiveViews のオブジェクトが変更可能になった時
        /// </summary>
        /// <param name="sender">ActiveViewsオブジェクト</param>
        /// <param name="e">コレクション変更イベント引数</param>
        private void ActiveViews_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first item of e.NewItems is used; Reset, Replace and Move actions are
            // ignored.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Closing first means contentDialog refers to a single window at a time.
                this.CloseContentDialog();
                this.Region.Activate(e.NewItems[0]);
                this.PrepareContentDialog(e.NewItems[0]);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                this.CloseContentDialog();
            }
        }

        /// <summary>
        /// ダイアログを表示するために準備する
        /// </summary>
        /// <param name="view"></param>
        private void PrepareContentDialog(object view)
        {
            // A view implementing IWindowStyle builds its own window through SetWindowStyle, with
            // the view itself passed as the argument.
            if (view is IWindowStyle window)
            {
                contentDialog = window.SetWindowStyle(view);
            }
            else
            {
                contentDialog = new Window();
                // FindResource throws when no DialogWindowStyle resource can be found, so that key
                // must be defined in the application's resources.
                contentDialog.Style = Application.Current.FindResource("DialogWindowStyle") as Style;

                var sw = view as ISwView;

                contentDialog.Content = view;

                if (sw != null)
                {
                    contentDialog.Title = sw.Title;
                    // Window size is the view's requested size plus chrome: for a 400 by 300 view
                    // with caption height 23 and frame border 4, Height = 300 + 23 + 4*4 = 339 and
                    // Width = 400 + 4*4 = 416. Views without ISwView keep the default window size.
                    contentDialog.Height = sw.Height + SystemParameters.CaptionHeight + SystemParameters.ResizeFrameVerticalBorderWidth * 4;
                    contentDialog.Width = sw.Width + SystemParameters.ResizeFrameVerticalBorderWidth * 4;
                }
            }

            contentDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            contentDialog.Closed += ContentDialogClosed;
            // Owner is set before Show so that CenterOwner placement applies and the dialog stays
            // above the main window.
            contentDialog.Owner = Application.Current.MainWindow;

            // Blocking hit testing keeps the main window from reacting to the mouse while the
            // modeless dialog is up; CloseContentDialog turns it back on.
            Application.Current.MainWindow.IsHitTestVisible = false;
            // The capture and immediate release leave the main window holding no mouse capture
            // when the dialog opens.
            Application.Current.MainWindow.CaptureMouse();
            Application.Current.MainWindow.ReleaseMouseCapture();
            contentDialog.Show();
            contentDialog.Activate();
        }

        /// <summary>
        /// ダイアログを閉じる
        /// </summary>
        private void CloseContentDialog()
        {
            if (this.contentDialog != null)
            {
                // Unsubscribing before Close keeps ContentDialogClosed from running in response to
                // this programmatic close.
                this.contentDialog.Closed -= ContentDialogClosed;
                this.contentDialog.Close();

                // ダイアログのリソースを破棄
                var disposable = this.contentDialog.Content as IDisposable;

                if (disposable != null)
                {
                    disposable.Dispose();
                }

                // The Contains check skips the removal when ContentDialogClosed has already taken
                // the view out of the region.
                if (Region.Views.Contains(contentDialog.Content))
                {
                    Region.Remove(contentDialog.Content);
                }
                contentDialog.Content = null;
                Application.Current.MainWindow.IsHitTestVisible = true;
                // Runs pending dispatcher work before returning, so the re-enabled main window is
                // processed right away.
                this.DoEvents();
            }
        }

        /// <summary>
        /// ダイアログがクローズした
        /// </summary>
        /// <param name="sender">ウィンドウオブジェクト</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void ContentDialogClosed(object sender, System.EventArgs e)
        {
            // Reached when the user closes the window: the view is removed from the region first,
            // then the shared teardown runs.
            Region.Remove(contentDialog.Content);
            this.CloseContentDialog();
        }

        /// <summary>
        /// 他のイベントを処理
        /// </summary>
        private void DoEvents()
        {
            // The nested dispatcher frame keeps running until the Background-priority callback
            // below sets Continue to false, so all work queued at higher priority is processed
            // first.
            DispatcherFrame frame = new DispatcherFrame();

            DispatcherOperationCallback callback =
                                        new DispatcherOperationCallback(obj =>
                                        {
                                            ((DispatcherFrame)obj).Continue = false;
                                            return null;
                                        });

            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, callback, frame);

            try
            {
                // PushFrame blocks here while the nested frame pumps messages; any exception it
                // throws is swallowed.
                Dispatcher.PushFrame(frame);
            }
            catch
            {
                // Error
            }
        }
        #endregion // 処理メソッド
    }
}

/*
 * Keeps a Prism region and an AvalonDock DockingManager in step. Views added to the region are
 * wrapped in a LayoutAnchorable and placed in the pane whose Name equals the view's DockPosition,
 * creating that pane in the root panel if needed; removed views are taken out of their pane and
 * memory is collected. Active views are mirrored to ActiveContent in both directions. Closing an
 * anchorable cancels AvalonDock's own hide and instead asks the view's ICloseService, removes the
 * view from the region and disposes it, disabling the main window's close button meanwhile. The
 * anchorable and floating window holding the monitor view are tracked so that AllDock runs
 * whenever that window is re-docked or removed. HostControl must be set before OnAttach.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Views;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex
{
    /// <summary>
    /// ウインドウ管理フレームワーク
    /// ※IRegionBehaviorを使いAvalonDockとIRegionのウインドウの整合を取っている。
    /// </summary>
    internal class DockingManagerSyncBehavior : RegionBehavior, IHostAwareRegionBehavior
    {
        /// <summary>
        /// Set while anc_Hiding is closing a view so that nested Hiding events during the close are
        /// cancelled instead of started again.
        /// </summary>
        private volatile bool _CloseFlg = false;    // Anの閉じるボタンの制御用 
        /// <summary>
        /// Floating window that currently holds the monitor view; null when the monitor is docked.
        /// </summary>
        private LayoutAnchorableFloatingWindow _MonitorFloatingWindow = null;
        /// <summary>
        /// Anchorable holding the monitor view, recorded in Layout_ElementAdded; it stays null
        /// until that view is added.
        /// </summary>
        private LayoutAnchorable _MonitorAnchorable = null;
        private DockingManager _dockingManager;
        public static readonly string BehaviorKey = "DockingManagerSyncBehavior";
        private ReadOnlyObservableCollection<object> _readonlyDockingsList;
        /// <summary>
        /// Backing list for Anchorables; only SynchronizeItems adds to it, while later region
        /// changes go straight into the layout through Views_CollectionChanged.
        /// </summary>
        private ObservableCollection<object> _dockings = new ObservableCollection<object>();

        public DependencyObject HostControl
        {
            get { return _dockingManager; }
            set
            {
                // The cast uses as, so a host that is not a DockingManager leaves the field null
                // and the next line throws NullReferenceException.
                this._dockingManager = value as DockingManager;

                // A root panel with exactly one child is emptied so placement starts from a bare
                // panel; with zero or two or more children nothing is removed.
                if (this._dockingManager.Layout.RootPanel.ChildrenCount == 1)
                {
                    this._dockingManager.Layout.RootPanel.RemoveChildAt(0);
                }
            }
        }
        public ReadOnlyObservableCollection<object> Anchorables
        {
            get
            {
                if (this._readonlyDockingsList == null)
                {
                    // Created once and reused, so the AnchorablesSource binding always sees the
                    // same collection instance.
                    this._readonlyDockingsList = new ReadOnlyObservableCollection<object>(this._dockings);
                }
                return this._readonlyDockingsList;
            }
        }

        protected override void OnAttach()
        {
            // SynchronizeItems binds AnchorablesSource itself, so a manager that already has a
            // source is refused.
            if (this._dockingManager.AnchorablesSource != null)
            {
                throw new InvalidOperationException();
            }
            // Existing views are copied before the collection handlers are attached, so the views
            // present now are not also handled as Add events.
            this.SynchronizeItems();
            this.Region.ActiveViews.CollectionChanged += new NotifyCollectionChangedEventHandler(this.ActiveViews_CollectionChanged);
            this.Region.Views.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Views_CollectionChanged);
            this._dockingManager.Layout.ElementAdded += new EventHandler<LayoutElementEventArgs>(this.Layout_ElementAdded);
            this._dockingManager.Layout.ElementRemoved += new EventHandler<LayoutElementEventArgs>(this.Layout_ElementRemoved);

        }
        #region DELETE処理
        private void Layout_ElementRemoved(object sender, LayoutElementEventArgs e)
        {
            // すでに存在するViewを復元処理

            // 削除情報をチェックする。
            LayoutAnchorableFloatingWindow DelLFW=e.Element as LayoutAnchorableFloatingWindow;


            // Only a removed floating window matters here, and only when it is the one recorded as
            // holding the monitor view.
            if(DelLFW != null)
            {
                if (_MonitorAnchorable != null)
                {
                    if (DelLFW.Equals(_MonitorFloatingWindow))
                    {
                        IMonitorView monitorView= _MonitorAnchorable.Content as IMonitorView;
                        if (monitorView != null)
                        {
                            // The monitor's floating window is going away, so the monitor docks
                            // everything back; DoEvents then lets pending rendering run before the
                            // field is cleared.
                            monitorView.AllDock();
                            DoEvents();
                        }
                        _MonitorFloatingWindow = null;
                    }
                }
            }
        }
        #endregion
        #region ADD処理
        /// <summary>
        /// ウインドウのドッキングの再作成を行うメソッド
        /// </summary>
        /// <param name="sender">呼出し元object</param>
        /// <param name="e">イベント情報</param>
        private void Layout_ElementAdded(object sender, LayoutElementEventArgs e)
        {

            // モニターがDockのままか？
            foreach (var anchorableFloatingWindow in e.Element.Descendents().OfType<LayoutAnchorable>())
            {
                // The content type is matched by its full type name as a string, so only that
                // exact class counts as the monitor, not a subclass.
                if ((anchorableFloatingWindow.Content!=null)?
                    anchorableFloatingWindow.Content.GetType().ToString().Equals("NorroBex.Modules.Monitor.Views.MonitorView"):false)
                {
                    // 移動前のウインドウを消す。
                    IMonitorView monitorView = anchorableFloatingWindow.Content as IMonitorView;
                    if (monitorView != null)
                    {
                        monitorView.AllDock();
                        DoEvents();
                    }
                    // The monitor is now inside the added, docked element, so it no longer has a
                    // floating window.
                    _MonitorFloatingWindow = null;
                }
            }

            // モニターがウィンドウ状態になっているか？
            LayoutAnchorableFloatingWindow anchorable = e.Element as LayoutAnchorableFloatingWindow;
            if (anchorable != null)
            {
                foreach (var anchorableFloatingWindow in anchorable.Descendents().OfType<LayoutAnchorable>())
                {
                    if (anchorableFloatingWindow.Content != null
                        && anchorableFloatingWindow.Content.GetType().ToString().Equals("NorroBex.Modules.Monitor.Views.MonitorView"))
                    {
                        // Remembered so Layout_ElementRemoved can recognise this window when it is
                        // closed or docked back.
                        _MonitorFloatingWindow = anchorable;
                    }
                }
            }

            // LayoutAnchorable以外の場合は処理しない
            var anAbl = e.Element as LayoutAnchorable;
            // Title and Hiding handling apply only when the added element is itself a
            // LayoutAnchorable.
            if (anAbl == null)
            {
                return;
            }
            // Content that is not an ISwView gets no title and no Hiding handler, so AvalonDock
            // closes it on its own.
            var content = anAbl.Content as ISwView;
            if (content == null)
            {
                return;
            }
            // ウィンドウのタイトルを設定しAvalonDockのイベントを作る。
            anAbl.Title = content.Title;
            // 閉じる処理でPrism側のイベントを動かす。
            anAbl.Hiding += anc_Hiding;

            // viewがMonitorだったら代入。
            if (anAbl.Content.GetType().ToString().Equals("NorroBex.Modules.Monitor.Views.MonitorView"))
            {
                // Later used by Layout_ElementRemoved to reach the monitor view's AllDock.
                _MonitorAnchorable = anAbl;
            }
        }

        /// <summary>
        /// viewがコレクションが更新されたときに伝達するためのイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出し元object</param>
        /// <param name="e">イベント情報</param>
        private void Views_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    // Searches from the root panel for a pane whose Name equals the view's
                    // DockPosition; for example a view with DockPosition "Bottom" reuses an
                    // existing pane named "Bottom".
                    var pane = GetLayoutAnchorablePane(item, _dockingManager.Layout.RootPanel, true);
                    if (pane == null)
                    {
                        // Every added view must be an ISwView; otherwise view is null and reading
                        // DockPosition throws.
                        var view = item as ISwView;
                        var panel = _dockingManager.Layout.RootPanel;
                        pane = new LayoutAnchorablePane();
                        pane.Name = view.DockPosition;
                        // A new pane is always appended at the end of the root panel, named after
                        // the DockPosition, so later views with the same position find it.
                        panel.Children.Add(pane);
                    }

                    var anchorable = new LayoutAnchorable();
                    anchorable.Content = item;
                    pane.Children.Add(anchorable);
                    // Activating the view raises ActiveViews_CollectionChanged, which makes the
                    // new anchorable the manager's ActiveContent.
                    Region.Activate(item);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    // Removal searches the whole layout, including floating windows, and matches
                    // by content reference instead of by pane name.
                    var pane = GetLayoutAnchorablePane(item, _dockingManager.Layout, false);
                    if (pane != null)
                    {
                        foreach (var anchorable in pane.Children)
                        {
                            if (anchorable.Content == item)
                            {
                                pane.Children.Remove(anchorable);
                                // Leaving the loop right after Remove avoids continuing to
                                // enumerate a collection that has just changed.
                                break;
                            }
                        }
                    }
                }

                // WinPG(Garbege Collector)でリソースの解放速度が遅い為、強制的にリソースを解放させる。
                try
                {
                    // Any exception from UpdateLayout is swallowed so the collection below still
                    // runs.
                    this._dockingManager.UpdateLayout();   // Formフィルタクリア直後の処理(スクロールバー)をぬけるため
                }
                catch
                {
                }
                // The second Collect reclaims objects whose finalizers ran during
                // WaitForPendingFinalizers.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// ViewのDockPostionの記述をANに持っていく処理。
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="element"></param>
        /// <param name="isNew">Trueは新規作成</param>
        /// <returns>あるかないかの判定用</returns>
        private LayoutAnchorablePane GetLayoutAnchorablePane(object Item, ILayoutElement element, bool isNew)
        {
            // Searches depth-first through root, floating windows, panels and pane groups,
            // stopping at the first child that yields a pane; other element types yield null. With
            // isNew true a pane matches when its Name equals the view's DockPosition, otherwise
            // when one of its anchorables holds Item by reference. Example: a root panel holding a
            // pane group with pane "Left" and then pane "Bottom", searched for DockPosition
            // "Bottom": the group yields null, "Bottom" matches, the loop stops and the final
            // check confirms it.
            ISwView view = Item as ISwView;
            LayoutAnchorablePane returnLayoutAnchorablePane = null;

            LayoutRoot root = element as LayoutRoot;
            LayoutAnchorableFloatingWindow floatingWindow = element as LayoutAnchorableFloatingWindow;
            LayoutPanel panel = element as LayoutPanel;
            LayoutAnchorablePane pane = element as LayoutAnchorablePane;
            LayoutAnchorablePaneGroup paneGroup = element as LayoutAnchorablePaneGroup;


            if (root != null)
            {
                foreach (var childLayout in root.Children)
                {
                    pane = GetLayoutAnchorablePane(Item, childLayout, isNew);
                    if (pane != null)
                    {
                        break;
                    }
                }
            }
            else if (floatingWindow != null)
            {
                foreach (var childLayout in floatingWindow.Children)
                {
                    pane = GetLayoutAnchorablePane(Item, childLayout, isNew);
                    if (pane != null)
                    {
                        break;
                    }
                }
            }
            else if (panel != null)
            {
                foreach (var childLayout in panel.Children)
                {
                    pane = GetLayoutAnchorablePane(Item, childLayout, isNew);
                    if (pane != null)
                    {
                        break;
                    }
                }
            }
            else if (paneGroup != null)
            {
                foreach (var childLayout in paneGroup.Children)
                {
                    pane = GetLayoutAnchorablePane(Item, childLayout, isNew);
                    if (pane != null)
                    {
                        break;
                    }
                }
            }

           
            // A pane found among the children already matched, so it passes this check again; a
            // pane passed in directly is tested here for the first time.
            if (pane != null)
            {
                if (isNew)
                {
                    // view is used only in this branch, so a non-ISwView item fails here only when
                    // isNew is true.
                    if (pane.Name == view.DockPosition)
                    {
                        returnLayoutAnchorablePane = pane;
                    }
                }
                else
                {
                    // No break, so every anchorable is checked, but the result is the same pane
                    // either way.
                    foreach (var anchorable in pane.Children)
                    {

                        if (anchorable.Content == Item)
                        {
                            returnLayoutAnchorablePane = pane;
                        }
                    }
                }
            }

            return returnLayoutAnchorablePane;
        }
        #endregion

        /// <summary>
        /// Anの閉じるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void anc_Hiding(object sender, CancelEventArgs e)
        {
            var anAbl = sender as LayoutAnchorable; // 呼出しAN
            if (anAbl == null)
            {
                return;
            }

            // 途中で通ってきたら　処理完了を返して終了
            if (this._CloseFlg)
            {
                // A Hiding raised while a close is already running is simply cancelled.
                e.Cancel = true;
                return;
            }
            this._CloseFlg = true;
            // The main window's close button is disabled until this close finishes or is refused.
            ChangeMainWindowCanCloseFlg(false);
            // AvalonDock's hide is always cancelled; the content is instead removed through the
            // region below.
            e.Cancel = true;
            var content = anAbl.Content as ISwView; // AN内のコンテント

            if (content != null)
            {
                // 中断料活性ボタンアクティブ用処理
                var closeService = content.DataContext as ICloseService; // AN内のDataContext
                if (closeService != null)
                {
                    // If the view refuses to close, the guard and close button are restored and
                    // the anchorable stays open.
                    if (!closeService.CanClose())
                    {
                        this._CloseFlg = false;
                        ChangeMainWindowCanCloseFlg(true);
                        return;
                    }

                    // クローズ処理の実行
                    closeService.Close();
                }

                if (anAbl.Content != null)
                {
                    // コンテントをクローズする。
                    base.Region.Remove(anAbl.Content);
                    // disposeできるならdispose回してメモリ解放する。
                    IDisposable contentDisposable = anAbl.Content as IDisposable;
                    if (contentDisposable != null)
                    {
                        contentDisposable.Dispose();
                    }
                    // Clearing Content drops the anchorable's reference to the disposed view.
                    anAbl.Content = null;
                    // 自動表示ウインドウ状態になっている場合はクローズ処理を行う。
                    if (anAbl.IsAutoHidden)
                    {
                        // An auto-hidden anchorable is closed explicitly as well.
                        anAbl.Close();
                    }
                }

                this._CloseFlg = false;
                ChangeMainWindowCanCloseFlg(true);

                // Closeしてからの処理(下にスペースが残る対策)
                if (this._dockingManager.Layout.RootPanel.ChildrenCount <= 0)
                {
                    return;
                }
                if (this._dockingManager.Layout.RootPanel.Children[0] is LayoutAnchorablePane)
                {
                    return;
                }
                if (this._dockingManager.Layout.RootPanel.Children[0] is LayoutAnchorablePaneGroup)
                {
                    return;
                }
                // When the root panel's first child is neither an anchorable pane nor a pane
                // group, it is removed; an empty root panel or one starting with a pane is left
                // alone.
                this._dockingManager.Layout.RootPanel.RemoveChildAt(0);
                // Closeしてからの処理(隙間があく対策)  ここまで
            }
            else
            {
                // Without ISwView content nothing is closed, but the hide stays cancelled, so the
                // anchorable remains.
                this._CloseFlg = false;
                ChangeMainWindowCanCloseFlg(true);
            }
        }

        private void SynchronizeItems()
        {
            // Binds AnchorablesSource to this behavior's Anchorables property, which is why
            // OnAttach refuses a manager whose source is already set.
            BindingOperations.SetBinding(this._dockingManager, DockingManager.AnchorablesSourceProperty, new Binding("Anchorables")
            {
                Source = this
            });
            foreach (object item in this.Region.Views)
            {
                this._dockings.Add(item);
            }
        }

        private void ActiveViews_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Only the first new item is used; a different ActiveContent that is still active
                // in the region is deactivated first, keeping a single active view.
                if ((this._dockingManager.ActiveContent != null)
                    && (this._dockingManager.ActiveContent != e.NewItems[0])
                    && (this.Region.ActiveViews.Contains(this._dockingManager.ActiveContent)))
                {
                    this.Region.Deactivate(this._dockingManager.ActiveContent);
                }

                this._dockingManager.ActiveContent = e.NewItems[0];
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // If the removed active view is the manager's current content, the manager is left
                // with no active content.
                if (e.OldItems.Contains(this._dockingManager.ActiveContent))
                {
                    this._dockingManager.ActiveContent = null;
                }
            }
        }


        /// <summary>
        /// アプリケーション終了時にコンテンツをクローズできない場合に、
        /// 閉じるボタンを無効化するメソッド。
        /// </summary>
        /// <param name="bFlg">閉じるボタンの制御するフラグ(true: 有効, false: 無効となる)</param>
        private void ChangeMainWindowCanCloseFlg(bool bFlg)
        {
            ShellView shellView = null;
            ViewModels.ShellViewModel shellVModel = null;

            // Does nothing if the main window is not a ShellView or its DataContext is not a
            // ShellViewModel.
            shellView = Application.Current.MainWindow as ShellView;
            if (shellView == null)
            {
                return;
            }
            shellVModel = shellView.DataContext as ViewModels.ShellViewModel;
            if (shellVModel == null)
            {
                return;
            }

            shellVModel.CanMainWindowCloseFlg = bFlg;
            // 閉じるボタンの状態を変更するため、コマンドのクエリを発行する。
            ((DelegateCommand)shellVModel.CloseWindowCommand).RaiseCanExecuteChanged();
        }

        private void DoEvents()
        {
            // Pushes a nested dispatcher frame that ends when the queued callback runs at Render
            // priority, so work already queued at that priority or higher is processed first.
            DispatcherFrame dispatcherFrame = new DispatcherFrame();
            DispatcherOperationCallback callback = delegate (object obj)
            {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            };
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, callback, dispatcherFrame);
            Dispatcher.PushFrame(dispatcherFrame);
        }

    }
}

/*
 * Hosts the table editor inside the docking region. It reacts to an AddFunctionServoEvents
 * publication aimed at TableEditView by turning the given component ids into slot ids, preparing
 * the shared IObservableTableEditModel, and building a grid view model and a menu view model that
 * both point at that model. The grid and menu views are placed into regions reached through the
 * docking region's region manager, and the menu reuses the grid's MenuEnabled and MenuCommand.
 * Connect, disconnect and delete go to the grid view model as a check call followed by an action
 * call, and CanCloseFlg carries the check result to the action call, which may then close the
 * docked view. Dispose removes the views and regions, unsubscribes from the event, and disposes
 * the view models and the model.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    /// <summary>
    /// テーブル編集View-ViewModel
    /// </summary>
    public class TableEditViewModel : BindableBase, ITableEditViewModel, IDisposable, IConnectService, ISaveProjectService, ICloseService
    {
        /// <summary>
        /// DIコンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// リージョンマネージャー
        /// </summary>
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// イベントアグリケーター
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// コンポーネントサービス
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// 機能呼び出しサービス
        /// </summary>
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// メッセージボックスサービス
        /// </summary>
        private readonly IMessageBoxService _msgboxService;

        /// <summary>
        /// テーブル編集モデル
        /// </summary>
        private IObservableTableEditModel _observableTableEditModel;

        /// <summary>
        /// テーブル編集グリッド-ビューモデル
        /// </summary>
        private ITableEditGridViewModel _tableEditGridViewModel;
        
        /// <summary>
        /// テーブル編集メニュー-ビューモデル
        /// </summary>
        private ITableEditMenuViewModel _tableEditMenuViewModel;

        /// <summary>
        /// リージョンマネージャー
        /// </summary>
        private IRegionManager _localRegionManager;

        /// <summary>
        /// テーブル編集グリッド-ビュー
        /// </summary>
        private TableEditGridView _teGridView;

        /// <summary>
        /// テーブル編集メニュー-ビュー
        /// </summary>
        private TableEditMenuView _teMenuView;

        /// <summary>
        /// ビューを閉じる動作させるか
        /// </summary>
        private bool CanCloseFlg;

        /// <summary>
        /// オープンモード
        /// </summary>
        private const int _OPEN_MODE = 0;

        /// <summary>
        /// 本体サーボビュー
        /// </summary>
        public TableEditView TableEditView { get; set; }

        /// <summary>
        /// 破棄フラグ
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TableEditViewModel(IUnityContainer container, IRegionManager regionManager, TableEditView _tableEditView)
        {
            _container = container;
            _regionManager = regionManager;
            // Services and the model are resolved from the container rather than passed in. The
            // model gets open mode 0 for the editor, while the viewer view model sets 1. The
            // constructor's AddFunctionServoEvents subscription uses keepSubscriberReferenceAlive
            // true, so the aggregator holds this instance until Dispose unsubscribes.
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _componentService = _container.Resolve<IComponentService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _resourceService = container.Resolve<IResourceService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _observableTableEditModel = _container.Resolve<IObservableTableEditModel>();
            _observableTableEditModel.OpenMode = _OPEN_MODE;

            //テーブル編集ビュー
            _teGridView = new TableEditGridView();
            //メニュービュー
            _teMenuView = new TableEditMenuView();

            //サーボデータ編集
            TableEditView = _tableEditView;

            //サーボデータ編集の追加イベントの作成
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddComponent, true);
        }

        /// <summary>
        /// ビューへのコンポーネント追加(デバック済)
        /// </summary>
        /// <param name="e">引数</param>
        private void AddComponent(AddFunctionEventArgs e)
        {
            // Every AddFunctionServoEvents publication reaches this handler, so anything not aimed
            // at TableEditView is ignored here; the viewer view model filters the same event for
            // its own view.
            if (!e.TargetType.Equals(typeof(TableEditView)))
            {
                return;
            }

            // IDList holds component ids, and an empty list leaves nothing to open.
            var cmpIdList = e.IDList;
            if (cmpIdList.Count <= 0)
            {
                return;
            }

            // Only the first usable event is handled: once the grid view model exists, later
            // events return here, so one instance edits a single table.
            if (_tableEditGridViewModel != null)
            {
                return;
            }

            // Each component id expands into the ids returned by GetComponentList, flattened in
            // order; for IDList [5] where component 5 lists [10, 11], the slot list becomes [10,
            // 11].
            var viewModelslotId = new List<uint>();
            foreach (var cmId in cmpIdList)
            {
                foreach(var clId in _componentService.GetComponentList(cmId))
                {
                    viewModelslotId.Add(clId);
                }
            }

            // Nothing has been changed yet when this returns, so the instance can still handle a
            // later event.
            if (viewModelslotId.Count <= 0)
            {
                return;
            }

            //ファンクション番号設定
            _observableTableEditModel.FunctionNo = uint.Parse(e.Arg);
            // The uint.Parse above needs e.Arg to be an unsigned decimal number and throws
            // otherwise. Extension is left empty, while the viewer derives it from a file path.
            _observableTableEditModel.Extension = string.Empty;

            //テーブル編集初期処理
            _observableTableEditModel.TableEditBegin(viewModelslotId);

            //ファンクション初期化
            _observableTableEditModel.TableEditInit(viewModelslotId);
            
            //テーブル編集グリッド-ビューモデル
            _tableEditGridViewModel = _container.Resolve<ITableEditGridViewModel>();
            // The grid view model gets the same model instance and open mode before SetGridInit
            // runs below.
            _tableEditGridViewModel.ObservableTableEditModel = _observableTableEditModel;
            _tableEditGridViewModel.OpenMode = _OPEN_MODE;
            _tableEditGridViewModel.TableEditView = TableEditView;

            //テーブル編集グリッド-ビュー
            long result = 1;
            // result is 1 only when CheckParamValue accepts the first component and SetGridInit
            // then returns 1. A failed check forces -1, and any other SetGridInit value is kept,
            // so all of these lead to the close branch further down.
            if (1 == _observableTableEditModel.CheckParamValue(cmpIdList[0]))
            {
                result = _tableEditGridViewModel.SetGridInit(cmpIdList[0]);
            }
            else
            {
                result = -1;
            }
            // The view model is attached even when initialisation failed, because the grid view is
            // still added to its region before the failure is handled.
            _teGridView.GridViewModel = _tableEditGridViewModel;

            //テーブル編集メニュー-ビューモデル
            _tableEditMenuViewModel = _container.Resolve<ITableEditMenuViewModel>();
            _tableEditMenuViewModel.ObservableTableEditModel = _observableTableEditModel;
            _tableEditMenuViewModel.OpenMode = _OPEN_MODE;

            //テーブル編集メニュー-ビュー
            _teMenuView.MenuViewModel = _tableEditMenuViewModel;


            //ビューの追加、リージョンマネージャーの切り替え、他のテーブルの非表示処理
            var dockRegion = _regionManager.Regions["DockingRegion"];
            // If this returns, both child view models stay resolved but no view is shown, and the
            // _tableEditGridViewModel check above blocks any retry.
            if (dockRegion == null)
            {
                return;
            }

            // The grid and menu regions are looked up through the docking region's own region
            // manager, which is kept for Dispose to remove the views and regions later.
            _localRegionManager = dockRegion.RegionManager;
            _localRegionManager.Regions["TableEditGridRegion"].Add(_teGridView, null, true);
            _localRegionManager.Regions["TableEditMenuRegion"].Add(_teMenuView, null, true);

            // Puts the main region manager back on the docking region after the two views were
            // added through its local manager.
            dockRegion.RegionManager = _regionManager;

            // Failure path: CompareSlotRegister on the first slot id must return 0 and result must
            // be 1. Otherwise both child view models are closed, and TableEditView is deactivated
            // and removed from the docking region, leaving ViewCloseHandler and MenuCommand
            // unwired.
            if (_observableTableEditModel.CompareSlotRegister(viewModelslotId[0]) != 0 
                || result != 1)
            {
                //終了処理
                Close();

                //非アクティブ
                dockRegion.Deactivate(TableEditView);
                //リージョンから削除
                dockRegion.Remove(TableEditView);
                return;
            }

            //テーブル編集メニュー-ビューモデルの初期状態を設定
            _tableEditMenuViewModel.MenuEnabled = _tableEditGridViewModel.MenuEnabled;

            //メニュー(Viewに閉じるように依頼)
            _tableEditGridViewModel.ViewCloseHandler += viewClose;
            // After viewClose is attached to the grid's ViewCloseHandler, the menu shares the
            // grid's command object, so menu actions run the grid view model's handlers.
            _tableEditMenuViewModel.MenuCommand = _tableEditGridViewModel.MenuCommand;

            //ビューがリージョンマネージャに登録されている場合、IsActiveをTrueにする
            if (_teGridView == null)
            {
                //ビューと紐付けられていない場合
                var gridRegion = _localRegionManager.Regions["TableEditGridRegion"];
                // This search runs only when no grid view is held; it adopts the first
                // TableEditGridView in the grid region that has no view model yet and gives it the
                // grid view model.
                if (gridRegion == null)
                {
                    return;
                }
                foreach (var view in gridRegion.Views)
                {
                    if (view.GetType().Equals(typeof(TableEditGridView)))
                    {
                        var teg = view as TableEditGridView;
                        if (teg.GridViewModel == null)
                        {
                            teg.GridViewModel = _tableEditGridViewModel;
                            _teGridView = teg;
                            break;
                        }
                    }
                }
            }

            //ビューがリージョンマネージャに登録されている場合、IsActiveをTrueにする
            if (_teMenuView == null)
            {
                //ビューと紐付けられていない場合
                var menuRegion = _localRegionManager.Regions["TableEditMenuRegion"];
                // Same search for the menu region: the first TableEditMenuView with no view model
                // gets the menu view model and becomes _teMenuView.
                if (menuRegion == null)
                {
                    return;
                }
                foreach (var view in menuRegion.Views)
                {
                    if (view.GetType().Equals(typeof(TableEditMenuView)))
                    {
                        var tem = view as TableEditMenuView;
                        if (tem.MenuViewModel == null)
                        {
                            tem.MenuViewModel = _tableEditMenuViewModel;
                            _teMenuView = tem;
                            break;
                        }
                    }
                }
            }

            //テーブル編集データ設定
            _tableEditGridViewModel.SetTableEditData();

            //新しいビューをアクティブにする
            _localRegionManager.Regions["TableEditGridRegion"].Activate(_teGridView);

            //サーボTABが表示されていない場合は、表示させる
            TableEditView.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// ビューの閉じる処理(デバック済)
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void viewClose(object s, EventArgs e)
        {
            // Called by the grid view model through ViewCloseHandler. While a connect, disconnect
            // or delete check has left CanCloseFlg true, the request is not acted on here, and the
            // matching Connected, Disconnected or Delete call runs viewClose instead.
            if (!CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// ビュー閉じる処理-サブ(デバック済)
        /// </summary>
        private void viewClose()
        {
            // The docked view is closed through the function service only when the grid view model
            // has set ViewCloseFlg.
            if (_tableEditGridViewModel != null
                && _tableEditGridViewModel.ViewCloseFlg)
            {
                _funcCallService.DockingRegionViewClose(typeof(TableEditView).ToString(), this);
            }

            // Cleared whether or not the view was closed, so the next check starts from false.
            CanCloseFlg = false;
        }
        
        /// <summary>
        /// Connect可能の判定
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        /// <returns></returns>
        public bool CanConnect(uint nComponentID)
        {
            // With no sub-ids the answer is true without asking the grid view model; either way it
            // is kept in CanCloseFlg for Connected.
            var result = true;
            var comps = _componentService.GetComponentList(nComponentID);
            if (comps.Count > 0)
            {
                result = _tableEditGridViewModel.CanConnect(comps);
            }
            CanCloseFlg = result;
            return result;
        }

        /// <summary>
        /// Connect直前確認
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void BeginConnect(uint nComponentID)
        {
            // Hands the sub-ids to the grid view model before the connection happens; nothing is
            // stored here.
            var comps = _componentService.GetComponentList(nComponentID);
            if (comps.Count > 0)
            {
                _tableEditGridViewModel.Connected(comps);
            }
        }

        /// <summary>
        /// Connect完了
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Connected(uint nComponentID)
        {
            // Acts on the CanConnect result kept in CanCloseFlg; viewClose then clears it.
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Disconnect可能の判定
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        /// <returns></returns>
        public bool CanDisconnect(uint nComponentID)
        {
            var result = true;
            var comps = _componentService.GetComponentList(nComponentID);
            if (comps.Count > 0)
            {
                // Same pattern as CanConnect, with Disconnected reading the kept result.
                result = _tableEditGridViewModel.CanDisconnect(comps);
            }
            CanCloseFlg = result;
            return result;
        }

        /// <summary>
        /// Disconnect直前確認
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void BeginDisconnect(uint nComponentID)
        {
            var comps = _componentService.GetComponentList(nComponentID);
            if (comps.Count > 0)
            {
                _tableEditGridViewModel.Disconnected(comps);
            }
        }

        /// <summary>
        /// Disconnect完了
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Disconnected(uint nComponentID)
        {
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// 削除の可否チェック
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        /// <param name="bMsgVisible">メッセージ表示フラグ</param>
        /// <returns></returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            var result = true;
            var comps = _componentService.GetComponentList(nComponentID);
            if (comps.Count > 0)
            {
                // The grid view model decides, and the result is kept in CanCloseFlg for Delete.
                result = _tableEditGridViewModel.CanDelete(comps);
            }
            CanCloseFlg = result;
            return result;
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Delete(uint nComponentID)
        {
            // Unlike connect and disconnect, the notification and the close check happen in this
            // one call.
            var comps = _componentService.GetComponentList(nComponentID);
            if (comps.Count > 0)
            {
                _tableEditGridViewModel.Deleted(comps);
            }
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Empty: the delete notification and close check are done in Delete.
        /// </summary>
        public void Deleted(uint nComponentID)
        {
        }

        /// <summary>
        /// 閉じれるかチェック
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        { 
            // The answer comes entirely from the grid view model.
            return _tableEditGridViewModel.CanClose();
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
            // The null checks let Close run from AddComponent's failure path or before any event
            // was handled. It only closes the child view models and does not remove views or
            // regions.
            if (_tableEditGridViewModel != null)
            {
                _tableEditGridViewModel.Close();
            }
            if (_tableEditMenuViewModel != null)
            {
                _tableEditMenuViewModel.Close();
            }
        }

        /// <summary>
        /// プロジェクト保存の可否判定
        /// </summary>
        /// <returns>true：可、false：不可</returns>
        public bool CanSaveProject()
        {
            return true;                      //オーバーライドする場合は変更してください。
        }

        /// <summary>
        /// プロジェクト保存
        /// </summary>
        public void SavedProject()
        {
            //オーバーライドする場合は記述してください。
        }

        /// <summary>
        /// 破棄
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:リテラル文字列はローカライズ可能なリソースから取得して渡さなければならない", Justification = "<保留中>")]
        protected virtual void Dispose(bool disposing)
        {
            // Second and later calls return at once, so repeated Dispose calls are harmless.
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            // With disposing false, as from the finalizer, only the flag is set and no managed
            // object is touched.
            if (disposing)
            {
                //ビューの削除
                if (_teGridView != null
                    && _localRegionManager != null
                    && _localRegionManager.Regions.ContainsRegionWithName("TableEditGridRegion"))
                {
                    // Removes the view from its region and then removes the region itself.
                    // Checking ContainsRegionWithName first skips a region that is already gone.
                    _localRegionManager.Regions["TableEditGridRegion"].Remove(_teGridView);
                    _localRegionManager.Regions.Remove("TableEditGridRegion");
                }
                if (_teMenuView != null
                    && _localRegionManager != null
                    && _localRegionManager.Regions.ContainsRegionWithName("TableEditMenuRegion"))
                {
                    _localRegionManager.Regions["TableEditMenuRegion"].Remove(_teMenuView);
                    _localRegionManager.Regions.Remove("TableEditMenuRegion");
                }

                //イベントの解除
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddComponent);

                //ビューモデルの解除
                if (_tableEditGridViewModel != null) _tableEditGridViewModel.Dispose();
                // The Unsubscribe just above matters because the subscription holds a strong
                // reference that would otherwise keep this view model reachable from the event
                // aggregator.
                _tableEditGridViewModel = null;
                if (_tableEditMenuViewModel != null) _tableEditMenuViewModel.Dispose();
                _tableEditMenuViewModel = null;
                // The model needs no null check: it is set in the constructor and cleared only
                // here, after the _disposed guard.
                _observableTableEditModel.Dispose();
                _observableTableEditModel = null;

                _teGridView = null;
                _teMenuView = null;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~TableEditViewModel()
        {
            // Finalizer path: Dispose(false) only marks the instance as disposed.
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // このインスタンスによって保持されているすべてのリソースを解放
            this.Dispose(true);

            // ガベージ コレクションのタイミングを利用可能にしてデストラクタを呼び出すのを防止
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Opens a table from a file path in the docking region with open mode 1. Unlike the editor view
 * model, it builds the grid and menu view models and views in its constructor and wires the menu
 * to the grid's MenuEnabled, MenuCommand and close request from the start. AddComponent handles
 * one AddFunctionServoEvents publication aimed at TableEditViewerView: it collects slot ids, adds
 * the views to the viewer regions, and sets the file path and extension on the model. It then
 * initialises the model and closes the view on failure. Close removes the viewer regions and
 * publishes ViewerViewCloseEvents with the first servo component id.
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
using System.IO;
using System.Windows.Forms;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    /// <summary>
    /// テーブル編集ビューワーView-ViewModel
    /// </summary>
    public class TableEditViewerViewModel : BindableBase, ITableEditViewerViewModel, ITableEditViewModel, IDisposable, ICloseService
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
        /// テーブル編集ビューワーグリッド-ビュー
        /// </summary>
        private TableEditGridView _teGridView;

        /// <summary>
        /// テーブル編集ビューワーメニュー-ビュー
        /// </summary>
        private TableEditMenuView _teMenuView;

        /// <summary>
        /// 開くファイルのパス
        /// </summary>
        private string _openFilePath;

        /// <summary>
        /// サーボコンポーネントID
        /// </summary>
        private List<uint> _servoCmpId;

        /// <summary>
        /// オープンモード
        /// </summary>
        private const int _OPEN_MODE = 1;

        /// <summary>
        /// テーブル編集ビューワーView
        /// </summary>
        public TableEditViewerView TableEditViewerView { get; set; }

        /// <summary>
        /// 破棄フラグ
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TableEditViewerViewModel(IUnityContainer container, IRegionManager regionManager, TableEditViewerView _tableEditViewerView)
        {
            _container = container;
            _regionManager = regionManager;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _componentService = _container.Resolve<IComponentService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _resourceService = _container.Resolve<IResourceService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _observableTableEditModel = _container.Resolve<IObservableTableEditModel>();
            _observableTableEditModel.OpenMode = _OPEN_MODE;

            //テーブル編集グリッド-ビューモデル
            _tableEditGridViewModel = _container.Resolve<ITableEditGridViewModel>();
            // One model instance is shared by the grid and menu view models, so both see the same
            // table state.
            _tableEditGridViewModel.ObservableTableEditModel = _observableTableEditModel;

            //テーブル編集ビューワー
            TableEditViewerView = _tableEditViewerView;
            _tableEditGridViewModel.TableEditViewerView = TableEditViewerView;
            _tableEditGridViewModel.OpenMode = _OPEN_MODE;

            //テーブル編集メニュー-ビューモデル
            _tableEditMenuViewModel = _container.Resolve<ITableEditMenuViewModel>();
            _tableEditMenuViewModel.ObservableTableEditModel = _observableTableEditModel;
            _tableEditMenuViewModel.OpenMode = _OPEN_MODE;
            //テーブル編集ビューワーグリッド-ビュー
            _teGridView = new TableEditGridView();
            _teGridView.GridViewModel = _tableEditGridViewModel;
            //テーブル編集ビューワーメニュー-ビュー
            _teMenuView = new TableEditMenuView();
            _teMenuView.MenuViewModel = _tableEditMenuViewModel;

            //テーブル編集ビューワーグリッド-ビューモデルの初期状態を設定
            _tableEditMenuViewModel.MenuEnabled = _tableEditGridViewModel.MenuEnabled;
            //メニュー
            _tableEditGridViewModel.ViewCloseHandler += viewClose;
            // This wiring is done before any file is loaded, so a close request from the grid view
            // model always reaches viewClose.
            _tableEditMenuViewModel.MenuCommand = _tableEditGridViewModel.MenuCommand;

            //テーブル編集ビューワー開く
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddComponent, true);
        }
        
        /// <summary>
        /// ビューへのコンポーネント追加(デバック済)
        /// </summary>
        /// <param name="e">引数</param>
        private void AddComponent(AddFunctionEventArgs e)
        {
            // Filters the shared event down to publications for this viewer view.
            if (!e.TargetType.Equals(typeof(TableEditViewerView)))
            {
                return;
            }

            var cmpIdList = e.IDList;
            if (cmpIdList.Count <= 0)
            {
                return;
            }

            //サーボID
            _servoCmpId = new List<uint>();

            //スロットリスト
            var slotList = new List<uint>();
            foreach (var cmpId in cmpIdList)
            {
                // Every requested component id is kept for Close, which publishes the first one;
                // each id also expands into its sub-ids for the slot list.
                _servoCmpId.Add(cmpId);
                foreach (var clId in _componentService.GetComponentList(cmpId))
                {
                    slotList.Add(clId);
                }
            }

            // Only _servoCmpId has changed when this returns, and the subscription stays, so a
            // later event can still open the view.
            if (slotList.Count <= 0)
            {
                return;
            }

            // A set path means this instance already opened a file, so further events are ignored.
            if (!string.IsNullOrEmpty(_openFilePath))
            {
                return;
            }

            var dockRegion = _regionManager.Regions["DockingRegion"];
            if (dockRegion == null)
            {
                return;
            }

            // The views go into regions reached through the docking region's local manager, which
            // is kept for Close. The main manager is then put back on the docking region.
            _localRegionManager = dockRegion.RegionManager;
            _localRegionManager.Regions["TableEditViewerGridRegion"].Add(_teGridView, null, true);
            _localRegionManager.Regions["TableEditViewerMenuRegion"].Add(_teMenuView, null, true);

            dockRegion.RegionManager = _regionManager;

            _openFilePath = e.Arg;
            _observableTableEditModel.FunctionNo = 0;
            // Extension is the lower-case extension without its dot: for a path ending in
            // table.CSV, GetExtension gives .CSV, ToLower gives .csv and Replace gives csv.
            // FunctionNo is fixed at 0, while the editor parses it from e.Arg.
            _observableTableEditModel.Extension = Path.GetExtension(e.Arg).ToLower().Replace(".", "");

            //テーブル編集初期処理
            _observableTableEditModel.TableEditBegin(slotList);
            // TableEditBegin runs outside the try, so its exceptions reach the caller. Failures
            // while setting the path, initialising or building the grid are all reported with one
            // message.
            try
            {
                _observableTableEditModel.OpenFilePath = _openFilePath;
                //ファンクション初期化
                _observableTableEditModel.TableEditInit(slotList);
                if (1 == _tableEditGridViewModel.SetGridInit(cmpIdList[0]))
                {
                    //テーブル編集データ設定
                    _tableEditGridViewModel.SetTableEditData();
                }
                else
                {
                    // A SetGridInit result other than 1 closes the view; ViewCloseFlg is set first
                    // because viewClose only closes when it is true.
                    _tableEditGridViewModel.ViewCloseFlg = true;
                    viewClose();
                }
            }
            catch (Exception)
            {
                // Any exception shows the MB_ERR_DIF_EXTENSION_EXP resource message, ends the
                // table edit for the same slots and closes the view.
                _msgboxService.ShowMsg(_resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.MB_ERR_DIF_EXTENSION_EXP)),
                                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                _observableTableEditModel.TableEditEnd(slotList);
                _tableEditGridViewModel.ViewCloseFlg = true;
                viewClose();
            }
            // Reached after success and after both failure paths, so each instance loads at most
            // one file; the early returns above skip it.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddComponent);
        }

        /// <summary>
        /// ビューの閉じる処理(デバック済)
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void viewClose(object s, EventArgs e)
        {
            // Unlike the editor, no pending-operation flag holds back the close request here.
            viewClose();
        }

        /// <summary>
        /// ビュー閉じる処理-サブ(デバック済)
        /// </summary>
        private void viewClose()
        {
            if (_tableEditGridViewModel != null
                && _tableEditGridViewModel.ViewCloseFlg)
            {
                _funcCallService.DockingRegionViewClose(typeof(TableEditViewerView).ToString(), this);
            }
        }

        /// <summary>
        /// 閉じれるかチェック
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            // The viewer never refuses to close.
            return true;
        }

        /// <summary>
        /// 閉じる(デバック済)
        /// </summary>
        public void Close()
        {
            if (_tableEditGridViewModel != null)
            {
                _tableEditGridViewModel.Close();
            }
            if (_tableEditMenuViewModel != null)
            {
                _tableEditMenuViewModel.Close();
            }

            // _localRegionManager is set only once AddComponent reached the region step. It is
            // cleared before DockingRegionViewClose so that a repeated Close skips this block.
            if (_localRegionManager != null)
            {
                _localRegionManager.Regions.Remove("TableEditViewerGridRegion");
                _localRegionManager.Regions.Remove("TableEditViewerMenuRegion");
                _localRegionManager = null;

                _funcCallService.DockingRegionViewClose(typeof(TableEditViewerView).ToString(), this);

                // Tells listeners which servo's viewer closed, using the first id from the handled
                // event.
                _eventAggregator.GetEvent<ViewerViewCloseEvents>().Publish(_servoCmpId[0]);

            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:リテラル文字列はローカライズ可能なリソースから取得して渡さなければならない", Justification = "<保留中>")]
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            // Unlike the editor, the child view models are disposed without null checks because
            // the constructor always creates them. Views and regions are removed in Close, not
            // here.
            if (disposing)
            {
                //イベントの解除
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddComponent);

                //ビューモデルの解除
                _tableEditGridViewModel.Dispose();
                _tableEditGridViewModel = null;
                _tableEditMenuViewModel.Dispose();
                _tableEditMenuViewModel = null;
                _observableTableEditModel.Dispose();
                _observableTableEditModel = null;


                _teGridView = null;
                _teMenuView = null;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~TableEditViewerViewModel()
        {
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

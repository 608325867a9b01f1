/*
 * Backs the product information docking view. It wires a grid view model to a shared observable
 * model and reacts to AddFunctionServoEvents aimed at ProductInfoView. On that event it gathers
 * the child components of every top-level component, binds the grid view found in
 * "ProductInfoGridViewRegion" and, behind a progress window, loads product data, records
 * connection status and fills the grid. It also takes part in the host's connect, delete, close
 * and save protocols. CanDelete, Delete and the grid's close request share CanCloseFlg to decide
 * who closes the view. Dispose unsubscribes from the event and removes the region.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Modules.ProductInfo.Views;
using NorroBex.Modules.ProductInfo.Interface;
using System;

namespace NorroBex.Modules.ProductInfo.ViewModels
{
    /// <summary>製品情報Viewモデル</summary>
    public class ProductInfoViewModel : BindableBase, IProductInfoViewModel, IDisposable, IConnectService, ICloseService, ISaveProjectService
    {
        private readonly IUnityContainer _container;                // Unityコンテナ
        private readonly IRegionManager _regionManager;             // Regionマネージャ
        private readonly IEventAggregator _eventAggregator;         // EventAggregator
        private readonly IComponentService _componentService;       // コンポーネント利用サービス
        private readonly IFunctionService _funcCallService;         // 動的Region作成・破棄
        private readonly IProductInfoService _productInfoService;    // 製品情報利用サービス
        private readonly IProgressWindowService _pwService;
        private readonly IErrorService _errorService;

        /// <summary>
        /// The same model instance is handed to the grid view model, so both work on one set of
        /// product data.
        /// </summary>
        private IObservableProductInfoModel _observableProductInfoModel;
        private IProductInfoGridViewModel _productInfoGridViewModel;
        /// <summary>
        /// Null until the first AddComponent binds a grid view from the region, and then cached.
        /// </summary>
        private ProductInfoGridView _pGridView;

        public ProductInfoView ProductView { get; set; }

        /// <summary>コンストラクタ</summary>
        /// <param name="container">Unityコンテナql</param>
        public ProductInfoViewModel( IUnityContainer container,
                              IRegionManager regionManager,
                              ProductInfoView _productView )
        {
            _container = container;
            _regionManager = regionManager;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _componentService = _container.Resolve<IComponentService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _pwService = _container.Resolve<IProgressWindowService>();
            _errorService = container.Resolve<IErrorService>();

            _observableProductInfoModel = _container.Resolve<IObservableProductInfoModel>();
            ProductView = _productView;

            _productInfoGridViewModel = _container.Resolve<IProductInfoGridViewModel>();
            _productInfoGridViewModel.ObservableParameterM = _observableProductInfoModel;
            _productInfoGridViewModel.ProductView = _productView;
            // The grid view model raises this when it wants the docking view closed.
            _productInfoGridViewModel.ViewCloseHandler += viewClose;

            // With true (keepSubscriberReferenceAlive), Prism holds a strong reference to this
            // handler, so Dispose must unsubscribe or this instance stays reachable.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddComponent, true);
        }

        private void AddComponent(AddFunctionEventArgs args)
        {
            // 自身へのイベントでなければ無視
            if (!args.TargetType.Equals(typeof(ProductInfoView))) { return; }

            // The first ID in the event's list is taken as the selected component, so the list
            // must not be empty.
            uint SelectComponentID = args.IDList[0];        // 選択コンポーネントID

            List<uint> ServoIdList = new List<uint>();
            // The top-level IDs are fetched with UInt32.MaxValue as the parent, and the method
            // returns early if there are none.
            ServoIdList = _componentService.GetComponentList(UInt32.MaxValue);
            if (ServoIdList.Count <= 0) { return; }
            
            List<uint> componentList = new List<uint>();
            // Flattens the children of every top-level ID into one list. If none have children,
            // nothing further happens.
            foreach (uint ServoID in ServoIdList)
            {
                foreach (uint comId in _componentService.GetComponentList(ServoID))
                {
                    componentList.Add(comId);
                }
            }

            if (componentList.Count <= 0) { return; }

            // Edit ViewModelを設定
            if (_pGridView == null)
            {
                var region = _regionManager.Regions["ProductInfoGridViewRegion"];
                if (region == null) { return; }

                foreach (var view in region.Views)
                {
                    if (view.GetType().Equals(typeof(ProductInfoGridView)))
                    {
                        ProductInfoGridView castView = view as ProductInfoGridView;

                        if (castView.ParaEditViewModel == null)
                        {
                            castView.ParaEditViewModel = _productInfoGridViewModel;
                            _pGridView = castView;
                            break;
                        }
                    }
                }
            }

            // Any progress window still open is closed before a new one is created and shown.
            _pwService.CloseProgressWindow(1);
            _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false, false);
            _pwService.ShowProgressWindow();

            // 選択機器の処理
            _observableProductInfoModel.ProductInfoBegin(args.IDList);

            uint status = 0;
            // A nonzero status marks every collected child with that status and reports it to the
            // error service, but the initialization below still runs.
            status = _observableProductInfoModel.CheckConnectServo(SelectComponentID);
            if( status != 0)
            {
                foreach (uint DisconnectID in componentList)
                {
                    _observableProductInfoModel.SetConnectServoBegin(DisconnectID, status);
                }

                _errorService.SetError(status);
            }

            // 追加機器の処理
            _observableProductInfoModel.ProductInfoInit(ServoIdList, SelectComponentID);

            // The grid gets the same status, so it can show data for a failed connection check.
            _productInfoGridViewModel.SetServoData(status);

            // The progress window closes before the connection state of each child is ended.
            _pwService.CloseProgressWindow(1);

            // 切断機器の処理
            foreach (uint DisonnectID in componentList)
            {
                _observableProductInfoModel.SetConnectServoEnd(DisonnectID);
            }

            // Partial Viewを設定
            _regionManager.Regions["ProductInfoGridViewRegion"].Activate(_pGridView);

        }

        /// <summary>
        /// Set by CanDelete and read by Delete and the grid's close handler. viewClose resets it to
        /// false.
        /// </summary>
        private bool CanCloseFlg = false;

        /// <summary>表示内容の破棄イベント</summary>
        private void viewClose( object s, EventArgs e )
        {
            // 表示内容の破棄
            if (!CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Closes the docking view only if the grid view model sets ViewCloseFlg, and clears
        /// CanCloseFlg either way.
        /// </summary>
        private void viewClose()
        {
            // 表示内容の破棄
            if (this._productInfoGridViewModel != null)
            {
                if (this._productInfoGridViewModel.ViewCloseFlg)
                {
                    this._funcCallService.DockingRegionViewClose(typeof(ProductInfoView).ToString(), this);
                }
            }
            CanCloseFlg = false;
        }

        #region IConnectService

        /// <summary>機器接続可能チェック</summary>
        public bool CanConnect(uint nComponentID) { return true; }

        /// <summary>機器接続開始</summary>
        public void BeginConnect(uint nComponentID) { }

        /// <summary>機器接続完了</summary>
        public void Connected(uint nComponentID) { }

        /// <summary>機器切断可能チェック</summary>
        public bool CanDisconnect(uint nComponentID) { return true; }

        /// <summary>機器切断開始</summary>
        public void BeginDisconnect(uint nComponentID) { }

        /// <summary>機器切断完了</summary>
        public void Disconnected(uint nComponentID) { }

        /// <summary>機器削除可能チェック</summary>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            bool flg = true;

            List<uint> connectedComponentList = _componentService.GetComponentList(nComponentID);
            if ( connectedComponentList.Count > 0 )
            {
                flg = this._productInfoGridViewModel.CanDelete(connectedComponentList);
            }
            CanCloseFlg = flg;

            return flg;
        }

        /// <summary>機器削除開始</summary>
        public void Delete(uint nComponentID)
        {
            List<uint> connectedComponentList = new List<uint>();
            connectedComponentList.Add(nComponentID);
            this._productInfoGridViewModel.Deleted(connectedComponentList);

            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>機器削除完了</summary>
        public void Deleted(uint nComponentID) { }

        /// <summary>機能の削除可能チェック</summary>
        public bool CanClose()
        {
            // Whether the view may close is left entirely to the grid view model.
            return this._productInfoGridViewModel.CanClose();
        }

        /// <summary>機能を閉じる</summary>
        public void Close()
        {
            if (this._productInfoGridViewModel != null)
            {
                this._productInfoGridViewModel.Close();
            }
        }

        #endregion

        #region ISaveProjectService

        /// <summary>プロジェクトファイル保存可能チェック</summary>
        public bool CanSaveProject()
        {
            return true;
        }

        /// <summary>プロジェクトファイル保存処理</summary>
        public void SavedProject() { }

        #endregion

        #region IDisposable

        // デストラクタ
        ~ProductInfoViewModel() { Dispose(false); }

        // 廃棄元フラグ
        private bool _disposed = false;

        // インスタンスを廃棄する
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        // 廃棄処理の本体
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    if (this._pGridView != null)
                    {
                        if (this._regionManager.Regions.ContainsRegionWithName("ProductInfoGridViewRegion"))
                        {
                            this._regionManager.Regions["ProductInfoGridViewRegion"].Remove(this._pGridView);
                            this._regionManager.Regions.Remove("ProductInfoGridViewRegion");
                        }
                    }

                    //イベントを削除
                    _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddComponent);

                    //ProductInfoGridViewModel廃棄
                    this._productInfoGridViewModel.Dispose();
                    this._productInfoGridViewModel = null;      // nullに設定をしてUIから参照されていないかチェックする

                    //ObservableProductInfoModel廃棄
                    this._observableProductInfoModel.Dispose();
                    this._observableProductInfoModel = null;    // nullに設定をしてUIから参照されていないかチェックする

                    //ProductInfoGridView廃棄
                    this._pGridView = null;
                }
            }
            this._disposed = true;
        }
        #endregion  //IDisposable
    }
}

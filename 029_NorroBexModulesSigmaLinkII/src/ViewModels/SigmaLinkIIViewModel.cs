/*
 * Manages a tabbed set of axis grid views inside the main view, one per axis component. Servo-add
 * events aimed at the main view type either create a grid view and axis item or select the one
 * already present. Delete events, the delete command, component deletion and Close all end in
 * DelAxis. DelAxis drops the item and its id, ends the function for that axis, disposes its view
 * and closes the docked view once no axis remains. m_AxisCompIDList tracks the ids in AxisViewList
 * and must change together with it. CanDisconnect and CanDelete set CanCloseFlg, so a later
 * Disconnected call closes the view.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Modules.SigmaLinkII.Events;
using NorroBex.Modules.SigmaLinkII.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.ViewModels
{
    public class SigmaLinkIIViewModel : BindableBase, ICloseService, IConnectService
    {
        #region プロパティ
        
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// これは、ビューに表示されているビューコンポーネントではなく、
        /// プロジェクトツリーに表示されるコンポーネントのサービスへの参照です。
        /// </summary>
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IFunctionServo _functionServo;

        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;

        public SigmaLinkIIMainView SigmaLinkIIMView { get; set; }

        #region 軸
        /// <summary>
        /// Ids of axes that already have an item; AddServo uses it to reject duplicates and Close
        /// walks it. Entries are added and removed together with AxisViewList items.
        /// </summary>
        private List<uint> m_AxisCompIDList = new List<uint>();
        /// <summary>
        /// Set true by CanDisconnect and CanDelete; Disconnected closes the view only while it is
        /// set, and viewClose resets it to false.
        /// </summary>
        private bool CanCloseFlg;
        #endregion

        private ObservableCollection<SigmaLinkIIAxisItem> _AxisViewList = new ObservableCollection<SigmaLinkIIAxisItem>();
        public ObservableCollection<SigmaLinkIIAxisItem> AxisViewList
        {
            get { return _AxisViewList; }
            set { SetProperty(ref _AxisViewList, value); }
        }

        /// <summary>
        /// Item bound as the selected tab; AddServo sets it to the new or already present axis.
        /// </summary>
        private SigmaLinkIIAxisItem _SelectAxisView;
        public SigmaLinkIIAxisItem SelectAxisView
        {
            get { return _SelectAxisView; }
            set { SetProperty(ref _SelectAxisView, value); }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public SigmaLinkIIViewModel(IUnityContainer container, IRegionManager regionManager, SigmaLinkIIMainView _sigmaLinkIIMView)
        {
            _disposed = false;
            _container = container;
            _regionManager = regionManager;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            // サービスのインスタンスを生成
            _componentService = _container.Resolve<IComponentService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _resourceService = _container.Resolve<IResourceService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();


            SigmaLinkIIMView = _sigmaLinkIIMView;
            // Both subscriptions pass keepSubscriberReferenceAlive as true, so the aggregator
            // holds strong references to this object until Dispose unsubscribes.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddServo, true);
            _eventAggregator.GetEvent<DeleteAxisEvent>().Subscribe(DeleteAxis, true);
        }

        #endregion

        #region メソッド

        private void AddServo(AddFunctionEventArgs e)
        {
            // Servo-add events are shared, so only those aimed at the SigmaLinkII main view are
            // handled here.
            if (!e.TargetType.Equals(typeof(SigmaLinkIIMainView)))
            {
                return;
            }
            // Only the first id in the list is used; an empty list is ignored.
            var item = e.IDList;
            if (item.Count <= 0)
            {
                return;
            }
            var axisCompList = _componentService.GetComponentList(item[0]);

            // Stays 0 when the servo has no child components, so such a servo is tracked under id
            // 0 and a second one counts as already open.
            uint axisCompId = 0;
            if (axisCompList.Count() > 0)
            {
                axisCompId = axisCompList[0];
            }

            // A new axis gets an item; an id already in the list only reselects its tab.
            if ((m_AxisCompIDList.Count == 0) || (!m_AxisCompIDList.Exists(x => x == axisCompId)))
            {
                m_AxisCompIDList.Add(axisCompId);

                var sigmaLinkIIMatrix = new SigmaLinkIIAxisItem();
                sigmaLinkIIMatrix.AxisId = axisCompId;

                string AxisName = "";
                string dispAxisName = "";

                // The display index is looked up on the parent of the axis component and the name
                // on the axis itself; a failed lookup leaves an empty string.
                uint servoComponentId = _componentService.GetComponentParentID(axisCompId);

                if (!_productInfoService.GetDispServoIndexInfo(servoComponentId, ref dispAxisName))
                {
                    dispAxisName = "";
                }

                if (!_productInfoService.GetServoName(axisCompId, ref AxisName))
                {
                    AxisName = "";
                }

                // Example: index "1" and name "Servo" give "1-Servo"; an empty name gives just
                // "1", with no dash.
                if (!string.IsNullOrEmpty(AxisName))
                {
                    AxisName = dispAxisName + "-" + AxisName;
                }
                else
                {
                    AxisName = dispAxisName;
                }
                sigmaLinkIIMatrix.AxisNm = AxisName;

                // カスタムビューはView.SigmaLinkIIメインビュー
                var axView = new SigmaLinkIIGridView(_container, axisCompId, SigmaLinkIIMView);
                sigmaLinkIIMatrix.AxisView = axView;


                // The command runs DelAxis with its parameter as the item to remove.
                sigmaLinkIIMatrix.CommandAxisDel = new DelegateCommand<SigmaLinkIIAxisItem>(DelAxis);

                var item1 = AxisViewList.FirstOrDefault();
                if (item1 != null)
                {
                    SigmaLinkIIGridViewModel viewModel = (SigmaLinkIIGridViewModel)item1.AxisView.DataContext;
                    SigmaLinkIIGridViewModel viewModelItem = (SigmaLinkIIGridViewModel)sigmaLinkIIMatrix.AxisView.DataContext;
                    sigmaLinkIIMatrix.AxisView.DataContext = viewModelItem;
                }
                AxisViewList.Add(sigmaLinkIIMatrix);
                    
                SelectAxisView = sigmaLinkIIMatrix;
            }
            else
            {
                // Finds the tab by the id its grid view model reports; if none matches, the main
                // view is left as it is.
                var newItem = AxisViewList.FirstOrDefault(x => x.AxisView.GridViewModel.GetAxisComponentID() == axisCompId);
                if (newItem == null)
                {
                    return;
                }
                SelectAxisView = newItem;
            }

            // Reached for both a new and a reselected axis, so the main view is shown whenever a
            // matching servo is added.
            SigmaLinkIIMView.Visibility = Visibility.Visible;  
        }

        private void DeleteAxis(uint axisCompId)
        {
            // No match gives null, which DelAxis ignores.
            var item = AxisViewList.FirstOrDefault(x => x.AxisView.GridViewModel.GetAxisComponentID() == axisCompId);
            DelAxis(item);
        }

        private void DelAxis(SigmaLinkIIAxisItem item)
        {
            if (item == null || AxisViewList == null)
            {
                return;
            }
            // 指定要素がnullの時は処理しない
            if (item.AxisView != null && item.AxisView.GridViewModel != null)
            {
                var ret = item.AxisView.GridViewModel;
                var gridCompID = ret.GetAxisComponentID();
                // The item and id are removed first, then the function for the axis is ended, then
                // its view is disposed. The grid view model is read before disposal, so its id is
                // still available.
                AxisViewList.Remove(item);
                m_AxisCompIDList.Remove(gridCompID);
                _funcCallService.FuncExit(SigmaFuncExecuteID.SigmaLinkII, gridCompID);
                item.AxisView.Dispose();
                // Removing the last axis closes the docked main view.
                if (AxisViewList.Count == 0)
                {
                    viewClose();
                }
            }
        }

        /// <summary>
        /// Event-handler form; it closes only while CanCloseFlg is false, that is, when no
        /// disconnect or delete has been announced.
        /// </summary>
        private void viewClose(object s, EventArgs e)
        {
            if (!CanCloseFlg)
            {
                viewClose();
            }
        }

        private void viewClose()
        {
            // The docking region view is keyed by the main view's type name; clearing the flag
            // afterwards stops a later Disconnected from closing again.
            _funcCallService.DockingRegionViewClose((typeof(SigmaLinkIIMainView)).ToString(), this);
            CanCloseFlg = false;
        }
        #endregion

        #region 閉じる

        /// <summary>
        /// 閉じるの確認
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            var ret = true;
            if (AxisViewList != null)
            {
                foreach (SigmaLinkIIAxisItem item in AxisViewList)
                {
                    SigmaLinkIIGridViewModel viewModel = item.AxisView.DataContext as SigmaLinkIIGridViewModel;
                }
            }
            return ret;
        }

        #endregion

        #region 接続

        /// <summary>
        /// Connecting needs no preparation here: any component is accepted and the begin and
        /// connected callbacks do nothing.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            return true;
        }

        public void BeginConnect(uint nComponentID)
        {
        }

        public void Connected(uint nComponentID)
        {
        }

        #endregion

        #region 切断

        public bool CanDisconnect(uint nComponentID)
        {
            // Marks that Disconnected should close the view.
            CanCloseFlg = true;

            return true;
        }

        public void BeginDisconnect(uint nComponentID)
        {
            var gridList = _componentService.GetComponentList(nComponentID);

            if (gridList.Count <= 0)
            {
                return;
            }
        }

        public void Disconnected(uint nComponentID)
        {
            // Closes only if CanDisconnect or CanDelete ran first and no viewClose has reset the
            // flag since.
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        #endregion

        #region 削除

        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // Deletion is never refused; the flag lets a following Disconnected close the view.
            CanCloseFlg = true;
            return true;
        }

        public void Delete(uint nComponentID)
        {
            // Child components of the deleted one; every axis item whose AxisId is among them is
            // removed.
            List<uint> ids = _componentService.GetComponentList(nComponentID);
            if (ids.Count <= 0)
            {
                return;
            }
            if (AxisViewList != null)
            {
                // Iterates a copy because DelAxis removes from AxisViewList, and changing the live
                // collection during enumeration would throw.
                foreach (var item in AxisViewList.ToList())
                {
                    foreach (var id in ids)
                    {
                        if (item.AxisId == id)
                        {
                            DelAxis(item);
                            break;
                        }
                    }
                }
            }
            
        }

        public void Deleted(uint nComponentID)
        {
        }

        #endregion

        #region IClosedServiceの実装

        public void Close()
        {
            // The copy is needed because DeleteAxis reaches DelAxis, which removes ids from
            // m_AxisCompIDList while it is being walked.
            List<uint> AxisList = new List<uint>(m_AxisCompIDList);
            foreach (var iD in AxisList)
            {
                DeleteAxis(iD);
            }
        }

        #endregion

        #region IDisposableの実装

        protected virtual void Dispose(bool disposing)
        {
            // Calls after the first do nothing.
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            // Views and subscriptions are touched only on an explicit Dispose; the finalizer
            // passes false and skips them.
            if (disposing)
            {
                if (AxisViewList != null)
                {
                    foreach (var item in AxisViewList)
                    {
                        // 各リソースの廃棄処理
                        item.AxisView.Dispose();
                    }
                }
                AxisViewList.Clear();
                AxisViewList = null;

                // Needed because the subscriptions hold strong references; without this the
                // aggregator keeps delivering events to a disposed object.
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);
                _eventAggregator.GetEvent<DeleteAxisEvent>().Unsubscribe(DeleteAxis);
                SigmaLinkIIMView.Dispose();
                SigmaLinkIIMView = null;
            }
        }

        ~SigmaLinkIIViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once Dispose(true) has run, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;

        #endregion
    }
}

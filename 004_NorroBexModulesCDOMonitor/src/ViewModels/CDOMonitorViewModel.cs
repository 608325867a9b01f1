/*
 * Coordinates the CDO monitor docking view. The constructor resolves one shared observable model
 * and three child view models (edit grid, category, menu), hands each the model and cross-wires
 * their commands. When AddFunctionServoEvents targets CDOMonitorView, the IDs are expanded into
 * component IDs, the children attach to free views in three named regions, and the model, grid
 * columns and category tree are initialized. Connect, disconnect and delete run in two steps: each
 * Can* check needs a finished load, asks the grid and stores the answer in CanCloseFlg, which the
 * later step uses to decide on closing.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.Views;
using NorroBex.Modules.CDOMonitor.Interface;

namespace NorroBex.Modules.CDOMonitor.ViewModels
{
    public class CDOMonitorViewModel :
        BindableBase, ICDOMonitorViewModel, IDisposable, IConnectService, ICloseService, ISaveProjectService
    {
        #region メンバ変数
        private IUnityContainer _container = null;
        private IRegionManager _regionManager = null;
        private IEventAggregator _eventAggregator = null;
        private readonly IComponentService _componentService = null;
        private IFunctionService _funcCallService = null;
        private readonly IInterprocessComService _interprocComService = null;
        private IObservableCDOMonitorModel _oparameterModel = null;
        private ICDOMonitorEditGridViewModel _parameterEditGridViewModel = null;
        private ICDOMonitorCategoryViewModel _parameterCategoryViewModel = null;
        private ICDOMonitorMenuViewModel _parameterMenuViewModel = null;

        /// <summary>
        /// Views claimed by AddCompornent. Each stays null until a matching unclaimed view is
        /// found, and Dispose checks it before removing anything from the regions.
        /// </summary>
        CDOMonitorEditGridView _pEditView = null;
        CDOMonitorCategoryView _pCategoryView = null;
        CDOMonitorMenuView _pMenuView = null;

        /// <summary>
        /// Holds the answer of the latest CanConnect, CanDisconnect or CanDelete. When true,
        /// Connected, Disconnected and Delete close the view; when false, a close request raised by
        /// the edit grid closes it at once. viewClose resets it to false.
        /// </summary>
        bool CanCloseFlg = false;
        #endregion

        #region プロパティ
        /// <summary>
        /// The docking view passed to the constructor; it is also handed to the edit grid view
        /// model.
        /// </summary>
        public CDOMonitorView ParmView { get; set; }
        #endregion

        #region メソッド
        public CDOMonitorViewModel(IUnityContainer container,
            IRegionManager regionManager,
            CDOMonitorView _parmView)
        {
            this._container = container;
            this._regionManager = regionManager;

            this._eventAggregator = container.Resolve<IEventAggregator>();
            this._componentService = container.Resolve<IComponentService>();
            this._funcCallService = container.Resolve<IFunctionService>();
            this._interprocComService = container.Resolve<IInterprocessComService>();

            this._oparameterModel = container.Resolve<IObservableCDOMonitorModel>();
            // The model is resolved once and shared by all three children, so they read and edit
            // the same parameter data.
            this._oparameterModel.OpenMode = (int)OpenCdoType.Monitor;
            this.ParmView = _parmView;

            this._parameterEditGridViewModel = container.Resolve<ICDOMonitorEditGridViewModel>();
            this._parameterEditGridViewModel.ObservableParameterM = this._oparameterModel;
            // Each child receives 0 as its open mode; of the three, the menu view model shown here
            // treats only the Viewer value specially.
            this._parameterEditGridViewModel.OpenMode = 0;
            this._parameterEditGridViewModel.ParmView = _parmView;

            this._parameterCategoryViewModel = container.Resolve<ICDOMonitorCategoryViewModel>();
            this._parameterCategoryViewModel.ObservableParameterM = this._oparameterModel;
            this._parameterCategoryViewModel.OpenMode = 0;

            this._parameterMenuViewModel = container.Resolve<ICDOMonitorMenuViewModel>();
            this._parameterMenuViewModel.ObservableParameterM = this._oparameterModel;
            this._parameterMenuViewModel.OpenMode = 0;
            // The menu shares the grid's MenuEnabled object, so enable states set by the grid
            // reach the menu buttons.
            this._parameterMenuViewModel.MenuEnabled = this._parameterEditGridViewModel.MenuEnabled;

            // The grid raises this event when it wants the view closed; the handler checks
            // CanCloseFlg first.
            this._parameterEditGridViewModel.ViewCloseHandler += new EventHandler(viewClose);
            // Commands owned by one child are stored in another: menu buttons run the grid's
            // MenuCommand, the grid can trigger the category's update, and the grid handles
            // category, class and choice selections. All children must be resolved before these
            // assignments, and Dispose clears them again.
            this._parameterMenuViewModel.MenuCommand = this._parameterEditGridViewModel.MenuCommand;
            this._parameterEditGridViewModel.CategoryUpdateCommand = this._parameterCategoryViewModel.CategoryUpdateCommand;
            this._parameterCategoryViewModel.CategorySelectedCommand = this._parameterEditGridViewModel.CategorySelectedCommand;
            this._parameterCategoryViewModel.ClassSelectedCommand = this._parameterEditGridViewModel.ClassSelectedCommand;
            this._parameterCategoryViewModel.ChoiceSelectedCommand = this._parameterEditGridViewModel.ChoiceSelectedCommand;

            // Kept-alive subscription; only the Unsubscribe in Dispose stops AddCompornent from
            // being called.
            this._eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(this.AddCompornent, true);
        }

        #region プロジェクト追加
        /// <summary>
        /// Events for other view types are ignored. Each given ID is expanded through the component
        /// service. For example, IDList {5, 7}, where 5 yields {10, 11} and 7 yields nothing, gives
        /// cidList {10, 11}. Duplicates are not removed, and an empty result stops here without
        /// touching views or the model.
        /// </summary>
        private void AddCompornent(AddFunctionEventArgs e)
        {
            if (!e.TargetType.Equals(typeof(CDOMonitorView)))
            {
                return;
            }

            List<uint> idList = e.IDList;
            if (idList.Count <= 0)
            {
                return;
            }

            List<uint> cidList = new List<uint>();
            foreach (uint id in idList)
            {
                List<uint> childCidList = this._componentService.GetComponentList(id);
                foreach (uint cid in childCidList)
                {
                    cidList.Add(cid);
                }
            }
            if (cidList.Count <= 0)
            {
                return;
            }

            // A view counts as free while its view model is null. Claiming it sets that reference,
            // so another CDOMonitorViewModel skips this view. If no view is free, the field stays
            // null and the search repeats on the next event.
            if ( this._pEditView == null)
            {
                IRegion regionEditView = _regionManager.Regions["CDOMonitorEditGridRegion"];
                // A missing region ends the whole load early, before _CloseFlg is changed.
                if (regionEditView == null)
                {
                    return;
                }

                foreach (object vw in regionEditView.Views)
                {
                    if (vw.GetType().Equals(typeof(CDOMonitorEditGridView)))
                    {
                        CDOMonitorEditGridView view = vw as CDOMonitorEditGridView;
                        if (view.ParaEditViewModel == null)
                        {
                            view.ParaEditViewModel = this._parameterEditGridViewModel;
                            this._pEditView = view;
                            break;
                        }
                    }
                }
            }

            // Same claiming rule as for the edit grid, applied to the category region.
            if (this._pCategoryView == null)
            {
                IRegion regionCategoryView = _regionManager.Regions["CDOMonitorCategoryRegion"];
                if (regionCategoryView == null)
                {
                    return;
                }

                foreach (object vw in regionCategoryView.Views)
                {
                    if (vw.GetType().Equals(typeof(CDOMonitorCategoryView)))
                    {
                        CDOMonitorCategoryView view = vw as CDOMonitorCategoryView;
                        if (view.ParaCategoryViewModel == null)
                        {
                            view.ParaCategoryViewModel = this._parameterCategoryViewModel;
                            this._pCategoryView = view;
                            break;
                        }
                    }
                }
            }

            // Same claiming rule for the menu region; the load continues even when no free menu
            // view was found.
            if (this._pMenuView == null)
            {
                IRegion regionMenuView = _regionManager.Regions["CDOMonitorMenuRegion"];
                if (regionMenuView == null)
                {
                    return;
                }

                foreach (object vw in regionMenuView.Views)
                {
                    if (vw.GetType().Equals(typeof(CDOMonitorMenuView)))
                    {
                        CDOMonitorMenuView view = vw as CDOMonitorMenuView;
                        if (view.ParaMenuViewModel == null)
                        {
                            view.ParaMenuViewModel = this._parameterMenuViewModel;
                            this._pMenuView = view;
                            break;
                        }
                    }
                }
            }

            // Cleared before initialization and set again only at the end. While data loads, and
            // after any step throws, the Can* checks and CanClose return false.
            this._CloseFlg = false;
            // The model steps run in this order with the same component list, before the grid sets
            // its axis columns.
            this._oparameterModel.ParameterBegin(cidList, SigmaFuncExecuteID.CDOMonitor);
            this._oparameterModel.CategoryInit(cidList);
            this._oparameterModel.ParameterEditInit(cidList);
            this._parameterEditGridViewModel.SetAxisCol();

            // Without a category view model the view is closed and _CloseFlg stays false, so later
            // checks treat the monitor as not started.
            if (this._parameterCategoryViewModel == null)
            {
                this.viewClose();
                return;
            }
            this._parameterCategoryViewModel.UpdateCategory();

            if (this._pEditView != null)
            {
                // Makes the claimed grid view the active view of its region.
                this._regionManager.Regions["CDOMonitorEditGridRegion"].Activate(this._pEditView);
            }
            this._CloseFlg = true;
        }
        #endregion

        #region パネルの表示処理
        /// <summary>
        /// Finds the CDOMonitorView in DockingRegion by comparing string forms with the type name.
        /// It then shows every hidden anchorable of that view's DockingManager whose content is a
        /// CDOMonitorView.
        /// </summary>
        private void SetVisibleParameterPanel()
        {
            IRegion dockView = _regionManager.Regions["DockingRegion"];
            if (dockView == null)
            {
                return;
            }

            CDOMonitorView cdoMonitorView = null;
            foreach (object view in dockView.Views)
            {
                if (view.ToString().Equals(typeof(CDOMonitorView).ToString()))
                {
                    cdoMonitorView = view as CDOMonitorView;
                    break;
                }
            }
            LayoutPanel layoutPanel = (cdoMonitorView.Parent as DockingManager).Layout.RootPanel;

            // Matches are collected first because making an anchorable visible takes it out of the
            // Hidden collection, which must not change while it is being enumerated.
            var layoutPanelList = new List<LayoutAnchorable>();
            foreach (LayoutAnchorable layoutAnchorable in layoutPanel.Children[0].Root.Hidden)
            {
                if (layoutAnchorable.Content.GetType().Equals(typeof(CDOMonitorView)))
                {
                    layoutPanelList.Add(layoutAnchorable);
                }
            }
            if (layoutPanelList.Count > 0)
            {
                foreach (LayoutAnchorable layoutPanelItems in layoutPanelList)
                {
                    //表示する
                    layoutPanelItems.IsVisible = true;
                }
                layoutPanelList.Clear();
                layoutPanelList = null;
            }
        }
        #endregion

        #region 画面クローズ
        /// <summary>
        /// When a Can* check has set CanCloseFlg, closing is left to Connected, Disconnected or
        /// Delete; otherwise the grid's request closes the view now.
        /// </summary>
        private void viewClose(object s, EventArgs e)
        {
            if (!this.CanCloseFlg)
            {
                this.viewClose();
            }
        }
        /// <summary>
        /// Closes the docking view through the function service only when the grid reports
        /// ViewCloseFlg. CanCloseFlg is cleared in either case, so no later after-step closes again
        /// until a new check sets it.
        /// </summary>
        private void viewClose()
        {
            if (this._parameterEditGridViewModel != null && this._parameterEditGridViewModel.ViewCloseFlg)
            {
                this._funcCallService.DockingRegionViewClose(typeof(CDOMonitorView).ToString(), this);
            }

            this.CanCloseFlg = false;
        }
        #endregion

        #region IConnectService
        /// <summary>
        /// 接続への切り替え前チェック
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        /// <returns>True when component was changed.</returns>
        public bool CanConnect(uint nComponentID)
        {
            // Returns false until a load has finished. An empty component list skips the grid and
            // returns true. The result is also stored in CanCloseFlg for Connected.
            bool bRtn = true;
            //CDOMonitorが起動されたか確認
            if (!this._CloseFlg)
            {
                return false;
            }

            List<uint> cidList = this._componentService.GetComponentList(nComponentID);
            if (cidList.Count > 0)
            {
                bRtn = this._parameterEditGridViewModel.CanConnect(cidList);
            }

            this.CanCloseFlg = bRtn;
            return bRtn;
        }

        /// <summary>
        /// 接続切り替え前処理
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        public void BeginConnect(uint nComponentID)
        {
            // Hands the expanded component list to the grid's Connected before the switch
            // completes; an empty list does nothing.
            List<uint> cidList = this._componentService.GetComponentList(nComponentID);
            if (cidList.Count > 0)
            {
                this._parameterEditGridViewModel.Connected(cidList);
            }
        }

        /// <summary>
        /// 接続切り替え完了後処理
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        public void Connected(uint nComponentID)
        {
            // Closes the view only if the preceding CanConnect stored true.
            if (this.CanCloseFlg)
            {
                //閉じる
                this.viewClose();
            }
        }

        /// <summary>
        /// 切断への切り替え前チェック
        /// </summary>
        /// <returns>True when component was changed.</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            // Same gate and flag handling as CanConnect, with the grid's CanDisconnect deciding.
            bool bRtn = true;
            //CDOMonitorが起動されたか確認
            if (!this._CloseFlg)
            {
                return false;
            }

            List<uint> cidList = this._componentService.GetComponentList(nComponentID);
            if (cidList.Count > 0)
            {
                bRtn = this._parameterEditGridViewModel.CanDisconnect(cidList);
            }

            this.CanCloseFlg = bRtn;
            return bRtn;
        }

        /// <summary>
        /// 切断切り替え前処理
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        public void BeginDisconnect(uint nComponentID)
        {
            // Forwards the expanded list to the grid's Disconnected; an empty list does nothing.
            List<uint> cidList = this._componentService.GetComponentList(nComponentID);
            if (cidList.Count > 0)
            {
                this._parameterEditGridViewModel.Disconnected(cidList);
            }

            return;
        }

        /// <summary>
        /// 切断切り替え完了後処理
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        public void Disconnected(uint nComponentID)
        {
            if (this.CanCloseFlg)
            {
                //閉じる
                this.viewClose();
            }
        }
        #endregion

        #region ICloseService
        /// <summary>
        /// 削除への切り替え前チェック
        /// </summary>
        /// <returns>True when component was changed.</returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // Same gate and flag handling as CanConnect, with the grid's CanDelete deciding.
            bool bRtn = true;
            //CDOMonitorが起動されたか確認
            if (!this._CloseFlg)
            {
                return false;
            }

            List<uint> cidList = this._componentService.GetComponentList(nComponentID);
            if (cidList.Count > 0)
            {
                bRtn = this._parameterEditGridViewModel.CanDelete(cidList);
            }

            this.CanCloseFlg = bRtn;
            return bRtn;
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        public void Delete(uint nComponentID)
        {
            // The grid deletion and the close that may follow both happen in this call; Deleted
            // afterwards has nothing to do.
            List<uint> cidList = this._componentService.GetComponentList(nComponentID);
            if (cidList.Count > 0)
            {
                this._parameterEditGridViewModel.Deleted(cidList);
            }

            if (this.CanCloseFlg)
            {
                //閉じる
                this.viewClose();
            }
        }

        /// <summary>
        /// 削除完了後処理
        /// </summary>
        /// <param name="nComponentID">target component.</param>
        public void Deleted(uint nComponentID)
        {
            return;
        }

        /// <summary>
        /// Returns false until a load has finished; after that the grid alone decides.
        /// </summary>
        public bool CanClose()
        {
            //CDOMonitorが起動されたか確認
            if (!this._CloseFlg)
            {
                return false;
            }

            bool bRtn = true;
            bRtn = this._parameterEditGridViewModel.CanClose();

            return bRtn;
        }

        public void Close()
        {
            // The null checks matter because Dispose sets the children to null.
            if (this._parameterEditGridViewModel != null)
            {
                this._parameterEditGridViewModel.Close();
            }
            if (this._parameterCategoryViewModel != null)
            {
                this._parameterCategoryViewModel.Close();
            }
            if (this._parameterMenuViewModel != null)
            {
                this._parameterMenuViewModel.Close();
            }
        }
        #endregion

        #region プロジェクトの保存
        /// <summary>
        /// This view model never blocks saving and does nothing after a save.
        /// </summary>
        public bool CanSaveProject()
        {
            bool bRtn = true;
            return bRtn;
        }

        public void SavedProject()
        {
        }
        #endregion

        /// <summary>
        /// Set by AddCompornent when a load completes and read by every Can* check and by CanClose.
        /// Volatile stops a thread from using a stale cached value.
        /// </summary>
        volatile bool _CloseFlg = false;

        private bool _disposed = false;
        #endregion

        #region 定数
        private const int _OPEN_MODE = (int)OpenCdoType.Monitor;
        #endregion

        #region Dispose
        /// <summary>
        /// オブジェクトの破棄処理用定型処理
        /// </summary>
        /// <param name="disposing">マネージオブジェクト破棄有無</param>
        protected virtual void Dispose(bool disposing)
        {
            //二重処理防止
            if (this._disposed) return;
            this._disposed = true;

            // Each claimed view is removed from its region, and then the region from the manager,
            // only when this instance claimed the view and the region still exists.
            if (disposing)
            {
                //マネージオブジェクト開放処理
                if (this._pEditView != null)
                {
                    if (this._regionManager.Regions.ContainsRegionWithName("CDOMonitorEditGridRegion"))
                    {
                        this._regionManager.Regions["CDOMonitorEditGridRegion"].Remove(this._pEditView);
                        this._regionManager.Regions.Remove("CDOMonitorEditGridRegion");
                    }
                }

                if (this._pCategoryView != null)
                {
                    if (this._regionManager.Regions.ContainsRegionWithName("CDOMonitorCategoryRegion"))
                    {
                        this._regionManager.Regions["CDOMonitorCategoryRegion"].Remove(this._pCategoryView);
                        this._regionManager.Regions.Remove("CDOMonitorCategoryRegion");
                    }
                }

                if (this._pMenuView != null)
                {
                    if (this._regionManager.Regions.ContainsRegionWithName("CDOMonitorMenuRegion"))
                    {
                        this._regionManager.Regions["CDOMonitorMenuRegion"].Remove(this._pMenuView);
                        this._regionManager.Regions.Remove("CDOMonitorMenuRegion");
                    }
                }

                // Unsubscribing releases the kept-alive reference taken in the constructor.
                this._eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(this.AddCompornent);

                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                this._parameterEditGridViewModel.ViewCloseHandler -= new EventHandler(this.viewClose);
                // Model references and cross-wired commands are cleared before the children are
                // disposed, so no child keeps another child's commands.
                this._parameterEditGridViewModel.ParmView = null;
                this._parameterEditGridViewModel.ObservableParameterM = null;
                this._parameterCategoryViewModel.ObservableParameterM = null;
                this._parameterMenuViewModel.ObservableParameterM = null;
                this._parameterEditGridViewModel.MenuCommand = null;
                this._parameterEditGridViewModel.CategoryUpdateCommand = null;
                this._parameterEditGridViewModel.CategorySelectedCommand = null;
                this._parameterEditGridViewModel.ClassSelectedCommand = null;
                this._parameterEditGridViewModel.ChoiceSelectedCommand = null;
                this._parameterCategoryViewModel.CategoryUpdateCommand = null;

                // The children and the shared model are disposed only after unwiring; a later
                // Close finds null fields and skips them.
                this._parameterEditGridViewModel.Dispose();
                this._parameterEditGridViewModel = null;
                this._parameterCategoryViewModel.Dispose();
                this._parameterCategoryViewModel = null;
                this._parameterMenuViewModel.Dispose();
                this._parameterMenuViewModel = null;
                this._oparameterModel.Dispose();
                this._oparameterModel = null;

                // The views drop their references to the disposed view models, which leaves them
                // free to be claimed by a later CDOMonitorViewModel.
                if (this._pEditView != null) this._pEditView.ParaEditViewModel = null;
                if (this._pCategoryView != null) this._pCategoryView.ParaCategoryViewModel = null;
                if (this._pMenuView != null) this._pMenuView.ParaMenuViewModel = null;

                this._pEditView = null;
                this._pCategoryView = null;
                this._pMenuView = null;
            }
            else
            {
                //アンマネージオブジェクト開放処理
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CDOMonitorViewModel()
        {
            // Reached only when Dispose was not called; the false path releases nothing.
            this.Dispose(false);
        }

        /// <summary>
        /// オブジェクトの破棄
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

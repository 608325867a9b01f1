/*
 * Coordinates a parameter-editing screen built from three child view models (edit grid, category
 * and menu), all sharing one observable parameter model resolved from the Unity container. The
 * constructor wires the children together by copying command objects across, so an action in one
 * child runs a command owned by another. When an AddFunctionServoEvents message targets
 * ParameterView, AddCompornent expands the event's component IDs into child IDs, binds the child
 * views found in three Prism regions, and loads parameters and categories. In MOTION_SIGMA mode it
 * also sends per-axis requests. Connect, disconnect, delete and close requests from the host are
 * refused until a load has finished, then forwarded to the edit grid, and an approval is
 * remembered so that the follow-up call closes the docked view.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.Views;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// Every Can... method returns false while _CloseFlg is false. That holds before the first
    /// AddCompornent has completed and again during any later load.
    /// </summary>
    public class ParameterViewModel : BindableBase, IParameterViewModel, IConnectService, ISaveProjectService
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IErrorService _errorService;
        /// <summary>
        /// The same instance is handed to all three children, so they read and edit one shared set
        /// of parameters.
        /// </summary>
        private IObservableParameterModel _oparameterModel;
        private IParameterEditGridViewModel _parameterEditGridViewModel;
        private IParameterCategoryViewModel _parameterCategoryViewModel;
        private IParameterMenuViewModel _parameterMenuViewModel;
        private ParameterView _parmView;
        /// <summary>
        /// Set by AddCompornent to the edit grid view it binds. It stays null until then, and
        /// Dispose checks for that.
        /// </summary>
        private ParameterEditGridView _pEditView;
        private ParameterCategoryView _pCategoryView;
        private ParameterMenuView _pMenuView;

        public ParameterView ParmView
        {
            get
            {
                return _parmView;
            }
            set
            {
                _parmView = value;
            }
        }
        /// <summary>
        /// Holds the result of the last CanConnect, CanDisconnect or CanDelete. When true, the
        /// matching Connected, Disconnected or Delete call closes the view. viewClose always resets
        /// it to false.
        /// </summary>
        private bool CanCloseFlg;
        /// <summary>
        /// Starts false and is cleared at the start of each load, so the host's Can... checks
        /// refuse until loading ends. Volatile makes each read see the latest write regardless of
        /// which thread made it.
        /// </summary>
        private volatile bool _CloseFlg;
        private const int _OPEN_MODE = 0;   // Offset  オープン：常時ゼロ

        /// <summary>
        /// Guards Dispose so its cleanup runs at most once.
        /// </summary>
        private bool _disposed = false;

        public ParameterViewModel(IUnityContainer container, IRegionManager regionManager, ParameterView _parmView)
        {
            _container = container;
            _regionManager = regionManager;

            // インスタンス化
            this._eventAggregator = _container.Resolve<IEventAggregator>();
            this._componentService = _container.Resolve<IComponentService>();
            this._funcCallService = _container.Resolve<IFunctionService>();
            this._interprocComService = _container.Resolve<IInterprocessComService>();
            this._errorService = _container.Resolve<IErrorService>();

            // observableModel
            // Service
            this._oparameterModel = _container.Resolve<IObservableParameterModel>();
            this._oparameterModel.OpenMode = _OPEN_MODE;

            this.ParmView = _parmView;

            // command
            // EditGrid
            this._parameterEditGridViewModel = _container.Resolve<IParameterEditGridViewModel>();
            this._parameterEditGridViewModel.ObservableParameterM = this._oparameterModel;
            this._parameterEditGridViewModel.OpenMode = _OPEN_MODE;
            this._parameterEditGridViewModel.ParmView = this._parmView;

            // Category
            this._parameterCategoryViewModel = _container.Resolve<IParameterCategoryViewModel>();
            this._parameterCategoryViewModel.ObservableParameterM = this._oparameterModel;
            this._parameterCategoryViewModel.OpenMode = _OPEN_MODE;

            // Menu
            this._parameterMenuViewModel = _container.Resolve<IParameterMenuViewModel>();
            this._parameterMenuViewModel.ObservableParameterM = this._oparameterModel;
            this._parameterMenuViewModel.OpenMode = _OPEN_MODE;
            // The menu starts from the edit grid's MenuEnabled value so both agree on the initial
            // state.
            this._parameterMenuViewModel.MenuEnabled = this._parameterEditGridViewModel.MenuEnabled;
            // The edit grid raises this event to ask for the docked view to close. The handler
            // ignores it while a Can... check has just approved an operation.
            this._parameterEditGridViewModel.ViewCloseHandler += new EventHandler(viewClose);

            // Comand各コントロールに接続
            this._parameterMenuViewModel.MenuCommand = this._parameterEditGridViewModel.MenuCommand;
            this._parameterMenuViewModel.SelectOutOfRangeCommand = this._parameterEditGridViewModel.SelectOutOfRangeCommand;
            this._parameterEditGridViewModel.CategoryUpdateCommand = this._parameterCategoryViewModel.CategoryUpdateCommand;
            this._parameterCategoryViewModel.CategorySelectedCommand = this._parameterEditGridViewModel.CategorySelectedCommand;
            this._parameterCategoryViewModel.ClassSelectedCommand = this._parameterEditGridViewModel.ClassSelectedCommand;
            this._parameterCategoryViewModel.ChoiceSelectedCommand = this._parameterEditGridViewModel.ChoiceSelectedCommand;
            this._parameterCategoryViewModel.RefUnitSelectedCommand = this._parameterEditGridViewModel.RefUnitSelectedCommand;
            this._parameterCategoryViewModel.CtrlValSelectedCommand = this._parameterEditGridViewModel.CtrlValSelectedCommand;
            this._parameterEditGridViewModel.SetCtrlValOnIsCheckedCommand = this._parameterCategoryViewModel.SetCtrlValOnIsCheckedCommand;
            this._parameterCategoryViewModel.CompSelectedCommand = this._parameterEditGridViewModel.CompSelectedCommand;
            this._parameterEditGridViewModel.SetCompDiffIsCheckedCommand = this._parameterCategoryViewModel.SetCompDiffIsCheckedCommand;
            this._parameterCategoryViewModel.ValSelectedCommand = this._parameterEditGridViewModel.ValSelectedCommand;
            this._parameterCategoryViewModel.ServoValSelectedCommand = this._parameterEditGridViewModel.ServoValSelectedCommand;
            this._parameterEditGridViewModel.SetServoValOnIsCheckedCommand = this._parameterCategoryViewModel.SetServoValOnIsCheckedCommand;
            this._parameterCategoryViewModel.BothValSelectedCommand = this._parameterEditGridViewModel.BothValSelectedCommand;
            this._parameterEditGridViewModel.SetBothValOnIsCheckedCommand = this._parameterCategoryViewModel.SetBothValOnIsCheckedCommand;
            // The edit grid raises this with the component ID as the sender.
            this._parameterEditGridViewModel.InitializeButtonChangeHandler += new EventHandler(SetInitializeButton);
            // Passing true makes Prism keep a strong reference to this handler, so the
            // subscription lives until Dispose unsubscribes it.
            _eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Subscribe(AddCompornent, true);
        }

        /// <summary>
        /// Only acts on events whose TargetType is exactly ParameterView and whose ID list is
        /// non-empty.
        /// </summary>
        private void AddCompornent(NorroBex.Infrastructure.Events.AddFunctionEventArgs e)
        {
            if (!e.TargetType.Equals(typeof(ParameterView))) return;
            List<uint> CompIDList = e.IDList;
            if (CompIDList.Count <= 0) return;

            // Each event ID is expanded through GetComponentList. For example, IDs {5} whose list
            // is {11, 12} give outputList {11, 12}. If every list is empty, the handler returns
            // without loading.
            List<uint> outputList = new List<uint>();
            foreach (uint id in CompIDList)
            {
                foreach (uint jikuID in _componentService.GetComponentList(id))
                {
                    outputList.Add(jikuID);
                }
            }

            // 軸間モデル作成
            if (outputList.Count <= 0) return;

            // Binds the first ParameterEditGridView in its region whose ParaEditViewModel is still
            // null, so a view already bound elsewhere is skipped. This runs only once, since
            // _pEditView stays set afterwards.
            if (this._pEditView == null)
            {
                IRegion reg = _regionManager.Regions["ParameterEditGridRegion"];
                if (reg == null) return;
                foreach (object srcView in reg.Views)
                {
                    if (srcView.GetType().Equals(typeof(ParameterEditGridView)))
                    {
                        ParameterEditGridView para = srcView as ParameterEditGridView;
                        if (para.ParaEditViewModel == null)
                        {
                            para.ParaEditViewModel = this._parameterEditGridViewModel;
                            this._pEditView = para;
                            break;
                        }
                    }
                }
            }
            // Same binding rule as the edit grid, applied to the category region.
            if (this._pCategoryView == null)
            {
                IRegion reg = _regionManager.Regions["ParameterCategoryRegion"];
                if (reg == null) return;
                foreach (object srcView in reg.Views)
                {
                    if (srcView.GetType().Equals(typeof(ParameterCategoryView)))
                    {
                        ParameterCategoryView para = srcView as ParameterCategoryView;
                        if (para.ParaCategoryViewModel == null)
                        {
                            para.ParaCategoryViewModel = this._parameterCategoryViewModel;
                            this._pCategoryView = para;
                            break;
                        }
                    }
                }
            }
            // Same binding rule again, for the menu region.
            if (this._pMenuView == null)
            {
                IRegion reg = _regionManager.Regions["ParameterMenuRegion"];
                // Returning here happens before any loading, so _CloseFlg keeps its previous
                // value.
                if (reg == null) return;
                foreach (object srcView in reg.Views)
                {
                    if (srcView.GetType().Equals(typeof(ParameterMenuView)))
                    {
                        ParameterMenuView para = srcView as ParameterMenuView;
                        if (para.ParaMenuViewModel == null)
                        {
                            para.ParaMenuViewModel = this._parameterMenuViewModel;
                            this._pMenuView = para;
                            break;
                        }
                    }
                }
            }
            // Blocks host requests until this method sets the flag again at its end. An early
            // return below leaves the flag false.
            this._CloseFlg = false;

            // Begins the parameter session for all child IDs, then prepares their categories,
            // before the servo connection check.
            _oparameterModel.ParameterBegin(outputList, SigmaFuncExecuteID.Parameter);
            _oparameterModel.CategoryInit(outputList);

            uint retErr = 0;
            // Only the parent of the first child is checked, and that single result is applied to
            // every child.
            uint parentID = _componentService.GetComponentParentID(outputList[0]);
            retErr = _oparameterModel.CheckConnectServo(parentID);
            // A nonzero code marks each child with SetConnectServoBegin and is reported through
            // the error service. Loading still continues afterwards.
            if (retErr != 0)
            {
                foreach (uint jikuID in outputList)
                {
                    _oparameterModel.SetConnectServoBegin(jikuID, retErr);
                }
                _errorService.SetError(retErr);
            }
            // Edit data is built and the axis columns are set before SetConnectServoEnd runs for
            // every child, whether or not Begin was called for it.
            _oparameterModel.ParameterEditInit(outputList, false);
            this._parameterEditGridViewModel.SetAxisCol();
            foreach (uint jikuID in outputList)
            {
                _oparameterModel.SetConnectServoEnd(jikuID);
            }

            if (_oparameterModel.IsYMW7CoopErrorCount > 0)
            {
                _oparameterModel.ShowReadUsrsFileErrorMsg_YMW7();
            }

            // パラメータ項目参照設定
            if (_parameterCategoryViewModel == null)
            {
                viewClose();
                return;
            }
            _parameterCategoryViewModel.UpdateCategory();

            // Reference-unit and auto-parameter requests are sent only in MOTION_SIGMA mode.
            if (_interprocComService.AppExecMode == AppExecMode.MOTION_SIGMA)
            {
                // Visibility of the control-value column depends on the first ID from the event,
                // not on the expanded children.
                if (_componentService.GetComponent(CompIDList[0]).GetIsOnline())
                {
                    _parameterCategoryViewModel.SetCtrlValVisibility(Visibility.Visible);
                }

                foreach (uint CompID in outputList)
                {
                    int nAxisNo = 0;
                    int nSubAxisNo = 0;
                    EvlavanServoAXIS_INFO stAxisInfo = _componentService.GetComponentAxisInfo(CompID);
                    // axis_no packs two bytes: the high byte is the axis number and the low byte
                    // plus one is the sub-axis number. For example, 0x0203 gives axis 2 and
                    // sub-axis 4.
                    nAxisNo = (stAxisInfo.axis_no >> 8) & 0x00FF;
                    nSubAxisNo = (stAxisInfo.axis_no & 0x00FF) + 1;
                    // Two requests are sent per child, each addressed by the decoded axis and
                    // sub-axis numbers.
                    _interprocComService.SendGetRefUnitInfoReq(nAxisNo, nSubAxisNo);
                    _interprocComService.SendGetAutoParamInfoReq(nAxisNo, nSubAxisNo);
                }
            }

            // The edit grid view is activated in its region before host requests are allowed
            // again.
            this._regionManager.Regions["ParameterEditGridRegion"].Activate(this._pEditView);
            this._CloseFlg = true;
        }

        /// <summary>
        /// Finds the ParameterView among the DockingRegion views by comparing each view's ToString
        /// with the ParameterView type name. It then reaches the AvalonDock layout through the
        /// view's parent DockingManager.
        /// </summary>
        private void SetVisibleParameterPanel()
        {
            IRegion reg = _regionManager.Regions["DockingRegion"];
            if (reg == null) return;
            ParameterView srcView = null;
            foreach (object mainView in reg.Views)
            {
                if (mainView.ToString().Equals(typeof(ParameterView).ToString()))
                {
                    srcView = mainView as ParameterView;
                    break;
                }
            }

            LayoutPanel layout = (srcView.Parent as DockingManager).Layout.RootPanel;

            List<LayoutAnchorable> list = new List<LayoutAnchorable>();
            
            // Matching hidden anchorables are collected into a separate list first, so the loop
            // that sets IsVisible does not enumerate Hidden itself.
            foreach (LayoutAnchorable hidden in layout.Children[0].Root.Hidden)
            {
                if (hidden.Content.GetType().Equals(typeof(ParameterView)))
                {
                    list.Add(hidden);
                }
            }
            if (list.Count > 0)
            {
                foreach (LayoutAnchorable anchorable in list)
                {
                    anchorable.IsVisible = true;
                }
                list.Clear();
                list = null;
            }
        }

        /// <summary>
        /// Closes only when no Can... check has just approved an operation. Otherwise the close is
        /// left to the Connected, Disconnected or Delete call that follows.
        /// </summary>
        private void viewClose(object s, EventArgs e)
        {
            if (!CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Asks the function service to close the docked ParameterView only when the edit grid's
        /// ViewCloseFlg is set. It clears CanCloseFlg in every case, so an old approval is not
        /// reused.
        /// </summary>
        private void viewClose()
        {
            if (_parameterEditGridViewModel != null)
            {
                if (_parameterEditGridViewModel.ViewCloseFlg)
                {
                    _funcCallService.DockingRegionViewClose(typeof(ParameterView).ToString(), this);
                }
            }
            CanCloseFlg = false;
        }

        private void SetInitializeButton(object s, System.EventArgs e)
        {
            // A null sender converts to 0, while a value that cannot be converted to uint throws.
            uint comp = Convert.ToUInt32(s);
            _parameterMenuViewModel.SetInitializeButton(comp);
        }

        /// <summary>
        /// With no children, this returns true without asking the grid. The result is stored in
        /// CanCloseFlg for the Connected call that follows.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            bool retVal = true;

            if (!this._CloseFlg) return false;

            List<uint> list = _componentService.GetComponentList(nComponentID);

            if (list.Count > 0)
                retVal = _parameterEditGridViewModel.CanConnect(list);
            CanCloseFlg = retVal;

            return retVal;
        }

        /// <summary>
        /// Forwards the expanded child list to the grid's Connected. Nothing is forwarded when the
        /// list is empty.
        /// </summary>
        public void BeginConnect(uint nComponentID)
        {
            List<uint> list = _componentService.GetComponentList(nComponentID);

            if (list.Count > 0)
                _parameterEditGridViewModel.Connected(list);
        }

        /// <summary>
        /// Closes the view only if the preceding CanConnect approved.
        /// </summary>
        public void Connected(uint nComponentID)
        {
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Uses the same gate and recording rule as CanConnect, asking the grid's CanDisconnect
        /// instead.
        /// </summary>
        public bool CanDisconnect(uint nComponentID)
        {
            bool retVal = true;

            if (!this._CloseFlg) return false;

            List<uint> list = _componentService.GetComponentList(nComponentID);

            if (list.Count > 0)
                retVal = _parameterEditGridViewModel.CanDisconnect(list);
            CanCloseFlg = retVal;

            return retVal;
        }

        /// <summary>
        /// Forwards the children to the grid's Disconnected when there are any.
        /// </summary>
        public void BeginDisconnect(uint nComponentID)
        {
            List<uint> list = _componentService.GetComponentList(nComponentID);

            if (list.Count > 0)
                _parameterEditGridViewModel.Disconnected(list);
        }

        /// <summary>
        /// Closes the view only if the preceding CanDisconnect approved.
        /// </summary>
        public void Disconnected(uint nComponentID)
        {
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Uses the same gate and recording rule as CanConnect, asking the grid's CanDelete
        /// instead.
        /// </summary>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            bool retVal = true;

            if (!this._CloseFlg) return false;

            List<uint> list = _componentService.GetComponentList(nComponentID);

            if (list.Count > 0)
                retVal = _parameterEditGridViewModel.CanDelete(list);
            CanCloseFlg = retVal;

            return retVal;
        }

        /// <summary>
        /// Informs the grid of the deleted children first, then closes the view if CanDelete
        /// approved.
        /// </summary>
        public void Delete(uint nComponentID)
        {
            List<uint> list = _componentService.GetComponentList(nComponentID);

            if (list.Count > 0)
                _parameterEditGridViewModel.Deleted(list);
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Nothing to do here, since Delete has already updated the grid and closed the view.
        /// </summary>
        public void Deleted(uint nComponentID)
        {
        }

        /// <summary>
        /// Unlike the other checks, this does not change CanCloseFlg.
        /// </summary>
        public bool CanClose()
        {
            if (!this._CloseFlg) return false;
            return _parameterEditGridViewModel.CanClose();
        }

        /// <summary>
        /// Closes each child that is still set. After Dispose none are, so this does nothing.
        /// </summary>
        public void Close()
        {
            if (_parameterEditGridViewModel != null)
            {
                this._parameterEditGridViewModel.Close();
            }
            if (_parameterCategoryViewModel != null)
            {
                this._parameterCategoryViewModel.Close();
            }
            if (_parameterMenuViewModel != null)
            {
                this._parameterMenuViewModel.Close();
            }
        }

        /// <summary>
        /// Project saving is always allowed, and nothing runs after a save.
        /// </summary>
        public bool CanSaveProject()
        {
            return true;
        }

        public void SavedProject()
        {
        }

        /// <summary>
        /// From the finalizer only the flag is set. With disposing true, each bound view is removed
        /// from its region and the region itself is removed from the region manager.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed) return;
            this._disposed = true;

            if (disposing)
            {
                // クリア用
                if (_pEditView != null)
                {
                    var rgName = "ParameterEditGridRegion";
                    if (_regionManager.Regions.ContainsRegionWithName(rgName))
                    {
                        _regionManager.Regions[rgName].Remove(_pEditView);
                        _regionManager.Regions.Remove(rgName);
                    }
                }
                if (_pCategoryView != null)
                {
                    var rgName = "ParameterCategoryRegion";
                    if (_regionManager.Regions.ContainsRegionWithName(rgName))
                    {
                        _regionManager.Regions[rgName].Remove(_pCategoryView);
                        _regionManager.Regions.Remove(rgName);
                    }
                }
                if (_pMenuView != null)
                {
                    var rgName = "ParameterMenuRegion";
                    if (_regionManager.Regions.ContainsRegionWithName(rgName))
                    {
                        _regionManager.Regions[rgName].Remove(_pMenuView);
                        _regionManager.Regions.Remove(rgName);
                    }
                }

                // Releases the strong subscription taken in the constructor.
                _eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Unsubscribe(AddCompornent);

                // A new delegate removes the handler because delegates with the same method and
                // target compare equal.
                this._parameterEditGridViewModel.ViewCloseHandler -= new EventHandler(viewClose);
                this._parameterEditGridViewModel.ParmView = null;
                this._parameterEditGridViewModel.ObservableParameterM = null;
                this._parameterCategoryViewModel.ObservableParameterM = null;
                this._parameterMenuViewModel.ObservableParameterM = null;
                // Shared commands are cleared on both children, so neither keeps a command owned
                // by the other.
                this._parameterEditGridViewModel.MenuCommand = null;
                this._parameterEditGridViewModel.CategoryUpdateCommand = null;
                this._parameterEditGridViewModel.CategorySelectedCommand = null;
                this._parameterEditGridViewModel.ClassSelectedCommand = null;
                this._parameterEditGridViewModel.ChoiceSelectedCommand = null;
                this._parameterEditGridViewModel.RefUnitSelectedCommand = null;
                this._parameterEditGridViewModel.CtrlValSelectedCommand = null;
                this._parameterEditGridViewModel.ServoValSelectedCommand = null;
                this._parameterEditGridViewModel.BothValSelectedCommand = null;
                this._parameterEditGridViewModel.ValSelectedCommand = null;
                this._parameterEditGridViewModel.CompSelectedCommand = null;
                this._parameterEditGridViewModel.SelectOutOfRangeCommand = null;
                this._parameterCategoryViewModel.CategoryUpdateCommand = null;
                this._parameterCategoryViewModel.SetCtrlValOnIsCheckedCommand = null;
                this._parameterCategoryViewModel.SetServoValOnIsCheckedCommand = null;
                this._parameterCategoryViewModel.SetBothValOnIsCheckedCommand = null;
                this._parameterCategoryViewModel.SetCompDiffIsCheckedCommand = null;
                this._parameterEditGridViewModel.InitializeButtonChangeHandler -= new EventHandler(SetInitializeButton);

                // Children are disposed before the shared model they all refer to.
                this._parameterEditGridViewModel.Dispose();
                this._parameterEditGridViewModel = null;
                this._parameterCategoryViewModel.Dispose();
                this._parameterCategoryViewModel = null;
                this._parameterMenuViewModel.Dispose();
                this._parameterMenuViewModel = null;
                this._oparameterModel.Dispose();
                this._oparameterModel = null;

                // The views' view-model properties are cleared so they no longer point at the
                // disposed children.
                if (this._pEditView != null) this._pEditView.ParaEditViewModel = null;
                if (_pCategoryView != null) _pCategoryView.ParaCategoryViewModel = null;
                if (_pMenuView != null) _pMenuView.ParaMenuViewModel = null;
                this._pEditView = null;
                _pCategoryView = null;
                _pMenuView = null;
            }
        }
        /// <summary>
        /// Runs only when Dispose was never called, and does no managed cleanup.
        /// </summary>
        ~ParameterViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// The finalizer is suppressed because the full cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

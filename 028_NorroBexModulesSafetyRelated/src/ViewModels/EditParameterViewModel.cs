/*
 * Coordinates the safety-related parameter editor. On construction it resolves three child view
 * models from the Unity container, gives them one shared observable parameter model, and
 * cross-wires their commands and the grid's close event. When an AddFunctionServoEvents message
 * targets EditParameterView, AddComponent expands the given IDs into components. It then attaches
 * the child view models to free views in three named regions, loads the parameters and, when
 * online, requests unit and auto-parameter info per axis. Connect, disconnect, delete and close
 * requests are refused until a load has finished, and each approved request records whether the
 * view should close afterwards. Dispose undoes the region, event and command wiring and disposes
 * the children and the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Views;
using NorroBex.Modules.SafetyRelated.Models;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    public class EditParameterViewModel : BindableBase, IEditParameterViewModel, IDisposable
    , IConnectService, ICloseService, ISaveProjectService
    {
        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IRegionManager _RegionManager;
        private readonly IComponentService _ComponentService;
        private readonly IFunctionService _FuncCallService;
        private readonly IErrorService _ErrorService;
        private readonly IInterprocessComService _InterprocComService;
        public EditParameterView ParmView { get; set; }
        /// <summary>
        /// Shared by all three child view models: it is set on each in the constructor and cleared
        /// from each in Dispose.
        /// </summary>
        private IObservableParameterModel _OparameterModel;
        private IParameterEditGridViewModel _ParameterEditGridViewModel;
        private IEditParameterGroupViewModel _EditParameterGroupViewModel;
        private IEditParameterMenuViewModel _EditParameterMenuViewModel;

        /// <summary>
        /// Views that AddComponent found in the three regions and bound to this instance's child
        /// view models. Each stays null until found, and only a non-null one is detached and
        /// removed in Dispose.
        /// </summary>
        private ParameterEditGridView _pEditView;
        private EditParameterGroupView _pCategoryView;
        private EditParameterMenuView _pMenuView;

        /// <summary>
        /// Holds the result of the latest CanConnect, CanDisconnect or CanDelete. When it is true,
        /// the matching Connected, Disconnected or Delete call closes the view, and viewClose
        /// resets it to false.
        /// </summary>
        private bool CanCloseFlg;
        /// <summary>
        /// False before the first load and while AddComponent is loading, and the Can* checks
        /// refuse while it is false. Volatile, so a read on another thread sees the latest write.
        /// </summary>
        private volatile bool _CloseFlg = false;

        /// <summary>
        /// Each child is resolved and given the shared model before commands are exchanged. The
        /// menu and group take the grid's MenuCommand, MenuEnabled and CategorySelectedCommand, and
        /// the grid takes the group's CategoryUpdateCommand, so a command issued in one child acts
        /// on another.
        /// </summary>
        public EditParameterViewModel(IUnityContainer container, IRegionManager regionManager, EditParameterView _EditParmView)
        {
            this._Container = container;
            this._RegionManager = regionManager;
            this._EventAggregator = _Container.Resolve<IEventAggregator>();
            this._ComponentService =_Container.Resolve<IComponentService>();
            this._FuncCallService = _Container.Resolve<IFunctionService>();
            this._InterprocComService = _Container.Resolve<IInterprocessComService>();
            this._ErrorService = _Container.Resolve<IErrorService>();

            this._OparameterModel = _Container.Resolve<IObservableParameterModel>();
            ParmView = _EditParmView;

            this._ParameterEditGridViewModel = _Container.Resolve<IParameterEditGridViewModel>();
            this._ParameterEditGridViewModel.ObservableParameterM = this._OparameterModel;
            this._ParameterEditGridViewModel.ParmView = _EditParmView;

            this._EditParameterGroupViewModel = _Container.Resolve<IEditParameterGroupViewModel>();
            this._EditParameterGroupViewModel.ObservableParameterM = this._OparameterModel;
 
            this._EditParameterMenuViewModel = _Container.Resolve<IEditParameterMenuViewModel>();
            this._EditParameterMenuViewModel.ObservableParameterM = this._OparameterModel;
            this._EditParameterMenuViewModel.MenuEnabled = this._ParameterEditGridViewModel.MenuEnabled;

            this._ParameterEditGridViewModel.ViewCloseHandler += viewClose;

            this._EditParameterMenuViewModel.MenuCommand = this._ParameterEditGridViewModel.MenuCommand;

            this._ParameterEditGridViewModel.CategoryUpdateCommand = this._EditParameterGroupViewModel.CategoryUpdateCommand;
            this._EditParameterGroupViewModel.CategorySelectedCommand = this._ParameterEditGridViewModel.CategorySelectedCommand;

            // keepSubscriberReferenceAlive is true, so the aggregator holds a strong reference to
            // this instance until Dispose unsubscribes.
            this._EventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Subscribe(AddComponent, true);
        }

        /// <summary>
        /// Ignores events aimed at other views and returns without touching state when the ID list
        /// is empty or expands to nothing. For example, IDs {5, 6} whose lists are {11, 12} and
        /// {12} give cmplist {11, 12, 12}, because duplicates are kept.
        /// </summary>
        private void AddComponent(AddFunctionEventArgs e)
        {
            if (!e.TargetType.Equals(typeof(EditParameterView))) return;
            List<uint> idlist = e.IDList;
            if (idlist.Count <= 0) return;
            List<uint> cmplist = new List<uint>();
            foreach (uint id in idlist)
            {
                foreach (uint nid in _ComponentService.GetComponentList(id))
                {
                    cmplist.Add(nid);
                }
            }
            if (cmplist.Count <= 0) return;

            // Binds the grid view model to the first ParameterEditGridView in the page region that
            // has no view model yet. A view already bound elsewhere is skipped; if none is free,
            // _pEditView stays null and the search repeats on the next event.
            if (_pEditView == null)
            {
                IRegion region = _RegionManager.Regions["EditParameterPageRegion"];
                if (region == null)
                {
                    return;
                }
                foreach (Object view in region.Views)
                {
                    if (view.GetType().Equals(typeof(ParameterEditGridView)))
                    {
                        ParameterEditGridView masterView = view as ParameterEditGridView;
                        if (masterView.ParaEditViewModel == null)
                        {
                            masterView.ParaEditViewModel = this._ParameterEditGridViewModel;
                            this._pEditView = masterView;
                            break;
                        }
                    }
                }
            }
            // The same search for the group view. A null region ends the whole call before the
            // model is loaded, as with the menu region below.
            if (_pCategoryView == null)
             {
                IRegion region = _RegionManager.Regions["EditParameterGroupRegion"];
                if (region == null)
                {
                    //  No need to proceed any further if region is not available.
                    return;
                }
                foreach (Object view in region.Views)
                {
                    if (view.GetType().Equals(typeof(EditParameterGroupView)))
                    {
                        EditParameterGroupView masterView = view as EditParameterGroupView;
                        if (masterView.EditParaGroupViewModel == null)
                        {
                            masterView.EditParaGroupViewModel = this._EditParameterGroupViewModel;
                            this._pCategoryView = masterView;
                            break;
                        }
                    }
                }
            }

            //EditParameterMenu
            if (_pMenuView == null)
            {
                IRegion region = _RegionManager.Regions["EditParameterMenuRegion"];
                if (region == null)
                {
                    //  No need to proceed any further if region is not available.
                    return;
                }
                foreach (Object view in region.Views)
                {
                    if (view.GetType().Equals(typeof(EditParameterMenuView)))
                    {
                        EditParameterMenuView masterView = view as EditParameterMenuView;
                        if (masterView.EditParameterMenuViewModel == null)
                        {
                            masterView.EditParameterMenuViewModel = this._EditParameterMenuViewModel;
                            this._pMenuView = masterView;
                            break;
                        }
                    }
                }
            }
            // Cleared before loading so that Can* requests arriving meanwhile are refused. It is
            // set back to true only at the very end, so the return after viewClose below leaves it
            // false.
            this._CloseFlg = false;

            // Begin and category setup run before the servo check. Only the parent of cmplist[0]
            // is checked as the axis.
            this._OparameterModel.ParameterBegin(cmplist, SigmaFuncExecuteID.SafetyRelated);
            this._OparameterModel.CategoryInit(cmplist);
            uint _conn_flag_ret = 0;
            uint _axis_ID = _ComponentService.GetComponentParentID(cmplist[0]);
            _conn_flag_ret = this._OparameterModel.CheckConnectServo(_axis_ID);
            // A non-zero result is passed to every component and reported to the error service,
            // but loading still continues with ParameterEditInit.
            if (_conn_flag_ret != 0)
            {
                foreach (uint cid in cmplist)
                {
                    this._OparameterModel.SetConnectServoBegin(cid, _conn_flag_ret);
                }
                _ErrorService.SetError(_conn_flag_ret);
            }
            this._OparameterModel.ParameterEditInit(cmplist);
            _ParameterEditGridViewModel.SetAxisCol();

            // Ends the connect state of every component whether or not the check failed, pairing
            // with the begin calls above.
            foreach (uint cid in cmplist)
            {
                this._OparameterModel.SetConnectServoEnd(cid);
            }

            if (_EditParameterGroupViewModel == null)
            {
                this.viewClose();
                return;
            }
            _EditParameterGroupViewModel.UpdateCategory();

            // Online only: the axis info of each component is requested from the interprocess
            // service.
            if (_InterprocComService.AppExecMode == AppExecMode.Online)
            {
                IComponent cmp = _ComponentService.GetComponent(idlist[0]);
                cmp.GetIsOnline();
                foreach ( uint cmpid in cmplist)
                {
                    int _group = 0;
                    int _axis = 0;
                    EvlavanServoAXIS_INFO servoInfo = _ComponentService.GetComponentAxisInfo(cmpid);
                    // axis_no packs the group in bits 8-15 and a zero-based axis in bits 0-7. For
                    // example, 0x0102 gives group 1 and axis 2+1 = 3.
                    _group = (servoInfo.axis_no >> 8) & 0xFF;
                    _axis = (servoInfo.axis_no & 0xFF) + 1;
                    _InterprocComService.SendGetRefUnitInfoReq(_group, _axis);
                    _InterprocComService.SendGetAutoParamInfoReq(_group, _axis);
                }
            }
            // Shows the bound grid view in the page region.
            _RegionManager.Regions["EditParameterPageRegion"].Activate(this._pEditView);
            this._CloseFlg = true;
        }

        /// <summary>
        /// Close event from the grid view model. It closes only when no approved connect,
        /// disconnect or delete is pending, because those close the view themselves once they
        /// finish.
        /// </summary>
        private void viewClose(object s, EventArgs e)
        {
            if (!CanCloseFlg)
                viewClose();
        }

        /// <summary>
        /// Asks the function service to close the docked editor only when the grid reports
        /// ViewCloseFlg. The pending-close flag is reset either way.
        /// </summary>
        private void viewClose()
        {
            if (_ParameterEditGridViewModel != null && _ParameterEditGridViewModel.ViewCloseFlg)
                _FuncCallService.DockingRegionViewClose(typeof(EditParameterView).ToString(), this);

            this.CanCloseFlg = false;
        }
        #region IBaseComponent
        /// <summary>
        /// Refuses until a load has finished. Otherwise the grid decides for the expanded component
        /// list, and an ID with no components is allowed. The answer is also stored in CanCloseFlg.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            bool bRet = true;
            if (!this._CloseFlg) return false;
            List<uint> cmplist = _ComponentService.GetComponentList(nComponentID);
            if (cmplist.Count > 0)
            {
                bRet = _ParameterEditGridViewModel.CanConnect(cmplist);
            }
            this.CanCloseFlg = bRet;
            return bRet;
        }

        /// <summary>
        /// Forwards to the grid only when the ID expands to at least one component.
        /// </summary>
        public void BeginConnect(uint nComponentID)
        {
            List<uint> cmplist = _ComponentService.GetComponentList(nComponentID);
            if (cmplist.Count > 0)
                _ParameterEditGridViewModel.Connected(cmplist);
        }

        /// <summary>
        /// Closes the view only if the preceding CanConnect approved.
        /// </summary>
        public void Connected(uint nComponentID)
        {
            if (CanCloseFlg)
                viewClose();
        }

        /// <summary>
        /// Same gate as CanConnect, with the grid's disconnect check.
        /// </summary>
        public bool CanDisconnect(uint nComponentID)
        {
            bool bRet = true;
            if (!this._CloseFlg) return false;
            List<uint> cmplist = _ComponentService.GetComponentList(nComponentID);
            if (cmplist.Count > 0)
            {
                bRet = _ParameterEditGridViewModel.CanDisconnect(cmplist);
            }
            this.CanCloseFlg = bRet;
            return bRet;
        }

        public void BeginDisconnect(uint nComponentID)
        {
            List<uint> cmplist = _ComponentService.GetComponentList(nComponentID);
            if (cmplist.Count > 0)
                _ParameterEditGridViewModel.Disconnected(cmplist);
        }

        public void Disconnected(uint nComponentID)
        {
            if (CanCloseFlg)
                viewClose();
        }

        /// <summary>
        /// Same gate as CanConnect, with the grid's delete check.
        /// </summary>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            bool bRet = true;
            if (!this._CloseFlg) return false;
            List<uint> cmplist = _ComponentService.GetComponentList(nComponentID);
            if (cmplist.Count > 0)
                bRet = _ParameterEditGridViewModel.CanDelete(cmplist);
            this.CanCloseFlg = bRet;
            return bRet;
        }

        /// <summary>
        /// Closing happens here, after the grid has handled the deletion, rather than in Deleted.
        /// </summary>
        public void Delete(uint nComponentID)
        {
            List<uint> cmplist = _ComponentService.GetComponentList(nComponentID);
            if (cmplist.Count > 0)
                _ParameterEditGridViewModel.Deleted(cmplist);
            if(CanCloseFlg)
                viewClose();
        }

        public void Deleted(uint nComponentID)
        {

        }
        #endregion  // IBaseComponent

        #region ICloseService
        /// <summary>
        /// Refuses during or before a load; after that, the grid view model decides.
        /// </summary>
        public bool CanClose()
        {
            if (!this._CloseFlg) return false;
            return _ParameterEditGridViewModel.CanClose();
        }

        /// <summary>
        /// Closes each child that is still present. After Dispose all three are null, so nothing is
        /// called.
        /// </summary>
        public void Close()
        {
            if (_ParameterEditGridViewModel != null)
                _ParameterEditGridViewModel.Close();
            if (_EditParameterGroupViewModel != null)
                _EditParameterGroupViewModel.Close();
            if (_EditParameterMenuViewModel != null)
                _EditParameterMenuViewModel.Close();
        }
        #endregion  // ICloseService

        #region ISaveProjectService
        /// <summary>
        /// This editor never blocks a project save and does nothing after one.
        /// </summary>
        public bool CanSaveProject()
        {
            return true;
        }
        public void SavedProject()
        {

        }
        #endregion ISaveProjectService

        #region IDisposable
        private bool _disposed = false;

        /// <summary>
        /// Runs only once, because later calls find _disposed set. For each view it bound, it
        /// removes the view and then the whole named region from the region manager.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    if (_pEditView != null)
                    {
                        if (this._RegionManager.Regions.ContainsRegionWithName("EditParameterPageRegion"))
                        {
                            this._RegionManager.Regions["EditParameterPageRegion"].Remove(_pEditView);
                            this._RegionManager.Regions.Remove("EditParameterPageRegion");
                        }
                    }
                    if (_pCategoryView != null)
                    {
                        if (this._RegionManager.Regions.ContainsRegionWithName("EditParameterGroupRegion"))
                        {
                            this._RegionManager.Regions["EditParameterGroupRegion"].Remove(_pCategoryView);
                            this._RegionManager.Regions.Remove("EditParameterGroupRegion");
                        }
                    }
                    if (_pMenuView != null)
                    {
                        if (this._RegionManager.Regions.ContainsRegionWithName("EditParameterMenuRegion"))
                        {
                            this._RegionManager.Regions["EditParameterMenuRegion"].Remove(_pMenuView);
                            this._RegionManager.Regions.Remove("EditParameterMenuRegion");
                        }
                    }

                    // Unsubscribing is needed because the subscription holds a strong reference.
                    this._EventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Unsubscribe(AddComponent);
                    // Breaks the constructor's cross-wiring before the children are disposed, and
                    // also clears grid commands that the constructor did not set.
                    _ParameterEditGridViewModel.ViewCloseHandler -= viewClose;
                    _ParameterEditGridViewModel.ParmView = null;
                    _ParameterEditGridViewModel.ObservableParameterM = null;
                    _EditParameterGroupViewModel.ObservableParameterM = null;
                    _EditParameterMenuViewModel.ObservableParameterM = null;
                    _ParameterEditGridViewModel.MenuCommand = null;
                    _ParameterEditGridViewModel.CategoryUpdateCommand = null;
                    _ParameterEditGridViewModel.CategorySelectedCommand = null;
                    _ParameterEditGridViewModel.ChoiceSelectedCommand = null;
                    _ParameterEditGridViewModel.RefUnitSelectedCommand = null;
                    _ParameterEditGridViewModel.ServoValSelectedCommand = null;
                    _EditParameterGroupViewModel.CategoryUpdateCommand = null;

                    // Each child and the shared model is disposed and then dropped.
                    _ParameterEditGridViewModel.Dispose();
                    _ParameterEditGridViewModel = null;
                    _EditParameterGroupViewModel.Dispose();
                    _EditParameterGroupViewModel = null;
                    _EditParameterMenuViewModel.Dispose();
                    _EditParameterMenuViewModel = null;
                    _OparameterModel.Dispose();
                    _OparameterModel = null;
                    // Detaching the views leaves their view model null, which is the condition a
                    // later AddComponent looks for when binding.
                    if (_pEditView != null)
                        _pEditView.ParaEditViewModel = null;
                    if (_pCategoryView != null)
                        _pCategoryView.EditParaGroupViewModel = null;
                    if (_pMenuView != null)
                        _pMenuView.EditParameterMenuViewModel = null;
                    _pEditView = null;
                    _pCategoryView = null;
                    _pMenuView = null;
                }
            }
        }

        /// <summary>
        /// The finalizer passes false, which only marks the instance disposed and leaves managed
        /// children untouched.
        /// </summary>
        ~EditParameterViewModel()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Suppresses finalization because cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

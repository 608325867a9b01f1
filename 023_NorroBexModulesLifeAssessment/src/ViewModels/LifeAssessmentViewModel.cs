/*
 * Hosts the life-assessment function for one axis. It listens for add-function events and opens a
 * panel in the docking region, bound to a shared observable model. It then reacts to connect,
 * disconnect, delete and close requests from the host. AddComponent locks the selected component,
 * resolves the title, panel view model and region, initializes the model and activates the panel.
 * CanCloseFlg links the CanDisconnect and CanDelete checks to the later disconnect, delete and
 * view-close callbacks. Dispose removes the panel and its region, unsubscribes from the event, and
 * disposes the panel view model and the model.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using System.Windows;
using NorroBex.Modules.LifeAssessment.Views;
using NorroBex.Modules.LifeAssessment.Interface;
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.LifeAssessment.ViewModels
{

    /// <summary>
    ///  ViewModel of Life Assessment.
    /// </summary>
    public class LifeAssessmentViewModel : BindableBase, ILifeAssessmentViewModel, IDisposable, IConnectService, ICloseService
    {
        #region DependencyObject

        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IErrorService _errorService;

        #endregion DependencyObject

        #region Variable member

        private IRegionManager _localRegionManager;

        private LifeAssessmentPanelView _panelView;

        private IObservableLifeAssessmentModel _observableLifeAssessmentModel;

        private ILifeAssessmentPanelViewModel _lifeAssessmentPanelViewModel;

        /// <summary>
        /// Set by CanDisconnect (always true) and by CanDelete (the panel's verdict). While it is
        /// true, the panel's close event is ignored. The parameterless viewClose clears it.
        /// </summary>
        private bool CanCloseFlg;

        /// <summary>
        /// Stays empty until AddComponent resolves the axis title. Title returns it.
        /// </summary>
        private string _axisTitle = string.Empty;

        /// <summary>
        /// The component that AddComponent locks. The catch block unlocks the same ID.
        /// </summary>
        private uint _axisComponentId;

        private const int _OPEN_MODE = 0;

        #endregion Variable member

        #region Public property

        public string Title { get { return this._axisTitle; } }

        public LifeAssessmentView LifeAssessmentView { get; set; }

        #endregion Public property

        #region Public Mehtod

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="container">DI container</param>
        /// <param name="regionManager">RegionManager</param>
        public LifeAssessmentViewModel(IUnityContainer container, IRegionManager regionManager, LifeAssessmentView _LifeAssessmentView)
        {
            this._container = container;
            this._regionManager = regionManager;
            this._eventAggregator = _container.Resolve<IEventAggregator>();
            this._componentService = _container.Resolve<IComponentService>();
            this._funcCallService = _container.Resolve<IFunctionService>();
            this._productInfoService = _container.Resolve<IProductInfoService>();
            this._interprocComService = _container.Resolve<IInterprocessComService>();
            this._errorService = _container.Resolve<IErrorService>();

            // Resolve models.
            _observableLifeAssessmentModel = _container.Resolve<IObservableLifeAssessmentModel>();

            LifeAssessmentView = _LifeAssessmentView;

            // Set LifeAssessment view.
            _panelView = new LifeAssessmentPanelView();

            // Subscribed with keepSubscriberReferenceAlive set to true, so the aggregator holds
            // this view model strongly until Dispose unsubscribes.
            _eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Subscribe(AddComponent, true);
        }

        /// <summary>
        /// Add Axis.
        /// </summary>
        /// <param name="selectManager">Result of Selection Manager.</param>
        private void AddComponent(AddFunctionEventArgs selectManager)
        {
            // Function check.
            if (!selectManager.TargetType.Equals(typeof(LifeAssessmentView)))
            {
                return;
            }

            // If selected target is not one, return.
            if (selectManager.IDList.Count != 1)
            {
                // An event with zero IDs or several IDs is ignored. Only a single selected
                // component opens the view.
                return;
            }

            // Initialized?
            if (_observableLifeAssessmentModel.IsInitialized)
            {
                // Once the shared model reports IsInitialized, later qualifying events are
                // ignored, so the panel is set up at most once per initialized model.
                return;
            }

            // for Open mode
            _axisComponentId = selectManager.IDList[0];
            // If any later step in the try block throws, the catch block releases this lock.
            this._funcCallService.FunctionLock(SigmaFuncExecuteID.LifeAssessment, _axisComponentId);
            try
            {
                // GetAxisTitle falls back to the parent component's axis name when the motor type
                // name is empty.
                _axisTitle = GetAxisTitle(_productInfoService, _interprocComService, _axisComponentId);

                // ViewModel generation.
                _lifeAssessmentPanelViewModel = _container.Resolve<ILifeAssessmentPanelViewModel>();
                // The panel view model shares the model instance resolved in the constructor, so
                // both see the same data.
                _lifeAssessmentPanelViewModel.ObservableModel = _observableLifeAssessmentModel;
                _lifeAssessmentPanelViewModel.LifeAssessmentView = LifeAssessmentView;

                // Binding ViewModel to Panel View.
                _panelView.PanelViewModel = _lifeAssessmentPanelViewModel;

                // Add local region manager for decision view type.
                IRegion region = this._regionManager.Regions["DockingRegion"];
                if (null == region)
                {
                    return;
                }

                // Create local region manager.
                this._localRegionManager = region.RegionManager;

                // Set LifeAssessment Panel to LifeAssessment Panel Region.
                this._localRegionManager.Regions["LifeAssessmentPanelRegion"].Add(_panelView, null, createRegionManagerScope: true);

                // Restores Region Manager.
                region.RegionManager = this._regionManager;

                // The panel raises ViewCloseHandler when its view closes. viewClose(object,
                // EventArgs) then decides whether to ask the host to close the docking view.
                _lifeAssessmentPanelViewModel.ViewCloseHandler += new EventHandler(viewClose);

                if (null == this._panelView)
                {   // Search exist panel.
                    IRegion lifeassessmentRegion = this._localRegionManager.Regions["LifeAssessmentPanelRegion"];
                    if (null == lifeassessmentRegion)
                    {
                        return;
                    }
                    foreach (object lifeassessmentPanel in lifeassessmentRegion.Views)
                    {
                        if (lifeassessmentPanel.GetType().Equals(typeof(LifeAssessmentPanelView)))
                        {
                            LifeAssessmentPanelView panel = lifeassessmentPanel as LifeAssessmentPanelView;
                            if (null == panel.PanelViewModel)
                            {
                                panel.PanelViewModel = this._lifeAssessmentPanelViewModel;
                                this._panelView = panel;
                                break;
                            }
                        }
                    }
                }

                // 初期化処理
                if (!this._observableLifeAssessmentModel.InitializeData(this._container, this._axisComponentId))
                {
                    // On initialization failure, the model's disconnect error code is reported and
                    // Close forwards the close to the panel view model. Prepare and activation are
                    // skipped.
                    _errorService.SetError(_observableLifeAssessmentModel.DisconnectErrorCode);
                    this.Close();
                    return;
                }

                // Prepare runs only after InitializeData succeeds. The panel is then activated so
                // it becomes the active view in its region.
                this._lifeAssessmentPanelViewModel.Prepare();

                // Activated the panel.
                this._localRegionManager.Regions["LifeAssessmentPanelRegion"].Activate(this._panelView);
            }
            catch
            {
                // After unlocking, the exception is absorbed here, so the event publisher never
                // sees it.
                this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.LifeAssessment, _axisComponentId);
            }
        }

        private void viewClose(object s, EventArgs e)
        {
            // While a disconnect or delete has set CanCloseFlg, the panel's close event is
            // ignored. BeginDisconnect and Delete call viewClose themselves in that case.
            if (CanCloseFlg)
            {
                return;
            }
            viewClose();
        }

        private void viewClose()
        {
            // The host is asked to close the docking view only if the panel view model exists and
            // has set ViewCloseFlg. The flag reset below runs either way.
            if (null != this._lifeAssessmentPanelViewModel && this._lifeAssessmentPanelViewModel.ViewCloseFlg)
            {
                this._funcCallService.DockingRegionViewClose(typeof(LifeAssessmentView).ToString(), this);
            }

            // Clearing the flag here means a Disconnected call after BeginDisconnect finds the
            // flag false and runs viewClose again.
            CanCloseFlg = false;
        }

        #region IDisposable Support

        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls a no-op. The flag is set before cleanup, so
            // a throw during cleanup is not retried.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // The finalizer passes false, so region, event and model cleanup runs only from an
            // explicit Dispose.
            if (disposing)
            {
                if (null != this._panelView && null != this._localRegionManager)
                {
                    // The panel is removed from the region before the region itself is removed
                    // from the local region manager.
                    if (this._localRegionManager.Regions.ContainsRegionWithName("LifeAssessmentPanelRegion"))
                    {
                        // Remove LifeAssessment Panel.
                        this._localRegionManager.Regions["LifeAssessmentPanelRegion"].Remove(this._panelView);
                        this._localRegionManager.Regions.Remove("LifeAssessmentPanelRegion");
                    }
                }

                // Unsubscribing releases the strong reference the aggregator took when the handler
                // subscribed.
                _eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Unsubscribe(AddComponent);

                if (null != this._lifeAssessmentPanelViewModel)
                {
                    _lifeAssessmentPanelViewModel.Dispose();
                }
                this._lifeAssessmentPanelViewModel = null;

                if (null != this._observableLifeAssessmentModel)
                {
                    _observableLifeAssessmentModel.Dispose();
                }
                this._observableLifeAssessmentModel = null;

                this._panelView = null;
            }
        }

        ~LifeAssessmentViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support

        #endregion Public Mehtod

        #region IConnectServoService

        /// <summary>
        /// Check if it can be connected.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        /// <returns>Result</returns>
        public bool CanConnect(uint nComponentID)
        {
            return true;
        }

        /// <summary>
        /// Start connection.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        public void BeginConnect(uint nComponentID)
        {
        }

        /// <summary>
        /// Connected.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        public void Connected(uint nComponentID)
        {
        }

        /// <summary>
        /// Check if it can be disconnected.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        /// <returns>Result</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            // Always approves and sets CanCloseFlg, so the following BeginDisconnect closes the
            // view itself and the panel's close event is ignored meanwhile.
            CanCloseFlg = true;

            return true;
        }

        /// <summary>
        /// Start disconnect.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        public void BeginDisconnect(uint nComponentID)
        {
            // The component list for nComponentID is passed to the panel only when it has at least
            // one entry.
            List<uint> componentList = this._componentService.GetComponentList(nComponentID);
            if (0 < componentList.Count)
            {
                this._lifeAssessmentPanelViewModel.Disconnected(componentList);
            }

            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Disconnected.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        public void Disconnected(uint nComponentID)
        {
            // Closes the view unless CanCloseFlg is still set. After BeginDisconnect has run
            // viewClose the flag is already cleared, so this path runs again.
            if (CanCloseFlg)
            {
                return;
            }
            viewClose();
        }

        /// <summary>
        /// Check if it is possible to delete it.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        /// <param name="bMsgVisible">Display flg</param>
        /// <returns>Result</returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // With no listed components, deletion is allowed. Otherwise the panel decides, and its
            // answer also controls whether Delete later closes the view.
            bool ret = true;

            List<uint> componentList = _componentService.GetComponentList(nComponentID);
            if (0 < componentList.Count)
            {
                ret = _lifeAssessmentPanelViewModel.CanDelete(componentList);
            }

            CanCloseFlg = ret;

            return ret;
        }

        /// <summary>
        /// Delete subsystem.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        public void Delete(uint nComponentID)
        {
            List<uint> componentList = this._componentService.GetComponentList(nComponentID);
            if (0 < componentList.Count)
            {
                this._lifeAssessmentPanelViewModel.Deleted(componentList);
            }

            // The view is closed only if the preceding CanDelete returned true.
            if (CanCloseFlg)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Deleted subsystem.
        /// </summary>
        /// <param name="nComponentID">Component ID</param>
        public void Deleted(uint nComponentID)
        {
        }

        /// <summary>
        /// Check if it can be closed.
        /// </summary>
        /// <returns>Result</returns>
        public bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Close.
        /// </summary>
        public void Close()
        {
            // The panel view model is resolved in AddComponent, so Close depends on AddComponent
            // having reached that step.
            this._lifeAssessmentPanelViewModel.Close();
        }

        /// <summary>
        /// Get Axis Title.
        /// </summary>
        /// <param name="productInfoService">Product Information Service</param>
        /// <param name="interprocessComService">Interprocess Communication Service</param>
        /// <param name="axisComponentId">Axis's Component ID</param>
        /// <returns>Axis Title</returns>
        private string GetAxisTitle(IProductInfoService productInfoService, IInterprocessComService interprocessComService, uint axisComponentId)
        {
            // The motor type name depends on the application's execution mode as well as the
            // component ID.
            string axisTitle = productInfoService.GetMotorTypeName(interprocessComService.AppExecMode, axisComponentId);
            if(string.IsNullOrEmpty(axisTitle))
            {
                uint chainCmpponetId = _componentService.GetComponentParentID(axisComponentId);
                // If the motor name was null or empty, the axis name of the parent component is
                // written into axisTitle through the ref parameter.
                productInfoService.GetAxisName(chainCmpponetId, false, ref axisTitle);
            }

            return axisTitle;
        }

        #endregion IConnectServoService
    }
}

/*
 * Builds the I/O signal confirmation dialog. The dialog hosts two child grid views whose view
 * models are chosen by a flag, and one button closes it. The constructor resolves services from
 * the Unity container. For each child it creates an IOSignalGridView, binds a view model to it,
 * adds it to Anchorables and starts it in monitor mode. When the flag is set, the pair is the
 * other-station and signal-allocate grids; otherwise it is the input and output grids.
 * Button1Command records a DialogResult and closes the view, and Dispose releases whichever child
 * view models were created.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using C1.WPF.FlexGrid;
using System.Collections.Generic;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Interface;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.ViewModels;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Input;
using static NorroBex.Modules.IOSignal.ViewModels.IOSignalGridViewModel;


namespace NorroBex.Modules.IOSignal.ViewModels
{
    public class IOSignalConfirmViewModel : BindableBase, IIOSignalConfirmViewModel
    {
        /// <summary>
        /// Backing store for Anchorables; stays null until the getter first reads it.
        /// </summary>
        private ObservableCollection<IOSignalGridView> p_Anchorables;

        #region "Instance variable"
        protected IUnityContainer _container;
        protected readonly IFunctionServo _functionServo;
        protected readonly IComponentService _componentService;
        protected readonly IResourceService _resourceService;
        protected readonly IOSignalConfirmView _GridView;
        protected IOSignalData signalData;

        private IOSignalConfirmInputGridViewModel _iosignalConfirmInputGridViewModel;
        private IOSignalConfirmOutputGridViewModel _iosignalConfirmOutputGridViewModel;
        private ConfirmOtherStationViewModel _confirmOtherStationViewModel;
        private ConfirmSignalAllocateViewModel _confirmSignalAllocateViewModel;
        private System.Windows.Forms.DialogResult result;
        private DelegateCommand button1Command;

        private readonly string resxName = "NorroBex.Modules.IOSignal.Properties.Resources";

        #endregion

        #region "Property"
        /// <summary>
        /// Holds the child grid views in display order, index 0 then index 1, as the constructor
        /// inserts them. Reading creates an empty collection on first use without raising a change
        /// notice; only assigning a new collection notifies bindings.
        /// </summary>
        public ObservableCollection<IOSignalGridView> Anchorables
        {
            get
            {
                if (this.p_Anchorables == null)
                {
                    this.p_Anchorables = new ObservableCollection<IOSignalGridView>();
                }
                return p_Anchorables;
            }
            set
            {
                this.p_Anchorables = value;
                OnPropertyChanged(() => this.Anchorables);
            }
        }

        /// <summary>
        /// Keeps its default DialogResult.None unless Button1Click runs or a caller assigns it. The
        /// setter raises no change notification.
        /// </summary>
        public System.Windows.Forms.DialogResult Result
        {
            get { return result; }
            set
            {
                result = value;
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards, so every binding gets the same command
        /// instance.
        /// </summary>
        public ICommand Button1Command
        {
            get
            {
                if (this.button1Command == null)
                {
                    this.button1Command = new DelegateCommand(this.Button1Click);
                }
                return this.button1Command;
            }
        }
        #endregion

        #region "Constructer"
        /// <summary>
        /// The id lists, parameter, monitor and allocation arguments are passed unchanged to both
        /// child view models. The constructor itself acts only on the container, the view and
        /// sgf7_flag.
        /// </summary>
        public IOSignalConfirmViewModel(IUnityContainer container, IOSignalConfirmView confirmView, List<uint> servoIdList, List<uint> idList,
                                        IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel,
                                        uint allocationType, List<uint> ioallocationMode, bool sgf7_flag)
        {
            _container = container;
            _functionServo = _container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _GridView = confirmView;

            #region "SGF7: Onion_C1.NET 4.x 対応C1ライブラリ適用に伴う変更 2020.5.19"
            // Only one pair of child view models is created, so two of the four child fields stay
            // null for the life of this instance. Dispose depends on its null checks to skip them.
            if (sgf7_flag)
            {
                IOSignalGridView confirmOtherStationWindow = new IOSignalGridView();
                _confirmOtherStationViewModel = new ConfirmOtherStationViewModel(container, confirmOtherStationWindow, servoIdList, idList,
                                                                    _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel,
                                                                    allocationType, ioallocationMode);
                confirmOtherStationWindow.ViewModel = _confirmOtherStationViewModel;
                // Anchorables is still empty here, so inserting at 0 and then at 1 fixes the order
                // of the two grids. Inserting at index 1 first would throw, because the index
                // would exceed the item count.
                this.Anchorables.Insert(0, confirmOtherStationWindow);
                // Each child is started in monitor mode right after it is added, so the first grid
                // is already running while the second one is built.
                _confirmOtherStationViewModel.Start(DispModeType.MONITOR);

                IOSignalGridView confirmSignalAllocateWindow = new IOSignalGridView();
                _confirmSignalAllocateViewModel = new ConfirmSignalAllocateViewModel(container, confirmSignalAllocateWindow, servoIdList, idList,
                                                                    _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel,
                                                                    allocationType, ioallocationMode);
                confirmSignalAllocateWindow.ViewModel = _confirmSignalAllocateViewModel;
                this.Anchorables.Insert(1, confirmSignalAllocateWindow);
                _confirmSignalAllocateViewModel.Start(DispModeType.MONITOR);

                // Only this branch sets the two captions from the resource class; the input/output
                // branch leaves their content as the view defines it.
                _GridView.ComfirmLabel1.Content = Properties.Resources.LABEL_COMFIRM_OTHERSTATION;
                _GridView.ComfirmLabel2.Content = Properties.Resources.LABEL_COMFIRM_SIGNALALLOCATE;
            }
            else
            {
                IOSignalGridView confirmIOSinalInputWindow = new IOSignalGridView();
                _iosignalConfirmInputGridViewModel = new IOSignalConfirmInputGridViewModel(container, confirmIOSinalInputWindow, servoIdList, idList,
                                                                    _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel,
                                                                    allocationType, ioallocationMode);
                confirmIOSinalInputWindow.ViewModel = _iosignalConfirmInputGridViewModel;
                this.Anchorables.Insert(0, confirmIOSinalInputWindow);
                _iosignalConfirmInputGridViewModel.Start(DispModeType.MONITOR);

                IOSignalGridView confirmIOSinalOutputWindow = new IOSignalGridView();
                _iosignalConfirmOutputGridViewModel = new IOSignalConfirmOutputGridViewModel(container, confirmIOSinalOutputWindow, servoIdList, idList,
                                                                    _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel,
                                                                    allocationType, ioallocationMode);
                confirmIOSinalOutputWindow.ViewModel = _iosignalConfirmOutputGridViewModel;
                this.Anchorables.Insert(1, confirmIOSinalOutputWindow);
                _iosignalConfirmOutputGridViewModel.Start(DispModeType.MONITOR);
            }
            #endregion

            // The button text is looked up through the resource service by resource name and key,
            // not through the Properties class used for the captions above.
            confirmView.msgButton1.Content = _resourceService.GetResourceString(resxName, "MSG_IOSIGNAL_CONFIRM_BTN");
        }
        #endregion
        #region "Event handler"
        /// <summary>
        /// Sets DialogResult.No on every click before closing the view; this handler sets no other
        /// result.
        /// </summary>
        private void Button1Click()
        {
            result = System.Windows.Forms.DialogResult.No;
            _GridView.Close();
        }
        #endregion

        #region "IDisposable Support"
        /// <summary>
        /// Set before any release work, so a repeated Dispose call, or the finalizer after an
        /// explicit Dispose, returns at once.
        /// </summary>
        private bool _disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            _disposed = true;

            // Child view models are released only on an explicit Dispose. On the finalizer path
            // these managed objects are left alone, because they may already have been finalized.
            if (disposing)
            {
                // Release managed information.
                if (_iosignalConfirmInputGridViewModel != null)
                {
                    _iosignalConfirmInputGridViewModel.Dispose();
                    _iosignalConfirmInputGridViewModel = null;
                }

                if (_iosignalConfirmOutputGridViewModel != null)
                {
                    _iosignalConfirmOutputGridViewModel.Dispose();
                    _iosignalConfirmOutputGridViewModel = null;
                }

                if (_confirmOtherStationViewModel != null)
                {
                    _confirmOtherStationViewModel.Dispose();
                    _confirmOtherStationViewModel = null;
                }
                if (_confirmSignalAllocateViewModel != null)
                {
                    _confirmSignalAllocateViewModel.Dispose();
                    _confirmSignalAllocateViewModel = null;
                }
            }
        }

        //Override of finalizer.
        ~IOSignalConfirmViewModel()
        {
            // Passes false, so the finalizer path releases none of the child view models.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running once explicit cleanup is done.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

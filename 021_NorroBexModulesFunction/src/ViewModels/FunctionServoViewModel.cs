/*
 * View model for one servo component panel: it shows the servo name, a connect and disconnect
 * button pair, and one selectable axis view for each axis of the component. ServoCompornentId must
 * be set before Loaded, which creates FunctionServoModel, reads the online state, builds the axis
 * list and raises StatusChangeEvent. Clicking an axis makes it the only selected axis and raises
 * StatusChangeEvent again, and GetSelectAxisIdList hands the selected axis ids to callers. The
 * connect and disconnect clicks only ask for confirmation and publish an event; IsOnline changes
 * through IsOnlineChange, which the Connected and Disconnected callbacks call after re-reading the
 * component state.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;
using NorroBex.Modules.Function.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;

namespace NorroBex.Modules.Function.ViewModels
{
    internal class FunctionServoViewModel : BindableBase, IFunctionServoViewModel, IConnectService
    {
        /// <summary>
        /// Resource base name passed to the resource service when looking up the confirmation texts
        /// for connect and disconnect.
        /// </summary>
        const string resxName = "NorroBex.Modules.Workspace.Properties.Resources";

        readonly IUnityContainer _container;
        readonly IEventAggregator _eventAggregator;
        readonly IFunctionService _funcCallService;
        readonly IProductInfoService _productInfoService;
        readonly IMessageBoxService _messageBoxService;
        readonly IResourceService _resourceService;
        readonly IComponentService _componentService;
        readonly IInterprocessComService _interprocComService;
        readonly IFunctionCompatible _functionCompatible;
        readonly IFunctionServo _functionServo;
        readonly IErrorService _errorService;

        /// <summary>
        /// Created in Initialize, so it is null until Loaded runs and again after Dispose.
        /// </summary>
        private FunctionServoModel model;

        public FunctionServoViewModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _resourceService = _container.Resolve<IResourceService>();
            _componentService = _container.Resolve<IComponentService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();
            _functionCompatible = _container.Resolve<IFunctionCompatible>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _errorService = _container.Resolve<IErrorService>();
        }

        /// <summary>
        /// Every component query in this class uses this id, so it has to be assigned before
        /// Loaded.
        /// </summary>
        private uint _servoCompornentId;
        public uint ServoCompornentId
        {
            set { SetProperty(ref _servoCompornentId, value); }
            get { return _servoCompornentId; }
        }

        private string _servoName = "";
        public string ServoName
        {
            set { SetProperty(ref _servoName, value); }
            get { return _servoName; }
        }

        private bool _isOnline;
        public bool IsOnline
        {
            set { SetProperty(ref _isOnline, value); }
            get { return _isOnline; }
        }

        private bool _isEnabled_Connect;
        public bool IsEnabled_Connect
        {
            set { SetProperty(ref _isEnabled_Connect, value); }
            get { return _isEnabled_Connect; }
        }

        /// <summary>
        /// Two-colour arrays bound by the connect button; ConnectBtnChange assigns a newly built
        /// array on each state change, so SetProperty always sees a new reference and notifies.
        /// </summary>
        private Color[] _background_Connect = { System.Windows.Media.Colors.White, System.Windows.Media.Colors.Lavender };
        public Color[] Background_Connect
        {
            set { SetProperty(ref _background_Connect, value); }
            get { return _background_Connect; }
        }

        private Brush _foreround_Connect;
        public Brush Foreground_Connect
        {
            set { SetProperty(ref _foreround_Connect, value); }
            get { return _foreround_Connect; }
        }

        /// <summary>
        /// Starts enabled, but the first ConnectBtnChange, reached from Initialize, sets both
        /// buttons to match the real online state.
        /// </summary>
        private bool _isEnabled_Disconnect = true;
        public bool IsEnabled_Disconnect
        {
            set { SetProperty(ref _isEnabled_Disconnect, value); }
            get { return _isEnabled_Disconnect; }
        }

        private Color[] _background_Disconnect = { System.Windows.Media.Colors.White, System.Windows.Media.Colors.Lavender };
        public Color[] Background_Disconnect
        {
            set { SetProperty(ref _background_Disconnect, value); }
            get { return _background_Disconnect; }
        }

        private Brush _foreground_Disconnect;
        public Brush Foreground_Disconnect
        {
            set { SetProperty(ref _foreground_Disconnect, value); }
            get { return _foreground_Disconnect; }
        }

        private List<IFunctionAxisView> _axisList;
        public List<IFunctionAxisView> AxisList
        {
            set { SetProperty(ref _axisList, value); }
            get { return _axisList; }
        }

        /// <summary>
        /// Both buttons are hidden when the application runs in AppExecMode.Tool. The value is
        /// computed on each read and has no change notification of its own.
        /// </summary>
        public Visibility Visibility_Connect
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.Tool)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }
        public Visibility Visibility_Disconnect
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.Tool)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }



        /// <summary>
        /// Commands are created on first read and then reused. AddAxis gives this same instance to
        /// every axis view model, and AxisSelectChange casts the parameter to uint, so it must be a
        /// boxed uint axis component id.
        /// </summary>
        private ICommand _axisSelectChangeCommand;
        public ICommand AxisSelectChangeCommand
        {
            get
            {
                if (_axisSelectChangeCommand == null)
                {
                    _axisSelectChangeCommand = new DelegateCommand<object>(AxisSelectChange);
                }
                return _axisSelectChangeCommand;
            }
        }
        private ICommand _connectClickCommand;
        public ICommand ConnectClickCommand
        {
            get
            {
                if (_connectClickCommand == null)
                {
                    _connectClickCommand = new DelegateCommand(ConnectClick);
                }
                return _connectClickCommand;
            }
        }

        private ICommand _disconnectClickCommand;
        public ICommand DisconnectClickCommand
        {
            get
            {
                if (_disconnectClickCommand == null)
                {
                    _disconnectClickCommand = new DelegateCommand(DisconnectClick);
                }
                return _disconnectClickCommand;
            }
        }
        /// <summary>
        /// The order of these calls matters: Initialize creates the model that DispServoInfo reads
        /// and sets IsOnline, which AddAxis uses to decide whether to talk to the device. The event
        /// is raised after the first axis has been selected, so handlers can already query the
        /// selection.
        /// </summary>
        public void Loaded()
        {
            Initialize();
            DispServoInfo();
            AddAxis();

            if (StatusChangeEvent != null)
            {
                EventArgs e = new EventArgs();
                StatusChangeEvent(this, e);
            }
        }

        private void Initialize()
        {
            model = new FunctionServoModel(_container, ServoCompornentId);
            bool bOnline = _componentService.GetComponentIsOnline(ServoCompornentId);
            // AxisList is still null on the first load, so this call only sets IsOnline and the
            // button state.
            IsOnlineChange(bOnline);
        }
        private void DispServoInfo()
        {
            ServoName = model.GetServoName();
        }

        /// <summary>
        /// hr stays 0 unless the connection check fails. For an online component whose device type
        /// is not Slave, a check result other than 1 loads the last error into hr and passes it to
        /// YeCheckConnectServoBeginIF for each axis. hr then decides whether each axis's control
        /// type is force-read, and any nonzero hr is reported through the error service at the end.
        /// </summary>
        private void AddAxis()
        {
            List<IFunctionAxisView> listView = new List<IFunctionAxisView>();

            uint hr = 0;
            int iDeviceType = (int)_componentService.GetComponentDeviceType(ServoCompornentId);
            
            List<uint> axisIndxList = _componentService.GetComponentList(ServoCompornentId);

            if (IsOnline)
            {
                if (iDeviceType != (int)DeviceType.Slave)
                {
                    uint uRet = _functionServo.YeCheckConnectServoIF(ServoCompornentId);
                    if (uRet != 1)
                    {
                        _functionServo.YeGetLastErrorIF(ref hr);
                        for (int ii = 0; ii < axisIndxList.Count; ii++)
                        {
                            _functionServo.YeCheckConnectServoBeginIF(axisIndxList[ii], hr);
                        }
                    }
                }
            }

            // Each axis view is resolved fresh from the container and reached through its
            // DataContext. All axes start unchecked and receive the shared selection command and
            // the current online state.
            for (int ii = 0; ii < axisIndxList.Count; ii++)
            {
                IFunctionAxisView axisView = _container.Resolve<IFunctionAxisView>();
                IFunctionAxisViewModel axisModel = (IFunctionAxisViewModel)(axisView as FrameworkElement).DataContext;
                axisModel.IsOnline = IsOnline;
                axisModel.AxisCompornentId = axisIndxList[ii];
                axisModel.AxisSelectChangeCommand = this.AxisSelectChangeCommand;
                axisModel.IsChecked = false;
                listView.Add(axisView);

                if (axisModel.IsOnline)
                {
                    // The forced read of the control type is skipped for every axis once a
                    // connection error has been recorded in hr.
                    if (hr == 0)
                    {
                        uint svCtlType = 0;
                        _functionServo.YeGetSvControlTypeForceReadIF(axisModel.AxisCompornentId, ref svCtlType);
                    }

                    uint axisIndex = _componentService.GetComponent(axisModel.AxisCompornentId).GetAxisIndex();
                     
                    // Convert.ToUInt16 throws OverflowException when the axis index is larger than
                    // 65535.
                    _functionCompatible.SwUpdateAxisInfoIF(Convert.ToUInt16(axisIndex));
                }
            }

            AxisList = listView;

            // The first axis starts selected, so a non-empty list always has at least one checked
            // axis after loading.
            if (AxisList.Count > 0)
            {
                IFunctionAxisViewModel axis = (IFunctionAxisViewModel)(AxisList[0] as FrameworkElement).DataContext;
                axis.IsChecked = true;
            }

            // YeCheckConnectServoEndIF is called for every axis, whether or not the matching Begin
            // call ran above.
            for (int ii = 0; ii < axisIndxList.Count; ii++)
            {
                _functionServo.YeCheckConnectServoEndIF(axisIndxList[ii]);
            }

            if (hr != 0)
            {
                _errorService.SetError(hr);
            }
        }

        /// <summary>
        /// Ignored while already online. Cancel leaves everything as it was; OK publishes
        /// ConnectEvents with this servo's id and does not change IsOnline here.
        /// </summary>
        private void ConnectClick()
        {
            if (!IsOnline)
            {
                //接続してよろしいですか？
                string strMsg = _resourceService.GetResourceString(resxName, "ConnectMsg");
                var dlgRet = _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dlgRet == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                _eventAggregator.GetEvent<ConnectEvents>().Publish(ServoCompornentId);
            }
        }

        /// <summary>
        /// Mirrors ConnectClick: ignored while offline, and OK publishes DisConnectEvents with this
        /// servo's id without changing IsOnline.
        /// </summary>
        private void DisconnectClick()
        {
            if (IsOnline)
            {
                //切断してよろしいですか？
                string strMsg = _resourceService.GetResourceString(resxName, "DisconnectMsg");
                var dlgRet = _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dlgRet == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                _eventAggregator.GetEvent<DisConnectEvents>().Publish(ServoCompornentId);
            }
        }
        /// <summary>
        /// Pushes the new state to every axis view model and then restyles the buttons; before
        /// AxisList exists only the buttons are updated.
        /// </summary>
        public void IsOnlineChange(bool isOnline)
        {
            IsOnline = isOnline;
            if (AxisList != null)
            {
                for (int ii = 0; ii < AxisList.Count; ii++)
                {
                    IFunctionAxisViewModel axis = (IFunctionAxisViewModel)(AxisList[ii] as FrameworkElement).DataContext;
                    axis.IsOnline = isOnline;
                }
            }

            ConnectBtnChange();
        }
        /// <summary>
        /// Only one button is enabled at a time: online enables Disconnect alone and offline
        /// enables Connect alone. The disabled button gets the LightCyan/Cyan pair with silver
        /// text, and the enabled one the White/Silver pair with black text.
        /// </summary>
        public void ConnectBtnChange()
        {
            System.Windows.Media.Color[] bkBtnRed =
            {
                System.Windows.Media.Colors.LightCyan,System.Windows.Media.Colors.Cyan
            };

            System.Windows.Media.Color[] bkBtnBlack =
             {
                  System.Windows.Media.Colors.White,System.Windows.Media.Colors.Silver
            };

            
            if (IsOnline)
            {
                IsEnabled_Connect = false;
                Background_Connect = bkBtnRed;
                Foreground_Connect  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Silver);

                IsEnabled_Disconnect = true;
                Background_Disconnect = bkBtnBlack;
                Foreground_Disconnect = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                IsEnabled_Connect = true;
                Background_Connect = bkBtnBlack;
                Foreground_Connect = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                IsEnabled_Disconnect = false;
                Background_Disconnect = bkBtnRed;
                Foreground_Disconnect = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Silver);
            }
        }

        public int GetAxisListCount()
        {
            if (AxisList == null)
            {
                return 0;
            }
            return AxisList.Count;
        }
        /// <summary>
        /// Counts the checked axes by walking every axis view model; returns 0 when no list exists
        /// yet.
        /// </summary>
        private uint GetAxisSelectCnt()
        {
            uint uCnt = 0;
            if(AxisList == null)
            {
                return uCnt;
            }
            for (int ii = 0; ii < AxisList.Count; ii++)
            {
                IFunctionAxisViewModel axis = (IFunctionAxisViewModel)(AxisList[ii] as FrameworkElement).DataContext;
                if (axis.IsChecked)
                {
                    uCnt++;
                }
            }

            return uCnt;
        }
        /// <summary>
        /// Returns false and leaves axisIdList untouched when no list exists. Otherwise it replaces
        /// the caller's list with the checked ids in list order and returns true, even if that list
        /// is empty.
        /// </summary>
        public bool GetSelectAxisIdList(ref List<uint> axisIdList)
        {
            if (AxisList == null)
            {
                return false;
            }
            List<uint> listRefAxisId = new List<uint>();
            for (int ii = 0; ii < AxisList.Count; ii++)
            {
                IFunctionAxisViewModel axis = (IFunctionAxisViewModel)(AxisList[ii] as FrameworkElement).DataContext;
                if (axis.IsChecked)
                {
                    listRefAxisId.Add(axis.AxisCompornentId);
                }
            }
            axisIdList = listRefAxisId;
            return true;
        }

        /// <summary>
        /// Keeps exactly one axis selected. Nothing happens with zero or one axis, for an unknown
        /// id, or when the clicked axis is already checked. The early return leaves only the
        /// unchecked case, so bChecked is always false here: the clicked axis becomes checked and
        /// every other axis is set to false. For example, with A checked and B and C unchecked, a
        /// click on C leaves A false, B false and C true, and then StatusChangeEvent is raised.
        /// </summary>
        private void AxisSelectChange(object axisCompornentId)
        {
            if (AxisList == null || AxisList.Count <= 1)
            {
                return;
            }

            int foundIdx = -1;
            for (int ii = 0; ii < AxisList.Count; ii++)
            {
                IFunctionAxisViewModel axis = (IFunctionAxisViewModel)(AxisList[ii] as FrameworkElement).DataContext;
                if ((uint)axisCompornentId == axis.AxisCompornentId)
                {
                    foundIdx = ii;
                    break;
                }
            }

            if (foundIdx == -1)
            {
                return;
            }

            IFunctionAxisViewModel axisModel = (IFunctionAxisViewModel)(AxisList[foundIdx] as FrameworkElement).DataContext;

            if (axisModel.IsChecked)
            {
                return;
            }

            bool bChecked = axisModel.IsChecked;
            axisModel.IsChecked = !bChecked;

            for (int ii = 0; ii < AxisList.Count; ii++)
            {
                if (ii != foundIdx)
                {
                    axisModel = (IFunctionAxisViewModel)(AxisList[ii] as FrameworkElement).DataContext;
                    axisModel.IsChecked = bChecked;
                }
            }

            if (StatusChangeEvent != null)
            {
                EventArgs e = new EventArgs();
                StatusChangeEvent(this, e);
            }
        }

        /// <summary>
        /// Raised after Loaded and after each change of the selected axis; handlers receive an
        /// empty EventArgs.
        /// </summary>
        public event EventHandler StatusChangeEvent;

        #region implements IConnectService
        /// <summary>
        /// This panel never vetoes connect, disconnect or delete; only the Connected and
        /// Disconnected notifications do any work.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            return true; 
        }
        public void BeginConnect(uint nComponentID)
        {
            // do nothing.
        }
        /// <summary>
        /// The nComponentID passed in is not compared; the online state is re-read for this panel's
        /// own ServoCompornentId and pushed to the buttons and axes.
        /// </summary>
        public void Connected(uint nComponentID)
        {
            bool bOnline = _componentService.GetComponentIsOnline(ServoCompornentId);
            IsOnlineChange(bOnline);
        }

        public bool CanDisconnect(uint nComponentID)
        {
            return true; 
        }
        public void BeginDisconnect(uint nComponentID)
        {
            // do nothing.
        }
        /// <summary>
        /// Same as Connected: re-reads this servo's online state and refreshes the buttons and
        /// axes.
        /// </summary>
        public void Disconnected(uint nComponentID)
        {
            bool bOnline = _componentService.GetComponentIsOnline(ServoCompornentId);
            IsOnlineChange(bOnline);
        }

        public bool CanDelete(uint nComponentID)
        {
            return true;
        }

        public bool CanDelete(uint nComponentID , bool bMsgVisible = true)
        {
            return true;
        }
        public void Delete(uint nComponentID)
        {
            // do nothing.
        }
        public void Deleted(uint nComponentID)
        {
            // do nothing.
        }

        #endregion
        

        private bool _disposed;
        /// <summary>
        /// Runs once because of _disposed. The disposing path drops the model reference and
        /// disposes each axis view model before clearing the list and setting it to null, which
        /// notifies bound views; the finalizer path only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                this._disposed = true;
                if (disposing)
                {
                    model = null;
                    if (AxisList != null)
                    {
                        for (int i = 0; i < this.AxisList.Count; i++)
                        {
                            IFunctionAxisViewModel axisViewModel = (IFunctionAxisViewModel)(this.AxisList[i] as FrameworkElement).DataContext;
                            axisViewModel.Dispose();
                        }
                        this.AxisList.Clear();
                        this.AxisList = null;
                    }
                }
            }
        }

        ~FunctionServoViewModel()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}

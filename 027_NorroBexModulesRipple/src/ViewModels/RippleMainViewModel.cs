/*
 * Hosts the ripple compensation screen as a set of per-axis tabs and checks each axis before a tab
 * is added. An AddFunctionServoEvents message that names this view and one axis runs AddServo.
 * AddServo shows a warning dialog, tests that the axis can start jogging, and offers any needed
 * parameter change, followed by a software reset or an automatic parameter transfer. Only then
 * does it build a RippleAxisItem and lock the function for that axis. m_AxisCompIDList and
 * AxisViewList track the same open axes and are kept in step by AddServo and DelAxisTab. Closing
 * the last tab, or failing before any tab exists, closes the docking view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using Xceed.Wpf.AvalonDock.Layout;

using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Ripple.Interface;
using NorroBex.Modules.Ripple.Properties;
using NorroBex.Modules.Ripple.Views;
using NorroBex.Modules.Ripple.Controls;
using NorroBex.Modules.Ripple.Models;

namespace NorroBex.Modules.Ripple.ViewModels
{
	/// <summary>
	/// Defines the <see cref="RippleMainViewModel" />
	/// </summary>
	public class RippleMainViewModel : BindableBase, IRippleMainViewModel, IDisposable, ICloseService, IConnectService
	{
        #region サービス
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IFunctionService _funcCallService;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IComponentService _componentService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IProgressWindowService _pwService;
        private readonly IFunctionServo _functionServo;
        private readonly IErrorService _errorService;
        #endregion

        #region 定数
        private readonly string _resxName = "NorroBex.Modules.Ripple.Properties.Resources";
        private readonly string _infra_resxName = "NorroBex.Infrastructure.Properties.Resources";
        #endregion

        /// <summary>
        /// Holds the IDs of axes that have an open tab or one being built. AddServo records an ID
        /// before the axis view is initialised and drops it again if SetInit fails; DelAxisTab
        /// removes it together with the tab.
        /// </summary>
        private List<uint> m_AxisCompIDList = new List<uint>();

        /// <summary>
        /// These are the tabs bound in the view. Each entry's AxisCompId is expected to also appear
        /// in m_AxisCompIDList.
        /// </summary>
        private ObservableCollection<RippleAxisItem> _AxisViewList = new ObservableCollection<RippleAxisItem>();

        public ObservableCollection<RippleAxisItem> AxisViewList
        {
            get { return _AxisViewList; }
            set
            {
                SetProperty(ref _AxisViewList, value);
            }
        }

        /// <summary>
        /// This is the hosted view, used to find out whether it currently sits inside a floating
        /// AvalonDock window.
        /// </summary>
        RippleMainView m_MainWindow = null;

        /// <summary>
        /// A null value means no tab has been opened yet. The failure paths in AddServo use this to
        /// decide whether to close the whole view.
        /// </summary>
        private RippleAxisItem _SelectAxisView = null;

        public RippleAxisItem SelectAxisView
        {
            get { return _SelectAxisView; }
            set { SetProperty(ref _SelectAxisView, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RippleMainViewModel"/> class.
        /// </summary>
        /// <param name="window">The window<see cref="RippleMainView"/></param>
        public RippleMainViewModel(IUnityContainer container, RippleMainView window)
		{
            _container = container;

            // Every service is resolved from the container once here and kept for the life of the
            // instance.
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _resourceService = _container.Resolve<IResourceService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();
            _componentService = _container.Resolve<IComponentService>();
            _functionCompatible = _container.Resolve<IFunctionCompatible>();
            _pwService = _container.Resolve<IProgressWindowService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _errorService = _container.Resolve<IErrorService>();

            m_MainWindow = window;
            // The subscription keeps its reference alive, so the aggregator holds this instance
            // until Dispose unsubscribes AddServo.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddServo, true);
		}

        /// <summary>
        /// Defines the <see cref="_LoadedCommand" />
        /// </summary>
        private DelegateCommand _LoadedCommand;

        /// <summary>
        /// Gets the LoadedCommand
        /// </summary>
        public ICommand LoadedCommand
		{
			get
			{
                // The command is created on first read and the same instance is returned
                // afterwards.
                if (_LoadedCommand == null)
                    _LoadedCommand = new DelegateCommand(Loaded);
                return _LoadedCommand;
			}
		}

        /// <summary>
        /// Loaded only records the owner window; tabs are added later, through the servo-function
        /// event.
        /// </summary>
        private void Loaded()
        {
            SetOwnerWindow();
        }

        /// <summary>
        /// Gets the OwnerWindow
        /// </summary>
        public Window OwnerWindow { get; private set; } = null;

        /// <summary>
        /// Chooses the window that dialogs should be owned by. This is the application main window
        /// by default, or the AvalonDock floating window whose anchorable content is this view when
        /// the view has been floated. If more than one floating window matches, the last one
        /// visited wins.
        /// </summary>
        private void SetOwnerWindow()
        {
            OwnerWindow = Application.Current.MainWindow;
            if (m_MainWindow != null)
            {
                var dockingManager = m_MainWindow.Parent as Xceed.Wpf.AvalonDock.DockingManager;
                if (dockingManager != null)
                {
                    foreach (var floatingWindow in dockingManager.FloatingWindows)
                    {
                        var model = floatingWindow.Model as Xceed.Wpf.AvalonDock.Layout.LayoutAnchorableFloatingWindow;
                        if (model != null)
                        {
                            foreach (var content in
                                from descendent in model.Descendents()
                                let content = descendent as Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable
                                where content != null
                                select content)
                            {
                                if (content.Content.Equals(m_MainWindow))
                                {
                                    OwnerWindow = floatingWindow;
                                }
                            }
                        }
                    }
                    // The layout is refreshed after the scan whether or not a floating owner was
                    // found.
                    dockingManager.UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Runs for every published servo-function request but acts only on requests aimed at
        /// RippleMainView with exactly one axis ID. A list of zero IDs or of several IDs is
        /// ignored.
        /// </summary>
        private void AddServo(AddFunctionEventArgs obj)
        {
            // 表示対象か
            if (!obj.TargetType.Equals(typeof(RippleMainView)))
            {
                // リップル補正の調整メニューではない
                return;
            }

            if (obj.IDList.Count != 1)
            {
                return;
            }
            var axisCompId = obj.IDList[0];

            // The owner is looked up again here because the view may have been floated or docked
            // since it loaded.
            SetOwnerWindow();

            // 警告メッセージ確認ダイアログを表示
            using (ucDengerNotesWindow vd = new ucDengerNotesWindow(new ucDengerNotesViewModel(_container)))
            {
                vd.Owner = OwnerWindow;
                vd.ShowDialog();

                // Aborts only when OKFlg is exactly false. If no tab exists yet, the empty view is
                // closed as well.
                if (false == vd.DengerNotesVM?.OKFlg)
                {
                    if (SelectAxisView == null)
                    {
                        CloseView();
                    }
                    return;
                }
                // YeJogBeginIF(JOG運転開始) & YeJogEndIF(JOG運転終了)で、軸が動作可能かチェック
                if (1 != _functionServo.YeJogBeginIF(axisCompId))
                {
                    uint lastErrorValue = 0, ret = 0;
                    ret = _functionServo.YeGetLastErrorIF(ref lastErrorValue);
                    // 553648133番はパラメータを書込めない原因(サーボオン中)のエラー
                    if (553648133u == lastErrorValue)
                    {
                        _messageBoxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "MSG_PRM_OVERWRITE_PROHIBITION"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        _errorService.SetError(axisCompId, lastErrorValue);
                    }

                    if (SelectAxisView == null)
                    {
                        CloseView();
                    }
                    return;
                }
                _functionServo.YeJogEndIF(axisCompId);
            }

            // 選択された機能に変更なければ追加しない
            if (m_AxisCompIDList.Count != 0
                && m_AxisCompIDList.Exists(x => x == axisCompId))
            {
                var item = AxisViewList.FirstOrDefault(x => x.AxisCompId == axisCompId);
                if (item == null)
                {
                    return;
                }
                else
                {
                    SelectAxisView = item;
                }
                return;
            }
            else
            {
                // 推力調整パラメータの確認（変更したときはソフトリセット/自動パラメータ転送）
                using (RippleDataModel dm = new RippleDataModel(_container, axisCompId))
                {
                    if (!CheckChangeParam(axisCompId, dm))
                    {
                        if (SelectAxisView == null)
                        {
                            CloseView();
                        }
                        return;
                    }
                }

                // 機能ViewModel取得
                m_AxisCompIDList.Add(axisCompId);
                var info = new RippleAxisItem();
                // The tab header shows the motor type name for the axis under the current
                // application execution mode.
                info.AxisNm = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, axisCompId);
                info.AxisView = new RippleAxisView(_container, axisCompId, this);
                if (!info.AxisView.VM.SetInit())
                {
                    m_AxisCompIDList.Remove(axisCompId);
                    if (SelectAxisView == null)
                    {
                        CloseView();
                    }
                    return;
                }
                info.AxisCompId = axisCompId;
                // Each tab's delete button calls DelAxisTab, passing its own item as the
                // parameter.
                info.CommandAxisDel = new DelegateCommand<RippleAxisItem>(DelAxisTab);
                AxisViewList.Add(info);
                // The new tab becomes the selected one. The RIPPLECOMPENSATION lock taken next is
                // released only in DelAxisTab.
                SelectAxisView = info;

                // 機能のアイコン表示
                _funcCallService.FunctionLock(SigmaFuncExecuteID.RIPPLECOMPENSATION, axisCompId);
            }
        }

        /// <summary>
        /// 推力調整パラメータの確認と変更
        /// </summary>
        /// <param name="axisCompID">For target Servo axis</param>
        /// <param name="dm">Model data</param>
        /// <returns>True:続行 False:中断</returns>
        private bool CheckChangeParam(uint axisCompID, RippleDataModel dm)
        {
            // Returns true to let the tab open. CheckParam fills pcVM, nibbleSwInfo and prmInfo,
            // and returns true when the axis needs no change; otherwise the user reviews the
            // proposed change in ucParamChangeWindow.
            EvlavanServoNIBBLEPRM_INFO nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoPRMINFO prmInfo = new EvlavanServoPRMINFO();
            ucParamChangeViewModel pcVM = new ucParamChangeViewModel(_container);

            // 変更不要
            if (dm.CheckParam(pcVM, ref nibbleSwInfo, ref prmInfo))
            {
                return true;
            }

            // 変更内容の確認ダイアログを表示
            using (ucParamChangeWindow win = new ucParamChangeWindow(pcVM))
            {
                win.Owner = OwnerWindow;
                win.ShowDialog();
            }

            // 閉じる・変更しない場合は中断
            if (!pcVM.OKFlg || pcVM.IscheckedChangeNg)
            {
                // This is the cancel path. On OK, the return that follows writes the new values
                // first. Because && short-circuits, the reset or transfer step runs only if
                // ChangeParamValue succeeds, and any false keeps the tab from opening.
                return false;
            }

            // パラメータ変更後、サーボへ反映
            return dm.ChangeParamValue(prmInfo, nibbleSwInfo) && CheckChangeParamWrite(axisCompID, dm);
        }

        /// <summary>
        /// パラメータ書込みの可否チェック
        /// </summary>
        /// <param name="axisCompID">For target Servo axis</param>
        /// <param name="dm">Model data</param>
        /// <returns>復帰原因</returns>
        private bool CheckChangeParamWrite(uint axisCompID, RippleDataModel dm)
        {
            bool retVal = false;

            // The servo's axis index selects the transfer path: a software reset where the axis
            // supports SRESET, otherwise an automatic parameter transfer. The result is true only
            // when the chosen path completes.
            ushort axisIndex = (ushort)_componentService.GetComponent(axisCompID).GetAxisIndex();

            if (_functionCompatible.IsFunctionSupportIF(axisIndex, SigmaFuncExecuteID.SRESET))
            {
                // 変化あり
                if (SwResetProcStart(axisIndex, axisCompID, dm))
                {
                    retVal = true;
                }
            }
            else
            {
                // 変化あり
                if (AutoParamProcStart(axisIndex, axisCompID, dm))
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// S/Wリセット転送処理
        /// </summary>
        /// <param name="axisIndex">For target Servo axis</param>
        /// <param name="axisComID">For target Servo axis</param>
        /// <param name="dm">Model data</param>
        /// <returns>True:正常終了 False:異常終了</returns>
        private bool SwResetProcStart(ushort axisIndex, uint axisCompID, RippleDataModel dm)
        {
            // Returns false on a user cancel or on any failed step. The finally block closes the
            // progress window and restores the cursor captured on entry in every case.
            bool retVal = false;
            bool blnSWRstFlg = false;
            bool swImprintFlg = false;      // SWリセット 印加状態
            string StrMsg = string.Empty;
            Cursor OldCursor = Mouse.OverrideCursor;

            try
            {
                // MLINKデバイスの確認
                StrMsg = _resourceService.GetResourceString(_resxName,"MSG_STARTSOFTRESET_MLINK");
                // Devices that need an MLINK reset after the software reset get a different
                // confirmation message from those that do not.
                blnSWRstFlg = CheckMpMlinkResetNecessary(axisCompID);
                if (false == blnSWRstFlg)
                {
                    // CANopenデバイスの場合はMLINKリセット不要
                    StrMsg = _resourceService.GetResourceString(_resxName,"MSG_STARTSOFTRESET");
                }

                // SWリセット転送開始メッセージ表示
                if (System.Windows.Forms.DialogResult.OK != _messageBoxService.ShowMsg(
                        StrMsg, 
                        System.Windows.Forms.MessageBoxButtons.OKCancel, 
                        System.Windows.Forms.MessageBoxIcon.Exclamation, 
                        System.Windows.Forms.MessageBoxDefaultButton.Button2))
                {
                    return retVal;
                }

                // カーソル変更
                Mouse.OverrideCursor = Cursors.Wait;

                StrMsg = _resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");
                _pwService.CreateProgressWindow(ProgressType.SERVO, StrMsg, false, false, false);
                _pwService.ShowProgressWindow();
                
                //「SWリセット実行」メッセージ表示中「実行中ダイアログの非表示！」エラーが発生する対処
                swImprintFlg = true;

                // SW リセット処理
                if (!dm.SwResetStart())
                {
                    // Once the progress window is shown, swImprintFlg makes the finally block
                    // display the reset warning. A failed SwResetStart clears the flag, so no
                    // warning appears; a failed MPLinkReset leaves it set.
                    swImprintFlg = false;
                    return retVal;
                }

                // CANopenデバイスの場合はMLINKリセット不要
                if (blnSWRstFlg)
                {
                    // MLINK リセットを行う
                    if (!dm.MPLinkReset())
                    {
                        return retVal;
                    }
                }
                // For USB-connected axes, the USB device update is called with argument 0 after
                // the reset steps and before success is reported.
                if (ComponentInfo.DeviceTypeNum.DEVICE_USB == _componentService.GetComponentDeviceType(axisCompID))
                {
                    // USBアダプターを再作成する。
                    _functionServo.YeConnectUSBDeviceUpdateIF(0);
                }

                retVal = true;
            }
            finally
            {
                // ダイアログ非表示
                _pwService.CloseProgressWindow();

                // 呼ばれた後、ダイアログを表示する
                if (swImprintFlg)
                {
                    StrMsg = _resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_WARNING");
                    _messageBoxService.ShowMsg(StrMsg,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }

                Mouse.OverrideCursor = OldCursor;
            }
            return retVal;
        } 

        /// <summary>
        /// 自動パラメータ転送処理
        /// </summary>
        /// <param name="axisIndex">For target Servo axis</param>
        /// <param name="axisComID">For target Servo axis</param>
        /// <param name="dm">Model data</param>
        /// <returns>True:正常終了 False:異常終了</returns>
        private bool AutoParamProcStart(ushort axisIndex, uint axisCompID, RippleDataModel dm)
        {
            // Follows the same pattern as the software-reset path, but without a progress window.
            // A cancel returns false, ConnectMPWriteAutoParam decides success, and the WinForms
            // cursor saved before the wait cursor is put back in finally.
            bool retVal = false;
            System.Windows.Forms.Cursor OldCursor = null;

            try
            {
                // 自動パラメータ転送開始メッセージ確認ダイアログを表示
                if (System.Windows.Forms.DialogResult.OK != _messageBoxService.ShowMsg(
                    _resourceService.GetResourceString(_resxName, "MSG_AUTO_AUTOPARAM"), 
                    System.Windows.Forms.MessageBoxButtons.OKCancel, 
                    System.Windows.Forms.MessageBoxIcon.Question, 
                    System.Windows.Forms.MessageBoxDefaultButton.Button2))
                {
                    // 取消し時は以下の処理をスキップ
                    return retVal;
                }

                // カーソルを砂時計にする
                OldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // 自動パラメータ転送
                if (!dm.ConnectMPWriteAutoParam())
                {
                    return retVal;
                }

                retVal = true;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = OldCursor;
            }
            return retVal;
        }

        /// <summary>
        /// 通信リセットの要否をチェック。MLINKの機器のみ。
        /// </summary>
        /// <param name="ServoCompId">For target comp id</param>
        public bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {
            // Returns true only for DEVICE_MP components whose CM device type is an MP controller,
            // PCI or PCI_EX. Every other combination returns false.
            bool retVal = false;
            EvlavanMONITOR_STATUS dummyStatus = new EvlavanMONITOR_STATUS();

            if (_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                ComponentInfo.CMDeviceTypeNum cmType = _componentService.GetComponentCMDeviceType(ServoCompId);
                if (cmType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER
                    || cmType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI
                    || cmType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Public entry point for removing a tab by axis ID. An unknown ID gives a null item, which
        /// DelAxisTab ignores.
        /// </summary>
        public void DeleteAxis(uint axisCompId)
        {
            var item = AxisViewList.FirstOrDefault(x => x.AxisCompId == axisCompId);
            DelAxisTab(item);
        }

        /// <summary>
        /// Removes a tab only when its view model agrees through CanClose. A refusal, or a missing
        /// view or view model, leaves the tab, the ID list and the function lock untouched.
        /// </summary>
        private void DelAxisTab(RippleAxisItem item)
        {
            if (item == null || AxisViewList == null)
            {
                return;
            }

            if (item.AxisView?.VM != null
                && item.AxisView.VM.CanClose())
            {
                uint compId = item.AxisCompId;
                // The tab and its ID are removed first; then the axis view is disposed and the
                // lock taken in AddServo is released.
                AxisViewList.Remove(item);
                m_AxisCompIDList.Remove(compId);

                item.AxisView.Dispose();
                _funcCallService.FunctionUnlock(SigmaFuncExecuteID.RIPPLECOMPENSATION, compId);

                // Removing the last tab closes the whole docking view.
                if (AxisViewList.Count == 0)
                {
                    CloseView();
                }
            }
        }

        private void CloseView()
        {
            // The docking region is identified by the full name of the view type together with
            // this view model.
            _funcCallService.DockingRegionViewClose(typeof(RippleMainView).ToString(), this);
        }

        #region IDispose
        /// <summary>
        /// Defines the disposedValue
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeated calls do nothing. The only resource released is the
            // event subscription.
            if (!disposedValue)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region ICloseServiceの実装
        /// <summary>
        /// Return whether dismissal is possible or not.
        /// </summary>
        /// <returns>true:possible false:impossible</returns>
        public bool CanClose()
        {
            // An empty or null list allows closing. Otherwise the first tab whose view model
            // refuses makes the result false, and the remaining tabs are not asked.
            bool retVal = false;
            bool flg = true;
            if (AxisViewList != null)
            {
                foreach (var item in AxisViewList)
                {
                    var vm = item.AxisView.VM;
                    if (vm != null)
                    {
                        if (!vm.CanClose())
                        {
                            flg = false;
                            break;
                        }
                    }
                }
            }
            retVal = flg;
            return retVal;
        }


        /// <summary>
        /// Waste discharge
        /// </summary>
        public void Close()
        {
            // Loops over a copy because DeleteAxis removes IDs from m_AxisCompIDList. A tab whose
            // view model refuses to close stays open.
            List<uint> compIdList = new List<uint>(m_AxisCompIDList);
            foreach (uint id in compIdList)
            {
                DeleteAxis(id);
            }
        }
        #endregion

        #region IConnectServiceの実装
        /// <summary>
        /// Confirmation of whether the connection is possible or not
        /// </summary>
        /// <remarks>
        /// Regarding the operation of the dismissal button, there is a procedure as "dismissal possibility confirmation process-> connection destination information release-> Closing process"
        /// </remarks>
        /// <param name="nComponentID">Component ID of connection disconnection destination</param>
        /// <returns>true:Allowed false:not allowed</returns>
        public bool CanConnect(uint nComponentID)
        {
            // The connection and deletion members here allow every request and take no action.
            return true;
        }


        /// <summary>
        /// Connection start notification
        /// </summary>
        /// <param name="nComponentID">Component ID of connection disconnection destination</param>
        public void BeginConnect(uint nComponentID)
        { }


        /// <summary>
        /// Connection completion notification
        /// </summary>
        /// <param name="nComponentID">Component ID of connection disconnection destination</param>
        public void Connected(uint nComponentID)
        { }


        /// <summary>
        /// Whether disconnection is possible or not
        /// </summary>
        /// <remarks>
        /// Regarding the operation of the dismissal button, there is a procedure as "dismissal possibility confirmation process-> connection destination information release-> Closing process"
        /// </remarks>
        /// <param name="nComponentID">Component ID of connection disconnection destination</param>
        /// <returns>true:Allowed false:not allowed</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            return true;
        }


        /// <summary>
        /// Disconnection start notification
        /// </summary>
        /// <param name="nComponentID">Component ID of connection disconnection destination</param>
        public void BeginDisconnect(uint nComponentID)
        { }


        /// <summary>
        /// Disconnection completion notice
        /// </summary>
        /// <param name="nComponentID">Component ID of connection disconnection destination</param>
        public void Disconnected(uint nComponentID)
        { }


        /// <summary>
        /// Confirm whether deletion is possible and explain whether data is discarded / refresh
        /// </summary>
        /// <remarks>
        /// This will be executed after disconnection.
        /// </remarks>
        /// <param name="nComponentID">Deletion target component ID</param>
        /// <param name="bMsgVisible">false:Does not explain displaying messages true: Message explanation is displayed</param>
        /// <returns>true:Allowed false:not allowed</returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            return true;
        }


        /// <summary>
        /// Deletion process
        /// </summary>
        /// <remarks>
        /// Deletion is executed after disconnection.
        /// </remarks>
        /// <param name="nComponentID">Deletion target component ID</param>
        public void Delete(uint nComponentID)
        { }


        /// <summary>
        /// Notification completed
        /// </summary>
        /// <param name="nComponentID">Deletion target component ID</param>
        public void Deleted(uint nComponentID)
        { }
        #endregion
    }
}

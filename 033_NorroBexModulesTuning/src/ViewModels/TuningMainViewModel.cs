/*
 * Drives the tuning main screen. It takes servo-axis additions from the event aggregator and puts
 * each one through a caution dialog, a parameter check and, when needed, a software reset or
 * auto-parameter run. It then keeps a list of per-axis adjustment tabs and one shared scheduler
 * view in step. m_AxisCompIDList and AxisViewList hold the same axes and change together, and the
 * scheduler is told of every addition and removal. SetMode switches between the axis-adjustment
 * and scheduler panes only after CheckChangeMode confirms nothing running would be overwritten.
 * Closing ends in DockingRegionViewClose, and Dispose releases the views and event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.Events;
using static NorroBex.Modules.Tuning.Events.SchedulerEvents;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Models;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;
using NorroBex.Modules.Tuning.Views;

namespace NorroBex.Modules.Tuning.ViewModels
{
    internal class TuningMainViewModel : BindableBase, IDisposable, ICloseService, IConnectService
    {
        /// <summary>
        /// Resource base names: the first for this module's strings, the second for the
        /// infrastructure strings such as the SW reset progress and warning texts.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        private readonly string _infra_resxName = "NorroBex.Infrastructure.Properties.Resources";

        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResourceService _resourceService;
        private readonly IFunctionService _funcCallService;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IMessageBoxService _msgboxService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IComponentService _componentService;
        private readonly IFunctionServo _functionServo;
        private readonly IProgressWindowService _pwService;

        /// <summary>
        /// Created once in the constructor; the SW reset path (SwResetStart, MPLinkReset) and the
        /// auto-parameter path (ConnectMPWriteAutoParam) share it.
        /// </summary>
        private AutoAdjustWizardModel _DataModel;

        /// <summary>
        /// Passed on to every TuningsAjstView that AddServo creates.
        /// </summary>
        private TuningMainView m_mainView;

        /// <summary>
        /// Component IDs of the listed axes, kept in step with AxisViewList: AddServo appends to
        /// both and DelAjstAxis removes from both. Close iterates a copy of it.
        /// </summary>
        private List<UInt32> m_AxisCompIDList = new List<UInt32>();

        /// <summary>
        /// True while the scheduler pane is shown. CheckChangeMode reads it to know which side is
        /// being left, and SetMode changes it only after that check passes.
        /// </summary>
        private bool m_IsScheduler = false;

        /// <summary>
        /// Set by CanDisconnect and CanDelete; Disconnected closes the view only when it is set.
        /// </summary>
        private bool CanCloseFlg = false;

        #region プロパティ変更通知

        private bool _IsCheckedAxisAjst;
        public bool IsCheckedAxisAjst
        {
            get { return _IsCheckedAxisAjst; }
            set { SetProperty(ref _IsCheckedAxisAjst, value); }
        }

        private bool _IsCheckedScheduler;
        public bool IsCheckedScheduler
        {
            get { return _IsCheckedScheduler; }
            set { SetProperty(ref _IsCheckedScheduler, value); }
        }

        /// <summary>
        /// Starts as Visibility.Visible, the enum's zero value, so the axis-adjustment pane shows
        /// first while the scheduler pane starts collapsed.
        /// </summary>
        private Visibility _VisibilityAxisAjst;
        public Visibility VisibilityAxisAjst
        {
            get { return _VisibilityAxisAjst; }
            set { SetProperty(ref _VisibilityAxisAjst, value); }
        }

        private Visibility _VisibilityScheduler = Visibility.Collapsed;
        public Visibility VisibilityScheduler
        {
            get { return _VisibilityScheduler; }
            set { SetProperty(ref _VisibilityScheduler, value); }
        }
        
        /// <summary>
        /// Created by the first AddServo call that gets past all checks; later axes are added
        /// through its VM.
        /// </summary>
        private SchedulerMainView _SchedulerView;
        public SchedulerMainView SchedulerView
        {
            get { return _SchedulerView; }
            set { SetProperty(ref _SchedulerView, value); }
        }

        private ObservableCollection<TuningsAjstAxisItem> _AxisViewList = new ObservableCollection<TuningsAjstAxisItem>();
        public ObservableCollection<TuningsAjstAxisItem> AxisViewList
        {
            get { return _AxisViewList; }
            set { SetProperty(ref _AxisViewList, value); }
        }

        /// <summary>
        /// AddServo treats null as "no axis tab yet": in that state, a refused caution dialog or
        /// failed parameter load closes the whole screen instead of just abandoning the add.
        /// </summary>
        private TuningsAjstAxisItem _SelectAxisView;
        public TuningsAjstAxisItem SelectAxisView
        {
            get { return _SelectAxisView; }
            set { SetProperty(ref _SelectAxisView, value); }
        }
        #endregion

        #region コマンド

        #region モード切替コマンド
        /// <summary>
        /// Created on first access; the command parameter is a mode string, "0" for axis adjustment
        /// and "1" for the scheduler, handled by SetMode.
        /// </summary>
        private DelegateCommand<string> _CommandMode;
        /// <summary>
        /// モード切替コマンド
        /// </summary>
        public System.Windows.Input.ICommand CommandMode
        {
            get
            {
                if (_CommandMode == null)
                {
                    _CommandMode = new DelegateCommand<string>(SetMode);
                }
                return _CommandMode;
            }
        }
        #endregion

        #region 終了コマンド

        private DelegateCommand _CommandExit;

        /// <summary>
        /// 終了コマンドを取得します。
        /// </summary>
        public System.Windows.Input.ICommand CommandExit
        {
            get {
                if (_CommandExit == null)
                {
                    _CommandExit = new DelegateCommand(OnExit);
                }
                return _CommandExit;
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// All services except the resource service are resolved from the container. Each of the
        /// three subscriptions passes true as keepSubscriberReferenceAlive, so the aggregator holds
        /// strong references to this instance until Dispose unsubscribes them.
        /// </summary>
        public TuningMainViewModel(IUnityContainer container ,IResourceService resourceService, TuningMainView mainView)
        {
            _container = container;
            _resourceService = resourceService;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _componentService = _container.Resolve<IComponentService>();
            _functionCompatible = _container.Resolve<IFunctionCompatible>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _pwService = container.Resolve<IProgressWindowService>();
            _DataModel = new AutoAdjustWizardModel(_container);

            m_mainView = mainView;

            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddServo, true);
            _eventAggregator.GetEvent<SchedulerEndEvent>().Subscribe(EndScheduler, true);

            _eventAggregator.GetEvent<DeleteAjstAxisEvent>().Subscribe(DeleteAjstAxis, true);
        }

        /// <summary>
        /// Adds one servo axis to this screen. The caution dialog and the parameter check run
        /// before any list changes, so an axis is listed only if both pass. If the check reports
        /// that work was done and SRESET is supported, the screen shows the changed parameters and
        /// closes instead of listing the axis.
        /// </summary>
        private void AddServo(AddFunctionEventArgs obj)
        {
            //TuningViewにAddされていない場合は無視する
            if (!obj.TargetType.Equals(typeof(TuningMainView))) return;
            //複数軸指定は無視する
            if (obj.IDList.Count != 1) return;
            //軸ａｄｄされているかのチェックを行う

            uint nAxisCompID = obj.IDList[0];

            //初期表示時の注意画面
            bool bExecutedFlag = false;

            {
                // The caution dialog is shown modally, owned and centred on the main window. Its
                // view model's IsTuningOpen tells whether the user chose to continue.
                var mainWindow = System.Windows.Application.Current.MainWindow;
                var title = _resourceService.GetResourceString(_resxName, "TITLE_MAIN");
                var ucdengernotes = new ucDengerNotesView(new ucDengerNotesViewModel(_container, 0));

                using (var popupdialog = new ucPopupBaseWindow(title, ucdengernotes, _container, false))
                {
                    popupdialog.Owner = mainWindow;
                    popupdialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    mainWindow.Activate();

                    //追加はモーダレス、表示はモーダル
                    popupdialog.ShowDialog();
                    // A refused dialog ends the add here. The screen itself closes only when no
                    // axis tab exists yet; otherwise the existing tabs stay open.
                    if (((ucDengerNotesViewModel)ucdengernotes.DataContext).IsTuningOpen == false)
                    {
                        //誤操作(使用者が初期表示で使用しない場合に押下)
                        if (SelectAxisView == null)
                        {
                            //呼び出し元の画面を閉じる
                            OnExit();
                        }
                        return;
                    }
                }
            }

            //パラメータ読込処理
            using (TuningDataModel tuningData = new TuningDataModel(_container, nAxisCompID))
            {
                //パラメータロード処理（モーダル）
                if (tuningData.CheckParamValue(ref bExecutedFlag, 0) == false)
                {
                    //呼び出し元の画面を閉じる
                    //誤操作(軸が追加されていない場合に押下)
                    if (SelectAxisView == null)
                    {
                        //呼び出し元の画面を閉じる
                        OnExit();
                    }
                    return;
                }

                // bExecutedFlag is set by CheckParamValue. Only when it is true does the SRESET or
                // auto-parameter branch run; otherwise the axis is listed without either.
                if (bExecutedFlag)
                {
                    //オートパラメータ処理
                    ushort nAxisIndex = default;
                    //自働調整機能のアドバンスサポートかどうかの確認
                    if (IsSupportSwReset(nAxisCompID, ref nAxisIndex))
                    {
                        // With SRESET support the axis is not listed: the changed TUNE_RESS
                        // parameters are shown in a message, then the screen is asked to close,
                        // which still depends on CanClose.
                        CompleteTuneRessChanged(nAxisCompID);
                        //呼び出し元の画面を閉じる
                        OnExit();
                        return;
                    }

                    // Without SRESET support, Cancel or a failed auto-parameter write abandons the
                    // add. Unlike the earlier exits, the screen stays open.
                    if (AutoParamProcStart(nAxisIndex, nAxisCompID) == false)
                    {
                        return;
                    }
                }
            }

            // A new ID is appended to both lists and selected. An ID already present only
            // reselects its existing tab.
            if (m_AxisCompIDList.Count == 0 || !m_AxisCompIDList.Exists(x => x == nAxisCompID))
            {
                //Listへ軸追加
                m_AxisCompIDList.Add(nAxisCompID);

                //AxisViewListへ軸追加
                TuningsAjstAxisItem Axisitem = new TuningsAjstAxisItem
                {
                    AxisNm = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, nAxisCompID),
                    AjstAxisView = new TuningsAjstView(_container, nAxisCompID, m_mainView),
                    AxisId = nAxisCompID,
                    CommandAxisDel = new DelegateCommand<TuningsAjstAxisItem>(DelAjstAxis),
                };

                AxisViewList.Add(Axisitem);
                SelectAxisView = Axisitem;
                //出力波形モニタロック
                //チューニング条件切替時に出力波形モニタを一度更新するため
                //初期の時のみ呼ぶ
                _funcCallService.FunctionLock(SigmaFuncExecuteID.ADJ_MONITOR, nAxisCompID);
            }
            else
            {
                // The tab is found by its view model's component ID. If none matches, the add
                // stops before the mode or the scheduler is touched.
                TuningsAjstAxisItem Axisitem = AxisViewList.FirstOrDefault(x => x.AjstAxisView.VM.GetAxisComponentID() == nAxisCompID);

                if (Axisitem is null)
                {
                    //該当なし
                    return;
                }

                SelectAxisView = Axisitem;
            }

            //自動調整にする
            IsCheckedAxisAjst = true;

            //スケジューラへ軸追加
            if (SchedulerView == null)
            {
                // The first listed axis creates the scheduler with the whole ID list; later axes
                // are passed to it one at a time.
                SchedulerView = new SchedulerMainView(_container, m_AxisCompIDList);
            }
            else
            {
                SchedulerView.VM.AddAxisComponentID(nAxisCompID);
            }
        }

        /// <summary>
        /// SWリセットがサポートされていか取得
        /// </summary>
        /// <param name="axisCompID">対象軸コンポーネントID</param>
        /// <param name="axisIndex">対象軸インデックス</param>
        /// <returns>サポート状態（True：サポート、False：サポートされていない）</returns>
        private bool IsSupportSwReset(uint axisCompID, ref ushort axisIndex)
        {
            // axisIndex is written even when the result is false, so AddServo can pass it on to
            // AutoParamProcStart.
            var component = _componentService.GetComponent(axisCompID);
            var axis = (ushort)component.GetAxisIndex();
            // SWリセットIFのサポート状況を確認
            // 渡す軸インデックスはComponentIDから取得する
            axisIndex = axis;
            return _functionCompatible.IsFunctionSupportIF(axis, SigmaFuncExecuteID.SRESET);
        }

        /// <summary>
        /// 完了チューニング設定パラメータの値変更確認処理
        /// </summary>
        /// <param name="axisCompID">対象軸コンポーネントID</param>
        private void CompleteTuneRessChanged(uint axisCompID)
        {
            // Compares the TUNE_RESS parameter set and shows one informational OK box built from
            // the changed values.
            var vm = new ucParamChangeWindowViewModel(_container, axisCompID);

            // パラメータの変更確認
            vm.checkParamChangeView((ushort)ParamLoadedType.TUNE_RESS);

            // メッセージ作成
            string message = vm.GetChangedTuneRessMessage(0);

            // メッセージ表示
            _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 書き込み必要性確認
        /// </summary>
        /// <param name="axisCompID">追加された軸のコンポーネントID</param>
        /// <returns>処理結果(true：正常 false：異常)</returns>
        private bool CheckChangeParamWrite(uint axisCompID)
        {
            // Chooses the software reset path when SRESET is supported, otherwise auto
            // parameter setup. Either failing returns false.
            bool bRet = false;

            // The axis index comes from the component, so a component reporting index 2 uses 2 for
            // both the support check and the chosen routine.
            var component = _componentService.GetComponent(axisCompID);
            var axisIndex = (ushort)component.GetAxisIndex();

            if (_functionCompatible.IsFunctionSupportIF(axisIndex, SigmaFuncExecuteID.SRESET))
            {
                if (SwResetProcStart(axisIndex, axisCompID) == false)
                {
                    return false;
                }
            }
            else
            {
                if (AutoParamProcStart(axisIndex, axisCompID) == false)
                {
                    return false;
                }
            }

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// SWリセット処理を開始する
        /// </summary>
        /// <param name="axisIndex">対象軸インデックス</param>
        /// <param name="axisCompID">対象軸コンポーネントID</param>
        /// <returns>
        /// リターンコード true:正常
        ///                false：異常
        /// </returns>
        private bool SwResetProcStart(ushort axisIndex, uint axisCompID)
        {
            // Only an MPLinkReset failure returns false. Cancel on the confirmation, a failed
            // SwResetStart and a completed reset all reach bRet = true.
            bool bRet = false;
            bool bIsMpMlinkReset = false;
            var message = string.Empty;
            Cursor prevcursor = null;
            bool isExec = false;
            try
            {
                // The MECHATROLINK wording is the default. It is replaced with the plain wording
                // when CheckMpMlinkResetNecessary returns false.
                message = _resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET_MLINK");
                // MP3200 MECHATROLINK サーボパック エンコーダタイプのチェック

                bIsMpMlinkReset = CheckMpMlinkResetNecessary(axisIndex);
                if(!bIsMpMlinkReset)
                {
                    message = _resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET");
                }

                //必要性があるため確認画面表示
                if (_msgboxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    //マウスカーソルを砂時計に
                    prevcursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    //, SWリセット中...
                    var message_doing = _resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");

                    // A progress bar with no buttons. It is closed in finally on every path,
                    // including Cancel and exceptions.
                    _pwService.CreateProgressWindow(ProgressType.PROGBAR_ONLY, message_doing, false, false, false);
                    _pwService.ShowProgressWindow();
                    // isExec marks a reset that was attempted and not reported as failed, and it
                    // controls the warning box in finally. A failed SwResetStart clears it, so no
                    // warning appears.
                    isExec = true;
                    if (_DataModel.SwResetStart(axisCompID) == false)
                    {
                        isExec = false;
                    }
                    else
                    {
                        //追加２処理
                        if (bIsMpMlinkReset)
                        {
                            // After a successful reset, the MECHATROLINK reset runs only for the
                            // three MP controller types. Its failure returns false, but finally
                            // still shows the warning because isExec stays true.
                            if (_DataModel.MPLinkReset(axisCompID) == false)
                            {
                                return bRet;
                            }
                        }
                        //カスタム処理用
                        if(_componentService.GetComponentDeviceType(axisIndex) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                        {
                            // For USB-attached devices, one more device update follows the reset.
                            _functionServo.YeConnectUSBDeviceUpdateIF(0);
                        }
                    }
                }
                bRet = true;
            }
            finally
            {
                // Runs on every exit: closes the progress window, shows the warning if isExec is
                // set, and puts back the cursor saved before the wait cursor was set.
                _pwService.CloseProgressWindow(1);
                if (isExec)
                {
                    var message_warning = _resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_WARNING");
                    // ダイアログで通知 
                    _msgboxService.ShowMsg(message_warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                //カーソルを通常に
                Cursor.Current = prevcursor;
            }
            return bRet;
        }


        /// <summary>
        /// 自動調整処理を実施
        /// </summary>
        /// <param name="axisIndex">対象軸インデックス</param>
        /// <param name="axisCompID">対象軸コンポーネントID</param>
        /// <returns>
        /// リターンコード true:正常
        ///                false：異常
        /// </returns>
        private bool AutoParamProcStart(ushort axisIndex, uint axisCompID)
        {
            // Returns false when the user picks Cancel, the default button (Button2), or when
            // ConnectMPWriteAutoParam fails.
            bool bRet = false;
            Cursor prevcursor = null;

            try
            {
                var message = _resourceService.GetResourceString(_resxName, "MSG_AUTO_AUTOPARAM");
                if (_msgboxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return bRet;
                }

                //マウスカーソルを砂時計に
                prevcursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // オートパラメータ動作開始(オートパラメータフラグがONならば、自動調整開始前に
                // ヒートランを走らせて慣性推定を行う)
                if (_DataModel.ConnectMPWriteAutoParam(axisCompID) == false)
                {
                    return bRet;
                }

                bRet = true;
            }
            finally
            {
                // Restores the cursor on every path, including the Cancel return that happens
                // before the wait cursor is set.
                Cursor.Current = prevcursor;
            }

            return bRet;
        }

        /// <summary>
        /// MECHATROLINKリセットが必要なMPのコンポーネントかどうかを確認する
        /// </summary>
        /// <param name="ServoCompId">対象コンポーネントのID</param>
        /// <returns>true：必要 false：不要</returns>
        public bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {
            // True only when the device type is DEVICE_MP and the CM device type is one of the
            // three listed cases; any other combination returns false.
            var bRet = false;

            // CONNECTされているコンポーネントのデバイスタイプがMPである場合
            if (_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                // CONNECTされているコンポーネントのCMﾃﾞﾊﾞｲｽﾀｲﾌﾟを取得 
                switch (_componentService.GetComponentCMDeviceType(ServoCompId))
                {
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER: // IO366 P2軸構成タイプ
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI: // IO366 2軸構成タイプ
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX: // IO366 1軸構成タイプ
                        bRet = true;
                        break;
                    default:
                        // 上記以外
                        break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Handles DeleteAjstAxisEvent and serves Close: maps a component ID to its tab. An unknown
        /// ID gives null, which DelAjstAxis ignores.
        /// </summary>
        private void DeleteAjstAxis(uint axisCompId)
        {
            var targetItem = AxisViewList.FirstOrDefault(x => x.AjstAxisView.VM.GetAxisComponentID() == axisCompId);
            DelAjstAxis(targetItem);
        }

        private void DelAjstAxis(TuningsAjstAxisItem item)
        {
            if ((item == null) || (AxisViewList == null))
            {
                return;
            }

            // Removal happens only when the axis view's VM reports CanClose and FuncExecuteClose
            // is true; otherwise the tab stays. Removal updates both lists and the scheduler,
            // disposes the view and releases the ADJ_MONITOR lock that AddServo took.
            while (item.AjstAxisView != null && item.AjstAxisView.VM != null && item.AjstAxisView.VM.CanClose())
            {
                if (item.AjstAxisView.VM.FuncExecuteClose == false)
                {
                    //ダメ
                    return;
                }

                // The ID is read before the view is disposed, so the scheduler update and the
                // unlock still have it.
                uint axisID = item.AjstAxisView.VM.GetAxisComponentID();
                AxisViewList.Remove(item);
                m_AxisCompIDList.Remove(axisID);

                //削除したら入力信号モニタを更新する
                SchedulerView.VM.RemoveAxisComponentID(axisID);

                item.AjstAxisView.Dispose();

                //出力波形モニタアンロック
                _funcCallService.FunctionUnlock(SigmaFuncExecuteID.ADJ_MONITOR, axisID);

                //削除対象ビューがなくなったら、画面を閉じる
                if (AxisViewList.Count == 0)
                {
                    // Removing the last tab closes the docking view directly, skipping the
                    // CanClose check that OnExit performs.
                    CloseView();
                }
            }
        }

        /// <summary>
        /// スケジューラーの終了処理
        /// </summary>
        /// <param name="obj"></param>
        private void EndScheduler(object obj)
        {
            // When the scheduler finishes, the axis-adjustment option is checked and SetMode("0")
            // runs, which still goes through CheckChangeMode.
            IsCheckedAxisAjst = true;
            SetMode("0");
        }

        /// <summary>
        /// モード切替
        /// </summary>
        /// <param name="obj"></param>
        private void SetMode(string obj)
        {
            // "0" shows the axis-adjustment pane and "1" the scheduler; null or empty does
            // nothing. Any other string still runs CheckChangeMode but changes no pane.
            if (string.IsNullOrEmpty(obj))
            {
                return;
            }

            //scheduler <-> AxisAjst どちらに切り替えても上書き防止メッセージ
            if (CheckChangeMode() == false)
            {
                // On a refused switch the option buttons go back to the mode still shown. Asking
                // for "0" from the scheduler leaves the scheduler checked; asking for "1" keeps
                // axis adjustment checked and ends advanced tuning through a new model.
                if (obj.Equals("0"))
                {
                    IsCheckedAxisAjst = false;
                    IsCheckedScheduler = true;
                }
                if (obj.Equals("1"))
                {
                    IsCheckedAxisAjst = true;
                    IsCheckedScheduler = false;

                    //BaseLibを用いて終了処理を行う
                    var model = new AutoAdjustWizardModel(_container);
                    model.EndAdvTune();

                }
                return;
            }

            if (obj.Equals("0"))
            {
                // m_IsScheduler changes only here, after the check, so a refused switch leaves it
                // on the old mode.
                m_IsScheduler = false;
                VisibilityAxisAjst = Visibility.Visible;
                VisibilityScheduler = Visibility.Collapsed;
            }

            if (obj.Equals("1"))
            {
                m_IsScheduler = true;
                VisibilityAxisAjst = Visibility.Collapsed;
                VisibilityScheduler = Visibility.Visible;
            }
        }

        /// <summary>
        /// 上書き防止メッセージ
        /// </summary>
        /// <returns>チューニング条件切替制御用ﾌﾗｸﾞ(True：切替中ではない　False：切替中)</returns>
        private bool CheckChangeMode()
        {
            // Returns false only when the user cancels the confirmation or the scheduler refuses
            // CanChangeType; a missing view model at any step counts as allowed.
            bool bFlg = false;
            int nStatus = 0;
            string message = string.Empty;

            // 切替前画面が自動調整の場合
            if (m_IsScheduler == false)
            {
                if (AxisViewList is null)
                {
                    return true;
                }

                // Only the first axis tab's wizard is inspected.
                TuningsAjstViewModel VMAjst = AxisViewList[0].AjstAxisView.DataContext as TuningsAjstViewModel;
                if (VMAjst is null)
                {
                    return true;
                }

                ucAutoAdjustWizardViewModel VMAuto = VMAjst.InsertUc.DataContext as ucAutoAdjustWizardViewModel;
                if (VMAuto is null)
                {
                    return true;
                }

                // オートチューニングのステータスによって
                nStatus = VMAuto.GetExecStatus();
                // Statuses 1 to 4 count as an auto-tuning run in progress: status 3 prompts, while
                // status 0 switches without asking. Choosing OK cancels the run before the switch.
                if (nStatus == 1 || nStatus == 2 || nStatus == 4 || nStatus == 3)
                {
                    // 確認画面表示
                    message = string.Format(_resourceService.GetResourceString(_resxName, "MSG_VIEW_CHANGE"), _resourceService.GetResourceString(_resxName, "TITLE_AXISAJST"), _resourceService.GetResourceString(_resxName, "TITLE_SCHEDULER"));
                    if (_msgboxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        return false;
                    }
                    // 自動調整終了処理（一定時間後反映抑止、ファイル削除、ステータス1、モードチェンジ中ﾌﾗｸﾞ無効化）
                    VMAuto.OnCancel();
                }
                // Leaving axis adjustment always resets the first tab to its first menu entry.
                VMAjst.SelectMenu = VMAjst.MenuList[0];
            }
            else
            {
                // Leaving the scheduler requires its CanChangeType consent; no prompt is shown
                // here.
                SchedulerMainViewModel vm = SchedulerView.DataContext as SchedulerMainViewModel;
                if (vm.CanChangeType() == false)
                {
                    return false;
                }

                if (AxisViewList is null)
                {
                    return true;
                }
            }

            bFlg = true;

            return bFlg;
        }


        /// <summary>
        /// Closes only when CanClose allows; otherwise the screen stays open and no message is
        /// shown.
        /// </summary>
        private void OnExit()
        {
            if(CanClose() == false)
            {
                return;
            }

            CloseView();
        }


        //画面を閉じる
        private void CloseView()
        {
            // Asks the function service to close the docking region registered under
            // TuningMainView's full type name, passing this view model.
            _funcCallService.DockingRegionViewClose(typeof(TuningMainView).ToString(), this);
        }


        #region ICloseService_メンバ

        /// <summary>
        /// 閉じられるか
        /// </summary>
        /// <returns>
        /// True：閉じることが可能
        /// False：中断などのキャンセル操作をしなければ閉じられない
        /// </returns>
        public bool CanClose()
        {
            // Checks every axis tab and fails on the first that has any of the four CHECK
            // functions not Finished, FuncExecuteClose false, or a wizard whose CanClose is false.
            // A null or empty list, or tabs whose DataContext is not a TuningsAjstViewModel, give
            // true.
            bool bRet = false;
            bool bFlg = true;

            //VMのリストの数だけ見るようにする
            if (AxisViewList != null)
            {
                foreach (TuningsAjstAxisItem item in AxisViewList)
                {

                    TuningsAjstViewModel vm = item.AjstAxisView.DataContext as TuningsAjstViewModel;

                    if (vm != null)
                    {
                        if (vm.GetFuncStatus(SigmaFunc.ExecuteID.CHECK_MOTION_IM) != FuncExecuteStatus.Finished ||
                            vm.GetFuncStatus(SigmaFunc.ExecuteID.CHECK_TUNEESS_IM) != FuncExecuteStatus.Finished ||
                            vm.GetFuncStatus(SigmaFunc.ExecuteID.CHECK_PARAM_IM) != FuncExecuteStatus.Finished ||
                            vm.GetFuncStatus(SigmaFunc.ExecuteID.CHECK_ALLPARAM_IM) != FuncExecuteStatus.Finished)
                        {
                            bFlg = false;
                            break;
                        }
                        if (vm.FuncExecuteClose == false)
                        {
                            bFlg = false;
                            break;
                        }

                        //チューニング軸ごとにウィンドウは1つではなく選択しているウィンドウを見る
                        //(総合ビューの全ての項目が独立しており1つのウィンドウというわけではない)
                        IWizardView wvm = vm.InsertUc.DataContext as IWizardView;
                        if (wvm != null)
                        {
                            if (wvm.CanClose() == false)
                            {
                                bFlg = false;
                                break;
                            }
                            bFlg = true;
                        }
                    }
                }
            }

            if (bFlg == true)
            {
                bRet = true;
            }

            return bRet;
        }


        /// <summary>
        /// 閉じます
        /// </summary>
        public void Close()
        {
            //削除するとイテレータ参照できなくなるためリストに変換して削除する
            //コレを使うことにより、削除失敗はセーフ(チューニング中で閉じない場合があるので失敗する)
            var list = new List<uint>(m_AxisCompIDList);
            // DeleteAjstAxis removes IDs from m_AxisCompIDList, so the loop runs over a copy. Axes
            // whose views refuse to close stay listed.
            foreach (uint axis in list)
            {
                DeleteAjstAxis(axis);
            }
        }

        #endregion

        #region Dispose
        private bool disposedValue = false;

        /// <summary>
        /// リソースの開放を行います
        /// </summary>
        /// <param name="disposing">
        /// True：マネージリソース・アンマネージリソースの開放
        /// False：アンマネージリソースのみの開放
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeat calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (AxisViewList != null)
                    {
                        foreach (TuningsAjstAxisItem item in AxisViewList)
                        {
                            // Each axis view is disposed first; then the list is cleared and
                            // nulled, and the scheduler view is disposed and nulled.
                            item.AjstAxisView.Dispose();
                        }
                    }
                    AxisViewList.Clear();
                    AxisViewList = null;


                    if (SchedulerView != null)
                    {
                        SchedulerView.Dispose();
                    }
                    SchedulerView = null;


                    // Unsubscribing is needed because the subscriptions hold strong references to
                    // this instance.
                    _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);
                    _eventAggregator.GetEvent<SchedulerEndEvent>().Unsubscribe(EndScheduler);

                    _eventAggregator.GetEvent<DeleteAjstAxisEvent>().Unsubscribe(DeleteAjstAxis);

                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// Connection is always allowed; BeginConnect and Connected do nothing.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            return true;
        }

        /// <summary>軸が接続開始する前に呼ばれます。</summary>
        public void BeginConnect(uint nComponentID)
        {
        }

        /// <summary>軸の接続が完了後に呼ばれます。</summary>
        public void Connected(uint nComponentID)
        {
        }

        /// <summary>
        /// Always allows disconnecting, and marks the screen to close when Disconnected follows.
        /// </summary>
        public bool CanDisconnect(uint nComponentID)
        {
            CanCloseFlg = true;
            return true;
        }


        /// <summary>軸の切断が開始する前に呼ばれます。</summary>
        /// <param name="nComponentID">対象軸のComponentID。</param>
        public void BeginDisconnect(uint nComponentID)
        {
            List<uint> idList = _componentService.GetComponentList(nComponentID);
            var count = idList.Count;
        }

        /// <summary>軸の切断が完了後に呼ばれます。</summary>
        public void Disconnected(uint nComponentID)
        {
            // Calls CloseView without CanClose, so a disconnect closes the screen even while axis
            // tabs are open.
            if (CanCloseFlg)
            {
                //かならずとじる、まだ動いている場合は切れないように
                CloseView();
            }
        }

        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // Like CanDisconnect: always allows and sets CanCloseFlg.
            CanCloseFlg = true;
            return true;
        }

        public void Delete(uint nComponentID)
        {
            // Gets the component IDs for the deleted component; an empty list deletes nothing.
            List<uint> idList = _componentService.GetComponentList(nComponentID);
            if (idList.Count <= 0)
            {
                return;
            }

            if (AxisViewList != null)
            {
                // Works on a ToList snapshot because DelAjstAxis removes items from AxisViewList.
                // Each tab whose AxisId matches any ID goes to DelAjstAxis, which may refuse.
                foreach (TuningsAjstAxisItem axisItem in AxisViewList.ToList())
                {
                    foreach (uint id in idList)
                    {
                        if (axisItem.AxisId == id)
                        {
                            DelAjstAxis(axisItem);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing happens after deletion.
        /// </summary>
        public void Deleted(uint nComponentID)
        {
        }

    }
}

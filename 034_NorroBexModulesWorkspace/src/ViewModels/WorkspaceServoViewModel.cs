/*
 * Drives one servo frame in the workspace. Setting ServoCompornentId builds a WorkspaceServoModel,
 * creates one axis view per child component id, and fills in the name, images, station number,
 * tooltip and safety-button visibility. Each axis view model reports status changes through
 * AxisStatusChangeEvent, which folds the per-axis Alarm, Err and Warning states in alarmList into
 * the frame Status, pushes that status to every axis and raises AlarmChangeEvent. Connect and
 * disconnect requests go out as Prism events after a confirmation box, and the BeginDisconnect,
 * Connected and DisConnected events that come back reset the axis and frame status.
 * ServoCompornentId must be set before any member that walks AxisListItems, and Dispose releases
 * the axes and the event subscriptions.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Models;
using NorroBex.Modules.Workspace.Interfaces;
using NorroBex.Modules.Workspace.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NorroBex.Functions.Jaltavia;
using ComponentInfo = NorroBex.Infrastructure.Interfaces.ComponentInfo;

namespace NorroBex.Modules.Workspace.ViewModels
{
    /// <summary>
    /// サーボViewModelクラス
    /// </summary>
    class WorkspaceServoViewModel : BindableBase, IWorkspaceServoViewModel, IDisposable
    {
        /// <summary>
        /// ユニバーサルパスコンポーネント
        /// </summary>
        private readonly IComponentService componentService;
        /// <summary>
        /// UnityContainerオブジェクトインスタンス
        /// </summary>
        private readonly IUnityContainer container;
        /// <summary>
        /// メッセージボックス表示オブジェクトインスタンス
        /// </summary>
        private readonly IMessageBoxService messageBoxService;
        /// <summary>
        /// 複合化イベントインスタンス
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// ファンクション呼出しサービス
        /// </summary>
        private readonly IFunctionService funcCallService;
        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService resourceService;
        /// <summary>
        /// 「プログレスバー表示」サービス
        /// </summary>
        private readonly IProgressWindowService progressWindowService;
        /// <summary>
        /// プロセス間通信サービス
        /// </summary>
        private readonly IInterprocessComService _interprocComService;
        /// <summary>
        /// ASMX設定サービス
        /// </summary>
        private readonly IAsmxComponentService _AsmxComponentService;
        /// <summary>
        /// リソース名
        /// </summary>
        private readonly string resxName = "NorroBex.Modules.Workspace.Properties.Resources";
        /// <summary>
        /// モデルクラス
        /// </summary>
        private WorkspaceServoModel model;
        /// <summary>
        /// リストボックスのスクロールバーの表示状態
        /// </summary>
        private ScrollBarVisibility _ListBoxSBVisibility = ScrollBarVisibility.Hidden;
        /// <summary>
        /// アラームリスト
        /// </summary>
        private Dictionary<uint, WorkspaceAxisModel.Status> alarmList = new Dictionary<uint, WorkspaceAxisModel.Status>();
        /// <summary>
        /// 安全オプションフラグ
        /// </summary>
        private bool _SafetyOptionIsAsmx = false;
        /// <summary>
        /// ログイン状態
        /// </summary>
        private bool _LoginCondition = false;
        /// <summary>
        /// 最大表示台数
        /// </summary>
        private const int HEIGHT_AXIS_MAX = 8;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        private uint _ServoCompornentId;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        public uint ServoCompornentId
        {
            get
            {
                return _ServoCompornentId;
            }
            set
            {
                // The id is stored before Loaded runs, because the model and the axis lookup
                // inside Loaded read ServoCompornentId.
                _ServoCompornentId = value;

                // Each assignment rebuilds the model and runs AddAxis again. AddAxis starts from a
                // copy of the existing AxisListItems and appends to it, so a second assignment
                // adds the new component's axes after the old ones and adds the height increase to
                // the current heights again.
                Loaded();
            }
        }

        /// <summary>
        /// サーボ画像ファイルパス
        /// </summary>
        private string servoImagePath;

        /// <summary>
        /// サーボ枠の高さ
        /// </summary>
        private int servoHeight = 101;

        /// <summary>
        /// サーボ枠（グレー）の高さ
        /// </summary>
        private int rtServoHeight = 97;

        /// <summary>
        /// サーボ枠（白）の高さ
        /// </summary>
        private int spHeight = 58;

        /// <summary>
        /// サーボ枠の高さ
        /// </summary>
        public int ServoHeight
        {
            get { return servoHeight; }
            // Starts at 101 and grows by 54 for each extra axis row in AddAxis. ListBoxHeight (58)
            // and RectangleHeight (97) grow by the same step, so the three heights change
            // together.
            set { SetProperty(ref servoHeight, value); }
        }

        /// <summary>
        /// サーボ枠（グレー）の高さ
        /// </summary>
        public int RectangleHeight
        {
            get { return rtServoHeight; }
            set { SetProperty(ref rtServoHeight, value); }
        }

        /// <summary>
        /// サーボ枠（白）の高さ
        /// </summary>
        public int ListBoxHeight
        {
            get { return spHeight; }
            set { SetProperty(ref spHeight, value); }
        }

        /// <summary>
        /// サーボ枠の表示状態
        /// </summary>
        private WorkspaceServoModel.Status _Status = WorkspaceServoModel.Status.Offline;

        /// <summary>
        /// サーボ枠の表示状態
        /// </summary>
        public WorkspaceServoModel.Status Status
        {
            // Offline until a connect event or an axis status report changes it. AddAxis,
            // AxisStatusChangeEvent, ConnectBtn and DispServoInfo each branch on this value.
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        /// <summary>
        /// 局番テキスト(初期化)
        /// </summary>
        private String stationNo = "";

        /// <summary>
        /// 局番テキスト
        /// </summary>
        public String StationNo
        {
            get { return stationNo; }
            set { SetProperty(ref stationNo, value); }
        }

        /// <summary>
        /// 局番表示/非表示(初期化)
        /// </summary>
        private Visibility _stationNoVisibility = Visibility.Hidden;

        /// <summary>
        /// 局番表示/非表示
        /// </summary>
        public Visibility StationNoVisibility 
        {
            get { return _stationNoVisibility; }
            set { SetProperty(ref _stationNoVisibility, value); }
        }

        /// <summary>
        /// サーボ名(初期化)
        /// </summary>
        private String servoName = "";

        /// <summary>
        /// サーボ名
        /// </summary>
        public String ServoName
        {
            get { return servoName; }
            set { SetProperty(ref servoName, value); }
        }

        /// <summary>
        /// サーボ画像ファイルパスの制御
        /// </summary>
        public string ServoImagePath
        {
            // Set once per Loaded call from the model's image path.
            get { return servoImagePath; }
            set { SetProperty(ref servoImagePath, value); }
        }

        /// <summary>
        /// コネクタ画像ファイルパス
        /// </summary>
        string connectTypeImagePath = "";

        /// <summary>
        /// コネクタ画像ファイルパス
        /// </summary>
        public string ConnectTypeImagePath
        {
            get { return connectTypeImagePath; }
            set { SetProperty(ref connectTypeImagePath, value); }
        }

        /// <summary>
        /// 軸情報リスト
        /// </summary>
        private List<IWorkspaceAxisView> _items;
        /// <summary>
        /// 軸情報リスト
        /// </summary>
        public List<IWorkspaceAxisView> AxisListItems
        {
            get
            {
                // Null until the first AddAxis call, which happens when ServoCompornentId is first
                // assigned.
                return _items;
            }
            set
            {
                // AddAxis always assigns a newly built list, so SetProperty sees a new reference
                // and raises the change. Edits made to the contents of the list, such as Dispose
                // nulling its slots, raise no notification.
                SetProperty(ref _items, value);
            }
        }

        /// <summary>
        /// ステータス情報
        /// </summary>
        private bool _StatusDisp = true;
        /// <summary>
        /// ステータス情報
        /// </summary>
        public bool StatusDisp
        {
            get
            {
                return _StatusDisp;
            }

            set
            {
                // The field is assigned directly, without SetProperty, so no PropertyChanged is
                // raised for StatusDisp itself.
                _StatusDisp = value;

                // Copies the flag to every existing axis view model, which needs AxisListItems to
                // have been built already. Axes created later pick up the current value in
                // AddAxis.
                for (int i = 0; i < AxisListItems.Count; i++)
                {
                    ((IWorkspaceAxisViewModel)((FrameworkElement)AxisListItems[i]).DataContext).StatusDisp = StatusDisp;
                }

            }

        }

        /// <summary>
        /// 接続/切断ボタンツールチップ
        /// </summary>
        private string _ConnectBtnToolTip = "";

        /// <summary>
        /// 接続/切断ボタンツールチップ
        /// </summary>
        public string ConnectBtnToolTip
        {
            get { return _ConnectBtnToolTip; }
            set { SetProperty(ref _ConnectBtnToolTip, value); }
        }

        /// <summary>
        /// リストボックスのスクロールバーの（表示状態）
        /// </summary>
        public ScrollBarVisibility ListBoxSBVisibility
        {
            get { return _ListBoxSBVisibility; }
            set { SetProperty(ref _ListBoxSBVisibility, value); }
        }

        /// <summary>
        /// コネクタ選択ボタンの表示状態
        /// </summary>
        public Visibility VisibilityConnectTypeButton
        {
            get
            {
                // Computed on each read with no change notification, so a binding sees the
                // execution mode at the moment it reads. In MODE_NV_AB5 the connector button is
                // hidden, and in every other mode it is shown.
                if (_interprocComService.AppExecMode == AppExecMode.MODE_NV_AB5)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
                
            }
        }

        /// <summary>
        /// アラームメニューのタイトル
        /// </summary>
        private string alarmMenueTitle = "";

        /// <summary>
        /// アラームメニューのタイトル
        /// </summary>
        public string AlarmMenueTitle
        {
            // Filled once by GetMenuTitle in the constructor. It stays empty when the function
            // data has no ALARM entry.
            get { return alarmMenueTitle; }
            set { SetProperty(ref alarmMenueTitle, value); }
        }

        /// <summary>
        /// プロダクト情報メニューのタイトル
        /// </summary>
        private string productInfoMenueTitle = "";

        /// <summary>
        /// プロダクト情報メニューのタイトル
        /// </summary>
        public string ProductInfoMenueTitle
        {
            // Filled by GetMenuTitle from the ProductInfo menu entry, and empty when that entry is
            // missing.
            get { return productInfoMenueTitle; }
            set { SetProperty(ref productInfoMenueTitle, value); }
        }

        /// <summary>
        /// 安全機能呼出しボタンの表示/非表示(初期化)
        /// </summary>
        private Visibility _safetyFunctionCallButtonVisibility = Visibility.Hidden;

        /// <summary>
        /// 安全機能呼出しボタンの表示/非表示
        /// </summary>
        public Visibility SafetyFunctionCallButtonVisibility
        {
            // Switched by DispServoInfo according to login state and series id.
            get { return _safetyFunctionCallButtonVisibility; }
            set { SetProperty(ref _safetyFunctionCallButtonVisibility, value); }
        }

        /// <summary>
        /// コネクタ選択ボタンのコマンド情報
        /// </summary>
        private DelegateCommand connectTypeBottunCommand;

        /// <summary>
        /// コネクタ選択ボタンのコマンド情報
        /// </summary>
        public ICommand ConnectTypeBottunCommand
        {
            get
            {
                // Created on the first read, and the same instance is returned afterwards. No
                // CanExecute predicate is given, so the button stays enabled and ConnectBtn does
                // its own checks.
                if (connectTypeBottunCommand == null)
                {
                    connectTypeBottunCommand = new DelegateCommand(this.ConnectBtn);
                }

                return this.connectTypeBottunCommand;
            }
        }

        /// <summary>
        /// 機能呼出しボタンのコマンド情報
        /// </summary>
        private DelegateCommand functionCallBottunCommand;

        /// <summary>
        /// 機能呼出しボタンのコマンド情報
        /// </summary>
        public ICommand FunctionCallBottunCommand
        {
            get
            {
                // Lazily created like the other commands. FunctionCall does its checks itself,
                // because the command never disables the button.
                if (functionCallBottunCommand == null)
                {
                    functionCallBottunCommand = new DelegateCommand(this.FunctionCall);
                }

                return this.functionCallBottunCommand;
            }
        }

        /// <summary>
        /// 安全機能呼出しボタンのコマンド情報
        /// </summary>
        private DelegateCommand callSafetyFunctionButtonCommand;

        /// <summary>
        /// 安全機能呼出しボタンのコマンド情報
        /// </summary>
        public ICommand CallSafetyFunctionButtonCommand
        {
            get
            {
                // Lazily created. ShowSafetyFunction decides at run time whether the safety
                // function may start.
                if (callSafetyFunctionButtonCommand == null)
                {
                    callSafetyFunctionButtonCommand = new DelegateCommand(this.ShowSafetyFunction);
                }

                return this.callSafetyFunctionButtonCommand;
            }
        }

        /// <summary>
        /// アラーム機能呼出しボタンのコマンド情報
        /// </summary>
        private DelegateCommand functionAlarmCallBottunCommand;

        /// <summary>
        /// アラーム機能呼出しボタンのコマンド情報
        /// </summary>
        public ICommand FunctionAlarmCallBottunCommand
        {
            get
            {
                // Lazily created. It runs FunctionAlarmCall, which needs model to be set.
                if (functionAlarmCallBottunCommand == null)
                {
                    functionAlarmCallBottunCommand = new DelegateCommand(this.FunctionAlarmCall);
                }

                return this.functionAlarmCallBottunCommand;
            }
        }

        /// <summary>
        /// プロダクト情報機能呼出しボタンのコマンド情報
        /// </summary>
        private DelegateCommand functionProductInfoCallBottunCommand;

        /// <summary>
        /// プロダクト情報機能呼出しボタンのコマンド情報
        /// </summary>
        public ICommand FunctionProductInfoCallBottunCommand
        {
            get
            {
                // Lazily created. It runs FunctionProductInfoCall, which needs model to be set.
                if (functionProductInfoCallBottunCommand == null)
                {
                    functionProductInfoCallBottunCommand = new DelegateCommand(this.FunctionProductInfoCall);
                }

                return this.functionProductInfoCallBottunCommand;
            }
        }

        /// <summary>
        /// Raised at the end of AxisStatusChangeEvent after the frame status has been recalculated.
        /// The sender is this view model, and the axis's EventArgs is passed through unchanged.
        /// </summary>
        public event EventHandler AlarmChangeEvent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public WorkspaceServoViewModel(IUnityContainer container)
        {
            // Every service is resolved once from the container here.
            componentService = container.Resolve<IComponentService>();
            eventAggregator = container.Resolve<IEventAggregator>();
            funcCallService = container.Resolve<IFunctionService>();
            messageBoxService = container.Resolve<IMessageBoxService>();
            resourceService = container.Resolve<IResourceService>();
            progressWindowService = container.Resolve<IProgressWindowService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            _AsmxComponentService = container.Resolve<IAsmxComponentService>();
            // The container is kept because Loaded passes it to WorkspaceServoModel and AddAxis
            // resolves a fresh IWorkspaceAxisView for each axis.
            this.container = container;

            // ConnectedEvents and DisConnectedEvents both go to AfterConnect, which reads the
            // component's real online state, so one handler covers both outcomes. Each handler
            // ignores payloads for other servo ids.
            eventAggregator.GetEvent<ApplicationEvents.ConnectedEvents>().Subscribe(AfterConnect);
            // Lets the frame go Offline as soon as a disconnect starts, before the disconnect
            // finishes.
            eventAggregator.GetEvent<ApplicationEvents.BeginDisconnectEvents>().Subscribe(BeginDisconnect);
            eventAggregator.GetEvent<ApplicationEvents.DisConnectedEvents>().Subscribe(AfterConnect);
            // Menu titles depend only on the function data file, so they are read here, before any
            // ServoCompornentId is known.
            GetMenuTitle();
        }

        /// <summary>
        /// 終了処理を行います。
        /// </summary>
        public void Dispose()
        {
            // Disposes each axis view model through its view's DataContext and then clears the
            // slot. The list keeps its count, and this needs AxisListItems to have been built.
            for (int i = 0; i < this.AxisListItems.Count; i++)
            {
                ((IWorkspaceAxisViewModel)((FrameworkElement)this.AxisListItems[i]).DataContext).Dispose();
                this.AxisListItems[i] = null;
            }

            // All subscribed events are released here, so no handler runs after Dispose while
            // AxisListItems holds null entries.
            eventAggregator.GetEvent<ApplicationEvents.ConnectedEvents>().Unsubscribe(AfterConnect);
            eventAggregator.GetEvent<ApplicationEvents.BeginDisconnectEvents>().Unsubscribe(BeginDisconnect);
            eventAggregator.GetEvent<ApplicationEvents.DisConnectedEvents>().Unsubscribe(AfterConnect);
            // Members that read model, such as DispServoInfo, FunctionAlarmCall and
            // FunctionProductInfoCall, need it to be non-null.
            model = null;
        }

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        private void Loaded()
        {
            // The model is created first because the image path and DispServoInfo read from it.
            // AddAxis needs only ServoCompornentId and componentService.
            model = new WorkspaceServoModel(container, ServoCompornentId);
            AddAxis();

            // サーボ画像ファイルパス初期化
            ServoImagePath = model.GetImagePath();

            // On the first load Status is still Offline, so the tooltip starts as the connect
            // text.
            DispServoInfo();
        }

        /// <summary>
        /// 軸情報の作成
        /// </summary>
        private void AddAxis()
        {
            // The new list starts as a copy of the current one, so the reference handed to the
            // AxisListItems setter always differs and the view gets a change notification.
            List<IWorkspaceAxisView> temp = null;
            if (AxisListItems == null)
            {
                temp = new List<IWorkspaceAxisView>();
            }
            else
            {
                temp = new List<IWorkspaceAxisView>(AxisListItems);
            }

            // The servo's child component ids, one for each axis view that is created below.
            List<uint> axisIdList = componentService.GetComponentList(ServoCompornentId);

            IWorkspaceAxisView workspaceAxisView;

            // With one axis, or none, the frame keeps its current heights and the scroll bar is
            // left as it was.
            if (axisIdList.Count > 1)
            {
                int hcnt = axisIdList.Count;
                if (axisIdList.Count > HEIGHT_AXIS_MAX)
                {
                    // Above eight axes the rows are capped at HEIGHT_AXIS_MAX, and the list box
                    // shows a scroll bar instead of growing further.
                    hcnt = HEIGHT_AXIS_MAX;
                    ListBoxSBVisibility = ScrollBarVisibility.Visible;
                }
                else
                {
                    ListBoxSBVisibility = ScrollBarVisibility.Hidden;
                }

                // Each visible row after the first adds 54 to all three heights. For example, 3
                // axes give hcnt 3 and add 108, so the heights go from 58, 101 and 97 to 166, 209
                // and 205. Twelve axes cap hcnt at 8 and add 378.
                ListBoxHeight += 54 * (hcnt - 1);
                ServoHeight += 54 * (hcnt - 1);
                RectangleHeight += 54 * (hcnt - 1);
            }

            for (int i=0; i< axisIdList.Count;i++)
            {
                // A new view is resolved for each axis. Its DataContext is the axis view model,
                // which this code casts to IWorkspaceAxisViewModel.
                workspaceAxisView = container.Resolve<IWorkspaceAxisView>();

                IWorkspaceAxisViewModel viewModel = (IWorkspaceAxisViewModel)((FrameworkElement)workspaceAxisView).DataContext;
                // The handler is attached before the id and status are assigned, so any status
                // change raised by those assignments already reaches AxisStatusChangeEvent.
                viewModel.StatusChangeEvent += this.AxisStatusChangeEvent;
                viewModel.AxisCompornentId = axisIdList[i];

                viewModel.IsPnlCommandFlag = componentService.GetComponentIsPnlCommandFlag(axisIdList[i]);

                // New axes copy the frame's current StatusDisp, because the StatusDisp setter only
                // updates axes that already exist.
                viewModel.StatusDisp = this.StatusDisp;

                // New axes start Offline when the frame is Offline. In every other frame state,
                // including Alarm and Warning, they start Online.
                if (this.Status == WorkspaceServoModel.Status.Offline)
                {
                    viewModel.TmpStatus = WorkspaceAxisModel.Status.Offline;
                }
                else
                {
                    viewModel.TmpStatus = WorkspaceAxisModel.Status.Online;
                }
                temp.Add(workspaceAxisView);
            }

            this.AxisListItems = temp;
        }

        /// <summary>
        /// ステータス変化イベント処理
        /// </summary>
        /// <param name="sender">イベント通知元</param>
        /// <param name="e">イベントパラメータ</param>
        private void AxisStatusChangeEvent(object sender, EventArgs e)
        {
            // The sender must be the concrete WorkspaceAxisViewModel, not just the interface, for
            // this cast to succeed.
            WorkspaceAxisViewModel viewModel = (WorkspaceAxisViewModel)sender;
            uint tmpcompornentId = viewModel.AxisCompornentId;
            WorkspaceAxisModel.Status status = viewModel.TmpStatus;

            // alarmList holds at most one entry per axis id. An Alarm, Err or Warning report
            // replaces any earlier entry for that axis, and any other status removes it.
            if (status == WorkspaceAxisModel.Status.Alarm || status == WorkspaceAxisModel.Status.Err || status == WorkspaceAxisModel.Status.Warning)
            {
                if (alarmList.ContainsKey(tmpcompornentId) == true)
                {
                    alarmList.Remove(tmpcompornentId);
                }
                alarmList.Add(tmpcompornentId, status);
            }
            else
            {
                if (alarmList.ContainsKey(tmpcompornentId) == true)
                {
                    alarmList.Remove(tmpcompornentId);
                }
            }

            // Worked example: axis 1 reports Warning and axis 2 reports Alarm, so the frame shows
            // Alarm. When axis 2 reports Online its entry goes and the frame drops to Warning.
            // When axis 1 clears too, the list is empty and the frame returns to Online.
            WorkspaceServoModel.Status tmpstatus;
            if (alarmList.Count == 0)
            {

                // With no listed alarms, an Offline frame stays Offline, so an axis report cannot
                // bring a frame online. Online, Alarm and Warning frames all return to Online.
                if (Status == WorkspaceServoModel.Status.Offline)
                {
                    tmpstatus = WorkspaceServoModel.Status.Offline;
                }
                else
                {
                    tmpstatus = WorkspaceServoModel.Status.Online;
                }
            }
            else
            {
                // Any listed axis in Alarm or Err makes the frame show Alarm; otherwise only
                // warnings are listed and the frame shows Warning.
                if (!alarmList.Values.Any(s => s == WorkspaceAxisModel.Status.Alarm || s == WorkspaceAxisModel.Status.Err))
                {
                    tmpstatus = WorkspaceServoModel.Status.Warning;
                }
                else
                {
                    tmpstatus = WorkspaceServoModel.Status.Alarm;
                }
            }

            // The setter raises the change for the frame display.
            Status = tmpstatus;

            // The frame status is pushed to every axis, so each axis's foreground reflects the
            // state of the whole servo rather than only its own.
            if (AxisListItems != null)
            {
                for (int i = 0; i < AxisListItems.Count; i++)
                {
                    IWorkspaceAxisViewModel workspaceAxisViewModel = (IWorkspaceAxisViewModel)((FrameworkElement)AxisListItems[i]).DataContext;
                    // Slots whose DataContext is null are skipped.
                    if (workspaceAxisViewModel != null)
                    {
                        workspaceAxisViewModel.ForegroundConvertStatus = tmpstatus;
                    }
                }
            }

            // On the first load _items is still null while AddAxis is creating the axes, so status
            // reports made then update alarmList and Status but raise no AlarmChangeEvent.
            if (_items != null)
            {
                //アラーム出力状態の変更イベント発行
                AlarmChangeEvent(this, e);
            }
        }

        /// <summary>
        /// 接続ボタン押下処理
        /// </summary>
        private void ConnectBtn()
        {
            // Online, Alarm and Warning count as connected and offer a disconnect. Offline falls
            // through to the connect prompt.
            if ((Status == WorkspaceServoModel.Status.Online) 
             || (Status == WorkspaceServoModel.Status.Alarm)
             || (Status == WorkspaceServoModel.Status.Warning))
            {
                // The confirmation text comes from the module's resource file. Choosing Cancel
                // returns before anything is published.
                string resourceDisConnectMsg = resourceService.GetResourceString(resxName, "DisconnectMsg");
                if (messageBoxService.ShowMsg(resourceDisConnectMsg, System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)
                    == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // This only requests the disconnect. Status changes later, when
                // BeginDisconnectEvents and DisConnectedEvents come back carrying this id.
                eventAggregator.GetEvent<ApplicationEvents.DisConnectEvents>().Publish(ServoCompornentId);
            }
            else
            {
                string resourceConnectMSG = resourceService.GetResourceString(resxName, "ConnectMsg");
                if (messageBoxService.ShowMsg(resourceConnectMSG, System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)
                    == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // Only a connect request is published. AfterConnect sets the real status when
                // ConnectedEvents arrives for this id.
                eventAggregator.GetEvent<ApplicationEvents.ConnectEvents>().Publish(ServoCompornentId);
            }
        }

        /// <summary>
        /// 機能を呼び出す(パラメータ)
        /// </summary>
        private void FunctionCall()
        {
            // The call is refused without a message while any axis shows its alarm-clear display.
            if (IsFunctionCall() == false)
            {
                return;
            }

            //パラメータ設定の呼出し
            if (funcCallService.IsViewExist(SigmaFuncExecuteID.Parameter) == true)
            {
                //パラメータ設定は複数表示されていませんので起動できません。
                string resourceMSG = resourceService.GetResourceString(resxName, "MenuNotDisplayableMsg");
                // A parameter view that is already open blocks this launch, and an information box
                // explains why.
                messageBoxService.ShowMsg(resourceMSG, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // FuncExecute takes a list of component ids, and here the list always holds just this
            // servo's id.
            List<uint> compornentIdList = new List<uint>();
            compornentIdList.Add(this.ServoCompornentId);
            funcCallService.FuncExecute(SigmaFuncExecuteID.FuncCall, compornentIdList);
        }

        /// <summary>
        /// 安全機能を呼び出す
        /// </summary>
        private void ShowSafetyFunction()
        {
            // The same alarm-clear guard as FunctionCall, checked first.
            if (IsFunctionCall() == false)
            {
                return;
            }

            //安全機能起動チェック
            if (funcCallService.IsViewExist(SigmaFuncExecuteID.Parameter) == true
             || IsOperatingFunction() == true)
            {
                // The safety function is blocked when a parameter view is open, and also when
                // IsOperatingFunction finds another function running or open from a menu.
                string resourceMSG = resourceService.GetResourceString(resxName, "SafetyMenuNotDisplayableMsg");
                messageBoxService.ShowMsg(resourceMSG, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            List<uint> compornentIdList = new List<uint>();
            compornentIdList.Add(this.ServoCompornentId);
            // Launches SafetyRelatedParam for this servo only.
            funcCallService.FuncExecute(SigmaFuncExecuteID.SafetyRelatedParam, compornentIdList);
        }

        /// <summary>
        /// 各機能がメニューから起動、又は起動可能かチェックする
        /// </summary>
        /// <returns>true：起動していない　false：起動中</returns>
        private bool IsFunctionCall()
        {
            // Starts true and becomes false at the first axis whose DispAlarmClearFlag is set. An
            // empty axis list gives true.
            bool retAlarmClear = true;
            //全台数のDispAlarmClearFlagをチェックする
            for (int i = 0; i < this.AxisListItems.Count; i++)
            {
                if (((IWorkspaceAxisViewModel)((FrameworkElement)AxisListItems[i]).DataContext).DispAlarmClearFlag == true)
                {
                    retAlarmClear = false;
                    break;
                }
            }

            return retAlarmClear;
        }

        /// <summary>
        /// ヘルプから起動している機能があるかチェック
        /// </summary>
        /// <returns></returns>
        private bool IsOperatingFunction()
        {
            // The service's own operation status is checked first, and returns true without
            // reading the menu data.
            if (funcCallService.IsFunctionOperationStatus() == true)
            {
                return true;
            }

            List<FuncDataDispMenu> dispMenusList = new List<FuncDataDispMenu>();
            FuncDataManege funcData = FuncDataManege.Instance;

            // When GetDispMenuList reports failure, or the added-menu list is null, no
            // menu-launched view counts and the method returns false.
            if (funcData.GetDispMenuList(ref dispMenusList) == true)
            {
                if (funcData.m_dispMenusListAdd == null)
                {
                    return false;
                }

                foreach (FuncDataDispMenu dispMenu in funcData.m_dispMenusListAdd)
                {
                    // FuncDataDispl.cs.DispMenus()で以下の帳票系機能計5つがマージされている(帳票系の横着処理)
                    if (dispMenu.menuId.Contains(SigmaFuncExecuteID.ID_OEM_FORM.ToString()) == true)
                    {
                        // A menu id that contains the ID_OEM_FORM name is overwritten in place
                        // with that bare name, so that Enum.TryParse can map it. The change stays
                        // in the shared FuncDataManege entry.
                        dispMenu.menuId = SigmaFuncExecuteID.ID_OEM_FORM.ToString();
                    }

                    SigmaFuncExecuteID outSigmaFuncExecuteID;
                    // Ids that do not parse as SigmaFuncExecuteID are skipped. The first parsed id
                    // whose view is open makes the result true.
                    if (Enum.TryParse(dispMenu.menuId, out outSigmaFuncExecuteID) == true
                     && funcCallService.IsViewExist(outSigmaFuncExecuteID) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 切断開始処理
        /// </summary>
        /// <param name="id">コンポーネントID</param>
        private void BeginDisconnect(uint id)
        {
            // Every servo frame receives the event, and only the one with the matching id reacts.
            if (id != this.ServoCompornentId)
            {
                return;
            }

            // Every axis, and then the frame, is set Offline when the disconnect starts, before
            // DisConnectedEvents arrives. Their alarm colouring is replaced by the Offline state.
            for (int i = 0; i < this.AxisListItems.Count; i++)
            {
                IWorkspaceAxisViewModel viewModel = (IWorkspaceAxisViewModel)((FrameworkElement)this.AxisListItems[i]).DataContext;
                viewModel.TmpStatus = WorkspaceAxisModel.Status.Offline;
                viewModel.ForegroundConvertStatus = WorkspaceServoModel.Status.Offline;
            }

            this.Status = WorkspaceServoModel.Status.Offline;
        }

        /// <summary>
        /// 接続後処理
        /// </summary>
        /// <param name="arg">イベント引数</param>
        private void AfterConnect(ConnectedEventArgs arg)
        {
            // Both the connected and disconnected events arrive here, filtered by servo id.
            if (arg.ServoCompornentId != ServoCompornentId)
            {
                return;
            }

            //軸毎ステータス未取得による画面に異常が出るため軸ごとにステータス更新を行うように修正した。
            WorkspaceAxisModel.Status tmpStatus;
            WorkspaceServoModel.Status tmpservoStatus;
            //切断完了したらOfflineにする
            if (componentService.GetComponent(ServoCompornentId).GetIsOnline() == true)
            {
                tmpStatus = WorkspaceAxisModel.Status.Online; 
                tmpservoStatus = WorkspaceServoModel.Status.Online;
            }
            else
            {
                tmpStatus = WorkspaceAxisModel.Status.Offline;
                tmpservoStatus = WorkspaceServoModel.Status.Offline;
            }

            // Every axis gets the same status and foreground state, overwriting whatever each one
            // held before.
            for (int i = 0; i < this.AxisListItems.Count; i++)
            {
                IWorkspaceAxisViewModel viewModel = (IWorkspaceAxisViewModel)((FrameworkElement)this.AxisListItems[i]).DataContext;
                viewModel.TmpStatus = tmpStatus;
                viewModel.AxisCompornentId = viewModel.AxisCompornentId; //不具合対応：切断→接続以降、ステータスが更新されなくなる不具合
                // The foreground takes the frame status directly here, not the value that
                // AxisStatusChangeEvent would compute.
                viewModel.ForegroundConvertStatus = tmpservoStatus;
            }

            // The frame status is set before DispServoInfo, so the tooltip chosen there matches
            // the new state.
            this.Status = tmpservoStatus;

            DispServoInfo();
        }

        /// <summary>
        /// サーボ情報を設定する
        /// </summary>
        private void DispServoInfo()
        {
            // These defaults hold when the device is not a CM type: comType stays SGDV_CM and the
            // station number stays hidden.
            ComponentInfo.CMDeviceTypeNum comType = ComponentInfo.CMDeviceTypeNum.SGDV_CM;
            Visibility tmpVisibility = Visibility.Hidden;
            ServoName = model.GetServoName();
            ConnectTypeImagePath = model.GetComTypeImagePath();
            IComponent tmpComponent = componentService.GetComponent(ServoCompornentId);
            // The ASMX option flag and the login state are refreshed on every call.
            // IsExistLoggedInUser writes its result into _LoginCondition through ref.
            this._SafetyOptionIsAsmx = this._AsmxComponentService.GetServoAxisOptionIsAsmx(tmpComponent.GetAxisInfo());
            JaltaviaUserInfoManager.Instance.IsExistLoggedInUser(ref this._LoginCondition);

            // The station number shows only for CM devices whose CM type is SGDV_CM_485 or
            // SGDV_CM_422. In every other case it is hidden and StationNo keeps its previous text.
            if (model.GetComType() == ComponentInfo.DeviceTypeNum.DEVICE_CM)
            {
                comType = model.GetCMDeviceType();
                if (comType == ComponentInfo.CMDeviceTypeNum.SGDV_CM_485 || comType == ComponentInfo.CMDeviceTypeNum.SGDV_CM_422)
                {
                    StationNo = model.GetStationNo();
                    tmpVisibility = Visibility.Visible;
                }
            }

            StationNoVisibility = tmpVisibility;

            // Offline shows the connect tooltip. Online, Alarm and Warning show the disconnect
            // tooltip, matching the branches in ConnectBtn.
            if (Status == WorkspaceServoModel.Status.Offline)
            {
                ConnectBtnToolTip = this.resourceService.GetResourceString(this.resxName, "ConnectBtnToolTip");
            }
            else
            {
                ConnectBtnToolTip = this.resourceService.GetResourceString(this.resxName, "DisConnectBtnToolTip");
            }

            // The safety button appears only when a user is logged in and the axis info's series
            // id equals RTEX. Otherwise it is hidden.
            if (this._LoginCondition == true && tmpComponent.GetAxisInfo().lSeriesID == (uint)EnumSeriesInfo.RTEX)
            {
                SafetyFunctionCallButtonVisibility = Visibility.Visible;
            }
            else
            {
                SafetyFunctionCallButtonVisibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// アラームとプロダクト情報のメニュータイトルを取得
        /// </summary>
        private void GetMenuTitle()
        {
            // The data folder path comes from IApplicationInfoService. ReadFile loads the function
            // data into the FuncDataManege singleton, which IsOperatingFunction later reads as
            // well.
            IApplicationInfoService appInfoService = container.Resolve<IApplicationInfoService>();
            FuncDataManege funcData = FuncDataManege.Instance;
            string tmpFolderPath = appInfoService.GetDataFolderPath();
            funcData.ReadFile(tmpFolderPath);
            // Only the ALARM and ProductInfo entries are used. If an id appears more than once the
            // last name wins, and a missing id leaves its title empty.
            foreach (FuncDataDispMenu dispMenu in funcData.m_dispMenusList)
            {
                switch (dispMenu.menuId)
                {
                    case "ALARM":
                        this.AlarmMenueTitle = dispMenu.menuName;
                        break;
                    case "ProductInfo":
                        this.ProductInfoMenueTitle = dispMenu.menuName;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// アラーム機能呼出し
        /// </summary>
        public void FunctionAlarmCall()
        {
            // An axis showing its alarm-clear display blocks the alarm function.
            if (IsFunctionCall() == false)
            {
                return;
            }
            List<uint> compornentIdList = new List<uint>();
            // Uses the model's CompornentId rather than ServoCompornentId, so it needs model to
            // have been set by Loaded and not cleared by Dispose.
            compornentIdList.Add(this.model.CompornentId);
            funcCallService.FuncExecute(SigmaFuncExecuteID.ALARM, compornentIdList);
        }

        /// <summary>
        /// プロダクト情報機能呼出し
        /// </summary>
        public void FunctionProductInfoCall()
        {
            // The same alarm-clear guard as the other launch commands.
            if (IsFunctionCall() == false)
            {
                return;
            }
            List<uint> compornentIdList = new List<uint>();
            // The id comes from the model here too, so this depends on Loaded having run.
            compornentIdList.Add(this.model.CompornentId);
            funcCallService.FuncExecute(SigmaFuncExecuteID.ProductInfo, compornentIdList);
        }
    }
}

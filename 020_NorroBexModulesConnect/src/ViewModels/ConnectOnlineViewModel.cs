/*
 * Sets up the online communication mode screen. The constructor resolves its services from the
 * Unity container and subscribes handlers to application, online and interprocess events through
 * the event aggregator. It then calls SetOnlineCommnunicationType and reads the resulting
 * communication types. It fixes or frees the station scrolling depending on whether an online
 * servo component ID is already recorded. Finally it builds six sub views, one per connection
 * route, each with its own view model, and some of those view models receive the two communication
 * types captured earlier.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Connect.Events;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;


namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    ///     オンライン通信モードの表示を管理する
    /// </summary>
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        /// <summary>
        /// The service fields are readonly and are assigned only in the constructor, which resolves
        /// each one from the container passed to it.
        /// </summary>
        readonly IEventAggregator eventAggregator;           // EventAggregator
        readonly IComponentService componentService;         // ComponentService
        readonly IFunctionServo functionServo;               // FunctionServo
        readonly IFunctionConnect functionConnect;           // FunctionConnect

        //20120702 ファンクションプロジェクト処理追加
        readonly IFunctionProject functionProject;           // FunctionProject

        readonly IMessageBoxService messageBoxService;       // MessageBoxService
        readonly IResourceService _resourceService;          // IResourceService

        //20120619 エラーのログ収集機能追加
        readonly IErrorService _errorService;                // ErrorService

        readonly IInterprocessComService _interprocessComService;   // InterprocessComService
        readonly IAsmxComponentService _AsmxComponentService;// IAsmxComponentService
        // USBデバイスのサーチ用パラメータ
        EvlavanServoDETECT_INFO[] USBDetectInfo;
        ushort[] nUSBSerchStatus;

        // 制御対象のパラメータ
        EvlavanServoAXIS_INFO[] MpAxisinfo;
        EvlavanServoAXIS_NAME[] MpAxisName;
        string[] StationComment;    // 局番コメント領域
        ushort[] nMPSerchStatus;

        // 監視制御モジュールのオープンパラメータ
        EvlavanServoMP_OPEN_INFO[] MpOpenInfo;

        // Onlineで作成した軸情報
        ComponentInfo componentInfoEdit;

        /// <summary>
        /// Built by adding the integer values of two enum members, so changing either enum member
        /// changes this component ID.
        /// </summary>
        int ComponentIDEdit = ((int)SWConst.COMPONENT_DEFINE.COMPONENTID_ONLINE + (int)SWConst.COMPONENT_ONLINE.EDIT);

        /// <summary>
        /// 表示リソースストリング
        /// </summary>
        private readonly string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        private StartTypes _starttype;
        //EFインタフェース用に変更
        const bool isGoonConnectFlg = true;
        /// <summary>
        /// CpcClient 会社ID ユーザー名 パスワードを保存する
        /// </summary>
        EvlavanServoCMAP_CpcClient ClientInfo;
        public const UInt32 isPlugAndPlay = 0x00010000;
        private bool _bConnectServo = false;
        /// <summary>
        /// Both communication type fields start as Unselected; the constructor reads them only
        /// after SetOnlineCommnunicationType has run.
        /// </summary>
        private SelectType SelectCommunicationType = SelectType.Unselected;
        private SelectType OnlineCommunicationType = SelectType.Unselected;
        /// <summary>
        /// UInt32.MaxValue works as the "none recorded" marker; the constructor compares against it
        /// to decide whether scrolling is fixed and the slide arrows are hidden.
        /// </summary>
        private UInt32 OnlineServoComponentID = UInt32.MaxValue; //Online or オンラインサーボが（Network or Localで読んだ）　液晶の上にどちらを読んだか表示する
        private bool m_LastSearchDirect = false;    //前回PCIはダイレクト検索だったかどうか

        /// <summary>
        /// CMサーバ局一覧を保持
        /// </summary>
        private List<DetectCMAxisInfo> m_ListCMAxisInfo = new List<DetectCMAxisInfo>();


        /// <summary>
        /// サブ画面を保持
        /// </summary>
        public List<UserControl> ListSubView { get; set; }
        UserControl _SubView = null;
        /// <summary>
        /// SetProperty from Prism's BindableBase stores the value and raises PropertyChanged only
        /// when the new value differs from the current one, so assigning the same view again does
        /// not notify the binding.
        /// </summary>
        public UserControl SubView
        {
            get { return _SubView; }
            set { SetProperty(ref _SubView, value); }
        }
        string _Arg = null;
        #region ボタンの制御

        //----------------------------------------------------------
        // 検索実行ボタンControl
        bool _btnSearchStartEnabled = true;

        #endregion
        /////////////////////

        #region Commands

        /// <summary>
        /// USBModeSelect運転ボタンクリックコマンド
        /// </summary>
        private DelegateCommand btnUSBSelectCommand;

        /// <summary>
        /// MPModeSelect運転ボタンクリックコマンド
        /// </summary>
        private DelegateCommand btnMPSelectCommand;

        /// <summary>
        /// PCISeriesModeSelect運転ボタンクリックコマンド
        /// </summary>
        private DelegateCommand btnPCISelectCommand;

        /// <summary>
        /// ***_Searchボタン_クリックコマンド
        /// </summary>
        private DelegateCommand btnSearchCommand;

        /// <summary>
        /// Cancelボタン_クリックコマンド
        /// </summary>
        private DelegateCommand btnCancelCommand;

        private bool closeWindow;

        /// <summary>
        /// RemoteCMSelectButton_クリックコマンド
        /// </summary>
        private DelegateCommand _btnRemoteCMSelectCommand;

        /// <summary>
        /// RemotePCISeriesModeSelect運転ボタンクリックコマンド
        /// </summary>
        private DelegateCommand _btnRemotePCISelectCommand;

        /// <summary>
        /// PlcModeSelect運転ボタンクリックコマンド
        /// </summary>
        private DelegateCommand _btnPLCSelectCommand;

        /// <summary>
        /// EthernetDirectSelect運転ボタンクリックコマンド
        /// </summary>
        private DelegateCommand _btnEthernetDirectSelectCommand;


        /////////////////////
        #endregion

        #region SlideCommand
        /// <summary>左移動矢印出力フラグ</summary>
        private Visibility _leftSlideVisibility;
        /// <summary>右移動矢印出力フラグ</summary>
        private Visibility _rightSlideVisibility;
        /// <summary>スクロール固定フラグ</summary>
        private bool _scrollFix;
        /// <summary>動作中のタイマー</summary>
        private DispatcherTimer _scrollTimer;
        /// <summary>現在のスクロール方向</summary>
        private Scroll pScrollDirection;
        /// <summary>移動方向</summary>
        private int _scrollPosition = 0;
        /// <summary>表が動作中か</summary>
        private Scroll _moveScrollPosition;

        /// <summary>局番左移動</summary>
        private DelegateCommand _leftSlideCommand;
        /// <summary>局番左移動ボタン離した場合</summary>
        private DelegateCommand _leftOverCommand;
        /// <summary>局番右差移動</summary>
        private DelegateCommand _rightSlideCommand;
        /// <summary>局番右移動ボタン離した場合</summary>
        private DelegateCommand _rightOverCommand;

        private DelegateCommand _slideLeaveCommand;
        #endregion

        public UserControl View { get; set; }

        /// <summary>ページ切り替え回数</summary>
        private int _carouselPageSize = 3;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">IUnityContainer</param>
        public ConnectOnlineViewModel(IUnityContainer container)
        {
            // Unity's Resolve throws if an interface has no registration, so construction fails if
            // any of these services is missing from the container.
            eventAggregator    = container.Resolve<IEventAggregator>();         // EventAggregator
            componentService   = container.Resolve<IComponentService>();        // ComponentService
            functionServo      = container.Resolve<IFunctionServo>();           // FunctionServo
            functionConnect    = container.Resolve<IFunctionConnect>();         // FunctionConnect

            //20120702 ファンクションプロジェクト処理追加
            functionProject    = container.Resolve<IFunctionProject>();         // FunctionProject

            messageBoxService  = container.Resolve<IMessageBoxService>();       // MessageBoxService
            _resourceService   = container.Resolve<IResourceService>();         // ResourceService

            //20120619 エラーのログ収集機能追加
            _errorService      = container.Resolve<IErrorService>();            // ErrorService
            
            _interprocessComService = container.Resolve<IInterprocessComService>(); // InterprocessComService
            _AsmxComponentService   = container.Resolve<IAsmxComponentService>();   // IAsmxComponentService

            // These subscriptions use the default Prism Subscribe overload. The handler runs on
            // the publisher's thread and is held by a weak reference, so it stays active only
            // while this view model is kept alive elsewhere.
            eventAggregator.GetEvent<NorroBex.Infrastructure.Events.ApplicationEvents.AddFunctionServoEvents>().Subscribe(ShowComponent);                         // AddFunctionServoEvents受信
            eventAggregator.GetEvent<SetViewModeEvents>().Subscribe(OnSetViewMode);                                                                     // SetViewModeEvents受信
            eventAggregator.GetEvent<ConnectServoEvents>().Subscribe(OnConnectServo);                                                                   // ConnectServoEvents受信

            eventAggregator.GetEvent<NetworkInfoChangeEvents>().Subscribe(OnNetworkInfoChange);                                                         // NetworkInfoChangeEvents受信
            eventAggregator.GetEvent<EthernetTypeChangeEvents>().Subscribe(OnChangeSelectEthernetType);                                                 // EthernetTypeChangeEvents受信
            eventAggregator.GetEvent<PCISeriesTypeChangeEvents>().Subscribe(OnChangeSelectPCISeriesType);                                               // PCISeriesTypeChangeEvents受信

            eventAggregator.GetEvent<RemotePCISeriesTypeChangeEvents>().Subscribe(OnChangeSelectRemotePCISeriesType);                                   // RemotePCISeriesTypeChangeEvents受信

            eventAggregator.GetEvent<CompareProjectFileEvents>().Subscribe(OnCompare);                                                                          // CompareProjectFileEvents受信              
            eventAggregator.GetEvent<OpenProjectFileForViewerEvents>().Subscribe(OnOpenViewer);                                                          // OpenProjectFileForViewerEvents受信
            eventAggregator.GetEvent<SendAddAxisReqEvents>().Subscribe(OnAddAxisReq);                                                                    // SendAddAxisReqEvents受信

            // This call must come before the two locals below, because the locals capture the
            // field values it leaves behind, and those values are what the sub view models
            // receive.
            SetOnlineCommnunicationType();
            SelectType OnlineType = this.OnlineCommunicationType;
            SelectType SelectCommType = this.SelectCommunicationType;

            // Notifies bindings to re-read OnlineSelectTitleText now that the communication types
            // have been set.
            OnPropertyChanged(nameof(OnlineSelectTitleText));
            // A recorded online servo component ID means a connection has already been made. In
            // that case the station list is locked in place and both slide arrows are hidden.
            // Otherwise scrolling is free, both arrows are shown, and a scroll timer is prepared.
            if (OnlineServoComponentID != UInt32.MaxValue)
            {
                this.ScrollFix = true; //接続された後の動作なのでスクロールを固定する
                this.RightSlideVisibility = Visibility.Hidden;
                this.LeftSlideVisibility = Visibility.Hidden;
            }
            else
            {
                this.ScrollFix = false;
                this.RightSlideVisibility = Visibility.Visible;
                this.LeftSlideVisibility = Visibility.Visible;
                // タイマー起動
                if (_scrollTimer == null)
                {
                    // A DispatcherTimer raises Tick on the dispatcher thread of the thread that
                    // created it, so ScrollTimer_Tick can touch UI-bound state directly. The 500
                    // ms interval paces each scroll step. The timer is left stopped here, so
                    // nothing scrolls until it is started.
                    this._scrollTimer = new DispatcherTimer();
                    this._scrollTimer.Interval = TimeSpan.FromMilliseconds(500);
                    this._scrollTimer.Tick += ScrollTimer_Tick;
                    this._scrollTimer.Stop();
                }
            }

            // サブ画面設定
            this.ListSubView = new List<UserControl>();
            UserControl subView;
            // USB
            subView = new Views.SubOnlineUSBView();
            // Each sub view model receives the container and the view it belongs to, and becomes
            // that view's DataContext.
            subView.DataContext = new SubOnlineUSBViewModel(container, subView);
            this.ListSubView.Add(subView);
            // 二軸ダイレクト
            subView = new Views.SubOnlineEthernetDirectView();
            // The Ethernet direct, PCI and remote PCI view models also receive the communication
            // types captured after SetOnlineCommnunicationType. The USB, CM and PLC view models
            // receive only the container and their view.
            subView.DataContext = new SubOnlineEthernetDirectViewModel(container, subView,OnlineType,SelectCommType);
            this.ListSubView.Add(subView);
            // CMサーバ
            subView = new Views.SubOnlineCMView();
            subView.DataContext = new SubOnlineCMViewModel(container, subView);
            this.ListSubView.Add(subView);
            // PCI
            subView = new Views.SubOnlinePCIView();
            subView.DataContext = new SubOnlinePCIViewModel(container, subView,OnlineType, SelectCommType);
            this.ListSubView.Add(subView);
            // PCI CM経由
            subView = new Views.SubOnlineRemotePCIView();
            subView.DataContext = new SubOnlineRemotePCIViewModel(container, subView,OnlineType, SelectCommType);
            this.ListSubView.Add(subView);
            // PLC
            subView = new Views.SubOnlinePLCView();
            subView.DataContext = new SubOnlinePLCViewModel(container, subView);
            this.ListSubView.Add(subView);

        }
    }
}

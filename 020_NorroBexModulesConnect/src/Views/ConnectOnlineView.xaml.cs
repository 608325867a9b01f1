/*
 * Hosts an online-connection view that lays its panes out as grid columns, shows one column at a
 * time, and passes axis-search results on to whichever child control sits in the shown column. The
 * constructor removes hidden buttons and places the servo result sub-view in column 1. It then
 * points the view model back at this view and starts the icon animation for USB. SetViewMode sets
 * ActiveView, which each Update method reads before forwarding. The same namespace holds a window
 * for network adapter backup; its view model closes the window through a delegate that is wired up
 * when the DataContext is assigned.
 */
namespace NorroBex.Modules.Connect.Views
{
    using Infrastructure.Interfaces;
    using ViewModels;
    using System;
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Unity;
    using Interfaces;
    using static NorroBex.Infrastructure.Interfaces.ComponentInfo;
    using DataItem;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Collections.Generic;
    using NorroBex.Infrastructure;
    using System.Windows.Media.Animation;
    using System.Windows;
    using NorroBex.Modules.Connect.DataItem;

    /// <summary>
    /// ConnectOnlineView.xaml の相互作用ロジック
    /// </summary>
    public partial class ConnectOnlineView : UserControl, ISwView, IConnectOnlineView
    {
        /// <summary>
        /// Used only by Title to load the window caption strings.
        /// </summary>
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Its AppExecMode decides which caption Title returns.
        /// </summary>
        private readonly IInterprocessComService _interprocessComService;

        /// <summary>
        /// 文字列リソース名
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>
        /// The control in the currently shown column; it starts as this view and is null when no
        /// child control sits in that column, and forwarding happens only when it is a child.
        /// </summary>
        private UserControl ActiveView;

        //----------------------------------------------------------------------
        // 処理名   ：コンストラクタ
        // 
        // 機能概要 ：初期化
        // 
        // 備考     ：
        //----------------------------------------------------------------------
        public ConnectOnlineView(IUnityContainer container, IEventAggregator eventAggregator,
            IComponentService componentService, IFunctionServo functionServo
            , IFunctionConnect functionConnect, IFunctionProject functionProject
            , IResourceService resourceService, IMessageBoxService messageBoxService)
        {
            // リソースサービス取得
            _resourceService = resourceService;
            // Resolved from the container rather than taken as a parameter like the resource
            // service.
            _interprocessComService = container.Resolve<IInterprocessComService>();
            // The view model is created before InitializeComponent, so bindings in the markup see
            // it when they are first evaluated.
            this.DataContext = new ConnectOnlineViewModel(container);

            InitializeComponent();

            // ボタンView要素削除
            List<StackPanel> priendList = new List<StackPanel>();
            // Hidden panels are gathered first and removed in a second loop, because removing from
            // Items while enumerating it would invalidate the enumerator; every item must be a
            // StackPanel or the cast throws.
            foreach (StackPanel item in _BtnView.Items)
            {
                if (item.Visibility != Visibility.Visible)
                {
                    priendList.Add(item);
                }
            }
            foreach (StackPanel item in priendList)
            {
                _BtnView.Items.Remove(item);
            }

            // SubView
            SubOnlineResultServoView subOnlineResultServo = new SubOnlineResultServoView(container
                , eventAggregator, componentService, resourceService, messageBoxService, functionProject);
            // Column 1 is the one SetViewMode shows for ViewModeOnlineResult, so this sub-view
            // becomes active in that mode.
            baseGrid.Children.Add(subOnlineResultServo);
            subOnlineResultServo.SetValue(Grid.ColumnProperty, 1);

            // With ActiveView set to this view, every Update method drops results until
            // SetViewMode picks a child control.
            ActiveView = this;
            ((IConnectViewModel)(this.DataContext)).View = this;

            // 初期表示はUSB接続
            SetSelectDevice(SelectDevice.SelectDeviceUSB);
        }

        /// <summary>
        /// Gets the view title. (Readonly)
        /// </summary>
        public string Title
        {
            // Returns the peripheral-equipment caption when running in that mode, otherwise the
            // normal window caption; both come from the resource set named above.
            get
            {
                if (_interprocessComService.AppExecMode == AppExecMode.PeripheralEquipment)
                {
                    return _resourceService.GetResourceString(strResouceName, "Online_WindowTitleMPE");
                }
                return _resourceService.GetResourceString(strResouceName, "Online_WindowTitle");
            }
        }

        /// <summary>
        /// Gets the initial DockPosition.
        /// </summary>
        public string DockPosition => "";

        /// <summary>
        /// 表示モードを設定する
        /// </summary>
        /// <param name="mode">モード</param>
        //----------------------------------------------------------------------
        // 処理名   ：SetViewMode
        // 
        // 機能概要 ：表示モードの切り替え
        // 
        // 備考     ：
        //----------------------------------------------------------------------
        public void SetViewMode(ViewMode mode)
        {
            int index = 0;
            // Initial shows column 0 and OnlineResult shows column 1; Close asks the view model to
            // close the window and leaves the grid unchanged; any other mode keeps index 0 and
            // behaves like Initial.
            switch (mode)
            {
                case ViewMode.ViewModeInitial:
                    index = 0;
                    break;
                case ViewMode.ViewModeOnlineResult:
                    index = 1;
                    break;
                case ViewMode.ViewModeClose:
                    ((ConnectOnlineViewModel)(this.DataContext)).CloseWindowRequest();
                    return;
            }
            // Count() here is the LINQ extension over the column collection.
            int columnCount = baseGrid.ColumnDefinitions.Count();
            // Gridを更新
            for (int i = 0; i < columnCount; i++)
            {
                // Only the chosen column gets a star width and the others get zero; for example,
                // index 1 with three columns gives widths 0, 1*, 0.
                GridLength width;
                if (i == index)
                {
                    width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    width = new GridLength(0);
                }
                baseGrid.ColumnDefinitions[i].Width = width;
            }

            // 表示viewにフォーカスを当てる
            ActiveView = null;
            // Each UserControl child is enabled only if its Grid.Column equals index, and the last
            // such child becomes ActiveView; children that are not UserControls are left as they
            // are, and ActiveView stays null if no UserControl is in the chosen column.
            foreach (var child in baseGrid.Children)
            {
                if (child is UserControl)
                {
                    bool flag = false;
                    if ((int)((UserControl)child).GetValue(Grid.ColumnProperty) == index)
                    {
                        ActiveView = (UserControl)child;
                        flag = true;
                    }
                    ((UserControl)child).IsEnabled = flag;
                }
            }
        }

        /// <summary>
        /// 探索結果を更新する
        /// </summary>
        /// <param name="info">探索結果の情報</param>
        public void UpdateDetectAxisInfo(EvlavanServoDETECT_INFO[] info, ushort[] nSerchStatus, StartTypes starttype, SelectType selectType)
        {
            // MainView内にASCDが無い
            if (ActiveView == null) return;
            // Servoの探索結果なのでこれはだめ
            if (ActiveView == this) return;
            ((IConnectOnlineView)ActiveView).UpdateDetectAxisInfo(info, nSerchStatus, starttype:starttype, selectType:selectType);
        }

        /// <summary>
        /// Same guards as the other Update methods, with a temporary path passed through as well;
        /// the active child must implement IConnectOnlineView or the cast throws.
        /// </summary>
        public void UpdateDetectAxisInfoHD(string strTempPath
        , EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info,
            EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            // Null means the shown column holds no child control, and this view means no child has
            // been chosen yet; in both cases the results are dropped.
            if (ActiveView == null) return;
            if (ActiveView == this) return;
            ((IConnectOnlineView)ActiveView).UpdateDetectAxisInfoHD(strTempPath,MPOpenInfo,info, axisName, stationComment, nSerchStatus, starttype, cmdevType, selectType);
        }

        /// <summary>
        /// Forwards the open, axis and name data to the active child with the same two guards.
        /// </summary>
        public void UpdateDetectAxisInfo(EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName , string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            // MainView内にASCDが無い
            if (ActiveView == null) return;
            // Servoの探索結果なのでこれはだめ
            if (ActiveView == this) return;
            ((IConnectOnlineView)ActiveView).UpdateDetectAxisInfo(MPOpenInfo, info, axisName, stationComment, nSerchStatus, starttype: starttype, cmdevType: cmdevType, selectType: selectType);
        }

        /// <summary>
        /// Ethernet variant of the forwarding above; the guards and the cast are the same.
        /// </summary>
        public void UpdateDetectEthernetAxisInfo(EvlavanServoMP_OPEN_INFO[] EthernetOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            // MainView内にASCDが無い
            if (ActiveView == null) return;
            // Servoの探索結果なのでこれはだめ
            if (ActiveView == this) return;
            ((IConnectOnlineView)ActiveView).UpdateDetectEthernetAxisInfo(EthernetOpenInfo, info, axisName, stationComment, nSerchStatus, starttype: starttype, cmdevType: cmdevType, selectType: selectType);
        }

        //----------------------------------------------------------------------
        // 処理名   ：SetSelectDevice
        // 
        // 機能概要 ：アイコンアニメーション用
        // 
        // 備考     ：
        //----------------------------------------------------------------------
        public void SetSelectDevice(SelectDevice device)
        {
            // USB plays only GuideChange; each listed board or network device first plays
            // MPViewStartAnimation and then GuideChange; any other value returns without
            // animating; the constructor calls this with USB.
            switch (device)
            {
                case SelectDevice.SelectDeviceUSB:
                    break;
                case SelectDevice.SelectDeviceMP:
                case SelectDevice.SelectDevicePCI:
                case SelectDevice.SelectDevicePLC:
                case SelectDevice.SelectDeviceRemoteCM:
                case SelectDevice.SelectDeviceRemotePCI:
                case SelectDevice.SelectDeviceEthernetDirect:
                case SelectDevice.SelectDeviceEthernetDirect_SVD:
                case SelectDevice.SelectDevicePCIExpress:
                case SelectDevice.SelectDeviceRemotePCIExpress:
                    // Both storyboards are looked up in this control's own Resources.
                    var AniStartStory = (Resources["MPViewStartAnimation"] as Storyboard);
                    AniStartStory.Begin();
                    break;
                default:
                    return;
            }
            // Reached only for USB and the listed devices, because the default case returns early.
            var AniStory = (Resources["GuideChange"] as Storyboard);
            AniStory.Begin();
        }

        /// <summary>
        /// XMLロード時にOnlineでは使わないシリアライズの補正を行う
        /// </summary>
        /// <param name="onlineServoComponentID">Componentへの参照</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // 使用しない
        }

        /// <summary>
        /// XMLロード時にOnlineならServoSubのセッティングを復帰
        /// </summary>
        /// <param name="componentInfo">Componentへの参照</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            // 使用しない
        }

        /// <summary>
        /// Searchの範囲指定情報を取得
        /// </summary>
        /// <returns>Searchの範囲指定情報</returns>
        public ObservableCollection<ItemRangeSearchConditions> GetRangeSearchConditions()
        {
            // 使用しない
            return null;
        }
    }

    /// <summary>
    /// PCNetworkBackupView.xaml の相互作用ロジック
    /// </summary>
    public partial class PCNetworkBackupView : Window
    {
        #region フィールド宣言 ----------------------------------------------------
        // DI
        private readonly IUnityContainer _container;
        /// <summary>
        /// Current adapter settings; they are handed unchanged to the view model.
        /// </summary>
        private readonly CMAP_NetworkAdapterInfo _networkInfo;
        /// <summary>
        /// Backed-up adapter settings, which are also passed only to the view model.
        /// </summary>
        private readonly CMAP_NetworkAdapterInfo _networkBackInfo;
        #endregion

        #region コンストラクタ ----------------------------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        /// <param name="networkInfo">ネットワークアダプタ情報</param>
        /// <param name="networkBackInfo">バックアップしたネットワークアダプタ情報</param>
        public PCNetworkBackupView(IUnityContainer container
                        , CMAP_NetworkAdapterInfo networkInfo
                        , CMAP_NetworkAdapterInfo networkBackInfo)
        {
            // DIクラスの取得
            _container = container;
            _networkInfo = networkInfo;
            _networkBackInfo = networkBackInfo;

            // The handler is attached before DataContext is assigned so that it runs for that
            // assignment; any later view model of the same type is wired up too.
            DataContextChanged += new DependencyPropertyChangedEventHandler(
                delegate (object o, DependencyPropertyChangedEventArgs e)
                {
                    if (e.NewValue is PCNetworkBackupViewModel vm)
                    {
                        // Lets the view model close the window without holding a reference to it.
                        vm.ViewClose = delegate () { this.CloseWindow(); };
                    }
                }
            );

            // ViewModelをDataContextにバインド
            DataContext = new PCNetworkBackupViewModel(_container, _networkInfo, _networkBackInfo);
            // Runs after DataContext is set, so the markup binds to the view model that already
            // exists.
            InitializeComponent();
        }
        #endregion

        #region メソッド ---------------------------------------------------------

        /// <summary>
        /// ウィンドウ閉じる
        /// </summary>
        private void CloseWindow()
        {
            this.Close();
        }

        /// <summary>
        /// ウィンドウを閉じるフラグ
        /// </summary>
        public bool CanExit
        {
            // Reads the flag from the current view model instead of keeping a copy in the window.
            get { return (this.DataContext as PCNetworkBackupViewModel).CanExit; }
        }
        #endregion
    }
}

/*
 * Coordinates three monitor grids (motion, status, IO) shown in a docking region. The constructor
 * resolves the three grid view models from Unity and wires private events, so that each filter
 * button fans out to all three grids at once. Add-servo events expand component IDs into servo
 * IDs, create the three grid views on first use, and add the IDs to every grid model after a
 * capacity check. Disconnect and delete callbacks remove the IDs and may close the docking view
 * once CanDisconnect or CanDelete has set the close flag. The filter-visibility choice is kept in
 * an XML file that is read at construction and written in CanClose.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Interface;
using NorroBex.Modules.Monitor.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;

namespace NorroBex.Modules.Monitor.ViewModels
{
    /// <summary>
    /// Acts as the docking container's view model and as a connect/close callback target; it owns
    /// the three grid view models and disposes them.
    /// </summary>
    public class MonitorViewModel : BindableBase, IConnectService, ICloseService, IDisposable
    {
        /// <summary>
        /// モニタリージョン名
        /// </summary>
        private const string _MonitorRegion_Name = "MonitorDockingRegion";

        /// <summary>
        /// Fills the placeholder in the too-many-components warning; the limit check itself is made
        /// by each grid model's CanAddCompornent, not against this constant.
        /// </summary>
        private const int DISP_AXIS_MAX = 16;

        #region "変数"
        private readonly IUnityContainer _unityContainer;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IRegionViewRegistry _regionViewRegistry;
        /// <summary>
        /// Resolved once in the constructor and shared with the grid views built in AddServo;
        /// Dispose sets them to null, so later calls on them would fail.
        /// </summary>
        private MonMotionGridViewModel _monMotionGridViewModel;
        private MonStatusGridViewModel _monStatusGridViewModel;
        private MonIOGridViewModel _monIOGridViewModel;

        private readonly IResourceService _resourceService;
        private readonly IEventAggregator _unityEventAggregator;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IApplicationInfoService _applicationInfoService;
        private readonly IFunctionService _funcCallService;
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// Null until the first accepted add-servo event; CanAddServo treats a null motion view as
        /// "grids not created yet".
        /// </summary>
        private MonMotionGrid _pMotionGridView;
        private MonStatusGrid _pStatusGridView;
        private MonIOGrid _pIOGridView;
        /// <summary>
        /// デフォルトフィルター設定用イベントハンドラー
        /// </summary>
        private event EventHandler OnLoadStandardFilter;
        /// <summary>
        /// フィルター表示/非表示設定用イベントハンドラー
        /// </summary>
        private event EventHandler<bool?> FilterVisibleChange;
        /// <summary>
        /// フィルタクリア用イベントハンドラー
        /// </summary>
        private event EventHandler OnClearFilter;

        /// <summary>
        /// Relative image paths shown on the filter toggle button; ToggleCheck chooses which of
        /// them appears.
        /// </summary>
        private string _hideControlIFImagePath;
        private string _showControlIFImagePath;
        /// <summary>
        /// フィルター表示/非表示区分保存パス
        /// </summary>
        private string _filterVisibleSetPath;
        /// <summary>
        /// dockingから
        /// Close()メソッドが複数呼び出し
        /// されるため対策
        /// </summary>
        private bool CanCloseFlg = false;
        /// <summary>
        /// Checked by viewClose and Delete so that they do nothing once it is set.
        /// </summary>
        private bool ClosedFlg = false;
        /// <summary>
        /// Running total of the values sent by the grids' ViewCloseHandler; it is reset to 0 by
        /// each viewClose() run.
        /// </summary>
        private ushort _closeCount = 0;
        #endregion "変数"
        #region プロパティ
        /// <summary>
        /// IAnchorable配列
        /// </summary>
        private ObservableCollection<System.Windows.Controls.UserControl> p_Anchorables;
        /// <summary>
        /// Created lazily on first read, so bindings never see null; AddServo inserts the three
        /// grid views at indexes 0, 1 and 2.
        /// </summary>
        public ObservableCollection<System.Windows.Controls.UserControl> Anchorables
        {
            get
            {
                if (p_Anchorables == null)
                {
                    p_Anchorables = new ObservableCollection<System.Windows.Controls.UserControl>();
                }
                return p_Anchorables;
            }
            set
            {
                p_Anchorables = value;
                OnPropertyChanged(() => this.Anchorables);
            }
        }
        #region "共通プロパティ"

        private string _filterButtonColumnHide;
        public string FilterButtonColumnHide
        {
            get { return _filterButtonColumnHide; }
            set { SetProperty(ref _filterButtonColumnHide, value); }
        }

        private string _filterButtonColumnShow;
        public string FilterButtonColumnShow
        {
            get { return _filterButtonColumnShow; }
            set { SetProperty(ref _filterButtonColumnShow, value); }
        }

        private string _filterButtonHeader;
        public string FilterButtonHeader
        {
            get { return _filterButtonHeader; }
            set { SetProperty(ref _filterButtonHeader, value); }
        }

        private string _standardFilterImagePath;
        /// <summary>
        /// This setter and the one for ClearFilterImagePath raise no PropertyChanged, so bound
        /// views only see the value present when they bind.
        /// </summary>
        public string StandardFilterImagePath
        {
            get { return _standardFilterImagePath; }
            set { _standardFilterImagePath = value; }
        }

        private string _filterButtonStandard;
        public string FilterButtonStandard
        {
            get { return _filterButtonStandard; }
            set { SetProperty(ref _filterButtonStandard, value); }
        }

        private bool _toggleCheck;
        /// <summary>
        /// The text and image are updated before SetProperty, so they change even when the value is
        /// unchanged; true shows the "hide columns" text and image, false the "show" pair.
        /// </summary>
        public bool ToggleCheck
        {
            get { return _toggleCheck; }
            set
            {
                if (value)
                {
                    ToggleText = _filterButtonColumnHide;
                    ToggleImagePath = _hideControlIFImagePath;
                }
                else
                {
                    ToggleText = _filterButtonColumnShow;
                    ToggleImagePath = _showControlIFImagePath;
                }
                SetProperty(ref _toggleCheck, value);
            }
        }

        private string _toggleImagePath;
        public string ToggleImagePath
        {
            get { return _toggleImagePath; }
            set { SetProperty(ref _toggleImagePath, value); }
        }

        private string _toggleTex;
        public string ToggleText
        {
            get { return _toggleTex; }
            set { SetProperty(ref _toggleTex, value); }
        }

        private string _filterButtonClear;
        public string FilterButtonClear
        {
            get { return _filterButtonClear; }
            set { SetProperty(ref _filterButtonClear, value); }
        }

        private string _ClearFilterImagePath;
        public string ClearFilterImagePath
        {
            get { return _ClearFilterImagePath; }
            set { _ClearFilterImagePath = value; }
        }

        /// <summary>
        /// Always Collapsed; it has no setter and raises no change notification.
        /// </summary>
        public Visibility VisibilitySPanelMPE
        {
            get { return Visibility.Collapsed; }
        }
        #endregion "共通プロパティ"

        #region RefUnit用プロパティ
        private bool _refUnitToggleCheck;
        /// <summary>
        /// The mapping is the reverse of ToggleCheck: true gives the "show" text and false the
        /// "hide" text.
        /// </summary>
        public bool RefUnitToggleCheck
        {
            get { return _refUnitToggleCheck; }
            set
            {
                if (value)
                {
                    RefUnitToggleText = _filterButtonColumnShow;
                }
                else
                {
                    RefUnitToggleText = _filterButtonColumnHide;
                }
                SetProperty(ref _refUnitToggleCheck, value);
            }
        }

        private string _refUnitToggleText;
        public string RefUnitToggleText
        {
            get { return _refUnitToggleText; }
            set { SetProperty(ref _refUnitToggleText, value); }
        }
        #endregion RefUnit用プロパティ
        #endregion プロパティ

        #region コマンド

        private DelegateCommand _loadStandardFilter;
        /// <summary>
        /// Each command is created on first read; Dispose sets some of the backing fields to null,
        /// so a later read makes a fresh DelegateCommand.
        /// </summary>
        public ICommand LoadStandardFilterCommand
        {
            get
            {
                if (_loadStandardFilter == null)
                {
                    _loadStandardFilter = new DelegateCommand(LoadStandardFilter);
                }
                return _loadStandardFilter;
            }
        }

        private DelegateCommand _toggleCommand;
        public ICommand ToggleCommand
        {
            get
            {
                if (_toggleCommand == null)
                {
                    _toggleCommand = new DelegateCommand(FilterVisible);
                }
                return _toggleCommand;
            }
        }

        private DelegateCommand _clearFilter;
        public ICommand ClearFilterCommand
        {
            get
            {
                if (_clearFilter == null)
                {
                    _clearFilter = new DelegateCommand(ClearFilter);
                }
                return _clearFilter;
            }
        }

        private DelegateCommand _refUnitToggleCommand;
        public ICommand RefUnitToggleCommand
        {
            get
            {
                if (_refUnitToggleCommand == null)
                {
                    _refUnitToggleCommand = new DelegateCommand(RefUnitVisible);
                }
                return _refUnitToggleCommand;
            }
        }
        #endregion
        #region イベントハンドラー

        /// <summary>
        /// Pushes the current ToggleCheck to every grid's ChangeFilterCol as a bool? with a null
        /// sender; nothing happens if no handler is attached.
        /// </summary>
        private void FilterVisible()
        {
            if (FilterVisibleChange != null)
            {
                FilterVisibleChange(null, ToggleCheck);
            }
        }

        /// <summary>
        /// デフォルトフィルター呼び出し処理
        /// </summary>
        private void LoadStandardFilter()
        {
            const string RESOURCE_BASE_NAME = "NorroBex.Modules.Monitor.Properties.Resources";
            // The confirmation text comes from the module's resource table; Button2 makes "No" the
            // default, so pressing Enter cancels.
            string loadStandardFilterMsg = _resourceService.GetResourceString(RESOURCE_BASE_NAME, "LoadStandardFilterMsg");

            if (_messageBoxService.ShowMsg(loadStandardFilterMsg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Raised without a null check, so this relies on the constructor having subscribed
                // the three grids' LoadStandardFilter.
                OnLoadStandardFilter(null, null);
            }
        }

        /// <summary>
        /// フィルタクリア呼び出し処理
        /// </summary>
        private void ClearFilter()
        {
            const string RESOURCE_BASE_NAME = "NorroBex.Modules.Monitor.Properties.Resources";
            string clearFilterMsg = _resourceService.GetResourceString(RESOURCE_BASE_NAME, "ClearFilterMsg");

            if (_messageBoxService.ShowMsg(clearFilterMsg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Runs each grid's ClearFilter only after "Yes", in the order they were
                // subscribed: motion, status, IO.
                OnClearFilter(null, null);
            }
        }

        /// <summary>
        /// Passes only if the grid views exist and all three grid models accept the whole list; the
        /// first model that refuses stops the check.
        /// </summary>
        private bool CanAddServo(List<UInt32> compIdList)
        {
            if (_pMotionGridView == null)
            {
                return false;
            }
            if (!_monMotionGridViewModel._MonitorModel.CanAddCompornent(compIdList))
            {
                return false;
            }
            if (!_monStatusGridViewModel._MonitorModel.CanAddCompornent(compIdList))
            {
                return false;
            }
            if (!_monIOGridViewModel._MonitorModel.CanAddCompornent(compIdList))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// サーボ追加通知を受信した際のイベントハンドラ
        /// </summary>
        private void AddServo(AddFunctionEventArgs e)
        {
            // Add-function events are shared by several views; only those aimed at MonitorView are
            // handled here.
            if (!e.TargetType.Equals(typeof(MonitorView)))
            {
                return;
            }
            List<UInt32> compIdList = e.IDList;
            if (compIdList.Count <= 0)
            {
                return;
            }
            // Each selected component ID expands to its servo component IDs; for example, IDs 5
            // and 9 with servos {11,12} and {20} give [11,12,20], with duplicates kept.
            List<UInt32> servoCompIdList = new List<UInt32>();
            foreach (UInt32 compId in compIdList)
            {
                foreach (UInt32 servoCompId in _componentService.GetComponentList(compId))
                {
                    servoCompIdList.Add(servoCompId);
                }
            }
            if (servoCompIdList.Count <= 0)
            {
                return;
            }
            // The views are built on the first usable event, before the capacity check, so they
            // exist even when that first add is refused.
            if (_pMotionGridView == null)
            {
                _pMotionGridView = _unityContainer.Resolve<MonMotionGrid>();
                _pMotionGridView.MotionGridViewModel = _monMotionGridViewModel;
                _pStatusGridView = _unityContainer.Resolve<MonStatusGrid>();
                _pStatusGridView.StatusGridViewModel = _monStatusGridViewModel;
                _pIOGridView = _unityContainer.Resolve<MonIOGrid>();
                _pIOGridView.IOGridViewModel = _monIOGridViewModel;
                this.Anchorables.Insert(0, _pMotionGridView);
                this.Anchorables.Insert(1, _pStatusGridView);
                this.Anchorables.Insert(2, _pIOGridView);
            }

            // One refusal rejects the whole batch, so no grid gets a partial set of servos.
            if (!CanAddServo(servoCompIdList))
            {
                string msg = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources",
                                                                "CanAddComponentMaxErrMsg");
                // string.Format places DISP_AXIS_MAX (16) into the resource text's {0}
                // placeholder.
                msg = string.Format(msg, DISP_AXIS_MAX);

                _messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            //RowHeaderにコンポーネント名を表示させる
            _monMotionGridViewModel._MonitorModel.AddCompornent(servoCompIdList, (UInt16)E_MonGridType.Motion);
            // Each grid's model is updated first and SetAxisCol then rebuilds that grid's axis
            // columns from it, so this order is required.
            _monMotionGridViewModel.SetAxisCol();

            _monStatusGridViewModel._MonitorModel.AddCompornent(servoCompIdList, (UInt16)E_MonGridType.Status);
            _monStatusGridViewModel.SetAxisCol();

            _monIOGridViewModel._MonitorModel.AddCompornent(servoCompIdList, (UInt16)E_MonGridType.IO);
            _monIOGridViewModel.SetAxisCol();
        }

        /// <summary>
        /// フィルター表示設定の読み込み
        /// </summary>
        private void LoadFilterVisible()
        {
            // Defaults to showing the filter row when no settings file exists yet.
            bool filter = true;
            if (File.Exists(_filterVisibleSetPath))
            {
                XDocument doc = XDocument.Load(_filterVisibleSetPath);
                if (doc != null)
                {
                    XElement xmlSetting = doc.Element("MonitorSetting");
                    // When there are several Value elements, the last one wins; a Value without a
                    // val attribute makes the (bool) cast throw.
                    var neles = xmlSetting.Elements("FilterVisible").Elements("Value");
                    foreach (var ele in neles)
                    {
                        filter = (bool)ele.Attribute("val");
                    }
                }
            }
            // Setting ToggleCheck updates the button's text and image, and FilterVisible then
            // pushes the same value to the grids, which have already been subscribed in the
            // constructor.
            ToggleCheck = filter;
            FilterVisible();
            // The RefUnit column is always hidden at start; that choice is not saved.
            RefUnitToggleCheck = false;
            RefUnitVisible();
        }

        /// <summary>
        /// フィルター表示設定の保存
        /// </summary>
        private void SaveFilterVisible()
        {
            // On first save, a skeleton MonitorSetting/FilterVisible/Value file is written so that
            // the load below always finds a Value element.
            if (!File.Exists(_filterVisibleSetPath))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    ";
                using (XmlWriter writer = XmlWriter.Create(_filterVisibleSetPath, settings))
                {
                    writer.WriteStartElement("MonitorSetting");
                    writer.WriteStartElement("FilterVisible");
                    writer.WriteStartElement("Value");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            XDocument doc = XDocument.Load(_filterVisibleSetPath);
            if (doc == null)
            {
                return;
            }
            XElement xmlSetting = doc.Element("MonitorSetting");
            var neles = xmlSetting.Elements("FilterVisible").Elements("Value");
            foreach (var ele in neles)
            {
                // Stored as bool.ToString() text, which the (bool) attribute cast in
                // LoadFilterVisible reads back.
                ele.SetAttributeValue("val", ToggleCheck.ToString());
            }
            doc.Save(_filterVisibleSetPath);
        }

        private void viewClose(object s, EventArgs e)
        {
            // The sender must be a boxed ushort, or the unboxing cast throws; the total builds up
            // across the three grids' close notifications.
            _closeCount += (ushort)s;
            // Only an exact total of 6 triggers the close; a total that goes past 6 without
            // equalling it does not, until something resets the count.
            if (_closeCount == 6)
            {
                viewClose();
            }
        }

        /// <summary>
        /// Shared by the grid close count, Disconnected and Delete; the docking view is closed only
        /// when the IO grid reports ViewCloseFlg.
        /// </summary>
        private void viewClose()
        {
            if (ClosedFlg)
            {
                return;
            }
            if (_monIOGridViewModel != null)
            {
                if (_monIOGridViewModel.ViewCloseFlg == true)
                {
                    _funcCallService.DockingRegionViewClose(typeof(MonitorView).ToString(), this);
                }
            }
            // Reset even when no close happened, so every later close needs a fresh CanDisconnect
            // or CanDelete plus a new count of the notifications.
            CanCloseFlg = false;
            _closeCount = 0;
        }

        /// <summary>
        /// RefUnitInfo列表示切替
        /// </summary>
        private void RefUnitVisible()
        {
            // Only the motion grid has the RefUnit column, so the status and IO grids are not
            // told.
            if (_monMotionGridViewModel != null)
            {
                _monMotionGridViewModel.ChangeRefUnitInfo(RefUnitToggleCheck);
            }
        }

        /// <summary>
        /// RefUnitInfo更新通知受信時
        /// </summary>
        /// <param name="e"></param>
        private void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
        {
            if (_monMotionGridViewModel != null)
            {
                // Updates arriving while the column is hidden are dropped rather than stored, so
                // the column shows only values that arrive after it is turned on.
                if (RefUnitToggleCheck)
                {
                    _monMotionGridViewModel.UpdateRefUnitInfo(e, RefUnitToggleCheck);
                }
            }
        }
        #endregion イベントハンドラー

        /// <summary>
        /// The order matters: the services and grid view models must exist before the handlers are
        /// wired, and FilterVisibleChange must be wired before LoadFilterVisible pushes the saved
        /// setting.
        /// </summary>
        public MonitorViewModel(IEventAggregator eventAggregator, IUnityContainer unityContainer)
        {
            this._unityContainer = unityContainer;
            this._eventAggregator = eventAggregator;

            this._regionViewRegistry = this._unityContainer.Resolve<IRegionViewRegistry>();
            this._unityEventAggregator = this._unityContainer.Resolve<IEventAggregator>();

            this._componentService = this._unityContainer.Resolve<IComponentService>();

            this._resourceService = this._unityContainer.Resolve<IResourceService>();
            // This replaces the injected aggregator with the one from the container, and all
            // subscriptions below use this one.
            this._eventAggregator = this._unityContainer.Resolve<IEventAggregator>();
            this._regionManager = this._unityContainer.Resolve<IRegionManager>();
            this._messageBoxService = this._unityContainer.Resolve<IMessageBoxService>();
            this._applicationInfoService = this._unityContainer.Resolve<IApplicationInfoService>();
            this._funcCallService = this._unityContainer.Resolve<IFunctionService>();
            this._interprocComService = this._unityContainer.Resolve<IInterprocessComService>();

            // The "as" casts tie this class to the concrete grid view model types that the
            // container registers for these interfaces.
            _monMotionGridViewModel = this._unityContainer.Resolve<IMonMotionGridViewModel>() as MonMotionGridViewModel;
            _monStatusGridViewModel = this._unityContainer.Resolve<IMonStatusGridViewModel>() as MonStatusGridViewModel;
            _monIOGridViewModel = this._unityContainer.Resolve<IMonIOGridViewModel>() as MonIOGridViewModel;

            _filterButtonHeader = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "FILTERBUTTON_HEADER");

            _filterButtonStandard = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "FILTERBUTTON_STANDARD");

            _filterButtonColumnHide = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "FILTERBUTTON_COLUMN_HIDE");

            _filterButtonColumnShow = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "FILTERBUTTON_COLUMN_SHOW");

            _filterButtonClear = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "FILTERBUTTON_CLEAR");

            _hideControlIFImagePath = @"../Images/Column_Hide.png";
            _showControlIFImagePath = @"../Images/Column_Show.png";

            _standardFilterImagePath = @"../Images/Filter_Standard.png";
            _ClearFilterImagePath = @"../Images/Filter_Clear.png";

            string tempFolderPath = string.Empty;
            tempFolderPath = _applicationInfoService.GetTempDataFolderRootPath();
            // The settings file sits directly under the application's temp data root, so it is
            // shared by every monitor view that uses that root.
            _filterVisibleSetPath = tempFolderPath + @"\MonitorSettingFilterVisible.xml";

            this.FilterVisibleChange += new EventHandler<bool?>(_monMotionGridViewModel.ChangeFilterCol);
            this.FilterVisibleChange += new EventHandler<bool?>(_monStatusGridViewModel.ChangeFilterCol);
            this.FilterVisibleChange += new EventHandler<bool?>(_monIOGridViewModel.ChangeFilterCol);
            LoadFilterVisible();

            // The standard-filter and clear-filter events are attached after the initial load,
            // since that load only uses FilterVisibleChange.
            this.OnLoadStandardFilter += new EventHandler(_monMotionGridViewModel.LoadStandardFilter);
            this.OnLoadStandardFilter += new EventHandler(_monStatusGridViewModel.LoadStandardFilter);
            this.OnLoadStandardFilter += new EventHandler(_monIOGridViewModel.LoadStandardFilter);

            this.OnClearFilter += new EventHandler(_monMotionGridViewModel.ClearFilter);
            this.OnClearFilter += new EventHandler(_monStatusGridViewModel.ClearFilter);
            this.OnClearFilter += new EventHandler(_monIOGridViewModel.ClearFilter);

            // All three grids report into one counter; see viewClose(object, EventArgs) for the
            // total that triggers closing.
            this._monMotionGridViewModel.ViewCloseHandler += new EventHandler(viewClose);
            this._monStatusGridViewModel.ViewCloseHandler += new EventHandler(viewClose);
            this._monIOGridViewModel.ViewCloseHandler += new EventHandler(viewClose);

            // true keeps a strong reference to this object in Prism's event, so it stays alive
            // until Dispose unsubscribes it.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddServo, true);
            _eventAggregator.GetEvent<UpdateRefUnitInfoEvents>().Subscribe(UpdateRefUnitInfo, true);
        }


        #region IConnectService
        /// <summary>
        /// Connecting needs no preparation here: every component is accepted and the connect steps
        /// do nothing.
        /// </summary>
        public bool CanConnect(UInt32 nComponentID)
        {
            return true;
        }

        public void BeginConnect(UInt32 nComponentID)
        {
            return;
        }

        public void Connected(UInt32 nComponentID)
        {
            return;
        }
        #endregion IConnectService

        #region IDeleteService
        /// <summary>
        /// Accepting a disconnect also arms the close flag that Disconnected checks.
        /// </summary>
        public bool CanDisconnect(UInt32 nComponentID)
        {
            CanCloseFlg = true;
            return true;
        }

        /// <summary>
        /// Disconnect前処理
        /// </summary>
        /// <param name="nComponentID"></param>
        public void BeginDisconnect(UInt32 nComponentID)
        {
            // Removal happens before the disconnect completes, while the component service can
            // still list the component's servos; components without servos are ignored.
            List<UInt32> servoCompList = this._componentService.GetComponentList(nComponentID);
            if (servoCompList.Count <= 0)
            {
                return;
            }

            this._monMotionGridViewModel.RemoveCompornent(servoCompList);
            this._monStatusGridViewModel.RemoveCompornent(servoCompList);
            this._monIOGridViewModel.RemoveCompornent(servoCompList);
        }

        /// <summary>
        /// Closes the docking view only if CanDisconnect armed the flag earlier.
        /// </summary>
        public void Disconnected(UInt32 nComponentID)
        {
            if (CanCloseFlg == true)
            {
                viewClose();
            }
        }
        #endregion IDeleteService

        #region IDeleteServiceCallBack Interface
        /// <summary>
        /// Always accepts, whatever bMsgVisible is, and arms the flag that Delete checks.
        /// </summary>
        public bool CanDelete(UInt32 nComponentID, bool bMsgVisible = true)
        {
            CanCloseFlg = true;
            return true;
        }
        public void Delete(UInt32 nComponentID)
        {
            if (ClosedFlg)
            {
                return;
            }
            // Removes the servos from all three grids, then tries to close the view; a component
            // without servos returns early and does not try to close.
            List<UInt32> servoCompList = this._componentService.GetComponentList(nComponentID);
            if (servoCompList.Count <= 0)
            {
                return;
            }

            this._monMotionGridViewModel.RemoveCompornent(servoCompList);
            this._monStatusGridViewModel.RemoveCompornent(servoCompList);
            this._monIOGridViewModel.RemoveCompornent(servoCompList);

            if (CanCloseFlg == true)
            {
                viewClose();
            }
        }

        public void Deleted(UInt32 nComponentID)
        {
            return;
        }
        #endregion IDeleteServiceCallBack Interface

        #region ICloseService
        public bool CanClose()
        {
            // Saving the filter setting is a side effect of the close query, so it happens even if
            // another party then cancels the close.
            SaveFilterVisible();
            return true;
        }

        /// <summary>
        /// Closes each grid view model that still exists; after Dispose all three are null and
        /// nothing is done.
        /// </summary>
        public void Close()
        {
            if (this._monMotionGridViewModel != null)
            {
                this._monMotionGridViewModel.Close();
            }
            if (this._monStatusGridViewModel != null)
            {
                this._monStatusGridViewModel.Close();
            }
            if (this._monIOGridViewModel != null)
            {
                this._monIOGridViewModel.Close();
            }
            return;
        }
        #endregion ICloseService

        /// <summary>
        /// The _disposed check makes repeated calls harmless; the finalizer path with disposing
        /// false only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                this._disposed = true;
                if (disposing)
                {
                    // Removing with new delegates works because delegate equality compares target
                    // and method; the event fields are then set to null for good.
                    this.FilterVisibleChange -= new EventHandler<bool?>(_monMotionGridViewModel.ChangeFilterCol);
                    this.FilterVisibleChange -= new EventHandler<bool?>(_monStatusGridViewModel.ChangeFilterCol);
                    this.FilterVisibleChange -= new EventHandler<bool?>(_monIOGridViewModel.ChangeFilterCol);
                    this.FilterVisibleChange = null;
                    this._loadStandardFilter = null;
                    this._toggleCommand = null;
                    this.OnLoadStandardFilter -= new EventHandler(_monMotionGridViewModel.LoadStandardFilter);
                    this.OnLoadStandardFilter -= new EventHandler(_monStatusGridViewModel.LoadStandardFilter);
                    this.OnLoadStandardFilter -= new EventHandler(_monIOGridViewModel.LoadStandardFilter);
                    this.OnLoadStandardFilter = null;
                    this.OnClearFilter -= new EventHandler(_monMotionGridViewModel.ClearFilter);
                    this.OnClearFilter -= new EventHandler(_monStatusGridViewModel.ClearFilter);
                    this.OnClearFilter -= new EventHandler(_monIOGridViewModel.ClearFilter);

                    // Unsubscribing is what releases the strong references taken in the
                    // constructor.
                    _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);
                    _eventAggregator.GetEvent<UpdateRefUnitInfoEvents>().Unsubscribe(UpdateRefUnitInfo);

                    // This object owns the grid view models it resolved, so it disposes them here
                    // and then drops the view references.
                    _monMotionGridViewModel.Dispose();
                    _monMotionGridViewModel = null;
                    _monStatusGridViewModel.Dispose();
                    _monStatusGridViewModel = null;
                    _monIOGridViewModel.Dispose();
                    _monIOGridViewModel = null;
                    _pMotionGridView = null;
                    _pStatusGridView = null;
                    _pIOGridView = null;

                    //  マネージリソースの開放
                }
            }
        }
        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~MonitorViewModel()
        {
            this.Dispose(false);
        }

        #region IDisposable Support
        private bool _disposed = false;   //  重複呼び出しを検出するには

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に入力します。
            Dispose(true);
            // Finalization is suppressed because the managed cleanup has already been done.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

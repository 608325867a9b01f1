/*
 * View-model state for the parameter menu: tab caption, visibility switches, the out-of-range
 * option combo and the initialization submenu. Most visibility properties are computed on each
 * read from the interprocess service's AppExecMode, the application's MPE status and version, and
 * OpenMode. The constructor stores or resolves its services, subscribes to locale changes and sets
 * the usual tab name. InitializeMenuCollection is created by the Loaded command, so Loaded must
 * run before SetInitializeButton, and MenuCommand and MenuEnabled must be assigned first too.
 * Dispose removes the locale subscription and drops the commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.Models;

namespace NorroBex.Modules.Parameter.ViewModels
{
    public class ParameterMenuViewModel : BindableBase, IParameterMenuViewModel, IDisposable
    {
        private const double _BtnMinWidth = 80.0;

        #region インスタンス
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        public readonly IResourceService _resourceService;
        public readonly IInterprocessComService _interprocComService;
        // パラメータ編集用データオブジェクト
        private IObservableParameterModel _observableParameterModel;
        private DelegateCommand loadedCommand;
        private DelegateCommand unloadedCommand;

        private readonly IProductInfoService _productInfoService;
        private readonly IApplicationInfoService _applicationInfoService;
        /// <summary>
        /// Mode of the menu: LocaleChanged treats 0 as the usual mode and 1 as the viewer mode, and
        /// the visibility getters test for 1.
        /// </summary>
        private int _openMode;
        #endregion


        #region プロパティ
        public int OpenMode
        {
            get { return _openMode; }
            set
            {
                // Only the value 1 changes the caption and hides servo-only items; setting 0
                // afterwards leaves the viewer caption and the Collapsed value in place.
                if (value == 1)
                {
                    ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_VIEWER");
                    // Kept as a string, so the only values written in this class are "Visible"
                    // (the initial value) and "Collapsed".
                    ServoOnlyVisibility = "Collapsed";
                }
                _openMode = value;
            }
        }
        /// パラメータタブ名称
        private string _servoTabNm;
        public string ServoTabNm
        {
            get { return _servoTabNm; }
            set { SetProperty(ref _servoTabNm, value); }
        }

        private string _servoOnlyVisibility = "Visible";
        public string ServoOnlyVisibility
        {
            get { return _servoOnlyVisibility; }
            set { SetProperty(ref _servoOnlyVisibility, value); }
        }

        /// <summary> IInterprocessComService.AppExecMode</summary>
        public Visibility CompareCtrlVisibility
        {
            get
            {
                // Read fresh on every access from the interprocess service, so it follows the
                // current AppExecMode: Visible only in M2.
                if (_interprocComService.AppExecMode == Infrastructure.Interfaces.AppExecMode.M2)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary> IInterprocessComService.AppExecMode</summary>
        public Visibility AutoRefParamUpdateVisibility
        {
            get
            {
                // Visible only when both conditions hold: M2 mode and an OpenMode other than 1
                // (for example M2 with OpenMode 0 gives Visible, M2 with OpenMode 1 gives
                // Collapsed).
                if (_interprocComService.AppExecMode == Infrastructure.Interfaces.AppExecMode.M2)
                {
                    if (OpenMode == 1)
                    {
                        return Visibility.Collapsed;
                    }
                    else
                    {
                        return Visibility.Visible;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility SaveListVisibility
        {
            get
            {
                // Only M2 mode hides the list; the OpenMode 0 branch and the fallback branch both
                // return Visible.
                if (_interprocComService.AppExecMode == Infrastructure.Interfaces.AppExecMode.M2)
                {
                    return Visibility.Collapsed;
                }
                else if (OpenMode == 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        // パラメータ保存非表示に変更
        public Visibility SaveParameterVisibility
        {
            get
            {
                // Depends on OpenMode alone, so AppExecMode has no effect here.
                if (OpenMode == 1)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        private List<ItemAxisCopyOptComboInfo> _outOfRangeItem;
        public List<ItemAxisCopyOptComboInfo> OutOfRangeItem
        {
            get
            {
                // Built lazily on the first read and then reused; assigning null through the
                // setter makes the next read rebuild it.
                if (_outOfRangeItem == null)
                {
                    _outOfRangeItem = new List<ItemAxisCopyOptComboInfo>();
                    // Four entries with Ids 0 to 3; the loop index is also the enum value used to
                    // pick the resource text.
                    for (int i = 0; i < 4; i++)
                    {
                        ItemAxisCopyOptComboInfo outOfRangeItem = new ItemAxisCopyOptComboInfo();
                        // Enum.ToObject turns the integer into the enum type, so index 2 becomes
                        // whichever OutOfRengeErrOptType member has value 2; an index matching
                        // none of the four tested members gets no Name assigned.
                        DataItem.OutOfRengeErrOptType outOfRengeErrOptType = (DataItem.OutOfRengeErrOptType)Enum.ToObject(typeof(DataItem.OutOfRengeErrOptType), i);

                        if (outOfRengeErrOptType == DataItem.OutOfRengeErrOptType.PriorConf)
                        {
                            outOfRangeItem.Name = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "COPYWINDOW_OPTION_RANGE_PRIOR_CONF");
                        }
                        if (outOfRengeErrOptType == DataItem.OutOfRengeErrOptType.Overwrite)
                        {
                            outOfRangeItem.Name = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "COPYWINDOW_OPTION_RANGE_OVERWRITE");
                        }
                        if (outOfRengeErrOptType == DataItem.OutOfRengeErrOptType.Skip)
                        {
                            outOfRangeItem.Name = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "COPYWINDOW_OPTION_RANGE_SKIP");
                        }
                        if (outOfRengeErrOptType == DataItem.OutOfRengeErrOptType.Whenever)
                        {
                            outOfRangeItem.Name = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "COPYWINDOW_OPTION_RANGE_WHENEVER");
                        }
                        // The Id is the raw integer, so a selected Id can be cast straight back to
                        // OutOfRengeErrOptType.
                        outOfRangeItem.Id = i;
                        _outOfRangeItem.Add(outOfRangeItem);
                    }
                }
                return _outOfRangeItem;
            }
            set { SetProperty(ref _outOfRangeItem, value); }
        }

        private int _selectOutOfRangeVal;
        public int SelectOutOfRangeVal
        {
            get { return _selectOutOfRangeVal; }
            set
            {
                // SetProperty stores the value and notifies first, so the command below always
                // receives the new selection.
                SetProperty(ref _selectOutOfRangeVal, value);
                // The command runs on every set, even when the value did not change; selecting the
                // entry with Id 2 executes SelectOutOfRangeCommand with 2. Until a command is
                // assigned, the selection is only stored.
                if (SelectOutOfRangeCommand != null)
                {
                    SelectOutOfRangeCommand.Execute(_selectOutOfRangeVal);
                }
            }
        }

        public Visibility ProjectOpenVisibility
        {
            get
            {
                // Fixed at Collapsed regardless of mode.
                return Visibility.Collapsed;
            }
        }

        public Visibility ProjectCompareVisibility
        {
            get
            {
                // All three must hold: M2 mode, a non-empty MPE status string and an MPE version
                // above 0. Even then, OpenMode 1 collapses it.
                if (_interprocComService.AppExecMode == Infrastructure.Interfaces.AppExecMode.M2
                    && !String.IsNullOrEmpty(_applicationInfoService.GetApplicationMPEStatus()) && _interprocComService.MPEVersion > 0)
                {
                    if (OpenMode == 1)
                    {
                        return Visibility.Collapsed;
                    }
                    else
                    {
                        return Visibility.Visible;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 初期化用のボタンコレクション
        /// </summary>
        public ObservableCollection<MenuItem> InitializeMenuCollection { get; set; }

        /// <summary>
        /// 初期化用ボタンの説明
        /// </summary>
        private ToolTip _initializeBaseToolTip;
        public ToolTip InitializeBaseToolTip
        {
            get
            {
                return _initializeBaseToolTip;
            }
            set
            {
                SetProperty(ref _initializeBaseToolTip, value);
            }
        }
        #endregion


        #region コマンド
        public ICommand LoadedCommand
        {
            get
            {
                if (loadedCommand == null)
                {
                    // Created on first access and reused; both lifecycle commands can always
                    // execute.
                    loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                }
                return loadedCommand;
            }
        }

        public ICommand UnloadedCommand
        {
            get
            {
                if (unloadedCommand == null)
                {
                    unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                }
                return unloadedCommand;
            }
        }

        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParameterMenuViewModel(IUnityContainer container, IEventAggregator eventAggregator, IResourceService resourceService,
                                      IComponentService componentService, IFunctionService funcCallService)
        {
            _eventAggregator = eventAggregator;
            _componentService = componentService;
            _funcCallService = funcCallService;
            _resourceService = resourceService;
            // Resolved from the container rather than passed in; the visibility getters read
            // AppExecMode and MPEVersion from it.
            _interprocComService = container.Resolve<IInterprocessComService>();
            // 言語変更通知イベント登録
            _eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(LocaleChanged, true);
            // OpenMode is still 0 here, so the usual caption is set; a later OpenMode of 1
            // replaces it.
            ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_USUALLY");
            //サービス
            _productInfoService = container.Resolve<ProductInfoService>();
            // Needed by ProjectCompareVisibility for the MPE status.
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
        }
        #endregion

        #region メソッド PRISMライフサイクル
        private void Unloaded()
        {
        }

        private void Loaded()
        {
            // Each Loaded call replaces the collection with an empty one, discarding earlier menu
            // items; SetInitializeButton must run after this because it calls Clear on the
            // collection.
            InitializeMenuCollection = new ObservableCollection<MenuItem>();
        }
        #endregion

        #region 言語変更通知
        private void LocaleChanged(string culture)
        {
            // Reloads the caption in the new language for the current mode; any OpenMode other
            // than 0 or 1 leaves the caption unchanged.
            switch (OpenMode)
            {
                case 0: //通常
                    ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_USUALLY");
                    break;
                case 1: //P72読み込みパラメータビュア
                    ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_VIEWER");
                    break;
            }
        }

        #endregion

        /// <summary>
        /// オブジェクト取得処理
        /// </summary>
        public IObservableParameterModel ObservableParameterM
        {
            set { _observableParameterModel = value; }
        }

        /// <summary>
        /// メニュー情報
        /// </summary>
        private ICommand _menuCommand;
        public ICommand MenuCommand
        {
            get
            {
                return _menuCommand;
            }
            set
            {
                SetProperty(ref _menuCommand, value);
            }
        }

        /// <summary>
        /// メニュー項目の有効フラグ
        /// </summary>
        public ItemMenuEnabled MenuEnabled { get; set; }

        /// <summary>
        /// 有効範囲外設定時のコマンド
        /// </summary>
        private ICommand _SelectOutOfRangeCommand;
        public ICommand SelectOutOfRangeCommand
        {
            get
            {
                return _SelectOutOfRangeCommand;
            }
            set
            {
                SetProperty(ref _SelectOutOfRangeCommand, value);
            }
        }

        /// <summary>
        /// ビュー終了処理
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            // Closing is never blocked.
            return true;
        }

        /// <summary>
        /// ビュー終了時の処理
        /// </summary>
        public void Close() { }

        /// <summary>
        /// 初期化用ボタン等の初期化を行います。
        /// </summary>
        public void SetInitializeButton(uint componentId)
        {
            // Table indexes are held as strings here and parsed back to int for the tooltip
            // converter.
            string requirementsTableIndex = string.Empty;

            #region 初期化用のテキストとIDの設定
            /** ACDBユニットで全を表示しない **/
            List<List<string>> lstInitList = new List<List<string>>();
            // Option modules (IsOptionModule with 0) get three initialization entries and tooltip
            // table 65; all other components get a single servo entry and table 50.
            if (_productInfoService.IsOptionModule(componentId, 0))
            {
                requirementsTableIndex = 65.ToString();

                List<string> initData1 = new List<string>();
                // Each entry pairs a resource key for the header with the integer sent as the
                // command parameter and used for its tooltip.
                initData1.Add("MENU_TEXT_INIT_PROFI_ALL"); // 「プロフィ全」
                initData1.Add(63.ToString());
                lstInitList.Add(initData1);
                
                List<string> initData2 = new List<string>();
                initData2.Add("MENU_TEXT_INIT_PROFI_SERVO");　// 「プロフィ軸」
                initData2.Add(51.ToString());
                lstInitList.Add(initData2);

                List<string> initData3 = new List<string>();
                initData3.Add("MENU_TEXT_INIT_PROFI_PROFINET");　// 「プロフィPN」
                initData3.Add(64.ToString());
                lstInitList.Add(initData3);
            }
            else
            {
                // Example: a component that is not an option module yields one menu item with
                // CommandParameter 51 and a base tooltip built from 50.
                requirementsTableIndex = 50.ToString();

                List<string> initData2 = new List<string>();
                initData2.Add("MENU_TEXT_INIT_SERVO"); // 「軸」
                initData2.Add(51.ToString());
                lstInitList.Add(initData2);
            }

            // 初期化用ボタンの説明文
            InitializeBaseToolTip = new ToolTipConverter().Convert(this, null, int.Parse(requirementsTableIndex), null) as ToolTip;

            // Throws if Loaded has not yet created the collection; clearing first keeps repeated
            // calls from duplicating items.
            InitializeMenuCollection.Clear();
            foreach (var Data in lstInitList)
            {
                // MenuCommand and MenuEnabled are read at this moment, so later changes to either
                // do not reach items already built; a null MenuEnabled throws here. All items
                // share one enabled flag, ServoInit.
                MenuItem MenuData = new MenuItem()
                {
                    Header = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", Data[0]),
                    Command = MenuCommand,
                    CommandParameter = int.Parse(Data[1]),
                    IsEnabled = MenuEnabled.ServoInit,
                    ToolTip = new ToolTipConverter().Convert(this, null, int.Parse(Data[1]), null)
                };
                InitializeMenuCollection.Add(MenuData);
            }
            #endregion
            return;
        }

        #region Dispose
        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls, and the finalizer after an explicit Dispose, do
            // nothing.
            if (_disposed)
            {
                return;
            }

            // Set before cleanup so a second call returns at once even if cleanup fails.
            _disposed = true;

            // Managed cleanup happens only on explicit Dispose; the finalizer path just sets the
            // flag.
            if (disposing)
            {
                // The constructor subscribes with keepSubscriberReferenceAlive true, so the event
                // holds a strong reference to this view model until this unsubscribe.
                _eventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(LocaleChanged);
                loadedCommand = null;
                unloadedCommand = null;
                _menuCommand = null;
            }
        }
        
        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~ParameterMenuViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup is already done, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

/*
 * Backs the menu bar of the CDO monitor screen with a tab caption, a servo-only visibility flag
 * and commands that the owning view model injects. The constructor subscribes to
 * LocaleChangedEvent with a kept-alive reference and sets the usual-tab caption. Locale changes
 * re-read the caption that matches OpenMode, and setting OpenMode to Viewer swaps the caption and
 * collapses servo-only items. The resource and interprocess services are public so
 * ToolTipConverter can take them from this object when it is the binding value. Dispose must run
 * to unsubscribe, because until then the event aggregator keeps this instance reachable.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using System;
using System.Windows;
using System.Windows.Input;

using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Interface;

namespace NorroBex.Modules.CDOMonitor.ViewModels
{
    public class CDOMonitorMenuViewModel : BindableBase, ICDOMonitorMenuViewModel, IDisposable
    {
        #region 定数
        private const double _BtnMinWidth = 80d;
        #endregion


        #region メンバ変数
        private readonly IEventAggregator _eventAggregator = null;
        private readonly IComponentService _componentService = null;
        private readonly IFunctionService _funcCallService = null;
        /// <summary>
        /// Public readonly fields rather than properties; ToolTipConverter reads both directly from
        /// the bound instance and caches them.
        /// </summary>
        public readonly IResourceService _resourceService = null;
        public readonly IInterprocessComService _interprocComService = null;
        /// <summary>
        /// Set only through the write-only ObservableParameterM property; the owner supplies the
        /// shared model and clears it again in its own Dispose.
        /// </summary>
        private IObservableCDOMonitorModel _observableParameterModel = null;
        private DelegateCommand loadedCommand = null;
        private DelegateCommand unloadedCommand = null;
        #endregion


        #region プロパティ
        private int _openMode;
        public int OpenMode
        {
            get { return this._openMode; }
            // Only the Viewer value does more than store the mode: it loads the viewer caption and
            // hides servo-only items. Any other value keeps the current caption and visibility, so
            // switching away from Viewer does not restore them. The dependent properties notify
            // through SetProperty before the mode is stored.
            set
            {
                if (value == (int)Infrastructure.Interfaces.OpenTab.Viewer)
                {
                    this.ServoTabNm = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "MENU_TAB_VIEWER");
                    this.ServoOnlyVisibility = "Collapsed";
                }
                this._openMode = value;
            }
        }

        private string _servoTabNm;
        public string ServoTabNm
        {
            get { return this._servoTabNm; }
            set { SetProperty(ref this._servoTabNm, value); }
        }

        /// <summary>
        /// Holds a Visibility member name as text for the view to bind; it reads 'Visible' until
        /// OpenMode is set to Viewer, which makes it 'Collapsed'.
        /// </summary>
        private string _servoOnlyVisibility = "Visible";
        public string ServoOnlyVisibility
        {
            get { return this._servoOnlyVisibility; }
            set { SetProperty(ref this._servoOnlyVisibility, value); }
        }

        /// <summary>
        /// Injected by CDOMonitorViewModel from the edit grid's MenuCommand, so menu buttons run
        /// the grid's handler; Dispose clears it.
        /// </summary>
        private ICommand _menuCommand;
        public ICommand MenuCommand
        {
            get { return this._menuCommand; }
            set { SetProperty(ref this._menuCommand, value); }
        }
        #endregion

        #region ロードコマンド
        /// <summary>
        /// ロードコマンド
        /// </summary>
        /// <value>The loaded command.</value>
        public ICommand LoadedCommand
        {
            get
            {
                // Created on first read and reused on later reads; after Dispose nulls the field,
                // the next read builds a new command.
                if (this.loadedCommand == null)
                {
                    this.loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                }
                return this.loadedCommand;
            }
        }
        #endregion

        #region アンロードコマンド
        /// <summary>
        /// アンロードコマンド
        /// </summary>
        /// <value>The unloaded command.</value>
        public ICommand UnloadedCommand
        {
            get
            {
                if (this.unloadedCommand == null)
                {
                    this.unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                }
                return this.unloadedCommand;
            }
        }
        #endregion

        /// <summary>
        /// Assigned by the owner to the edit grid's MenuEnabled object, so both view models share
        /// one instance.
        /// </summary>
        public ItemMenuEnabled MenuEnabled { get; set; }

        #region 全軸読み出しコマンド
        private ICommand _SelectOutOfRangeCommand;
        /// <summary>
        /// 全軸読み出しコマンド
        /// </summary>
        /// <value></value>
        public ICommand SelectOutOfRangeCommand
        {
            get { return this._SelectOutOfRangeCommand; }
            set { SetProperty(ref this._SelectOutOfRangeCommand, value); }
        }
        #endregion

        #region 生成
        /// <summary>
        /// CDOMonitorMenuViewModelクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="container">受領したIUnityContainer.</param>
        public CDOMonitorMenuViewModel(IUnityContainer container, IEventAggregator eventAggregator, IResourceService resourceService, IComponentService componentService,
            IFunctionService funcCallService)
        {
            this._eventAggregator = eventAggregator;
            this._componentService = componentService;
            this._funcCallService = funcCallService;
            this._resourceService = resourceService;
            // The container is used only to resolve this service; the other services arrive as
            // constructor arguments.
            this._interprocComService = container.Resolve<IInterprocessComService>();

            //ロケール変更イベントのサブスクライブ
            this._eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(this.LocaleChanged, true);

            //ツールバー初期表示設定
            this.ServoTabNm = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                "MENU_TAB_USUALLY");
        }
        #endregion

        #region ロード/アンロードコマンドライン処理
        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }

        private void Unloaded()
        {
        }

        private void Loaded()
        {
        }

        /// <summary>
        /// ロケール変更イベント
        /// </summary>
        /// <param name="culture"></param>
        private void LocaleChanged(string culture)
        {
            // The culture argument is not read; the caption is fetched again through the resource
            // service. Modes other than Servo and Viewer leave the caption unchanged.
            switch (this.OpenMode)
            {
                case (int)Infrastructure.Interfaces.OpenTab.Servo:
                    //サーボタブ
                    this.ServoTabNm = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "MENU_TAB_USUALLY");
                    break;
                case (int)Infrastructure.Interfaces.OpenTab.Viewer:
                    //プロジェクトViewerタブ
                    this.ServoTabNm = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "MENU_TAB_VIEWER");
                    break;
            }
        }
        #endregion

        #region ModelPerameter
        public IObservableCDOMonitorModel ObservableParameterM
        {
            set { this._observableParameterModel = value; }
        }
        #endregion

        /// <summary>
        /// Always allows closing; Close has nothing to release here.
        /// </summary>
        public bool CanClose()
        {
            return true;
        }

        public void Close()
        {
        }

        #region Dispose
        /// <summary>
        /// オブジェクトの破棄処理用定型処理
        /// </summary>
        /// <param name="disposing">マネージオブジェクト破棄有無</param>
        protected virtual void Dispose(bool disposing)
        {
            //二重処理防止
            if (this._disposed) return;
            this._disposed = true;

            // Only an explicit Dispose call reaches this branch. The finalizer passes false
            // because managed objects such as the event aggregator may already be finalized at
            // that point.
            if (disposing)
            {
                //マネージオブジェクト開放処理
                //ロケール変更イベントのサブスクライブ解除
                this._eventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(this.LocaleChanged);

                // Dropping the commands lets the lazy getters rebuild them on the next read and
                // releases the injected menu command.
                this.loadedCommand = null;
                this.unloadedCommand = null;
                this._menuCommand = null;
            }
            else
            {
                //アンマネージオブジェクト開放処理
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CDOMonitorMenuViewModel()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization; it
            // performs no cleanup on this path.
            this.Dispose(false);
        }

        /// <summary>
        /// オブジェクトの破棄
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// Set by the first Dispose(bool) call so that any repeat call returns at once.
        /// </summary>
        private bool _disposed = false;
        #endregion
    }
}

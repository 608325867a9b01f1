/*
 * View model for the parameter-edit menu that exposes a tab name and a menu command to its view.
 * The tab name is read from the module's resources once, in the constructor. MenuCommand is never
 * assigned in this class and must be set from outside. The constructor subscribes to
 * LocaleChangedEvent with a strong reference, and only Dispose removes it. Close does nothing
 * here, so Dispose must be called directly to release the subscription.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// EディットParameter編集画面ViewModel
    /// </summary>
    public class EditParameterMenuViewModel : BindableBase, IEditParameterMenuViewModel, IDisposable
    {
        #region ### 変数 ###

        /// <summary>メニュー実行可否アイテム</summary>
        public ItemMenuEnabled MenuEnabled { get; set; }
        #endregion
        #region ### プロパティ ###
        /// <summary>Eventログイン情報</summary>
        private readonly IEventAggregator _EventAggregator;

        /// <summary>コンポーネント情報取得IF</summary>
        private readonly IComponentService _ComponentService;

        /// <summary>関数呼び出しIF</summary>
        private readonly IFunctionService _FuncCallService;

        /// <summary>ResourceManage情報</summary>
        public readonly IResourceService _ResourceService;

        /// <summary>プロセス間メッセージング</summary>
        public readonly IInterprocessComService _InterprocComService;

        /// <summary>プロジェクト情報</summary>
        private readonly IProductInfoService _ProductInfoService;

        /// <summary>アプリケーション共通情報</summary>
        private readonly IApplicationInfoService _ApplicationInfoService;

        /// <summary>モデル</summary>
        private IObservableParameterModel _ObservableParameterModel;

        /// <summary>TAB名</summary>
        private string _ASMXTabNm;

        /// <summary>
        /// Holds whatever command a caller assigns through MenuCommand; Dispose clears it.
        /// </summary>
        private ICommand _MenuCommand;

        #endregion
        /// <summary>
        /// Model
        /// </summary>
        public IObservableParameterModel ObservableParameterM
        {
            set
            {
                // The stored model is not used by any member of this class.
                this._ObservableParameterModel = value;
            }
        }

        /// <summary>
        /// 画面タブ名
        /// </summary>
        public string ASMXTabNm
        {
            get { return this._ASMXTabNm; }
            // SetProperty notifies the view only when the text actually changes.
            set { this.SetProperty(ref this._ASMXTabNm, value); }
        }

        /// <summary>メニューコマンド処理</summary>
        public ICommand MenuCommand
        {
            get { return this._MenuCommand; }
            // Uses SetProperty, so reassigning the same command raises no notification.
            set { this.SetProperty(ref this._MenuCommand, value); }
        }

        #region ### メソッド ###
        #region ### IActiveAware ###
        #endregion
        #region ### LoadedCommand ###
        /// <summary>ロードコマンド</summary>
        private DelegateCommand _LoadedCommand;

        /// <summary>ロードコマンド</summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Built on first access; CanLoaded always returns true and Loaded is empty, so
                // running the command has no effect.
                return this._LoadedCommand ??
                    (this._LoadedCommand = new DelegateCommand(this.Loaded, this.CanLoaded));
            }
        }
        #endregion
        #region ### UnloadedCommand ###
        /// <summary>アンロードコマンド</summary>
        private DelegateCommand _UnloadedCommand;

        /// <summary>アンロードコマンド</summary>
        public ICommand UnloadedCommand
        {
            get
            {
                // Same lazy pattern; the command is recreated on access if Dispose has cleared the
                // field.
                return this._UnloadedCommand ??
                    (this._UnloadedCommand = new DelegateCommand(this.Unloaded, this.CanUnloaded));
            }
        }
        #endregion

        #region ### メソッド###
        /// <summary>
        /// Unloadedが可能かを返却する
        /// </summary>
        /// <returns></returns>
        private bool CanUnloaded()
        {
            return true;
        }

        /// <summary>
        /// Loadedが可能かを返却する
        /// </summary>
        /// <returns></returns>
        private bool CanLoaded()
        {
            return true;
        }
        #endregion
        #endregion

        #region ### コンストラクタ ###
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eventAggregator">Eventログイン情報</param>
        public EditParameterMenuViewModel(
          IEventAggregator eventAggregator,
          IComponentService componentService,
          IFunctionService funcCallService,
          IResourceService resourceService,
          IUnityContainer container)
        {
            this._EventAggregator = eventAggregator;
            this._ComponentService = componentService;
            this._FuncCallService = funcCallService;
            this._ResourceService = resourceService;
            // Resolved from the container during construction, so it must be resolvable at that
            // point.
            this._InterprocComService = container.Resolve<IInterprocessComService>();
            //ローカライズ
            _EventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(this.LocaleChanged, true);

            // Resolves the concrete ProductInfoService class rather than an interface, and the
            // field holds it through IProductInfoService.
            this._ProductInfoService = container.Resolve<ProductInfoService>();
            this._ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            //変数初期化
            ASMXTabNm = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MENU_TAB_USUALLY");

        }
        #endregion

        #region ### LoadedCommand ###
        /// <summary>
        /// Viewがアンレイアウト時に処理を実行する
        /// </summary>
        private void Unloaded()
        {
        }

        /// <summary>
        /// ビューの表示時に処理を呼び出す
        /// </summary>
        private void Loaded()
        {
        }
        #endregion

        #region ### IDisposable ###
        /// <summary>
        /// 閉じれるかどうか
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            // Nothing is checked, so closing is never refused.
            return true;
        }

        /// <summary>
        /// 閉じる処理
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Viewの終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                // Stops a second Dispose from unsubscribing or clearing again.
                return;
            }
            // Set first so that any call reaching Dispose during cleanup returns early.
            _disposed = true;

            // Only the explicit Dispose path runs this block; the finalizer passes false.
            if (disposing)
            {

                // The subscription was made with keepSubscriberReferenceAlive true, so the
                // aggregator keeps this object alive until this call removes it by the same method
                // delegate.
                this._EventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(this.LocaleChanged);
                //イベントデリゲートの削除
                this._LoadedCommand = null;
                this._UnloadedCommand = null;
                // After this the MenuCommand getter returns null until a caller sets a command
                // again.
                this._MenuCommand = null;

            }
        }
        #region ### Destructor ###
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EditParameterMenuViewModel()
        {
            // Passes false, so the finalizer neither unsubscribes nor clears fields.
            this.Dispose(false);
        }

        /// <summary>
        /// Viewの終了処理
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        // IDisposable用オブジェクト破棄フラグ
        private bool _disposed = false;
        #endregion
        #endregion


        #region ### LocaleChangedEvent ###
        /// <summary>
        /// Receives the new culture name but does nothing with it, so ASMXTabNm keeps the text read
        /// in the constructor.
        /// </summary>
        private void LocaleChanged(string culture)
        {
        }
        #endregion
    }
}

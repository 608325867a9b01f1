/*
 * Backs the dialog that resets a safety encoder at a given unsafe address. Initialize must be
 * called before OK is pressed. It stores the component id and address, formats the address for
 * display, and creates the EncoderResetWindowModel that performs the reset. The OK command calls
 * that model. On any result other than OK it shows a warning and keeps the dialog open; on success
 * it shows a confirmation and raises CloseWindow.
 */
using System;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.Models;
using System.Windows.Input;
using C1.WPF.DataGrid;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Windows;
using NorroBex.Functions.Jaltavia;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using System.Windows.Forms;
using NorroBex.Modules.SafetyRelated.Views;


namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /* インジェクション方法 === ここから */

    using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;
    using System.Windows.Input;
    using static NorroBex.Modules.SafetyRelated.Views.EncoderInputPasswordWindow;

    /// <summary>
    /// Setters that go through BindableBase.SetProperty raise PropertyChanged only when the value
    /// actually changes.
    /// </summary>
    class EncoderResetWindowViewModel : BindableBase, INotifyPropertyChanged, IEncoderResetWindowViewModel
    {
        /* インジェクション方法 === ここまで */
        #region // ファイルス範囲内共通要素
        #region // クラス

        #endregion

        #region // 定数

        #endregion

        #region // プロパティ，フィールド

        #region // インジェクション：プロパティ，フィールド

        private EncoderResetWindowModel _Model;

        /* Unityコンテナーサービス等 */
        IUnityContainer _Container;

        /* Prism::PubSubEvents::IEventAggregatorインターフェイス */
        IEventAggregator _EventAggregator;

        /* NorroBex.Infrastructure.Interfaces::IResourceService */
        IResourceService _ResourceService;

        /* NorroBex.Infrastructure.Interfaces::IComponentService */
        IComponentService _ComponentService;

        /* NorroBex.Infrastructure.Interfaces::IApplicationInfoService */
        IApplicationInfoService _ApplicationInfoService;

        /* インジェクション方法 === ここまで */
        #endregion

        #region // プロパティドリブンビュー方式：プロパティ，フィールド

        /* ユーザー定数 */

        /* ユーザー変数 */

        /* プロパティストレージ領域：プロパティ実体 */
        readonly string resxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";
        string _WindowTitle;
        uint _ComponentId;
        /// <summary>
        /// Raw address as passed to Initialize; DispUnsafeAddress holds its text form.
        /// </summary>
        uint _UnsafeAddress;
        string _DispUnsafeAddress;
        bool _CloseWindow;
        DelegateCommand _OkCommand;
        #endregion
        #region // 共通処理：プロパティ，フィールド
        #endregion

        #region // Dispose用：プロパティ，フィールド

        /// <summary>重複呼び出しを検知するフィールド</summary>
        bool _disposed;

        #endregion

        #endregion

        #region // プロパティ

        #region // プロパティストレージ領域：中間層方式プロパティ位置
        #endregion

        #region // プロパティドリブンビュー方式プロパティ群

        public string WindowTitle
        {
            set
            {
                SetProperty(ref this._WindowTitle, value);
            }
            get
            {
                return (this._WindowTitle);
            }
        }

        public uint ComponentId
        {
            get
            {
                return (this._ComponentId);
            }
            set
            {
                this._ComponentId = value;
                Loaded();
            }
        }

        public uint UnsafeAddress
        {
            set
            {
                SetProperty(ref this._UnsafeAddress, value);
                // The display form is "0x" followed by at least two upper-case hex digits: 5 gives
                // "0x05", 31 gives "0x1F" and 300 gives "0x12C". It is recomputed on every set,
                // even when SetProperty found the value unchanged.
                this.DispUnsafeAddress = "0x" + this.UnsafeAddress.ToString("X2");
            }
            get
            {
                return (this._UnsafeAddress);
            }
        }

        public string DispUnsafeAddress
        {
            set
            {
                SetProperty(ref this._DispUnsafeAddress, value);
            }
            get
            {
                return (this._DispUnsafeAddress);
            }
        }

        public bool CloseWindow
        {
            get
            {
                return (this._CloseWindow);
            }
            set
            {
                SetProperty(ref this._CloseWindow, value);
            }
        }

        #endregion

        #region // プロパティドリブンビュー方式ICommandプロパティ群

        public ICommand OkCommand
        {
            get
            {
                // The command is built on first read and then reused, and it has no can-execute
                // check.
                return _OkCommand
                    ?? (_OkCommand = new DelegateCommand(ClickOkBtn));
            }
        }
        #endregion
        #endregion

        #region // 生成と開放

        #region // インジェクション

        /* インジェクション方法 === ここから */
        public EncoderResetWindowViewModel(IUnityContainer container)
        {
            // Only the title is set here; the device data arrives later through Initialize.
            _Container = container;

            /* Prism::PubSubEvents::IEventAggregatorインターフェイスの解決【非ジェネリック版】 */
            _EventAggregator = _Container.Resolve<IEventAggregator>();

            /* NorroBex.Infrastructure.Interfaces::IResourceServiceの解決（通常はViewModelに必ずひもづいているはず） */
            _ResourceService = _Container.Resolve<IResourceService>();

            /* NorroBex.Infrastructure.Interfaces::IComponentServiceの解決（通常はViewModelに必ずひもづいているはず） */
            _ComponentService = _Container.Resolve<IComponentService>();

            /* NorroBex.Infrastructure.Interfaces::IApplicationInfoServiceの解決（アプリケーション情報に必ずひもづいているはず） */
            _ApplicationInfoService = _Container.Resolve<IApplicationInfoService>();

            WindowTitle = _ResourceService.GetResourceString(resxName, "RESET_WINDOW_TITLE_SAFETYENCODER");
        }
        #endregion

        #endregion

        #region // 処理系メソッド

        #region // 初期処理

        private void Loaded()
        {

        }

        /// <summary>
        /// Order matters: ComponentId must be stored before the model is built from it. Calling
        /// Initialize again replaces the model with a new one for the new id.
        /// </summary>
        public void Initialize(uint componentId, uint unsafeAddress)
        {
            ComponentId = componentId;
            UnsafeAddress = unsafeAddress;

            _Model = new EncoderResetWindowModel(_Container, ComponentId);
        }

        private void ClickOkBtn()
        {
            WriteParameterResult result;
            string messageText;
            string applicationTitle;

            // _Model exists only once Initialize has run, so this handler depends on that call.
            result = _Model.ResetEncoder(UnsafeAddress);
            // Every non-OK result gets the same warning. The dialog stays open and the OK command
            // remains usable, so the reset can be tried again.
            if(result != WriteParameterResult.OK)
            {
                messageText = _ResourceService.GetResourceString(resxName, "RESET_ENCODER_FAILED");
                applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                return;
            }
            else
            {
                messageText = _ResourceService.GetResourceString(resxName, "RESET_ENCODER_SUCCESS");
                applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);

                // MessageBox.Show blocks until the success message is dismissed, so the window
                // closes only after the user has acknowledged it.
                CloseResetWindow();
            }

        }
        private void CloseResetWindow()
        {
            this.CloseWindow = true;
        }

        #endregion

        #region // Dispose()関連

        /// <summary>インスタンスがGC（ガベージコレクター）によって回収される前に実行される処理</summary>
        ~EncoderResetWindowViewModel()
        {
            // リソースを破棄する
            Dispose(false);
        }

        /// <summary>Dispose()メソッド</summary>
        /// <remarks>継承先でILogWriter準拠のクラスを使用するときは、継承先で必ずDispose()を実装すること</remarks>
        public void Dispose()
        {
            // リソースを破棄する
            Dispose(true);

            // ガベージコレクションを抑制する
            GC.SuppressFinalize(this);
        }
        /// <summary>Disposeの実施処理</summary>
        protected virtual void Dispose(bool disposing)
        {
            // disposeがtrueならばマネージ・アンマネージ双方のリソースを、falseならアンマネージリソースのみを破棄する
            if (this._disposed)
            {
                return;
            }

            // Disposal only sets this flag, so a second call returns at the check above.
            this._disposed = true;
        }
        #endregion

        #endregion

        #endregion
    }
}

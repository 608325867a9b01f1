/*
 * Drives a dialog that writes a log file through the supplied IOutputLogModel. The user picks a
 * destination in a Windows Forms save dialog, which fills SaveFilePath; setting that path is what
 * enables the save button, and an optional comment is passed along with it. Saving asks the model
 * to write the file, and on an OK result it reports success, records IsLogFileSaved and raises
 * CloseWindow. Cancelling asks for confirmation, then records IsLogFileCanceled and closes. A
 * failed save or a declined confirmation leaves the dialog open with both flags unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;
using Forms = System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ViewModelsInterfaces;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// 出力ログ保存ウィンドウ用ViewModelクラス
    /// </summary>
    public class OutputLogViewModel : BindableBase, IOutputLogViewModel, IDisposable
    {
        /// <summary>
        /// 出力ログファイル拡張子
        /// </summary>
        private const string LOG_FILE_EXTENSION = ".log";

        /// <summary>
        /// Container
        /// </summary>
        private readonly IUnityContainer _Container;

        /// <summary>
        /// EventAggregator
        /// </summary>
        private readonly IEventAggregator _EventAggregator;

        /// <summary>
        /// ResourceService
        /// </summary>
        private readonly IResourceService _ResourceService;

        /// <summary>
        /// MessageBoxService
        /// </summary>
        private readonly IMessageBoxService _MessageBoxService;

        /// <summary>
        /// ComponentService
        /// </summary>
        private readonly IComponentService _ComponentService;

        /// <summary>
        /// ApplicationInfoService
        /// </summary>
        private readonly IApplicationInfoService _ApplicationInfoService;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        private readonly uint _ComponentId;

        /// <summary>
        /// 出力ログモデルクラスのインスタンス
        /// </summary>
        private readonly IOutputLogModel _Model;

        /// <summary>
        /// 閉じる
        /// </summary>
        private bool _CloseWindow;

        /// <summary>
        /// 保存先ファイルパス
        /// </summary>
        private string _SaveFilePath;

        /// <summary>
        /// コメント
        /// </summary>
        private string _Comment;

        /// <summary>
        /// 保存ボタン有効
        /// </summary>
        private bool _SaveBtnEnable;

        /// <summary>
        /// Loadedコマンド
        /// </summary>
        private DelegateCommand _LoadedCommand;

        /// <summary>
        /// Unloadedコマンド
        /// </summary>
        private DelegateCommand _UnloadedCommand;

        /// <summary>
        /// ファイル選択ボタンクリックコマンド
        /// </summary>
        private DelegateCommand _BrowseFileBtnClick;

        /// <summary>
        /// 保存ボタンクリックコマンド
        /// </summary>
        private DelegateCommand _SaveBtnClick;

        /// <summary>
        /// 取消ボタンクリックコマンド
        /// </summary>
        private DelegateCommand _CancelBtnClick;

        #region プロパティ

        /// <summary>
        /// ログファイル保存完了状態
        /// </summary>
        public bool IsLogFileSaved { get; private set; }

        /// <summary>
        /// ログファイル取消完了状態
        /// </summary>
        public bool IsLogFileCanceled { get; private set; }

        /// <summary>
        /// 閉じる
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            // Set true only at the end of a successful save or a confirmed cancel.
            set { SetProperty(ref _CloseWindow, value); }
        }

        /// <summary>
        /// 保存先ファイルパス
        /// </summary>
        public string SaveFilePath
        {
            get { return _SaveFilePath; }
            set
            {
                SetProperty(ref _SaveFilePath, value);
                // Ties the save button to the path: null or empty disables it and any non-empty
                // text enables it, without checking that the path exists or is valid. The backing
                // field starts false, so saving is off until a path has been set.
                SaveBtnEnable = !string.IsNullOrEmpty(_SaveFilePath);
            }
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get { return _Comment; }
            // Passed unchanged to the model together with the path when saving; it stays null if
            // never edited.
            set { SetProperty(ref _Comment, value); }
        }

        /// <summary>
        /// 保存ボタン有効
        /// </summary>
        public bool SaveBtnEnable
        {
            get { return _SaveBtnEnable; }
            set { SetProperty(ref _SaveBtnEnable, value); }
        }

        #endregion

        #region コマンド定義

        /// <summary>
        /// Loadedコマンド
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Created on first read and cached, so every read returns the same command
                // instance; its can-execute delegate always returns true and Loaded has an empty
                // body.
                if (null == _LoadedCommand)
                {
                    _LoadedCommand = new DelegateCommand(() => Loaded(), () => CanLoaded());
                }

                return _LoadedCommand;
            }
        }

        /// <summary>
        /// Unloadedコマンド
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                if (null == _UnloadedCommand)
                {
                    _UnloadedCommand = new DelegateCommand(() => Unloaded(), () => CanUnloaded());
                }

                return _UnloadedCommand;
            }
        }

        /// <summary>
        /// ファイル選択ボタンクリックコマンド
        /// </summary>
        public ICommand BrowseFileBtnClick
        {
            get
            {
                if (_BrowseFileBtnClick == null)
                {
                    _BrowseFileBtnClick = new DelegateCommand(() => BrowseFileBtnClicked());
                }

                return _BrowseFileBtnClick;
            }
        }

        /// <summary>
        /// 保存ボタンクリックコマンド
        /// </summary>
        public ICommand SaveBtnClick
        {
            get
            {
                if (_SaveBtnClick == null)
                {
                    // Built without a can-execute delegate, so the command itself does not consult
                    // SaveBtnEnable.
                    _SaveBtnClick = new DelegateCommand(() => SaveBtnClicked());
                }

                return _SaveBtnClick;
            }
        }

        /// <summary>
        /// 取消ボタンクリックコマンド
        /// </summary>
        public ICommand CancelBtnClick
        {
            get
            {
                if (_CancelBtnClick == null)
                {
                    _CancelBtnClick = new DelegateCommand(() => CancelBtnClicked());
                }

                return _CancelBtnClick;
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="componetId">コンポーネントID</param>
        /// <param name="model">出力ログモデルクラスのインスタンス</param>
        public OutputLogViewModel(IUnityContainer container, uint componetId, IOutputLogModel model)
        {
            _Container = container;
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _MessageBoxService = _Container.Resolve<IMessageBoxService>();
            _ResourceService = _Container.Resolve<IResourceService>();
            _ComponentService = _Container.Resolve<IComponentService>();
            _ApplicationInfoService = _Container.Resolve<IApplicationInfoService>();
            _ComponentId = componetId;
            // The model is kept as given: it supplies the default file name for the browse dialog
            // and performs the actual write.
            _Model = model;
        }

        #region IDispose

        private bool _disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only a flag is kept: nothing is released, and repeat calls, including the one from
            // the finalizer, return at once.
            if (this._disposed)
                return;

            this._disposed = true;
        }

        ~OutputLogViewModel()
        {
            Dispose(false);
        }

        #endregion

        #region Method

        /// <summary>
        /// Loaded
        /// </summary>
        private void Loaded()
        {
        }

        /// <summary>
        /// Unloaded
        /// </summary>
        private void Unloaded()
        {
        }

        /// <summary>
        /// CanUnLoaded
        /// </summary>
        /// <returns></returns>
        private bool CanUnloaded()
        {
            return true;
        }

        /// <summary>
        /// CanLoaded
        /// </summary>
        /// <returns></returns>
        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// ファイル選択ボタンクリック
        /// </summary>
        private void BrowseFileBtnClicked()
        {
            // ダイアログ初期ディレクトリ
            string initialDirectory = _ApplicationInfoService.GetInitialDirectory();

            // ダイアログファイル名初期値
            string fileName = _Model.GetLogFileName();

            // 保存先ファイルパスが指定されている場合のみ、ディレクトリ／ファイル名を初期設定する
            if (!string.IsNullOrEmpty(SaveFilePath))
            {
                // A stored path overrides the defaults so the dialog reopens on the last choice.
                // If either call throws, the exception is ignored and whatever was already
                // assigned stays, e.g. the directory taken from the stored path combined with the
                // model's default file name.
                try
                {
                    initialDirectory = Path.GetDirectoryName(this.SaveFilePath);
                    fileName = Path.GetFileName(this.SaveFilePath);
                }
                catch (ArgumentException)
                {
                    // Do nothing
                }
                catch (PathTooLongException)
                {
                    // Do nothing
                }
            }

            // 選択ファイルファイルパス
            string filePath = null;

            // The using block disposes the dialog on every path, including the early return when
            // the user cancels.
            using (Forms.SaveFileDialog dlg = new Forms.SaveFileDialog())
            {
                // ダイアログ設定
                dlg.DefaultExt = LOG_FILE_EXTENSION;
                // Title and filter come from the module's resources; with the default extension
                // set just above, a name typed without an extension gets .log appended.
                dlg.Title = NorroBex.Modules.SafetyRelated.Properties.Resources.SAVE_LOG_FILE_TITLE;
                dlg.Filter = NorroBex.Modules.SafetyRelated.Properties.Resources.SAVE_LOG_FILE_FILTER;
                dlg.InitialDirectory = initialDirectory;
                // Makes the dialog restore the process's current directory when it closes, so
                // browsing does not change how relative paths resolve elsewhere.
                dlg.RestoreDirectory = true;
                dlg.FileName = fileName;

                // ファイルダイアログ表示
                if (dlg.ShowDialog() != Forms.DialogResult.OK)
                {
                    // Any result other than OK leaves SaveFilePath and the save button exactly as
                    // they were.
                    return;
                }

                // Read before the dialog is disposed; it is then assigned through the property
                // rather than the field, so SaveBtnEnable is re-evaluated and the save button
                // comes on.
                filePath = dlg.FileName;
            }

            // 入力変更
            SaveFilePath = filePath;
        }

        /// <summary>
        /// 保存ボタンクリック
        /// </summary>
        private void SaveBtnClicked()
        {
            // ログファイル出力
            if ((_Model.SaveLogFile(SaveFilePath, Comment) != Models.EditParameterModels.OutputLogModel.OutputLogResult.OK))
            {
                // Any result other than OutputLogResult.OK counts as failure: a warning is shown
                // and the method returns, so the dialog stays open with both flags unchanged and
                // saving can be retried.
                string unableToWriteLogFileMessage = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_OUTPUT_LOG_ERROR");
                string applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                Forms.MessageBox.Show(unableToWriteLogFileMessage, applicationTitle, Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Exclamation);
                return;
            }

            // ログファイル保存完了
            string savedMessage = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_OUTPUT_LOG_OK");
            string title = _ApplicationInfoService.GetApplicationTitle();
            // The success box blocks until dismissed, and only after that are the flags set and
            // the window closed, leaving IsLogFileSaved true and IsLogFileCanceled false.
            Forms.MessageBox.Show(savedMessage, title, Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.None);

            // ログファイル保存完了状態
            IsLogFileSaved = true;

            // ログファイル取消完了状態
            IsLogFileCanceled = false;

            // ウィンドウを閉じる
            CloseWindow = true;
        }

        /// <summary>
        /// 取消ボタンクリック
        /// </summary>
        private void CancelBtnClicked()
        {
            // Cancelling needs confirmation first, asked with OK and Cancel buttons and an
            // information icon.
            string confirmMessage = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_OUTPUT_LOG_CANCEL_CONFIRM");
            string title = _ApplicationInfoService.GetApplicationTitle();

            if (Forms.MessageBox.Show(confirmMessage, title, Forms.MessageBoxButtons.OKCancel, Forms.MessageBoxIcon.Asterisk)
                != Forms.DialogResult.OK)
            {
                // Pressing Cancel, or closing the box, which also returns Cancel, exits without
                // touching the flags or closing the window.
                return;
            }

            // ログファイル保存完了状態
            IsLogFileSaved = false;

            // ログファイル取消完了状態
            IsLogFileCanceled = true;

            // ウィンドウを閉じる
            CloseWindow = true;
        }

        #endregion
    }
}

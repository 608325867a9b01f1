/*
 * View model behind the shell window. The constructor resolves its services from the container and
 * subscribes to save, add-in, login-state and open-file events. The handlers turn those events
 * into project saves, support-model additions, viewer launches, and updates to the title or login
 * text. Support models are added in-process when CheckADE32 succeeds and otherwise through the
 * 64-bit helper, whose exit code maps to the same messages. USB changes reach the drive library
 * through Win32 device notifications. The servo function is kept in a static field so that the
 * static DeviceUpdateUSB, called outside any instance, can use it once a view model exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using NorroBex.Modules.TableEdit.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.HomeModuleEvents;
using Application = System.Windows.Application;

namespace NorroBex.ViewModels
{
    /// <summary>
    /// シェル画面ビューモデル
    /// 保存・支援モデル追加・ログイン状態の各イベントと、データファイルを開く処理、終了確認、USB機器の変化を扱う。
    /// </summary>
    public class ShellViewModel : BindableBase, IShellViewModel
    {
        #region 定数
        /// <summary>
        /// Base name of the resource set for every message, title and filter string looked up in
        /// this class.
        /// </summary>
        private const string RESX_NAME = "NorroBex.Properties.Resources";
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        /// <summary>USB機器のデバイスインターフェイスクラス</summary>
        private static readonly Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        /// <summary>
        /// Sequential layout keeps the fields in the order of the Win32
        /// DEV_BROADCAST_DEVICEINTERFACE header. dbcc_name stands for the start of the
        /// variable-length name and is left empty in the filter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        /// <summary>
        /// A flags value of 0 makes hRecipient a window handle, so notifications arrive as
        /// WM_DEVICECHANGE messages to that window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, ref DEV_BROADCAST_DEVICEINTERFACE filter, int flags);

        [DllImport("user32.dll")]
        private static extern bool UnregisterDeviceNotification(IntPtr handle);
        #endregion

        #region フィールド
        /// <summary>USB機器の変化をドライブライブラリへ伝えるためのサーボ機能（WndProcから静的に呼ばれる）</summary>
        private static IFunctionServo _functionServo;
        private readonly IUnityContainer _container;
        private readonly IFunctionService _funcCallService;
        private readonly IFunctionProject _functionProject;
        private readonly IComponentService _componentService;
        private readonly IApplicationInfoService _appInfoService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        /// <summary>
        /// IntPtr.Zero means no notification is registered, and unregistering is skipped in that
        /// state.
        /// </summary>
        private IntPtr _deviceNotify = IntPtr.Zero;
        private string _loginUser;
        private DelegateCommand _closeWindowCommand;
        private DelegateCommand _homeCommand;
        #endregion

        #region コンストラクタ
        public ShellViewModel(IUnityContainer container)
        {
            _container = container;
            // The static field is overwritten by each new instance, so DeviceUpdateUSB uses the
            // servo of the most recently created view model. The field stays null until the first
            // one is created.
            _functionServo = container.Resolve<IFunctionServo>();
            _funcCallService = container.Resolve<IFunctionService>();
            _functionProject = container.Resolve<IFunctionProject>();
            _componentService = container.Resolve<IComponentService>();
            _appInfoService = container.Resolve<IApplicationInfoService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            _resourceService = container.Resolve<IResourceService>();
            _messageBoxService = container.Resolve<IMessageBoxService>();
            _loginUser = _resourceService.GetResourceString(RESX_NAME, "LoginNotLogin");

            IEventAggregator eventAggregator = container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<SaveEvents>().Subscribe(Save);
            eventAggregator.GetEvent<AddInEvents>().Subscribe(AddIn);
            eventAggregator.GetEvent<LoginStateEvents>().Subscribe(LoginState);
            // These four handlers use Prism's default thread option, so they run on the
            // publisher's thread.
            eventAggregator.GetEvent<OpenDateFileEvent>().Subscribe(OpenDataFile);
            // The trace program's parameter view opens the .usrs file it wrote in the parameter viewer.
            eventAggregator.GetEvent<OpenTraceUsrsFileEvent>().Subscribe(args => OpenDataFile(new List<OpenProjectFileForViewerEventsArgs> { new OpenProjectFileForViewerEventsArgs { strFilePath = args.FilePath } }), ThreadOption.UIThread);
        }
        #endregion

        #region プロパティ・コマンド
        /// <summary>タイトル（プロジェクトファイル名・実行モードで変わる）</summary>
        public string Title
        {
            // Title is computed on every get. UpdateTitle raises the change notification so that
            // bindings read it again.
            get { return _appInfoService.GetApplicationTitle(); }
        }

        /// <summary>ログイン中のユーザ</summary>
        public string LoginUser
        {
            get { return _loginUser; }
            // SetProperty raises PropertyChanged only when the new text differs from the current
            // one.
            set { SetProperty(ref _loginUser, value); }
        }

        /// <summary>メイン画面を閉じられるか（機能画面を閉じている間はfalse）</summary>
        public bool CanMainWindowCloseFlg { get; set; } = true;

        /// <summary>メイン画面を閉じる</summary>
        public ICommand CloseWindowCommand
        {
            // Created on first access and reused afterwards; HomeCommand follows the same pattern.
            // Can-execute reads CanMainWindowCloseFlg each time the command is queried.
            get { return _closeWindowCommand ?? (_closeWindowCommand = new DelegateCommand(() => Application.Current.MainWindow.Close(), () => CanMainWindowCloseFlg)); }
        }

        /// <summary>Home画面を開く</summary>
        public ICommand HomeCommand
        {
            get { return _homeCommand ?? (_homeCommand = new DelegateCommand(() => _funcCallService.FuncExecute(SigmaFuncExecuteID.Home, new List<uint>()))); }
        }
        #endregion

        #region IShellViewModel
        /// <summary>
        /// 終了確認：機能画面が閉じられ、ユーザが確認したときにtrue
        /// </summary>
        public bool CheckClosing()
        {
            // The checks run in order, and the method returns false at the first refusal. Nothing
            // is closed unless the function screens allow it, the user presses OK, and the network
            // backup step succeeds. MPE mode shows its own message and is the only mode that
            // notifies the other process of the end.
            ICloseService closeService = _container.Resolve<ICloseService>();
            if (!closeService.CanClose())
            {
                return false;
            }
            bool isMpe = _interprocComService.AppExecMode == AppExecMode.MPE;
            string msg = _resourceService.GetResourceString(RESX_NAME, isMpe ? "ExitConfirmationMPEMsg" : "ExitConfirmationMsg");
            if (_messageBoxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return false;
            }
            // The PC's network settings changed for an online search are offered back before the end.
            if (!_container.Resolve<IFunctionPCNetworkBackup>().PCNetworkBackup(_container))
            {
                return false;
            }
            closeService.Close();
            if (isMpe)
            {
                _interprocComService.SendApplicationEnd();
            }
            return true;
        }

        /// <summary>
        /// データファイルを開く：ファイルごとにパラメータビューアで開く（対象は接続中のサーボ）
        /// </summary>
        public void OpenDataFile(List<OpenProjectFileForViewerEventsArgs> listFilepath)
        {
            // With no connected servo, one error message is shown and no file is opened, table
            // files included.
            List<uint> servoIdList = _componentService.GetComponentList(UInt32.MaxValue);
            if (servoIdList.Count == 0)
            {
                ShowMsg("OpenDataErrMsg", MessageBoxIcon.Error);
                return;
            }
            foreach (OpenProjectFileForViewerEventsArgs file in listFilepath)
            {
                // A table file (not .usrs/.usr: .swfm0 or the extension the drive names) opens in the table-edit viewer.
                if (!new[] { SwfmFileDef.FILEEXTENSION_USRS, SwfmFileDef.FILEEXTENSION_USR }.Contains(Path.GetExtension(file.strFilePath).ToLower()))
                {
                    // Reached for any extension, after lower-casing, other than the two
                    // parameter-file ones, including a path with no extension. The continue skips
                    // the parameter viewer.
                    _container.Resolve<IEventAggregator>().GetEvent<TableEditEvents.AddTableEditViewerEvent>().Publish(file.strFilePath);
                    continue;
                }
                // One call is made per file, and each call gets the full list of servo IDs.
                _funcCallService.FuncExecute(SigmaFuncExecuteID.ParameterView, servoIdList, file.strFilePath);
            }
        }

        /// <summary>
        /// タイトルを更新する（プロジェクトを開いた・保存した後）
        /// </summary>
        public void UpdateTitle()
        {
            // The message box service's title is reset first, then the notification makes bindings
            // read Title again.
            _messageBoxService.ReSetTitle();
            OnPropertyChanged("Title");
        }
        #endregion

        #region USB機器
        /// <summary>
        /// USB機器の変化の通知を登録・解除する（登録前にデバイス一覧を作成する）
        /// </summary>
        public void RegisterDeviceNotificationUSB(bool register, IntPtr handle)
        {
            if (register)
            {
                // The device list is built before registering, so devices already present are
                // known without waiting for a change message.
                _functionServo.YeConnectUSBDeviceUpdateIF(0);
                DEV_BROADCAST_DEVICEINTERFACE filter = new DEV_BROADCAST_DEVICEINTERFACE();
                // dbcc_size must hold the marshalled size of the structure, padding included, for
                // the call to accept the filter.
                filter.dbcc_size = Marshal.SizeOf(filter);
                filter.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
                filter.dbcc_classguid = GUID_DEVINTERFACE_USB_DEVICE;
                _deviceNotify = RegisterDeviceNotification(handle, ref filter, 0);
            }
            else if (_deviceNotify != IntPtr.Zero)
            {
                UnregisterDeviceNotification(_deviceNotify);
                _deviceNotify = IntPtr.Zero;
            }
        }

        /// <summary>
        /// USB機器が抜き差しされたらデバイス一覧を更新する（WM_DEVICECHANGE）
        /// </summary>
        public static void DeviceUpdateUSB(IntPtr wParam, IntPtr lParam)
        {
            int deviceEvent = wParam.ToInt32();
            // Only arrival and complete-removal events refresh the list. Other device events, and
            // calls made before any view model exists, are ignored.
            if ((deviceEvent == DBT_DEVICEARRIVAL || deviceEvent == DBT_DEVICEREMOVECOMPLETE) && _functionServo != null)
            {
                _functionServo.YeConnectUSBDeviceUpdateIF(0);
            }
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// プロジェクトの保存（上書き保存はファイルがある場合のみ、それ以外は名前を付けて保存）
        /// </summary>
        private void Save(SaveType type)
        {
            ISaveProjectService saveService = _container.Resolve<ISaveProjectService>();
            // When saving is refused, the method returns silently with no message.
            if (!saveService.CanSaveProject())
            {
                return;
            }
            ProjectMgrErrorCode ret;
            // An overwrite save becomes Save As when the project has no file path yet, for example
            // a new project. Cancelling the dialog returns with no message.
            if (type == SaveType.SaveOverWrite && !string.IsNullOrEmpty(_functionProject.GetProjectFilePath()))
            {
                ret = _functionProject.SaveProject();
            }
            else
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.Title = _resourceService.GetResourceString(RESX_NAME, "SaveProjectTitle");
                dialog.Filter = _resourceService.GetResourceString(RESX_NAME, "SaveProjectFilter");
                dialog.InitialDirectory = _appInfoService.GetInitialDirectory();
                if (dialog.ShowDialog() != true)
                {
                    return;
                }
                // 上書きの確認はダイアログが行う
                ret = _functionProject.SaveAsProject(dialog.FileName, true);
            }

            if (ret != ProjectMgrErrorCode.OK)
            {
                // In-use and too-long-name errors get their own messages, and every other failure
                // gets the generic one. On any failure, SavedProject and the title update are
                // skipped.
                ShowMsg(ret == ProjectMgrErrorCode.ERR_PROJECT_INUSE ? "SaveProjectDuplication"
                    : ret == ProjectMgrErrorCode.ERR_PROJECT_TOOLONGNAME ? "SaveProjectPathTooLong" : "SaveErrMsg", MessageBoxIcon.Error);
                return;
            }
            saveService.SavedProject();
            UpdateTitle();
        }

        /// <summary>
        /// 支援モデルの追加：対応機種アップデートファイルを確認してAddフォルダへ追加し、対応機種一覧に登録する（ADE32構成ライブラリが無ければ64ビットの補助プログラムで）
        /// </summary>
        private void AddIn(AddInType type)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = _resourceService.GetResourceString(RESX_NAME, "AddSWDFileTitle");
            dialog.Filter = _resourceService.GetResourceString(RESX_NAME, "AddSWDFileFilter");
            // Several .swd files can be chosen and are processed in one call. Cancelling the
            // dialog adds nothing and shows no message.
            dialog.Multiselect = true;
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            List<string> swdFiles = dialog.FileNames.ToList();
            // The helper's Main runs the same JaltaviaAddDatabase.DBFilesAdd, so both paths return
            // the same codes, the helper as its exit code. In the mapping below, file-check
            // results compare as short enum values. Codes from DB_FILESCOPY_ARGUMENT to
            // DB_FILESCOPY_SAMEACCDBERR inclusive count as copy errors, and any other nonzero code
            // is a general add error. Only 0 gets the information icon.
            int ret = _appInfoService.CheckADE32() ? JaltaviaAddDatabase.DBFilesAdd(swdFiles, new Jaltaviacomm(_resourceService)) : RunDBJoin64("DBFilesAdd", swdFiles);
            // 確認結果（ツール・DBバージョン・日付）と展開（コピー）のエラーはそれぞれのメッセージで
            ShowMsg(ret == 0 ? "AddSWDComplete"
                : ret == (short)Jaltaviacomm.swdFileCheck.FILECHECK_SYSTEMOLD ? "AddSWDToolVerErr"
                : ret == (short)Jaltaviacomm.swdFileCheck.FILECHECK_DBOLD ? "AddSWDDBVerErr"
                : ret == (short)Jaltaviacomm.swdFileCheck.FILECHECK_DATEOLD ? "AddSWDDateErr"
                : ret >= Jaltaviacomm.DB_FILESCOPY_ARGUMENT && ret <= Jaltaviacomm.DB_FILESCOPY_SAMEACCDBERR ? "AddSWDFileCopyErr" : "AddSWDAddErr",
                ret == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        /// <summary>
        /// 補助プログラム（実行ファイルと同じフォルダ）を実行し、終了コードを返す
        /// </summary>
        private int RunDBJoin64(string command, List<string> files)
        {
            string exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _appInfoService.GetDBJoin64ExeNm());
            // Each path is quoted so that a path containing spaces stays one argument. For
            // example, DBFilesAdd with C:\x y.swd and z.swd gives DBFilesAdd "C:\x y.swd" "z.swd",
            // which the helper reads as args[0] followed by two paths.
            string arguments = command + " " + string.Join(" ", files.Select(f => "\"" + f + "\""));
            using (Process process = Process.Start(exePath, arguments))
            {
                // Blocks the calling thread until the helper ends. The process object is disposed
                // after its exit code is read.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// ログイン状態の表示
        /// </summary>
        private void LoginState(LoginStateEventArgs args)
        {
            // When logged out, the label shows the same not-logged-in resource text set at
            // construction instead of a user ID.
            LoginUser = args.loggedIn ? args.userInfo.UserId : _resourceService.GetResourceString(RESX_NAME, "LoginNotLogin");
        }

        private void ShowMsg(string key, MessageBoxIcon icon)
        {
            // Every message shown through this helper has only an OK button, and the result is not
            // used.
            _messageBoxService.ShowMsg(_resourceService.GetResourceString(RESX_NAME, key), MessageBoxButtons.OK, icon);
        }
        #endregion
    }
}

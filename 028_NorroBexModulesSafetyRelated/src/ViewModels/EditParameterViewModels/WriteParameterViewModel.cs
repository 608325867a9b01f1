/*
 * Drives a dialog that writes safety parameters from a container file to a servo through the
 * model. OpenContainerFile loads and checks the file, and may write an address to the encoder.
 * After that the user writes the parameters to RAM, then either commits them to non-volatile
 * storage or resets them. The password entered for the RAM write is kept and reused by the commit
 * and reset handlers. Those handlers are reachable only after a successful RAM write, because the
 * enable flags allow it only then. InitWindowState returns the buttons to their starting layout
 * after a failure or a finished operation.
 */
using System;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ViewModelsInterfaces;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Interfaces;

using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;

using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModelContainer;
using System.Windows.Forms;
using NorroBex.Modules.SafetyRelated.Properties;
using System.Linq.Expressions;
using NorroBex.Modules.SafetyRelated.Views;
using NorroBex.Modules.SafetyRelated.Views.EditParameterViews;
using Microsoft.Practices.Unity;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;
using System.Windows;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.CheckParameterValueModel;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.OutputLogModel;
using System.Security.Cryptography;

using NorroBex.Infrastructure.Entity.UserManager;
using NorroBex.Functions.Jaltavia;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// Exposes button-enable flags, CRC texts and a close request as bindable properties. All real
    /// work is passed to WriteParameterModel, which holds the download and upload container files.
    /// </summary>
    public class WriteParameterViewModel : BindableBase, Interfaces.EditParameterInterfaces.ViewModelsInterfaces.IWriteParameterViewModel, IDisposable
    {
        /// <summary>
        /// Used as the default extension of the open-file dialog in OpenContainerFile.
        /// </summary>
        const string CONTAINER_FILE_EXTENSION = ".bin";

        readonly IUnityContainer _Container;
        readonly IEventAggregator _EventAggregator;
        readonly IResourceService _ResourceService;
        readonly IMessageBoxService _MessageBoxService;
        readonly IComponentService _ComponentService;
        readonly IApplicationInfoService _ApplicationInfoService;
        /// <summary>
        /// Passed to the model and to every child view model this class creates, so they all
        /// address the same component.
        /// </summary>
        readonly uint _ComponentId;

        #region プロパティ

        /// <summary>
        /// Created once in the constructor and shared by every handler. It keeps the opened
        /// container file and the state of the last write between calls.
        /// </summary>
        WriteParameterModel _Model;

        /// <summary>
        /// Set by WriteRAMEncoder before the confirmation dialog, so it holds the last requested
        /// address even when the user declines.
        /// </summary>
        uint _UnsafeAddress;
        /// <summary>
        /// Filled from the encoder password window. OpenContainerFile passes the same value to the
        /// RAM and the NVS encoder writes.
        /// </summary>
        ushort _EncoderPassword;
        /// <summary>
        /// Set only in WriteRAMAsmx after a successful password entry. The NVS commit and the reset
        /// reuse it without asking again.
        /// </summary>
        ushort _AsmxPassword;

        string _DownloadContainerCRC;
        /// <summary>
        /// Shows the download file's CRC as "0x" plus eight hex digits, or empty when no file is
        /// loaded. It is filled once when the view loads.
        /// </summary>
        public string DownloadContainerCRC { get => _DownloadContainerCRC; set => SetProperty(ref _DownloadContainerCRC, value); }

        string _UploadContainerCRC;
        /// <summary>
        /// Refreshed after a successful RAM write and cleared by InitWindowState.
        /// </summary>
        public string UploadContainerCRC { get => _UploadContainerCRC; set => SetProperty(ref _UploadContainerCRC, value); }

        bool _UploadParamaterBtnEnable;
        /// <summary>
        /// Enabled only after a successful RAM write, so the uploaded parameters can be inspected
        /// before they are committed.
        /// </summary>
        public bool UploadParamaterBtnEnable { get => _UploadParamaterBtnEnable; set => SetProperty(ref _UploadParamaterBtnEnable, value); }

        bool _WriteRAMBtnEnable;
        /// <summary>
        /// Starts enabled and is the only write button available until a RAM write succeeds.
        /// </summary>
        public bool WriteRAMBtnEnable { get => _WriteRAMBtnEnable; set => SetProperty(ref _WriteRAMBtnEnable, value); }

        bool _WriteNVSBtnEnable;
        public bool WriteNVSBtnEnable { get => _WriteNVSBtnEnable; set => SetProperty(ref _WriteNVSBtnEnable, value); }

        bool _ResetBtnEnable;
        public bool ResetBtnEnable { get => _ResetBtnEnable; set => SetProperty(ref _ResetBtnEnable, value); }

        /// <summary>
        /// Re-entry guards, one per handler. A second click that arrives while a handler is still
        /// running returns at once.
        /// </summary>
        bool _OperatingWriteRAM = false;
        bool _OperatingWriteNVS = false;
        bool _OperatingWriteReset = false;

        DelegateCommand _LoadedCommand;
        /// <summary>
        /// Both lifecycle commands are created lazily on first access, and their can-execute checks
        /// always return true.
        /// </summary>
        public ICommand LoadedCommand { get { return _LoadedCommand ?? (_LoadedCommand = new DelegateCommand(Loaded, CanLoaded)); } }
        DelegateCommand _UnloadedCommand;
        public ICommand UnloadedCommand { get { return _UnloadedCommand ?? (_UnloadedCommand = new DelegateCommand(Unloaded, CanUnloaded)); } }

        private DelegateCommand _DownloadParameterBtnClick;
        /// <summary>
        /// These commands have no can-execute delegate. Whether they are usable comes only from the
        /// bound enable flags.
        /// </summary>
        public ICommand DownloadParameterBtnClick { get { return _DownloadParameterBtnClick ?? (_DownloadParameterBtnClick = new DelegateCommand(DownloadParameterBtnClicked)); } }
        private DelegateCommand _UploadParameterBtnClick;
        public ICommand UploadParameterBtnClick { get { return _UploadParameterBtnClick ?? (_UploadParameterBtnClick = new DelegateCommand(UploadParameterBtnClicked)); } }
        private DelegateCommand _WriteRAMBtnClick;
        public ICommand WriteRAMBtnClick { get { return _WriteRAMBtnClick ?? (_WriteRAMBtnClick = new DelegateCommand(WriteRAMBtnClicked)); } }
        private DelegateCommand _WriteNVSBtnClick;
        public ICommand WriteNVSBtnClick { get { return _WriteNVSBtnClick ?? (_WriteNVSBtnClick = new DelegateCommand(WriteNVSBtnClicked)); } }
        private DelegateCommand _ResetBtnClick;
        public ICommand ResetBtnClick { get { return _ResetBtnClick ?? (_ResetBtnClick = new DelegateCommand(ResetBtnClicked)); } }
        private DelegateCommand _CancelBtnClick;
        public ICommand CancelBtnClick { get { return _CancelBtnClick ?? (_CancelBtnClick = new DelegateCommand(CancelBtnClicked)); } }

        bool _CloseWindow;
        /// <summary>
        /// Set to true on Cancel and after a successful NVS commit. It is never set back to false
        /// here.
        /// </summary>
        public bool CloseWindow { get => _CloseWindow; set => SetProperty(ref _CloseWindow, value); }

        #endregion

        #region コンストラクタ

        public WriteParameterViewModel(IUnityContainer container, uint componentId, ParameterEditSetting parameterEditSetting)
        {
            _Container = container;
            // The services are resolved from the same container that is later handed to every
            // child view and view model.
            _EventAggregator = container.Resolve<IEventAggregator>();
            _MessageBoxService = container.Resolve<IMessageBoxService>();
            _ResourceService = container.Resolve<IResourceService>();
            _ComponentService = container.Resolve<IComponentService>();
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            _ComponentId = componentId;
            _Model = new WriteParameterModel(container, componentId, parameterEditSetting);

            // This matches the layout InitWindowState sets, except that UploadContainerCRC is left
            // unset.
            WriteRAMBtnEnable = true;
            UploadParamaterBtnEnable = false;
            WriteNVSBtnEnable = false;
            ResetBtnEnable = false;
        }

        #endregion

        #region Dispose関連

        bool _disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return early. The flag is the only state this method changes.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }
        ~WriteParameterViewModel()
        {
            Dispose(false);
        }

        #endregion

        #region コンテナファイル操作（public）

        /// <summary>
        /// コンテナファイルを開く
        /// </summary>
        /// <param name="asmxParameterVersion">現在使用中のパラメータバージョン</param>
        /// <returns></returns>
        public bool OpenContainerFile(int asmxParameterVersion)
        {
            string openFileName = string.Empty;

            // The dialog is disposed when the using block ends. A cancelled dialog returns false
            // before the model is touched.
            using (var fdlg = new OpenFileDialog())
            {
                fdlg.DefaultExt = CONTAINER_FILE_EXTENSION;
                fdlg.Title = Resources.OPEN_CONTAINER_FILE_TITLE;
                fdlg.Filter = Resources.CONTN_FILE_FLT;
                // RestoreDirectory puts the process working directory back once the dialog closes.
                fdlg.InitialDirectory = _ApplicationInfoService.GetInitialDirectory();
                fdlg.RestoreDirectory = true;
                fdlg.FilterIndex = 1;
                if(fdlg.ShowDialog()!=DialogResult.OK)
                {
                    return false;
                }

                openFileName = fdlg.FileName;
            }

                // The model checks the file against the parameter version currently in use. A
                // version mismatch gets a warning and any other error gets a format error; both
                // return false.
                WriteParameterResult result = _Model.OpenContainerFile(openFileName, asmxParameterVersion);
            if(result.IsError()==true)
            {
                if(result == WriteParameterResult.PARAMETER_VERSION_ERROR)
                {
                    _ = _MessageBoxService.ShowMsg(Resources.MSG_WRITEPARAM_CONTAINER_FILE_VERSION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                {
                    _ = _MessageBoxService.ShowMsg(Resources.MSG_WRITEPARAM_CONTAINER_FILE_FORMAT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            // When this reports an encoder-related case, one of two things happens. If
            // unregisteredWrite is true, the user only gets information about safety levels and
            // nothing is written. Otherwise the address is written to encoder RAM and then to
            // encoder NVS with the same password.
            if(_Model.CheckWriteEncoder(out uint unsafeAddress, out bool unregisteredWrite))
            {
                if(unregisteredWrite)
                {

                    // パラメータファイルを読み込んだことでMCUに反映予約がされていないパラメータがあるので警告(Security_A03 )
                    List<string> SafetTyLevelNames = new List<string>();
                    // The message is the intro text, a blank line, one line per name prefixed with
                    // the slot label, a blank line, then the action text. For example, names "1"
                    // and "2" give intro, blank, slot+"1", slot+"2", blank, action.
                    if (_Model.GetIsInformSafetyLevel(SafetTyLevelNames))
                    {
                        string SlotString = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "NAME_SLOT");
                        string strInform = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_INFORM_LOW_SAFETYLEVEL_STATUS");
                        strInform += "\r\n\r\n";
                        foreach (var safetylevel in SafetTyLevelNames)
                        {
                            strInform += SlotString + safetylevel + "\r\n";
                        }
                        strInform += "\r\n" + _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_INFORM_LOW_SAFETYLEVEL_ACTION");
                        _ = _MessageBoxService.ShowMsg(strInform, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    // A false result covers a declined confirmation, a cancelled password entry
                    // and a failed write. WriteRAMEncoder already shows the failure message, so
                    // nothing more is shown here.
                    if (WriteRAMEncoder(unsafeAddress) == true)
                    {
                        WriteParameterResult resultEncoder = _Model.WriteNVSEncoder(_EncoderPassword);
                        if (resultEncoder.IsError() == true)
                        {
                            string message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_ENCODER_ERROR");
                            _ = _MessageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            string message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_ENCODER_OK");
                            _ = _MessageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        }
                    }

                }
            }

            // Once the file has opened, the method returns true whatever happened in the encoder
            // write.
            return true;
        }

        #endregion

        #region コンテナファイル操作（private）

        private void Loaded()
        {
            // GetCrcText turns a missing upload file into an empty string, so this is safe to call
            // before any RAM write.
            DownloadContainerCRC = GetCrcText(_Model.DownloadContainerFile);
            UploadContainerCRC = GetCrcText(_Model.UploadContainerFile);
        }

        private void Unloaded()
        {
        }
        private bool CanUnloaded()
        {
            return true;
        }
        private bool CanLoaded()
        {
            return true;
        }

        private void DownloadParameterBtnClicked()
        {
            CheckParameterSetting checkParameterSetting = null;

            if( _Model.GetCheckParameterSetting(_Model.DownloadContainerFile, out checkParameterSetting).IsError())
            {
                // 読み込めなかったので、項目は空とする
                checkParameterSetting = new CheckParameterSetting();
            }

            // The check dialog is modal and owned by the main window, so this handler blocks until
            // it is closed.
            CheckParameterValueView checkParameterValueView = new CheckParameterValueView(_Container);
            CheckParameterValueViewModel viewModel = new CheckParameterValueViewModel(_Container, _ComponentId, checkParameterSetting);

            checkParameterValueView.DataContext = viewModel;
            checkParameterValueView.Owner = System.Windows.Application.Current.MainWindow;
            checkParameterValueView.ShowDialog();

        }
        private void UploadParameterBtnClicked()
        {
            CheckParameterSetting checkParameterSetting = null;


            // Reads from the upload file, which a successful RAM write updates, rather than from
            // the file that was opened.
            if (_Model.GetCheckParameterSetting(_Model.UploadContainerFile, out checkParameterSetting).IsError() )
            {
                // 読み込めなかったので、項目は空とする
                checkParameterSetting = new CheckParameterSetting();
            }

            CheckParameterValueView checkParameterValueView = new CheckParameterValueView(_Container);
            CheckParameterValueViewModel viewModel = new CheckParameterValueViewModel(_Container, _ComponentId, checkParameterSetting);

            checkParameterValueView.DataContext = viewModel;
            checkParameterValueView.Owner = System.Windows.Application.Current.MainWindow;
            checkParameterValueView.ShowDialog();

        }
        private void WriteRAMBtnClicked()
        {
            // The guard flag and the disabled button together stop a second RAM write from
            // starting while one is running.
            if(!_OperatingWriteRAM)
            {
                _OperatingWriteRAM = true;
                WriteRAMBtnEnable = false;
            }
            else
            {
                return;
            }

            WriteParameterResult ramResult = WriteRAMAsmx();
            _OperatingWriteRAM = false;

            // Any result other than OK, including a cancelled password entry, restores the initial
            // buttons. On success WriteRAMAsmx has already set the buttons for the next step.
            if(ramResult != WriteParameterResult.OK)
            {
                InitWindowState();
            }

        }
        private void WriteNVSBtnClicked()
        {
            if (!_OperatingWriteNVS)
            {
                _OperatingWriteNVS = true;
                WriteNVSBtnEnable = false;
            }
            else
            {
                return;
            }

            string message = string.Empty;

            message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_CONFIRM_ASMX_WRITE_PARAM");
            // Only an explicit No cancels; any other result of the Yes/No box goes ahead with the
            // commit.
            var resultDialog = _MessageBoxService.ShowMsg(message, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (DialogResult.No == resultDialog)
            {
                // This resets the RAM guard as well. The NVS button is enabled again, so the user
                // can retry without another RAM write.
                _OperatingWriteNVS = false;
                WriteNVSBtnEnable = true;
                _OperatingWriteRAM = false;
                return;
            }

            // Uses the password stored by the RAM write, so no second prompt appears.
            WriteParameterResult nvsAsmxResult = _Model.WriteNVSAsmx(_AsmxPassword);
            if (nvsAsmxResult.IsError() == true)
            {
                message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_NVS_ASMX_ERROR");
                _ = _MessageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                _OperatingWriteNVS = false;
                InitWindowState();
            }
            else
            {
                // The time is taken before the battery warning, so the log records when the write
                // finished, not when the user dismissed the message.
                DateTime writeTime = DateTime.Now;

                message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_NVS_BATTERY_WARNING");
                _MessageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                // The log dialog is modal. The close request below is raised only after the user
                // leaves it.
                ShowOutputLogView(writeTime);

                _OperatingWriteNVS = false;
                InitWindowState();
                CloseWindow = true;
            }

        }
        private void ResetBtnClicked()
        {
            if (!_OperatingWriteReset)
            {
                _OperatingWriteReset = true;
                ResetBtnEnable = false;
            }
            else
            {
                return;
            }

            // Uses the stored RAM-write password to undo the pending RAM write.
            WriteParameterResult result = _Model.CancelWriteParameter(_AsmxPassword);
            _OperatingWriteReset = false;

            // エラーが発生した場合のメッセージのみ
            // フォームを閉じる処理などは入れなくてよい
            if(result.IsError() == true)
            {
                string message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_RESET_RAM_ASMX_ERROR");
                _MessageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // This runs whether or not the reset failed, so the user always returns to the first
            // step.
            InitWindowState();

        }
        private void CancelBtnClicked()
        {
            CloseWindow = true;
        }

        #endregion

        #region 内部関数

        /// <summary>
        /// The CRC is formatted as eight uppercase hex digits padded with zeros. For example,
        /// 0x1A2B becomes "0x00001A2B".
        /// </summary>
        string GetCrcText(WriteParameterContainerFile containerFile)
        {
            if (containerFile == null)
            {
                return string.Empty;
            }

            return string.Format("0x{0:X08}", containerFile.CRC32Part);
        }

        /// <summary>
        /// アンセーフアドレスの書き込み
        /// 
        /// 確認ダイアログを出して、OKだったらエンコーダR/W経由で書き込みしてくる
        /// </summary>
        /// <param name="unsafeAddress"></param>
        /// <returns></returns>
        bool WriteRAMEncoder(uint unsafeAddress)
        {
            // Every failure path returns false early, so reaching the end means the write
            // succeeded.
            bool ret = true;

            _UnsafeAddress = unsafeAddress;

            // 確認ダイアログ
            string message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_ENCODER_CONFIRM");
            DialogResult resultMessageBox = _MessageBoxService.ShowMsg(message, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            // Anything other than Yes, such as closing the box, aborts before the password prompt.
            if(resultMessageBox != DialogResult.Yes)
            {
                return false;
            }

            // エンコーダRWパスワード入力欄出す
            using (var inputPasswordWindow =
                        new EncoderInputPasswordWindow(new EncoderInputPasswordWindowViewModel(_Container), _ComponentId, 2))
            {
                inputPasswordWindow.Owner = System.Windows.Application.Current.MainWindow;
                bool? result = inputPasswordWindow.ShowDialog();

                // ShowDialog returns a nullable bool, and only an explicit true counts as
                // confirmation.
                if (true == result)
                {
                    // パスワード押下無しは処理をキャンセル
                    if (inputPasswordWindow.InputPassword.PasswordBoxText.Length == 0)
                    {
                        return false;
                    }

                    // The text is parsed as a decimal number in the UInt16 range. Unlike the RAM
                    // path, a value of 0 is not rejected here.
                    _EncoderPassword = Convert.ToUInt16(inputPasswordWindow.InputPassword.PasswordBoxText);
                }
                else
                {
                    return false;
                }
            }

            // エンコーダR/Wコマンド投げる
            if (_Model.WriteRAMEncoder(_UnsafeAddress, _EncoderPassword).IsError() == true)
            {
                // The error is reported here, so callers only need to check the returned bool.
                message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_ENCODER_ERROR");
                _ = _MessageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                return false;
            }

            return ret;
        }

        /// <summary>
        /// Asmx上のオープンセーフティサービスを使用して、RAMにパラメータを書き込みします。
        /// </summary>
        /// <returns></returns>
        WriteParameterResult WriteRAMAsmx()
        {
            // This default is what comes back when the password dialog is cancelled or 0 is
            // entered.
            WriteParameterResult result = WriteParameterResult.NG;

            // まず、パスワード入力ウィンドウを開いて、パスワードを指定させる
            InputPasswordView inputPasswordForm = new InputPasswordView(_Container);
            var inputPasswordViewModel = new InputPasswordViewModel(_Container, _ComponentId);

            inputPasswordForm.DataContext = inputPasswordViewModel;
            inputPasswordForm.Owner = System.Windows.Application.Current.MainWindow;
            inputPasswordForm.ShowDialog();

            // OKが押されてない場合と、パスワードが0の場合は処理しない
            if (inputPasswordViewModel.OKButtonClickedFlag == false || inputPasswordViewModel.InputPassword==0)
            {
                // NG返して終わり
                return result;
            }
            // Stored so that the NVS commit and the reset can run without another prompt.
            _AsmxPassword = (ushort)inputPasswordViewModel.InputPassword;

            result = _Model.WriteRAMAsmx(_AsmxPassword);

            if (result.IsError() == true)
            {
                // A CRC error is reported as a container format error and returns early, leaving
                // the button layout to the caller.
                if(result == WriteParameterResult.CRC_ERROR)
                {
                    var messageObject = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_CONTAINER_FILE_FORMAT_ERROR");
                    _ = _MessageBoxService.ShowMsg(messageObject, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    return result;
                }

                var messageObject2 = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_WRITE_RAM_ASMX_ERROR");
                _ = _MessageBoxService.ShowMsg(messageObject2, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // UploadContainerFileを更新する
                // キャラとバージョンは同じはずなので、CRCだけ更新
                UploadContainerCRC = GetCrcText(_Model.UploadContainerFile);

                // UploadParameterBtnユーザーに操作させるので、操作可能にする
                // WriteNVSBtnとResetBtnは操作可能にする
                // WriteRAMBtnは操作不可にする
                UploadParamaterBtnEnable = true;
                WriteNVSBtnEnable = true;
                WriteRAMBtnEnable = false;
                ResetBtnEnable = true;
            }

            return result;
        }

        void ShowOutputLogView(DateTime writeTime)
        {
            // Stays empty when reading the login user list returns anything other than 0.
            // Otherwise the IDs are joined with spaces, for example "u1 u2".
            string userID = string.Empty;

            List<UserInfo> userInfos = new List<UserInfo>();
            if (JaltaviaUserInfoManager.Instance.GetLoginUserInfoList(ref userInfos) == 0)
            {
                userID = string.Join(" ", userInfos.Select(userInfo => userInfo.UserId));
            }

            string asmxModelName = null;
            // The results of these three model getters are not checked. Whatever each output
            // parameter holds goes straight into the log.
            _Model.GetServoModelName(out asmxModelName);

            string asmxSerialNumber = null;
            _Model.GetServoSerialNumber(out asmxSerialNumber);

            string asmxSoftwareVersion = null;
            _Model.GetServoSoftwareVersion(out asmxSoftwareVersion);

            CheckParameterSetting checkParameterSetting;
            // Unlike the button handlers, this does not fall back to an empty setting when reading
            // fails.
            _Model.GetCheckParameterSetting(_Model.UploadContainerFile, out checkParameterSetting);

            // Every header field comes from the upload file. The parameter version is byte-swapped
            // and printed as four lowercase hex digits: 0x0201 becomes 0x0102, shown as "0102".
            OutputLogSetting outputLogSetting = new OutputLogSetting
            {
                WriteTime = writeTime,
                UserID = userID,
                ParameterVersion = SwapUpperAndLowerByte(_Model.UploadContainerFile.HeaderPart.ParameterVersion).ToString("x4"),
                ConatinerFileVersion = _Model.UploadContainerFile.HeaderPart.EngineeringInformation.ContainerFileVersion,
                ConatinerFileName = _Model.UploadContainerFile.HeaderPart.EngineeringInformation.ContainerFileName,

                OriginalConatinerFileVersion = _Model.UploadContainerFile.HeaderPart.EngineeringInformation.OriginalContainerFileVersion,
                OriginalConatinerFileName = _Model.UploadContainerFile.HeaderPart.EngineeringInformation.OriginalContainerFileName,

                DataSettings = checkParameterSetting.DataSettings,

                AsmxModelName = asmxModelName,
                AsmxSerialNumber = asmxSerialNumber,
                AsmxSoftwareVersion = asmxSoftwareVersion,
                ResolutionModeParametersWriteResult = _Model._ResolutionModeParameters.WriteResult,
                SafetyFunctionApplicationSelection = _Model._ResolutionModeParameters.SafetyFunctionApplicationSelection,
                EncoderUsageSelection = _Model._ResolutionModeParameters.EncoderUsageSelection,
            };


            // ログ出力するOutputLogというクラス呼び出し、上の情報もろもろ渡す
            OutputLogModel outputLogModel = new OutputLogModel(_Container, _ComponentId, outputLogSetting);
            // The log model is built from the settings above. The view shows it modally, owned by
            // the main window.
            OutputLogView outputLogView = new OutputLogView(_Container);
            OutputLogViewModel viewModel = new OutputLogViewModel(_Container, _ComponentId, outputLogModel);

            outputLogView.DataContext = viewModel;
            outputLogView.Owner = System.Windows.Application.Current.MainWindow;
            outputLogView.ShowDialog();
        }

        /// <summary>
        /// Returns the dialog to the starting layout: only the RAM write is enabled and the upload
        /// CRC is cleared.
        /// </summary>
        void InitWindowState()
        {
            WriteRAMBtnEnable = true;
            WriteNVSBtnEnable = false;
            ResetBtnEnable = false;

            UploadContainerCRC = string.Empty;

            UploadParamaterBtnEnable = false;
        }

        /// <summary>
        /// Swaps the two low bytes and discards everything above them. For example, 0x1234 gives
        /// 0x12 plus 0x3400, which is 0x3412. For 0x12345678 only 0x5678 takes part, giving 0x7856.
        /// </summary>
        int SwapUpperAndLowerByte(int byteArray)
        {
            int byteArrayReLenup = (byteArray >> 8) & 0x00FF;
            int byteArrayReLendown = (byteArray << 8) & 0xFF00;
            int byteArrayReLen = byteArrayReLenup + byteArrayReLendown;

            return byteArrayReLen & 0xFFFF;
        }
        #endregion
    }
}

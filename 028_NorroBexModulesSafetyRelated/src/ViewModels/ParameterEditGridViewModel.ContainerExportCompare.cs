/*
 * Implements container export and the parameter comparison commands of the parameter edit grid.
 * Export first checks commit states and checks that the grid still matches the snapshot taken by
 * SetCheckMemory. It then asks for a file name in a loop, builds a ParameterContainer from the
 * edited values and the selected axis's ASMX data, writes it, and shows a summary dialog. The
 * three compare commands differ only in their reference data: a parameter information file read
 * from disk, the ASMX initial values, or parameters uploaded from the connected device. All three
 * feed ParameterComparisonProcessing, which turns differing values into grid rows, and the
 * formatting helpers render raw axis values and nibble fields as display strings.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.Views.EditParameterViews;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using Application = System.Windows.Application;
using System.Windows.Forms;
using System.IO;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        /// Containerエクスポートメソッド
        /// </summary>
        /// <returns>エクスポート結果</returns>
        private bool ExportContainer()
        {
            // ret stays false on every early exit: blocked by commit state, confirmation
            // cancelled, memory mismatch, save dialog cancelled, or a failed axis lookup or write.
            // It becomes true only once both axis lookups and the file write have succeeded.
            bool ret = false;

            // 確定処理状態取得
            Dictionary<ushort, CommitStateRelatedSafetyFunc> safetyFuncCommitStateList =
                _ConfirmationSaveContainerFileModel.CheckCommitStatus(_observableParameterModel.GetCategoryList(), GetParamEditValList());

            // ファイル書き出し前確認
            if (_ConfirmationSaveContainerFileModel.JudgeCommitState(safetyFuncCommitStateList, CommitStateRelatedSafetyFunc.UnCommitBySafetyFuncSelected)
                || _ConfirmationSaveContainerFileModel.JudgeCommitState(safetyFuncCommitStateList, CommitStateRelatedSafetyFunc.UnCommit))
            {
                // ユーザに操作指示
                string message = _resourceService.GetResourceString(_resxName, "WARNING_CONTAINER_FILE_CANNOT_EXPORT");
                // Export is refused while either uncommitted state is present in the per-function
                // list, so the user has to commit first; nothing is written and false is returned.
                _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // 安全機能単位で確定/未確定な安全機能がある場合はユーザに選びを促す
                if (_ConfirmationSaveContainerFileModel.JudgeCommitState(
                    safetyFuncCommitStateList,
                    CommitStateRelatedSafetyFunc.UnCommitBySafetyFuncNone)
                )
                {
                    // For the remaining state checked here, the user must confirm in a dialog
                    // before the slot parameter groups are processed for commit.
                    var viewModel = new ConfirmationSaveContainerFileView(_container);

                    // Comparing with true means that any result other than an explicit true, from
                    // either the dialog or the commit processing, aborts the export.
                    if (true != viewModel.ShowDialog() ||
                        true != ProcessSlotParamGroupCommitRelatedSafetyFunc(safetyFuncCommitStateList))
                    {
                        // Returning here skips the memory check and the save dialog entirely, so
                        // no file is written.
                        return ret;
                    }
                }

                // 表示内容とメモリの内容比較
                if (!_ParameterCommitModel.CheckMatchMemory(_selectItem.CategoryId, _CheckMemoryAxisData, GetParamEditValList()))
                {
                    // パラメータの保持で不整合
                    string message = _resourceService.GetResourceString(_resxName, "WARNING_EXPORT_INNER_DATA_ERROR");
                    // The check memory is the snapshot written by SetCheckMemory; if the displayed
                    // values no longer match it, export stops with an error and no file is
                    // written.
                    _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // CheckFileExists is off so a new file name can be typed, and OverwritePrompt
                    // makes the dialog itself confirm replacing an existing file.
                    SaveFileDialog sfd = new SaveFileDialog
                    {
                        CheckFileExists = false,
                        OverwritePrompt = true,
                        Title = _resourceService.GetResourceString(_resxName, "CONTN_FILE_EXPT_TTL"),
                        Filter = _resourceService.GetResourceString(_resxName, "CONTN_FILE_FLT")
                    };

                    // 確定完了ファイルの格納フォルダを開くルーチンで使用
                    bool _isFinish = false;
                    // The loop repeats only after a rejected file name. A cancelled dialog, a
                    // completed export, or any failure that breaks out of it ends the loop.
                    do
                    {
                        // Any dialog result other than OK sets the finish flag and leaves ret as
                        // it was.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // 拡張子を含むファイル名の取得
                            string fileName = Path.GetFileName(sfd.FileName);

                            // 書き出しファイル確認
                            if (true == (_isFinish = CheckFilenameFormat(ref fileName, CONTAINER_FILE_EXTENSION)))
                            {
                                // This block runs only when CheckFilenameFormat accepted the name,
                                // which may also rewrite fileName through ref. Because _isFinish
                                // is already true here, the loop ends after this pass whether the
                                // later steps succeed or break.
                                ParameterContainer _parameterContainer = new ParameterContainer(_container);

                                // Filled through ref by CreateParameterDictionary, alongside the
                                // parameter dictionary it returns.
                                uint settingTimeData = 0;                           // data5(870):[22:0]
                                Dictionary<ushort, ParameterInfomationDataItem> itemList =
                                    new Dictionary<ushort, ParameterInfomationDataItem>();      // パラメータリスト
                                // The empty dictionary created just above is replaced by the one
                                // returned here, keyed by parameter number.
                                itemList = CreateParameterDictionary(ref settingTimeData);      // パラメータリスト作成
                                _parameterContainer.Data.DataList = itemList;

                                // 現在選択中の軸情報を取得
                                ret = GetSelectedAxisInfo(out EvlavanServoAXIS_INFO axis_info);
                                // Each of the three failure checks below shows the same export
                                // failure message and breaks out of the loop with ret false; no
                                // file is written for the two axis lookups.
                                if (!ret)
                                {
                                    // ASMXと通信できない時の処理
                                    _msgboxService.ShowMsg(
                                        _resourceService.GetResourceString(_resxName, "WARNING_FILE_EXPORT_FAILURE"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    break;
                                }

                                // 現在選択中の軸のASMXからオプションID取得
                                ret = GetSelectedAxisASMX(axis_info, out EvlavanServoOPTION_INFO _servo_Option);
                                if (!ret)
                                {
                                    _msgboxService.ShowMsg(
                                        _resourceService.GetResourceString(_resxName, "WARNING_FILE_EXPORT_FAILURE"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    break;
                                }

                                // The module ID in the header is the option ID read from the
                                // selected axis's ASMX.
                                _parameterContainer.Header.ModuleID = (ushort)_servo_Option.option;
                                // The ASMX version is stored with its two bytes swapped; for
                                // example, 0x0102 is stored as 0x0201. The info dialog below swaps
                                // it back for display.
                                _parameterContainer.Header.ParameterVersion =
                                    (ushort)SwapUpperAndLowerByte(_asmxComponentService.GetServoAxisOptionAsmxVersion(axis_info));
                                // The original file name and version come from the last imported
                                // container, so the new header keeps naming the file it was
                                // derived from.
                                _parameterContainer.Header.EngineeringInformation.OriginalContainerFileName = _importOriginalContainerFilename;
                                _parameterContainer.Header.EngineeringInformation.OriginalContainerFilever = _importOriginalContainerFileVersion;
                                _parameterContainer.Header.EngineeringInformation.ContainerFileName = fileName;
                                // The new file version is the imported version plus one, for
                                // example 3 becomes 4; the cast to ushort wraps 65535 round to 0.
                                _parameterContainer.Header.EngineeringInformation.ContainerFilever =
                                    (ushort)(_importOriginalContainerFileVersion + 1);

                                // The full path from the dialog is used for writing, while the
                                // header holds only the bare file name.
                                ret = WriteContainaFile(sfd.FileName, _parameterContainer);
                                if (!ret)
                                {
                                    // 指定されたファイル名で保存できない時の処理
                                    _msgboxService.ShowMsg(
                                        _resourceService.GetResourceString(_resxName, "WARNING_FILE_EXPORT_FAILURE"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    break;
                                }

                                // Success is reported before the info dialog opens; at this point
                                // ret is already true from the write.
                                _msgboxService.ShowMsg(
                                    _resourceService.GetResourceString(_resxName, "INFORMATION_FILE_EXPORT_COMPLETE"),
                                    MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                                // 安全パラメータ記録用ファイル情報(Containerファイル)ダイアログ
                                var view = new ContainerFileInfomationView(_container);
                                // The info dialog is filled from the header just written, not from
                                // the edit grid, so it shows exactly what went into the file.
                                var viewModel = new ContainerFileInfomationViewModel(_container);
                                viewModel.KindFileAndRouteValue = ContainerFileInfomationViewModel.KindFileAndRoute.ContainerAndExport;
                                viewModel.ImportContainerFileModel = _asmxComponentService.GetAsmxAxisInfo(axis_info);
                                // Swapping the stored version again restores ASMX byte order, and
                                // "x4" gives four lowercase hex digits; for example, a stored
                                // 0x0201 is shown as "0102".
                                viewModel.ImportContainerFilePrmVer = SwapUpperAndLowerByte(_parameterContainer.Header.ParameterVersion).ToString("x4");   // 内部値は上下を入れ替える
                                viewModel.ImportContainerFileName = _parameterContainer.Header.EngineeringInformation.ContainerFileName;
                                viewModel.ImportContainerFileVer = _parameterContainer.Header.EngineeringInformation.ContainerFilever;
                                viewModel.OriginalFileName = _parameterContainer.Header.EngineeringInformation.OriginalContainerFileName;
                                viewModel.OriginalFileVer = _parameterContainer.Header.EngineeringInformation.OriginalContainerFilever;
                                view.DataContext = viewModel;
                                // Giving the dialog the main window as owner keeps it modal above
                                // that window.
                                view.Owner = Application.Current.MainWindow;
                                view.ShowDialog();
                            }
                            else
                            {
                                // ファイルパスの形式が誤っている場合はユーザに警告し、
                                // ユーザの指示を待つ
                                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_WRONG_CONTAINER_NAME"),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                // Clearing the name makes the next pass reopen the dialog with an
                                // empty name; _isFinish is false here, so the loop repeats.
                                sfd.FileName = string.Empty;
                            }
                        }
                        else
                        {
                            // Cancelling ends the loop without touching ret.
                            _isFinish = true;
                        }
                    } while (!_isFinish);
                }
            }

            return ret;

        }

        /// <summary>
        /// Containerファイルの比較メソッド
        /// </summary>
        /// <returns>標準定数ファイル比較結果</returns>
        private bool CompareParameterFile()
        {
            // ret is false if the open dialog is cancelled or the file cannot be read; this method
            // shows no message for either case.
            bool ret = false;

            // The file chosen here is a parameter information file, not a container, and is read
            // with ReadParameterInformaionFile.
            OpenFileDialog ofd = new OpenFileDialog
            {
                Title = _resourceService.GetResourceString(_resxName, "PARAMETER_INFO_FILE_OPEN"),
                Filter = _resourceService.GetResourceString(_resxName, "PARAM_INFO_FLT")
            };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                ParameterInfomation parameter = new ParameterInfomation(_container);
                bool IsUnderCommitSettingVersion = false;
                // Reading fills parameter.Data.DataList, keyed by parameter number, and this list
                // becomes the reference values for the comparison.
                ret = ReadParameterInformaionFile(ofd.FileName, parameter, ref IsUnderCommitSettingVersion);
                // 入力の不整合はワーニングとして処理を継続する。
                if (true == ret)
                {
                    // ParameterComparisonProcessing returns false only when the header component
                    // ID cannot be obtained, and that case is reported as a warning.
                    ret = ParameterComparisonProcessing(parameter.Data.DataList);
                    if (false == ret)
                    {
                        _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMPARISON_ERROR"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ASMXデフォルト値比較メソッド
        /// </summary>
        /// <returns>ASMXデフォルト値比較比較結果</returns>
        private bool CompareAsmxDefault()
        {
            bool ret = false;
            // Passing null makes ParameterComparisonProcessing compare each edited value with the
            // item's InitialValue instead of with loaded data.
            ret = ParameterComparisonProcessing(null);
            if (false == ret)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMPARISON_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            return ret;
        }


        /// <summary>
        /// 接続中のASMXパラメータ比較メソッド
        /// </summary>
        /// <returns>接続中のASMXパラメータ比較結果</returns>
        private bool CompareConnectedAsmxParameter()
        {
            bool ret = false;

            // MenuOperationLock records whether this call took the flag. A call that finds the
            // flag already set leaves it alone and skips the unlock at the end, so only the call
            // that locked the menu item re-enables it.
            bool MenuOperationLock = true;
            if (false == _operateCompareASMXConnectedParam)
            {
                _operateCompareASMXConnectedParam = true;

                // Menu操作ロック
                MenuEnabled.CompareASMXConnectedParam = false;
            }
            else
            {
                MenuOperationLock = false;
            }

            // パラメータのアップロード
            ParameterContainer container = new ParameterContainer(_container);
            // UploadParameter reads the values from the connected device into a fresh container.
            // The comparison runs only if the upload succeeds, and a failure in either step gives
            // the same warning.
            ret = UploadParameter(container);
            if (ret)
            {
                ret = ParameterComparisonProcessing(container.Data.DataList);
            }
            if (false == ret)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMPARISON_ERROR_CONNECTINGASMX"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            if (MenuOperationLock)
            {
                // Menu操作アンロック
                MenuEnabled.CompareASMXConnectedParam = true;
                _operateCompareASMXConnectedParam = false;
            }

            return ret;
        }


        /// <summary>
        /// 安全機能関連PC170 不一致比較メソッド
        /// </summary>
        /// <returns>安全機能関連PC170 不一致比較結果</returns>
        private bool CompareSafetyReatedParameterMissmmatch()
        {
            bool ret = false;

            // Uses the same lock pattern as CompareConnectedAsmxParameter, with its own flag and
            // its own menu switch.
            bool MenuOperationLock = true;
            if (false == _operateCompareSafetyRelatedParamMismatch)
            {
                _operateCompareSafetyRelatedParamMismatch = true;

                // Menu操作ロック
                MenuEnabled.CompareSafetyRelatedParamMismatch = false;
            }
            else
            {
                MenuOperationLock = false;
            }

            // ヘッダのコンポーネントID取得
            GetHeaderComponentId(out uint defModuleId);

            // コンポーネントIDを取得(モジュールID)
            _componentService.GetComponent(defModuleId);

            // The main menu model is built for the module ID taken from the header, and it is used
            // only to query the servo pack alarm.
            SafetyRelatedMainMenuModel safetyRelatedMainMenuModel = new SafetyRelatedMainMenuModel(_container, defModuleId);
            // If the servo pack does not report the alarm given by
            // SAFETY_PARAMTER_UNMATCH_ALARM_ID, all values are reported as matching and no list is
            // read.
            if (false == safetyRelatedMainMenuModel.GetServoPackAlarm(SAFETY_PARAMTER_UNMATCH_ALARM_ID))
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "INFORMATION_ALL_PARAMETER_VALUE_MATCH"),
                    MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else
            {
                List<ushort> OriginalCollection;
                List<uint> definedList;
                List<uint> settingList;

                // Three lists are read together, and they are passed as a set to
                // ParameterMissmatchProcessing only when the read succeeds.
                ret = GetSafetyParameterMissmatch(out OriginalCollection, out definedList, out settingList);
                if (ret)
                {
                    ret = ParameterMissmatchProcessing(OriginalCollection, definedList, settingList);
                }
                if (false == ret)
                {
                    // A failure in reading or processing is shown with an error icon here, whereas
                    // the other compare commands use a warning icon.
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMPARISON_ERROR"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            if (MenuOperationLock)
            {
                // Menu操作アンロック
                MenuEnabled.CompareSafetyRelatedParamMismatch = true;
                _operateCompareSafetyRelatedParamMismatch = false;
            }

            return ret;
        }



        /// <summary>
        /// コミット設定の取得
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private bool GetCommitSetting(ParameterInfomation parameter)
        {
            bool ret = true;
            var categoryInfo = _observableParameterModel.GetCategoryList();
            // Copies each category's commit flag into the file structure by position. The loop
            // stops at the shorter of the two lists, so extra entries on either side are left
            // unchanged; the method always returns true.
            for (int i = 0; i < categoryInfo.Count && i < parameter.Committed.Count(); i++)
            {
                parameter.Committed[i] = categoryInfo[i].Commit_State;
            }
            return ret;
        }

        /// <summary>
        /// コミット設定
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="IsUnderAsmxPrmVer"></param>
        /// <returns></returns>
        private bool SetCommitSetting(ParameterInfomation parameter, bool IsUnderAsmxPrmVer)
        {
            bool ret = true;
            var categoryInfo = _observableParameterModel.GetCategoryList();

            // A file older than the ASMX parameter version has its stored commit states ignored:
            // after a warning, every category that has a matching slot is set to uncommitted.
            if (IsUnderAsmxPrmVer)
            {
                // ASMXよりバージョンが前のパラメータファイルでは確定状態を全て解除する。
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_READ_PARAMETER_VERSION_WITH_RELEASE_COMMITSTATE"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                for (int i = 0; i < categoryInfo.Count && i < parameter.Committed.Count(); i++)
                {
                    categoryInfo[i].Commit_State = false;
                }
            }
            else
            {
                // Otherwise, commit states are restored by position from the file, again limited
                // to the shorter of the two lists.
                for (int i = 0; i < categoryInfo.Count && i < parameter.Committed.Count(); i++)
                {
                    categoryInfo[i].Commit_State = parameter.Committed[i];
                }
            }

            // ボタンの動的生成タイミングでの情報保持の都合上、ここで設定を行う。
            if (SelectItem.Commit_State)
            {
                // 確定済み
                CommitBtnEnabled = false;
                // The buttons follow only the currently selected category, and the commit button
                // and the release button are always set to opposite states.
                ReleaseCommitBtnEnabled = true;
            }
            else
            {
                // 未確定
                CommitBtnEnabled = true;
                ReleaseCommitBtnEnabled = false;
            }

            return ret;
        }

        /// <summary>
        /// パラメータ確認用のメモリの保持
        /// パラメータ設定変更後の状態
        /// </summary>
        private void SetCheckMemory()
        {
            // Pairs each edit value with its position and copies AxisVal into the same index of
            // _CheckMemoryAxisData, which therefore needs at least as many entries.
            // ExportContainer later compares the grid against this snapshot through
            // CheckMatchMemory.
            foreach (var e in GetParamEditValList().Select((value, index) => new { value, index }))
            {
                _CheckMemoryAxisData[e.index].AxisVal = e.value.AxisVal;
            }
        }

        /// <summary>
        /// パラメータファイルに情報を書き込む
        /// </summary>
        /// <param name="path"></param>
        /// <param name="container"></param>
        /// <returns></returns>
        private bool WriteContainaFile(string path, ParameterContainer container)
        {
            byte[] bytes = null;
            // GetBytes serializes header and data, and the method returns whatever
            // LocalLib.WriteFile reports for the path.
            bytes = container.GetBytes();

            // ファイル書き出し
            return LocalLib.WriteFile(path, bytes);
        }

        /// <summary>
        /// ニブルに分割されているデータを抽出する
        /// </summary>
        /// <param name="val">元データ</param>
        /// <param name="pos">0-3:bit</param>
        /// <param name="size">獲得サイズ</param>
        /// <returns>抽出データ</returns>
        private uint ConvertNibbleValue(uint val, uint pos, uint size)
        {
            uint ret = 0;
            // pos and size count hexadecimal digits from the right of the value, padded to at
            // least four digits. For example, val 0x1234, pos 1 and size 2 give the string "1234",
            // substring start 4-2-1=1 with length 2, so "23", which is 0x23.
            string tmp = Convert.ToString(val, 16).PadLeft(4, '0');
            // The field must end within the four lowest digits; for pos 3 and size 2 the check 4 >
            // 4 fails, so 0 is returned.
            if (4 > pos + size - 1)
            {
                tmp = tmp.Substring((int)(tmp.Length - size - pos), (int)size);
                ret = Convert.ToUInt32(tmp, 16);
            }
            return ret;
        }

        /// <summary>
        /// 画面表示用のパラメータの文字列に変換する
        /// </summary>
        /// <param name="dispType"></param>
        /// <param name="axisValue"></param>
        /// <param name="paramDispValue"></param>
        /// <returns></returns>
        private bool ConvertParameterValue(int dispType, uint axisValue, out string paramDispValue)
        {
            bool ret = true;
            paramDispValue = "";

            // Types 1 and 4 reinterpret the bits as signed, so 0xFFFFFFFF becomes "-1". Type 2
            // prints unsigned decimal, and type 3 prints at least four uppercase hex digits
            // followed by H, so 26 becomes "001AH". Any other type leaves the string empty and
            // returns false.
            switch (dispType)
            {
                case 1:
                    paramDispValue = ((int)axisValue).ToString();
                    break;
                case 2:
                    paramDispValue = axisValue.ToString();
                    break;
                case 3:
                    paramDispValue = axisValue.ToString("X4") + "H";
                    break;
                case 4:
                    paramDispValue = ((int)axisValue).ToString();
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// パラメータ表示列のPC番号表示用文字列に変換する
        /// </summary>
        /// <param name="userConstant"></param>
        /// <param name="pos"></param>
        /// <param name="size"></param>
        /// <param name="pcName"></param>
        /// <returns></returns>
        private bool ConvertPCName(string userConstant, uint pos, uint size, out string pcName)
        {
            bool ret = true;
            pcName = "";
            // A null or empty parameter number yields a fixed placeholder text instead of a dotted
            // name.
            if (userConstant == null || userConstant == "")
            {
                //なし
                _resourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "NOTHING");
                pcName = "なし";
            }
            else
            {
                // A one-digit field is named with a single position, and a wider field with its
                // first and last positions; for example, "A100" with pos 2 and size 2 gives
                // "A100.2-3".
                if (1 == size)
                {
                    pcName = userConstant + string.Format(".{0}", pos);
                }
                else
                {
                    pcName = userConstant + string.Format(".{0}-{1}", pos, pos + size - 1);
                }
            }
            return ret;
        }

        /// <summary>
        /// Nibbleにマスクを掛けて数字に変換する
        /// </summary>
        /// <param name="axisVal"></param>
        /// <param name="pos"></param>
        /// <param name="size"></param>
        /// <param name="paramDispVal"></param>
        /// <param name="classNibbleContent"></param>
        /// <returns></returns>
        private bool ConvertNibbleValue(uint axisVal, uint pos, uint size, out string paramDispVal, Dictionary<uint, string> classNibbleContent)
        {
            bool ret = true;

            paramDispVal = "";
            uint val = ConvertNibbleValue(axisVal, pos, size);
            // The inner Format builds a format string with size as the digit count, so size 2
            // gives "{0:X2}" and 0x23 prints as "23". A label from classNibbleContent is appended
            // when one exists for that value.
            paramDispVal = string.Format(string.Format("{{0:X{0}}}", size), val);
            if (classNibbleContent != null && classNibbleContent.ContainsKey(val))
            {
                paramDispVal += " : " + classNibbleContent[val];
            }
            return ret;
        }


        /// <summary>
        /// パラメータ比較の共通処理
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns>処理結果</returns>
        bool ParameterComparisonProcessing(Dictionary<ushort, ParameterInfomationDataItem> itemList)
        {
            // ret stays false only when GetHeaderComponentId fails; in every other case it ends as
            // true, whether or not differences were found.
            bool ret = false;
            uint defModuleId = 0;
            ObservableCollection<ParameterCompareDataGridDetail> DataList = new ObservableCollection<ParameterCompareDataGridDetail>();

            if (GetHeaderComponentId(out defModuleId))
            {
                // The comparison covers every axis under the same parent component as the module
                // named in the header.
                uint ParentId = _componentService.GetComponentParentID(defModuleId);
                List<uint> nodeList = _componentService.GetComponentList(ParentId);
                ObservableCollection<ItemParameterCategory> categoryInfo = _observableParameterModel.GetCategoryList();

                // Rows are produced category by category and, within a category, axis by axis.
                foreach (var category in categoryInfo)
                {
                    foreach (var axisID in nodeList)
                    {
                        // ParameterEditModelの編集パラメータ項目から値を取得
                        string bindingName = _observableParameterModel.GetAxisBindingName(axisID);
                        // The edit values of an axis come from the Tag of its FlexGrid column,
                        // which is looked up by the axis's binding name.
                        List<ItemParameterEditValue> itemList2 = FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>;

                        ushort pcNumber = 0;
                        uint targetValue = 0;

                        foreach (var itemParameter in itemList2.Where(x => x.CategoryNameId == category.CategoryId))
                        {
                            // Items whose user constant does not parse as a parameter number are
                            // skipped.
                            if (ParameterInfomationDataItem.TryParsePcNumber(itemParameter.UserConstant, out pcNumber))
                            {

                                // With a null list, the reference value is the item's
                                // InitialValue; this is the ASMX default comparison.
                                if (itemList == null)
                                {
                                    targetValue = (uint)itemParameter.InitialValue;
                                }
                                else
                                {
                                    if (false == itemList.ContainsKey(pcNumber))
                                    {
                                        // A parameter absent from the loaded or uploaded data is
                                        // skipped rather than reported as a difference.
                                        continue;
                                    }
                                    targetValue = itemList[pcNumber].Value;
                                }

                                // Whole values are compared first, and only a differing value is
                                // broken down further.
                                if (itemParameter.AxisVal != targetValue)
                                {
                                    //値が相違している場合
                                    List<ItemParameterEditValue> classList;
                                    string editParameterValue = "";
                                    string containerParameterValue = "";

                                    // Class children are items with a nonzero ClassNo that share
                                    // the same nibble data ID and parameter ID; when there are
                                    // none, the value is shown as a single row.
                                    classList = itemList2.Where(x =>
                                        (x.ClassNo != 0 && x.NibbleDataId == itemParameter.NibbleDataId && x.ParameterId == itemParameter.ParameterId)
                                    ).ToList();

                                    // 変数ポジション
                                    if (null == classList || 0 == classList.Count)
                                    {
                                        // 編集パラメータ
                                        ConvertParameterValue(itemParameter.DispType, itemParameter.AxisVal, out editParameterValue);

                                        // containerパラメータ
                                        ConvertParameterValue(itemParameter.DispType, targetValue, out containerParameterValue);


                                        // データグリッド表示
                                        ParameterCompareDataGridDetail cmp = new ParameterCompareDataGridDetail(
                                            itemParameter.UserConstant.ToString(),
                                            itemParameter.ParameterName,
                                            editParameterValue,
                                            containerParameterValue,
                                            "Right");

                                        // A differing row is dropped when
                                        // IsDisableParameterRelatedPc170 says it does not apply,
                                        // so it never reaches the result list.
                                        if (false == SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(cmp))
                                        {
                                            DataList.Add(cmp);
                                        }

                                    }
                                    else if (0 < classList.Count())
                                    {
                                        // クラス型で複数のビット使用
                                        string classUserConstant = "";

                                        // Each class child becomes its own row, named by position
                                        // and left-aligned, while whole-value rows are
                                        // right-aligned.
                                        foreach (var classChild in classList)
                                        {
                                            //【PC番号左下2桁】取得
                                            ConvertPCName(itemParameter.UserConstant, (uint)classChild.ClassPos, (uint)classChild.Size, out classUserConstant);

                                            // クラス使用の変数でビットを複数使用
                                            uint tmp = (uint)classChild.ClassPos < 4 ? (uint)classChild.ClassPos : (uint)itemParameter.ClassPos;
                                            // A ClassPos below 4 is used as the digit position;
                                            // otherwise the parent item's ClassPos is used.
                                            ConvertNibbleValue(itemParameter.AxisVal, tmp, (uint)classChild.Size, out editParameterValue, classChild.ClassNibbleContent);

                                            // containerパラメータ
                                            ConvertNibbleValue(targetValue, tmp, (uint)classChild.Size, out containerParameterValue, classChild.ClassNibbleContent);

                                            // Compares the formatted strings, so a field that is
                                            // equal in both values adds no row even though the
                                            // whole value differs.
                                            if (editParameterValue != containerParameterValue)
                                            {
                                                //値が異なる場合
                                                //データグリッド表示
                                                ParameterCompareDataGridDetail cmpChild = new ParameterCompareDataGridDetail(
                                                    classUserConstant,
                                                    classChild.ClassPosNm,
                                                    editParameterValue,
                                                    containerParameterValue,
                                                    "Left");

                                                if (false == SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(cmpChild))
                                                {
                                                    DataList.Add(cmpChild);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                // container表示
                if (DataList.Count == 0)
                {
                    //ユーザにメッセージ表示：メッセージボックス
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "INFORMATION_ALL_PARAMETER_VALUE_MATCH"),
                         MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    // When nothing differs, only a message is shown and no result dialog opens.
                    ret = true;
                }
                else
                {
                    // ダイアログ作成
                    ResultParameterComparisonViewModel viewModelCmp = new ResultParameterComparisonViewModel(_container);
                    // The view receives the row list through its DataList property, while a new
                    // view model serves as its DataContext.
                    ResultParameterComparisonView view = new ResultParameterComparisonView(_container)
                    {
                        DataContext = viewModelCmp,
                        DataList = DataList,
                        Owner = Application.Current.MainWindow
                    };
                    // The dialog is modal, so processing continues only after the user closes it.
                    view.ShowDialog();
                    ret = true;
                }
            }
            return ret;
        }


        /// <summary>
        /// 安全信号通信ステートを待ち受ける
        /// 安全信号通信未実装のため、RSW通信ステートで処理
        /// </summary>
        public void WaitForSafetyCommunicatinState(uint kind, uint chkStatus, Safety_Callback callback)
        {
            // Returns at once. Polling runs on a thread-pool thread, so the callback is also
            // invoked there, not on the UI thread.
            Task.Run(() =>
            {
                // Up to 100 polls at 100 ms intervals, which is about 10 seconds in total. If the
                // status never reaches chkStatus, the task ends without calling the callback.
                int tryCnt = 100;
                while (0 < tryCnt)
                {
                    // RSW通信ステートを取得
                    // メソッド内で各軸情報を確認済みで引数を作成するため返り値チェックを行わない
                    if (_functionServo.YeGetSafetyStatusIF(kind) < chkStatus)
                    {
                        // 未完了
                        Thread.Sleep(100);
                        tryCnt--;
                    }
                    else
                    {
                        // 処理完了
                        callback();
                        // Returning right after the callback ensures it is invoked at most once.
                        return;
                    }
                }

                // 安全信号の待ち受けタイムアウト
                // ステータス確認が100回回る
                // runループを抜けたところで処理を終了
            });
        }

    }
}

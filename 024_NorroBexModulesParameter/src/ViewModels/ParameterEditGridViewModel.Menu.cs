/*
 * Part of the parameter edit grid view model that carries out its menu commands: writing all
 * parameters to a servo, initialising it, importing and exporting USRS, USR, CSV and spreadsheet
 * files, saving and restoring project data, comparing against servo, initial or other-axis values,
 * and editing user-defined categories. Most handlers first resolve the selected axis with
 * GetHeaderCompornentId and return when there is none. While the work runs, they hold
 * _ProcessRunningFlg set and usually show a _pwService progress window. After the model changes
 * values, each affected axis column is reloaded from its grid column Tag by SetAxisVal and
 * ParamInfoRangeUpdate. SetProjectSaveMark is called with true after changes and with false after
 * a successful project save.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// メニュー処理（書込・インポート・エクスポート・プロジェクト保存・初期化・比較・ユーザー定義）
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region サーボ書込

        /// <summary>
        /// サーボパラメータ全軸書込(選択軸)
        /// </summary>
        private void Menu_Servo_All_Write()
        {
            // The busy flag is set before any dialog opens and cleared at the end of the method.
            this._ProcessRunningFlg = true;
            // Resets the write flag before the confirmation steps, so it starts cleared on every
            // path.
            InitProfinetWriteFlg();

            uint unAxisCompornentId;
            // Outside online mode, the processing confirmation window is skipped. Online, the
            // write goes ahead only if that window returns true.
            if (_interprocComService.AppExecMode != AppExecMode.Online || ShowProcessingConfirmationWindow(22) == true)
            {
                var msg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_WRITE_EXP");
                // No message box appears without a selected axis, because the axis lookup runs
                // first. The Yes/No box defaults to Button2, which is No.
                if (GetHeaderCompornentId(out unAxisCompornentId) == true
                    && _msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    var title = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                    this._pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, title, true, true, false);
                    this._pwService.SetMaxCount(1, 1, 1);
                    this._pwService.ShowProgressWindow();

                    // 書込み前の電源再投入要否を保持する
                    var items = _observableParameterModel.GetEditParameterList(unAxisCompornentId);
                    // The edit list was captured just before this call, so the power-cycle check
                    // below looks at the parameters as they were before the write.
                    _observableParameterModel.WriteAllParameter(unAxisCompornentId);

                    // Every axis under the written axis's parent servo is refreshed, not only the
                    // written one.
                    var complist = _componentService.GetComponentList(_componentService.GetComponentParentID(unAxisCompornentId));
                    foreach (var unComponentId in complist)
                    {
                        var bindingName = _observableParameterModel.GetAxisBindingName(unComponentId);
                        // The column is found by the axis binding name. Its Tag must be a List of
                        // ItemParameterEditValue; any other type is passed on as null.
                        SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, unComponentId);
                        ParamInfoRangeUpdate(unComponentId);
                    }
                    // Only the written axis is marked as changed.
                    SetProjectSaveMark(unAxisCompornentId, true);
                    this._pwService.CloseProgressWindow(1);

                    // The power-cycle warning appears when any captured parameter has
                    // EffectiveTiming 0. A null list shows no warning.
                    if (items != null && items.Any(x => x.EffectiveTiming == 0))
                    {
                        var str = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                        _msgboxService.ShowMsg(str, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            // Also reached when a confirmation is declined, so this close call runs on every path.
            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;
            // Focus goes back to the grid when one exists.
            FlexGridItem?.Focus();
        }

        #endregion

        #region 初期化

        /// <summary>
        /// サーボパラメータ初期化（51:軸, 62:初期値, 63:全て, 64:PROFINET）
        /// </summary>
        private void Menu_Servo_Init(int menuId)
        {
            uint unAxisCompornentId;
            // Without a selected axis, nothing runs, not even the progress window.
            if (!GetHeaderCompornentId(out unAxisCompornentId))
            {
                return;
            }
            // 実行の確認はサーボ機能側（初期化警告）で行う
            // 初期化種別（0:サーボ, 1:オプションを含む全て, 2:PROFINET）
            uint initializeType = 0;
            // Any other menu ID keeps type 0. For example, MENU_ID_ALL_INIT gives 1 and
            // MENU_ID_PROFINET_INIT gives 2.
            if (menuId == ParameterCommon.MENU_ID_ALL_INIT)
            {
                initializeType = 1;
            }
            else if (menuId == ParameterCommon.MENU_ID_PROFINET_INIT)
            {
                initializeType = 2;
            }

            this._ProcessRunningFlg = true;
            var title = _resourceService.GetResourceString(_resxName, "PROGRESS_INIT_TITLE");
            this._pwService.CreateProgressWindow(ProgressType.SERVO, title, true, true, false);
            this._pwService.SetMaxCount(1, 1, 1);
            // The result is kept for the warning below; the grid refresh runs whatever the result
            // is.
            long ret = _observableParameterModel.InitServo(unAxisCompornentId, initializeType);

            // All axes under the same parent servo are reloaded, because the initialisation is
            // applied through the selected axis's servo.
            var complist = _componentService.GetComponentList(_componentService.GetComponentParentID(unAxisCompornentId));
            foreach (var unComponentId in complist)
            {
                var bindingName = _observableParameterModel.GetAxisBindingName(unComponentId);
                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, unComponentId);
                ParamInfoRangeUpdate(unComponentId);
            }
            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;

            // 初期化後は電源の再投入が必要
            if (ret == 1)
            {
                // Only a return of 1 marks the axis as changed and shows the power-cycle warning.
                // Any other result leaves the save mark as it was.
                SetProjectSaveMark(unAxisCompornentId, true);
                var str = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                _msgboxService.ShowMsg(str, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            FlexGridItem?.Focus();
        }

        #endregion

        #region インポート・エクスポート

        /// <summary>
        /// パラメータファイル選択ダイアログ（開く）
        /// </summary>
        private bool ShowFileOpenDialog(ParameterFileType fileType, ref string filePath)
        {
            // The filter follows the file type, so the user only sees matching extensions by
            // default.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = GetFileDialogFilter(fileType);
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            dlg.RestoreDirectory = true;
            // On anything but OK, false is returned and filePath keeps the caller's value.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            filePath = dlg.FileName;
            return true;
        }

        /// <summary>
        /// パラメータファイル選択ダイアログ（保存）
        /// </summary>
        private bool ShowFileSaveDialog(ParameterFileType fileType, string defaultName, ref string filePath)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = GetFileDialogFilter(fileType);
            // Pre-fills the file name box; callers pass a servo name, an axis name or an empty
            // string.
            dlg.FileName = defaultName;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            filePath = dlg.FileName;
            return true;
        }

        /// <summary>
        /// ファイル種別毎のダイアログフィルタ
        /// </summary>
        private string GetFileDialogFilter(ParameterFileType fileType)
        {
            // Any type other than Usrs, Usr or Csv, such as Other, gets the spreadsheet filter.
            switch (fileType)
            {
                case ParameterFileType.Usrs:
                    return _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_USRS");
                case ParameterFileType.Usr:
                    return _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_USR");
                case ParameterFileType.Csv:
                    return _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_CSV");
                default:
                    return _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_EXCEL");
            }
        }

        /// <summary>
        /// 表示中の軸のコメント一覧（サーボの軸順）
        /// </summary>
        private List<string> GetAxisCommentList(uint servoId)
        {
            var commentList = new List<string>();
            // Returns one entry per component of the servo, in GetComponentList order. A component
            // without a header in _HeaderItem adds an empty string, so positions stay aligned with
            // the component list.
            foreach (uint compId in _componentService.GetComponentList(servoId))
            {
                var header = _HeaderItem.FirstOrDefault(x => x.CompornentId == compId);
                commentList.Add(header != null ? header.AxisComments : string.Empty);
            }
            return commentList;
        }

        /// <summary>
        /// インポート後の表示更新
        /// </summary>
        private void RefreshAxisAfterImport(uint servoId)
        {
            foreach (var compId in _componentService.GetComponentList(servoId))
            {
                var bindingName = _observableParameterModel.GetAxisBindingName(compId);
                // Components with no binding name have no grid column and are skipped.
                if (string.IsNullOrEmpty(bindingName))
                {
                    continue;
                }
                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, compId);
                ParamInfoRangeUpdate(compId);
                // Every refreshed axis is marked as changed, whether or not the import altered its
                // values.
                SetProjectSaveMark(compId, true);
            }
        }

        /// <summary>
        /// ユーザー定義ファイルインポート(一括：.usrs)
        /// </summary>
        private void Menu_File_Import_Usrs()
        {
            uint compId;
            string filePath = string.Empty;
            // The || short-circuits, so the file dialog opens only when an axis is selected.
            if (!GetHeaderCompornentId(out compId) || !ShowFileOpenDialog(ParameterFileType.Usrs, ref filePath))
            {
                return;
            }
            // The file type is checked before the busy flag and progress window are set, so a
            // rejected file leaves that state untouched.
            if (!_observableParameterModel.CheckImportFileType(filePath, ParameterFileType.Usrs))
            {
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            _ProcessRunningFlg = true;
            // A USRS import targets the parent servo of the selected axis, with one comment per
            // axis from GetAxisCommentList.
            uint servoId = _componentService.GetComponentParentID(compId);
            var changeIdList = new List<uint>();
            _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
            _pwService.ShowProgressWindow();
            try
            {
                // Only a return of 0 refreshes the columns; any other value leaves the grid as it
                // was.
                if (_observableParameterModel.UsrsImport(filePath, servoId, GetAxisCommentList(servoId), ref changeIdList) == 0)
                {
                    RefreshAxisAfterImport(servoId);
                }
            }
            finally
            {
                // The finally block closes progress and clears the busy flag even if the import
                // throws.
                _pwService.CloseProgressWindow(1);
                _ProcessRunningFlg = false;
            }
        }

        /// <summary>
        /// ユーザー定義ファイルインポート(個別：.usr)
        /// </summary>
        private void Menu_File_Import_Usr()
        {
            uint compId;
            string filePath = string.Empty;
            if (!GetHeaderCompornentId(out compId) || !ShowFileOpenDialog(ParameterFileType.Usr, ref filePath))
            {
                return;
            }
            if (!_observableParameterModel.CheckImportFileType(filePath, ParameterFileType.Usr))
            {
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            _ProcessRunningFlg = true;
            // The selected axis's header supplies its comment; without a header, an empty comment
            // is passed.
            var header = _HeaderItem.FirstOrDefault(x => x.CompornentId == compId);
            var changeIdList = new List<uint>();
            _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
            _pwService.ShowProgressWindow();
            try
            {
                if (_observableParameterModel.UsrImport(filePath, compId, header != null ? header.AxisComments : string.Empty, ref changeIdList) == 0)
                {
                    // The refresh covers every axis of the parent servo, even though only one axis
                    // was imported.
                    RefreshAxisAfterImport(_componentService.GetComponentParentID(compId));
                }
            }
            finally
            {
                _pwService.CloseProgressWindow(1);
                _ProcessRunningFlg = false;
            }
        }

        /// <summary>
        /// ユーザー定義ファイルエクスポート(一括：.usrs)
        /// </summary>
        private void Menu_File_Export_Usrs()
        {
            uint compId;
            if (!GetHeaderCompornentId(out compId))
            {
                return;
            }
            uint servoId = _componentService.GetComponentParentID(compId);
            var header = _HeaderItem.FirstOrDefault(x => x.CompornentId == compId);
            string filePath = string.Empty;
            // The save dialog suggests the servo name from the selected axis's header.
            if (!ShowFileSaveDialog(ParameterFileType.Usrs, header != null ? header.ServoNm : string.Empty, ref filePath))
            {
                return;
            }
            string servoNm = string.Empty;
            // Becomes 1 when GetHeaderIsSupported returns true and 0 otherwise.
            ushort isSupported = (ushort)(GetHeaderIsSupported(servoId, ref servoNm) ? 1 : 0);
            _ProcessRunningFlg = true;
            _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
            _pwService.ShowProgressWindow();
            try
            {
                // The export covers every axis of the servo, with comments in component order.
                _observableParameterModel.UsrsExport(filePath, servoId, GetAxisCommentList(servoId), isSupported, 0, false);
            }
            finally
            {
                _pwService.CloseProgressWindow(1);
                _ProcessRunningFlg = false;
            }
        }

        /// <summary>
        /// CSVファイルインポート（選択軸）
        /// </summary>
        private void Menu_File_Import_Csv()
        {
            uint compId;
            string filePath = string.Empty;
            if (!GetHeaderCompornentId(out compId) || !ShowFileOpenDialog(ParameterFileType.Csv, ref filePath))
            {
                return;
            }
            var csvData = new List<ItemParameterCsv>();
            try
            {
                // Lines are read with the USRS encoding. Lines that TryParseCsvLine rejects are
                // skipped without notice.
                foreach (string line in File.ReadAllLines(filePath, System.Text.Encoding.GetEncoding(ParameterCommon.USRS_ENCODING)))
                {
                    ItemParameterCsv csv;
                    if (GetPrmCsvItem(line, out csv))
                    {
                        csvData.Add(csv);
                    }
                }
            }
            catch (IOException)
            {
                // An I/O failure discards any rows already read, so it produces the same error
                // message as a file with no valid rows.
                csvData.Clear();
            }
            if (csvData.Count == 0)
            {
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            _ProcessRunningFlg = true;
            string bindingName = _observableParameterModel.GetAxisBindingName(compId);
            // Passing true for bFileImport makes SetCSVCopyVal report the rows it could not apply.
            SetCSVCopyVal(FlexGridItem.Columns[bindingName].Tag as IList<ItemParameterEditValue>, csvData, compId, true);
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// CSVファイルエクスポート（選択軸）
        /// </summary>
        private void Menu_File_Export_Csv()
        {
            uint compId;
            if (!GetHeaderCompornentId(out compId))
            {
                return;
            }
            var header = _HeaderItem.FirstOrDefault(x => x.CompornentId == compId);
            string filePath = string.Empty;
            // The save dialog suggests the axis name.
            if (!ShowFileSaveDialog(ParameterFileType.Csv, header != null ? header.AxisNm : string.Empty, ref filePath))
            {
                return;
            }
            string bindingName = _observableParameterModel.GetAxisBindingName(compId);
            // Rows come from the axis column's Tag list, and that column's index is passed as
            // well.
            var csvData = GetParameterCsvData(FlexGridItem.Columns[bindingName].Tag as IList<ItemParameterEditValue>, FlexGridItem.Columns[bindingName].Index);
            var lines = csvData.Select(x => ParameterCommon.ToCsvLine(x));
            try
            {
                // Written with the same encoding the CSV import reads with, so an exported file
                // can be imported again as-is.
                File.WriteAllLines(filePath, lines, System.Text.Encoding.GetEncoding(ParameterCommon.USRS_ENCODING));
            }
            catch (IOException)
            {
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_EXPORT_USRS_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// EXCELファイルエクスポート（表示中の行と軸列を表形式で出力する）
        /// </summary>
        private void Menu_File_Export_Excel()
        {
            if (FlexGridItem == null)
            {
                return;
            }
            string filePath = string.Empty;
            if (!ShowFileSaveDialog(ParameterFileType.Other, string.Empty, ref filePath))
            {
                return;
            }
            // Only visible columns and rows are exported, in grid order. The first output row
            // holds the header text from column header row 0.
            var cols = FlexGridItem.Columns.Where(x => x.Visible).ToList();
            var table = new List<string[]>();
            table.Add(cols.Select(x => Convert.ToString(FlexGridItem.ColumnHeaders[0, x.Index])).ToArray());
            foreach (var row in FlexGridItem.Rows.Where(x => x.Visible))
            {
                // Convert.ToString turns a null cell into an empty string, so each row has one
                // entry per visible column.
                table.Add(cols.Select(x => Convert.ToString(FlexGridItem[row.Index, x.Index])).ToArray());
            }
            try
            {
                ParameterCommon.WriteSpreadsheet(filePath, table);
            }
            catch (IOException)
            {
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_EXPORT_USRS_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region CSVコピー・貼付け

        /// <summary>
        /// 軸列のパラメータをCSV行データにする（表示されている親パラメータのみ）
        /// </summary>
        private List<ItemParameterCsv> GetParameterCsvData(IList<ItemParameterEditValue> editList, int iCol)
        {
            var result = new List<ItemParameterCsv>();
            // A null list yields an empty result rather than an exception.
            if (editList == null)
            {
                return result;
            }
            // Keeps class-0 entries that read without error and are not read-only, sorted by
            // parameter ID.
            foreach (var edit in editList.Where(x => x.ClassNo == 0 && !x.ReadErrFlg && !ParameterCommon.CHECK_ReadOnlyType(x.EditType)).OrderBy(x => x.ParameterId))
            {
                // OrderBy is stable, so for a repeated ID only the first entry in list order is
                // kept.
                if (result.Exists(x => x.ParameterId == edit.ParameterId))
                {
                    continue;
                }
                result.Add(new ItemParameterCsv { ParameterId = edit.ParameterId, ParameterName = edit.ParameterName, axisVal = edit.AxisVal.ToString(), Unit = edit.Unit });
            }
            return result;
        }

        /// <summary>
        /// CSV行を読み取る（"ID(16進),名称,値,単位"）
        /// </summary>
        private bool GetPrmCsvItem(string line, out ItemParameterCsv csv)
        {
            // Wrapped in a method so file import and any other caller share the same line format.
            return ParameterCommon.TryParseCsvLine(line, out csv);
        }

        /// <summary>
        /// CSVの値を軸のパラメータへ設定する
        /// </summary>
        /// <param name="bFileImport">true: ファイル取込み（設定できない項目を通知する）</param>
        private void SetCSVCopyVal(IList<ItemParameterEditValue> editList, List<ItemParameterCsv> csvData, uint compId, bool bFileImport)
        {
            if (editList == null)
            {
                return;
            }
            var changeIdList = new List<uint>();
            var skipList = new List<string>();
            foreach (var csv in csvData)
            {
                // Each ID matches only its class-0 entry.
                var edit = editList.FirstOrDefault(x => x.ParameterId == csv.ParameterId && x.ClassNo == 0);
                uint value;
                // A row is skipped when its ID has no class-0 entry, the entry is read-only, the
                // value is not a plain unsigned decimal, or CheckValueRange rejects it. For
                // example, "-5" and "0x10" both fail uint.TryParse.
                if (edit == null || ParameterCommon.IsReadOnlyParameterItem(edit) || !uint.TryParse(csv.axisVal, out value)
                    || !ParameterCommon.CheckValueRange(edit, value))
                {
                    // A skipped row is listed as its four-digit hex ID, a space and its name; for
                    // example, ID 0x100 gives "0100" followed by the name.
                    skipList.Add(csv.ParameterId.ToString("X4") + " " + csv.ParameterName);
                    continue;
                }
                // Unchanged values are not sent, so a file identical to the current values leaves
                // changeIdList empty and the axis unmarked.
                if (edit.AxisVal != value)
                {
                    _observableParameterModel.AssistantChangeAxisVal(compId, (uint)csv.ParameterId, value, ref changeIdList);
                }
            }
            // The column is reloaded even when nothing changed.
            SetAxisVal(editList as List<ItemParameterEditValue>, compId);
            if (changeIdList.Count > 0)
            {
                SetProjectSaveMark(compId, true);
            }
            // The skipped-row list is shown only for file imports, and the progress window is
            // closed before the message appears.
            if (bFileImport && skipList.Count > 0)
            {
                _pwService.CloseProgressWindow(1);
                var msg = _resourceService.GetResourceString(_resxName, "MB_WARN_CSV_NOTSET_EXP") + Environment.NewLine + string.Join(Environment.NewLine, skipList);
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region プロジェクト保存・登録一覧

        /// <summary>
        /// プロジェクト情報保存（表示中の全サーボ）
        /// </summary>
        private void Menu_Project_Save()
        {
            // Each servo appears once, even when several of its axes are shown.
            var parentIdList = _HeaderItem.Select(x => x.ServoId).Distinct().ToList();
            if (parentIdList.Count == 0)
            {
                return;
            }
            // The busy flag is cleared right after the save, before any refresh of the list
            // window.
            _ProcessRunningFlg = true;
            ProjectSave(parentIdList, false);
            _ProcessRunningFlg = false;
            // An open registration list window is refreshed so that it includes the new save.
            if (_ucListWindow != null)
            {
                Menu_Para_SaveList();
            }
        }

        /// <summary>
        /// サーボ毎にパラメータをプロジェクトの保存データへ書き込む
        /// </summary>
        /// <param name="bConfirmInit">安全パラメータを対象にする</param>
        private void ProjectSave(List<uint> parentIdList, bool bConfirmInit)
        {
            _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
            _pwService.ShowProgressWindow();
            try
            {
                foreach (uint servoId in parentIdList)
                {
                    string servoNm = string.Empty;
                    ushort isSupported = (ushort)(GetHeaderIsSupported(servoId, ref servoNm) ? 1 : 0);
                    // A servo whose save does not return 1 keeps its axes' save marks. On success,
                    // every axis under it is cleared.
                    if (_observableParameterModel.ProjectSave(servoId, isSupported, 0, bConfirmInit) != 1)
                    {
                        continue;
                    }
                    foreach (uint compId in _componentService.GetComponentList(servoId))
                    {
                        SetProjectSaveMark(compId, false);
                    }
                }
            }
            finally
            {
                // The progress window closes even if a save throws.
                _pwService.CloseProgressWindow(1);
            }
        }

        /// <summary>
        /// 登録情報一覧（プロジェクト保存データ）ウィンドウの表示・更新
        /// </summary>
        private void Menu_Para_SaveList()
        {
            // The window is created once and reused. Its Closed handler clears the field, so the
            // next call builds a new one.
            if (_ucListWindow == null)
            {
                _ucListWindow = new ucRegistrationListWindow();
                _ucListWindow.RegistrationListWindowVM = new RegistrationListWindowViewModel(_container) { Owner = this };
                _ucListWindow.Owner = _OwnerWindow;
                _ucListWindow.Closed += (s, e) => { _ucListWindow = null; };
                _ucListWindow.Show();
            }
            var vm = _ucListWindow.RegistrationListWindowVM;
            var servoItem = new List<ItemSelectServo>();
            // Builds a distinct servo list in _HeaderItem order.
            foreach (var header in _HeaderItem)
            {
                if (!servoItem.Exists(x => x.ServoId == header.ServoId))
                {
                    servoItem.Add(new ItemSelectServo { ServoId = header.ServoId, ServoNm = header.ServoNm });
                }
            }
            vm.ServoItem = servoItem;
            uint servoId;
            // Falls back to the first listed servo when no header servo is found. With no servos
            // at all, servoId keeps the value GetHeaderServoId produced.
            if (!GetHeaderServoId(out servoId) && servoItem.Count > 0)
            {
                servoId = servoItem[0].ServoId;
            }
            vm.SelectServoVal = servoId;
            vm.SetBackList(servoId);
            // Brings the existing or newly shown window to the front after its data is replaced.
            _ucListWindow.Activate();
        }

        /// <summary>
        /// 登録情報を読み込む（サーボの全軸）
        /// </summary>
        internal void ReadBackList(uint servoId, int fileNo)
        {
            _ProcessRunningFlg = true;
            _observableParameterModel.ProjectRead(servoId, fileNo);
            // After a stored entry is read, every axis of the servo is redisplayed and marked as
            // changed.
            RefreshAxisAfterImport(servoId);
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// 登録情報を削除する
        /// </summary>
        internal void DelBackList(uint servoId, int fileNo)
        {
            _observableParameterModel.ProjectDataDelete(servoId, fileNo);
        }

        /// <summary>
        /// 登録情報の一覧を取得する
        /// </summary>
        internal void GetProjectDataList(uint servoId, out List<string> retList, out bool bInit)
        {
            // bInit is the model's boolean result; the list comes back through its out parameter.
            bInit = _observableParameterModel.GetProjectDataList(servoId, out retList);
        }

        #endregion

        #region 比較

        /// <summary>
        /// 比較表示へ切り替える（比較列の表示とメニュー）
        /// </summary>
        private void StartCompareDisp(int compareFlg)
        {
            // Callers reach this only after a comparison has found something to show, so the
            // compare column and tab items appear only in that case.
            _CompareFlg = compareFlg;
            FlexGridItem.Columns["ServoVal"].Visible = true;
            SetGridHeaderCompRow(true);
            _CompALLDispMode = false;
            ChangeDispMode();
            SelectVisibleFirstCell();
            MenuEnabled.TabCompareItemVisibility = Visibility.Visible;
        }

        /// <summary>
        /// サーボとの比較（サーボから読んだ値と表示値）
        /// </summary>
        private void Menu_Compare_Servo()
        {
            uint compId;
            if (FlexGridItem == null || !GetHeaderCompornentId(out compId))
            {
                return;
            }
            _ProcessRunningFlg = true;
            var title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
            _pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true, false);
            _pwService.SetMaxCount(1, 1, 1);
            _pwService.ShowProgressWindow();
            bool bDiff = false;
            // The busy flag stays set through the finally block and is cleared only at the end of
            // the method.
            try
            {
                var servoParamInfo = new List<ItemParameterEditValue>();
                // The compare mode is set before the comparison list is built. It is reset to
                // Normal below if no difference is found.
                if (_observableParameterModel.ReadCompareServoParam(compId, ref servoParamInfo) == 1)
                {
                    ClearInitVal();
                    _CompareFlg = (int)CompareMode.CompServo;
                    bDiff = SetCompareServoList(compId, servoParamInfo);
                }
            }
            finally
            {
                _pwService.CloseProgressWindow(1);
            }
            // When no difference is found, or when the servo read does not return 1, the mode goes
            // back to Normal and the compare values are cleared.
            if (bDiff)
            {
                StartCompareDisp((int)CompareMode.CompServo);
            }
            else
            {
                _CompareFlg = (int)CompareMode.Normal;
                ClearInitVal();
            }
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// 初期値との比較
        /// </summary>
        private void Menu_Compare_Init()
        {
            if (FlexGridItem == null)
            {
                return;
            }
            _ProcessRunningFlg = true;
            ClearInitVal();
            _CompareFlg = (int)CompareMode.CompInit;
            // The result decides the path, just as the servo comparison's difference flag does:
            // true switches to the compare display, false restores Normal.
            if (SetCompareInitList())
            {
                StartCompareDisp((int)CompareMode.CompInit);
            }
            else
            {
                _CompareFlg = (int)CompareMode.Normal;
                ClearInitVal();
            }
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// 他軸との比較（選択軸を基準に、選んだ軸の設定値を比較する）
        /// </summary>
        private void Menu_Compare_OtherAxis()
        {
            uint baseCompId;
            if (FlexGridItem == null || !GetHeaderCompornentId(out baseCompId))
            {
                return;
            }
            var distinctComplst = _HeaderItem.Select(x => x.CompornentId).Distinct().ToList();
            // The comparison needs at least two distinct axes; with one, an info message is shown
            // instead.
            if (distinctComplst.Count <= 1)
            {
                string Msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTEXISTCOMPAXIS");
                _msgboxService.ShowMsg(Msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            var listSelectCompId = new List<uint>();
            // With exactly two axes, the other axis is chosen automatically. With three or more, a
            // selection dialog opens, and cancelling or selecting nothing returns before the busy
            // flag is set.
            if (distinctComplst.Count > 2)
            {
                var viewModel = new ucAxisSelectWindowViewModel(_container, _HeaderItem, baseCompId);
                viewModel.WindowTitle = _resourceService.GetResourceString(_resxName, "AXISSELECTWINDOW_TITLE");
                viewModel.BaseServoTitle = _resourceService.GetResourceString(_resxName, "AXISSELECTWINDOW_BASE_TITLE");
                viewModel.TargetServoTitle = _resourceService.GetResourceString(_resxName, "AXISSELECTWINDOW_TARGET_TITLE");
                // The using block disposes the selection window once its result has been read.
                using (var win = new ucAxisSelectWindow(viewModel))
                {
                    win.Owner = _OwnerWindow;
                    win.ShowDialog();
                    if (!viewModel.ClickOK || viewModel.ListSelectCompId == null || viewModel.ListSelectCompId.Count == 0)
                    {
                        return;
                    }
                    listSelectCompId.AddRange(viewModel.ListSelectCompId);
                }
            }
            else
            {
                listSelectCompId.Add(distinctComplst.First(x => x != baseCompId));
            }

            _ProcessRunningFlg = true;
            // A false result leaves the display unchanged. This path does not go through
            // StartCompareDisp, so the ServoVal column is not shown here.
            if (SetCompMode(baseCompId, listSelectCompId, false))
            {
                _CompareFlg = (int)CompareMode.CompOtherAxis;
                SetGridHeaderCompRow(true);
                _CompALLDispMode = false;
                ChangeDispMode();
                SelectVisibleFirstCell();
                MenuEnabled.TabCompareItemVisibility = Visibility.Visible;
            }
            _ProcessRunningFlg = false;
        }

        #endregion

        #region ユーザー定義カテゴリ

        /// <summary>
        /// ユーザー定義パラメータの設定（ucs7）
        /// </summary>
        private void Menu_Customize_setting()
        {
            uint compId;
            if (!GetHeaderCompornentId(out compId))
            {
                return;
            }
            var model = new CustomizeSettingModel();
            var keyList = _observableParameterModel.GetDataModelAxisEditDict(compId);
            // A null edit dictionary gives the model an empty key list.
            model.SetKeyList(keyList != null ? keyList.ToList() : new List<ItemParameterEditValue>());
            // The dialog edits this model, which is filled from the current ucs7 data. The live
            // data is replaced only by Ucs7Copy after OK.
            model.SetFileDataInfoDeepCopy(_observableParameterModel.GetUcs7FileDataInfo());

            _ucCustomizeSettingWindow = new ucCustomizeSettingWindow(model);
            _ucCustomizeSettingWindow.Owner = _OwnerWindow;
            _ucCustomizeSettingWindow.Title = _resourceService.GetResourceString(_resxName, "CUSTOMIZE_WINDOW_TITLE");
            bool? ok = _ucCustomizeSettingWindow.ShowDialog();
            // The field refers to the window only while the modal dialog is open.
            _ucCustomizeSettingWindow = null;
            // Any result but true, including a plain close that yields false, discards the edits.
            if (ok != true)
            {
                return;
            }

            // 設定内容を保持してファイルへ出力し、表示へ反映する
            _observableParameterModel.Ucs7Copy(model.GetFileDataInfoDeepCopy());
            // The file path is the customize folder path with CUSTOMIZE_FILENAME appended.
            string ucs7filepath = ParameterCommon.GetCustomizeFilePath() + ParameterCommon.CUSTOMIZE_FILENAME;
            string folder = Path.GetDirectoryName(ucs7filepath);
            // Creates the target folder when the path has a directory part; CreateDirectory does
            // nothing if the folder already exists.
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            // Category names and values are refreshed only when the export returns 0. The model
            // already holds the new data either way.
            if (_observableParameterModel.Ucs7Export(ucs7filepath) == 0)
            {
                SetCustomizeNameCategory();
                InitCustomizeVal();
                SetCustomizeValue();
            }
        }

        #endregion
    }
}

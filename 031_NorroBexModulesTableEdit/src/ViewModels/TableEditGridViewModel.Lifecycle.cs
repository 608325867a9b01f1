/*
 * Implements the lifecycle side of the table-edit grid view model: validation of typed cell
 * values, the project-save prompts run before a servo connection, disconnection, deletion or view
 * close, teardown of per-grid event handlers, and a window hook that tracks whether the
 * application is active. Every Can* method goes through ConfirmBeforeExit, which shows a
 * flash-write notice and then the project-save prompt. The matching completion callbacks and Close
 * go through RemoveAxisCol, which drops axis data and closes the view once no axis remains. Grid
 * lookups index FlexGridItem by the selected frame tab and that tab's selected table tab, so they
 * need a selected frame.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Globalization;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using System.Media;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    public partial class TableEditGridViewModel : BindableBase, ITableEditGridViewModel, IDisposable
    {
        /// <summary>
        /// Setter only; the model must be assigned before Close, CanClose or the confirm paths run,
        /// since they call into it and read DictAxisInfo without a null check.
        /// </summary>
        public IObservableTableEditModel ObservableTableEditModel { set => _observableTableEditModel = value; }
        public EventHandler ViewCloseHandler { get; set; }

        public DelegateCommand<int?> MenuCommand { get; set; }
        public ItemMenuEnabled MenuEnabled { get; set; }

        public DelegateCommand CategoryUpdateCommand { get; set; }
        public DelegateCommand<bool?> ClassSelectedCommand { get; set; }
        public DelegateCommand<bool?> ChoiceSelectedCommand { get; set; }
        /// <summary>
        /// Validates a hex entry against the class's allowed values. The text before the first
        /// full-width colon is taken, a " H" suffix is removed, and the rest must be hex digits
        /// that fit in NonvolatileAddressValidBit. For example, "1F H：label" yields "1F", which is
        /// 31, and 31 must be a key of ClassDecContent. iErr is set before each stage, so on
        /// failure it holds that stage's code: 2 for empty text or a bad character, 3 for too many
        /// digits, 5 for a value not in the table.
        /// </summary>
        private bool CheckDec(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool isOk = false;
            string[] formatter = { "：" };
            // Splitting with None keeps empty parts, so index 0 always exists; text without a
            // colon is checked whole.
            string[] sDecInfo = sCheckVal.Split(formatter, System.StringSplitOptions.None);
            iErr = 2; //半角数字以外含む
            if (string.IsNullOrEmpty(sDecInfo[0]))
            {
                return isOk;
            }

            // Only a space followed by H is removed, so "1FH" keeps its H and then fails the
            // hex-digit check.
            string strVal = sDecInfo[0].Replace(" H", string.Empty);

            if (!CheckTypeHexStringAndSize(strVal, (int)info.NonvolatileAddressValidBit, ref iErr))
            {
                return isOk;
            }

            iErr = 5; //設定可能範囲外
            // Parsing cannot meet a non-hex character here because the digit check above has
            // passed.
            int iVal = Convert.ToInt32(strVal, 16);
            if (!info.ClassDecContent.ContainsKey((ushort)iVal))
            {
                return isOk;
            }

            return true;
        }

        /// <summary>
        /// Returns true when every character is a hex digit in either case and the digit count is
        /// at most iSize / 4 with integer division. For example, iSize 16 allows 4 digits, so
        /// "1A2B3" fails with iErr 3, and iSize 10 allows only 2. An empty string passes both
        /// checks.
        /// </summary>
        private bool CheckTypeHexStringAndSize(string sCheckVal, int iSize, ref int iErr)
        {
            bool isOk = false;
            char[] HexChars = "0123456789AaBbCcDdEeFf".ToCharArray();
            iErr = 2;//半角数字以外含む
            char[] c = sCheckVal.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (!HexChars.Contains(c[i]))
                {
                    return isOk;
                }
            }

            iErr = 3;//データ長が実装ビット数オーバー
            if ((iSize / 4) < c.Count())
            {
                return isOk;
            }

            return true;
        }

        /// <summary>
        /// Follows the same staged check as CheckDec, but without suffix stripping and with the
        /// length limit taken directly from info.Size as a digit count. For example, "1A" with Size
        /// 2 parses to 26, which must be a key of ClassNibbleContent.
        /// </summary>
        private bool CheckNibbleContent(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool isOk = false;
            char[] NibbleChar = "0123456789AaBbCcDdEeFf".ToCharArray();
            string[] formatter = { "：" };
            string[] sNibbleInfo = sCheckVal.Split(formatter, System.StringSplitOptions.None);

            string sVal = sNibbleInfo[0];
            iErr = 2;//半角数字以外含む
            if (string.IsNullOrEmpty(sVal))
            {
                return isOk;
            }
            else
            {
                char[] c = sVal.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    if (!NibbleChar.Contains(c[i]))
                    {
                        return isOk;
                    }
                }
            }

            iErr = 3;//データ長が実装ビット数オーバー
            if (info.Size < sVal.Length)
            {
                return isOk;
            }

            iErr = 5; //設定可能範囲外
            // The text is parsed as hex and narrowed to ushort for the table lookup.
            uint iVal = uint.Parse(sVal, System.Globalization.NumberStyles.AllowHexSpecifier);
            if (!info.ClassNibbleContent.ContainsKey((ushort)iVal))
            {
                return isOk;
            }

            return true;
        }

        /// <summary>
        /// Binary variant of the same check: only 0 and 1 are accepted, the digit count may not
        /// exceed info.Size, and the value is parsed in base 2. For example, "101" gives 5, which
        /// is looked up in ClassNibbleContent, the same table the nibble check uses.
        /// </summary>
        private bool CheckBitContent(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool isOk = false;
            char[] BitChar = "01".ToCharArray();
            string[] formatter = { "：" };
            string[] sNibbleInfo = sCheckVal.Split(formatter, System.StringSplitOptions.None);

            string sVal = sNibbleInfo[0];
            iErr = 2;//半角数字以外含む
            if (string.IsNullOrEmpty(sVal))
            {
                return isOk;
            }
            else
            {
                char[] c = sVal.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    if (!BitChar.Contains(c[i]))
                    {
                        return isOk;
                    }
                }
            }

            iErr = 3;//データ長が実装ビット数オーバー
            if (info.Size < sVal.Length)
            {
                return isOk;
            }

            iErr = 5; //設定可能範囲外
            uint iVal = System.Convert.ToUInt32(sVal, 2);
            if (!info.ClassNibbleContent.ContainsKey(iVal))
            {
                return isOk;
            }

            return true;
        }

        /// <summary>
        /// プロジェクト保存フラグ設定
        /// </summary>
        /// <param name="compID"></param>
        private void SetProjectSaveMark(uint compID, bool bSetFlg)
        {
            // Flags are kept per servo: the component is mapped to its parent servo id, and every
            // header of that servo receives bSetFlg, so all components of one servo share one save
            // state.
            uint servoCmpId = _componentService.GetComponentParentID(compID);
            List<ItemParameterHeader> itemHeaderList = _HeaderItem.Where(x => x.ServoId == servoCmpId).ToList();
            if (itemHeaderList == null)
            {
                return;
            }

            if (itemHeaderList.Count <= 0)
            {
                return;
            }

            var columncol = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex].ColumnHeaders;

            foreach (var item in itemHeaderList)
            {
                if (item.ProjectSaveFlg != bSetFlg)
                {
                    item.ProjectSaveFlg = bSetFlg;
                }
            }
        }
        #region 確認ダイアログ

        /// <summary>
        /// プロジェクト保存確認
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        /// <returns>True:保存完了もしくは保存せず False:キャンセル</returns>
        private bool ConfirmProjectSave(List<uint> compIdList)
        {
            // Starts true, so viewer mode, or a list with no flagged component, returns true
            // without any dialog.
            bool bRetVal = true;
            List<string> lstTargetName = new List<string>();
            string strTargetName = string.Empty;

            //プロジェクト保存用コンポーネントIDリスト
            List<uint> servoCmpIdList = null;

            // Configモードのみ確認
            if (_openMode != TableEditCommon.OPEN_MODE_VIEWER)
            {
                // Collects each servo name once, for the components whose save flag is set; ids
                // missing from _HeaderItem are skipped.
                foreach (var id in compIdList)
                {
                    if (CheckProjectSaveFlg(id))
                    {
                        var compNm = _HeaderItem.FirstOrDefault(x => x.ComponentId == id);
                        if (compNm != null)
                        {
                            if (!lstTargetName.Contains(compNm.ServoNm))
                            {
                                lstTargetName.Add(compNm.ServoNm);
                            }
                        }
                    }
                }

                if (lstTargetName.Count != 0)
                {
                    // プロジェクト保存確認
                    string strMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_EXP");
                    // Each name is followed by CRLF, so the prompt lists one servo per line where
                    // the resource text is formatted.
                    foreach (string item in lstTargetName)
                    {
                        strTargetName += item;
                        strTargetName += "\r\n";
                    }
                    string newMsg = string.Format(strMsg, strTargetName);
                    var ret = _msgboxService.ShowMsg(newMsg, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    if (ret == System.Windows.Forms.DialogResult.Yes)
                    {
                        #region プロジェクト保存
                        // On Yes, the save covers the distinct parent servo of every id in
                        // compIdList, not only the flagged ones; for example, two axes of one
                        // servo produce a single parent id.
                        servoCmpIdList = new List<uint>();
                        foreach (var item in compIdList)
                        {
                            // サーボコンポーネントID取得
                            uint parentId = _componentService.GetComponentParentID(item);
                            if (!servoCmpIdList.Contains(parentId))
                            {
                                servoCmpIdList.Add(parentId);
                            }
                        }
                        ProjectSave(servoCmpIdList);
                        bRetVal = true;
                        #endregion
                    }
                    else if (ret == System.Windows.Forms.DialogResult.No)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        // Cancel, or any other result, returns false so the caller stops the
                        // operation.
                        bRetVal = false;   // キャンセル
                    }
                }

            }

            return bRetVal;
        }

        /// <summary>
        /// 終了前確認（プロジェクト保存とフラッシュメモリ書込待機正常動作の確認）
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        /// <returns>True:正常 False:正常動作停止</returns>
        private bool ConfirmBeforeExit(List<uint> compIdList)
        {
            // The flash notice is informational only: it has just an OK button and its result is
            // ignored, so the return value comes solely from the project-save prompt.
            if (_observableTableEditModel.CheckNeedToSaveFlash())
            {
                string strMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_NOT_FLASH");
                _msgboxService.ShowMsg(strMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return ConfirmProjectSave(compIdList);
        }

        #endregion
        #region IComponent接続先使用サーボ

        /// <summary>
        /// 接続可能確認
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        /// <returns>True:OK False:キャンセル</returns>
        public bool CanConnect(List<uint> compIdList)
        {
            // Connecting, disconnecting and deleting all use the same pre-check; false means the
            // user cancelled at the save prompt.
            return ConfirmBeforeExit(compIdList);
        }

        /// <summary>
        /// 接続完了
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        public void Connected(List<uint> compIdList)
        {
            // After each of these operations the affected axes are dropped through RemoveAxisCol.
            RemoveAxisCol(compIdList);
        }

        /// <summary>
        /// 切断可能確認
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        /// <returns>True:OK False:キャンセル</returns>
        public bool CanDisconnect(List<uint> compIdList)
        {
            return ConfirmBeforeExit(compIdList);
        }

        /// <summary>
        /// 切断完了
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        public void Disconnected(List<uint> compIdList)
        {
            RemoveAxisCol(compIdList);
        }

        /// <summary>
        /// 削除可能確認
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        /// <returns>True:OK False:キャンセル</returns>
        public bool CanDelete(List<uint> compIdList)
        {
            return ConfirmBeforeExit(compIdList);
        }

        /// <summary>
        /// 削除完了
        /// </summary>
        /// <param name="compIdList">対象カテゴリID</param>
        public void Deleted(List<uint> compIdList)
        {
            RemoveAxisCol(compIdList);
        }
        #endregion
        #region ITableEditGridViewModel

        /// <summary>
        /// クローズ可能確認
        /// </summary>
        /// <returns>True:OK False:キャンセル</returns>
        public bool CanClose()
        {
            // Builds the distinct component ids of every loaded header, so the save prompt covers
            // all open components.
            List<uint> compIdList = new List<uint>();
            foreach (ItemParameterHeader key in _HeaderItem)
            {
                if (!compIdList.Contains(key.ComponentId))
                {
                    compIdList.Add(key.ComponentId);
                }
            }

            return ConfirmBeforeExit(compIdList);
        }

        public void Close()
        {
            // Detaches the layout and column-header handlers here; the selection, edit and key
            // handlers are detached by Dispose instead.
            if (_frameTabControl != null)
            {
                for (int i = 0; i < _frameTabControl.Items.Count; i++)
                {
                    for (int j = 0; j < _tableTabControl[i].Items.Count; j++)
                    {
                        if (_flexGridItem[i, j] != null)
                        {
                            _flexGridItem[i, j].LayoutUpdated -= FlexGridItem_LayoutUpdated;
                            _flexGridItem[i, j].ColumnHeaders.MouseLeave -= ColumnHeaders_MouseLeave;
                            _flexGridItem[i, j].ColumnHeaders.MouseMove -= ColumnHeaders_MouseMove;
                            _flexGridItem[i, j].ColumnHeaders.Loaded -= ColumnHeaders_Loaded;
                            _flexGridItem[i, j].ColumnHeaders.SizeChanged -= ColumnHeaders_SizeChanged;
                            _flexGridItem[i, j].ResizedColumn -= FlexGridItem_ResizedColumn;
                        }
                    }
                }
            }

            // Cellのメニュー を閉じる
            if (_CellMenu != null)
            {
                CloseCellMenu();
            }

            // 登録リスト を閉じる
            if (_ucListWindow != null)
            {
                _ucListWindow.Close();
                _ucListWindow = null;
            }

            // Keys are copied into a list, so the removal does not run while DictAxisInfo's key
            // collection is being enumerated.
            var daList = new List<uint>();
            foreach (var item in _observableTableEditModel.DictAxisInfo.Keys)
            {
                daList.Add(item);
            }
            if (daList.Count > 0)
            {
                RemoveAxisCol(daList);
            }
        }

        /// <summary>
        /// Only the first id decides the outcome, and the loop never reaches a second id. If that
        /// id is not in DictAxisInfo, nothing happens. Otherwise the displayed rows are cleared,
        /// the whole idList is passed to DeleteServoList, and the view is closed when no axis
        /// remains.
        /// </summary>
        private void RemoveAxisCol(List<uint> idList)
        {
            foreach (uint id in idList)
            {
                if (!_observableTableEditModel.DictAxisInfo.ContainsKey(id))
                {
                    break;
                }

                if (DispData != null)
                {
                    if (0 < DispData.Count())
                    {
                        DispData.Clear();
                    }
                }

                _observableTableEditModel.DeleteServoList(idList);

                if (_observableTableEditModel.DictAxisInfo.Count() == 0)
                {
                    // 幕を閉じる
                    CloseView();
                }

                break;
            }
        }

        /// <summary>
        /// 現在選択している編集セルのパラメータ情報を返す
        /// </summary>
        /// <returns></returns>
        private ItemParameterEditValue GetCellParameterInfo(int col, int row)
        {
            // Returns null for a missing grid, negative or out-of-range indices, a row not bound
            // to ItemParameterDisp, or a column without an edit-value list in its Tag.
            ItemParameterEditValue ret = null;
            var c1Grid = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex];
            if (c1Grid == null)
            {
                return ret;
            }
            if ((col < 0) || (row < 0))
            {
                return ret;
            }

            if (c1Grid.Columns.Count <= col)
            {
                return ret;
            }
            if (c1Grid.Rows.Count <= row)
            {
                return ret;
            }

            ItemParameterDisp rowItem = c1Grid.Rows[row].DataItem as ItemParameterDisp;
            if (rowItem == null)
            {
                return ret;
            }

            // Each column's Tag holds that column's edit values; the row is matched on
            // ParameterId, ClassFlg and ClassPos together, and Find yields null when none match.
            var list = c1Grid.Columns[col].Tag as List<ItemParameterEditValue>;
            if (list != null)
            {
                ret = list.Find(x => x.ParameterId == rowItem.ParameterId
                && x.ClassFlg == rowItem.ClassFlg
                && x.ClassPos == rowItem.ClassPos);
            }

            return ret;
        }

        #endregion
        #region private

        /// <summary>
        /// 分類行を持たないパラメータを編集しているかどうかチェック
        /// </summary>
        private bool CheckEditingData(int frameNo)
        {
            // True only when the model returns a non-null, non-empty edit list for the frame.
            bool ret = false;
            IList<ItemParameterEditValue> editList = _observableTableEditModel.GetEditParameterList((uint)frameNo);
            if (editList != null && editList.Count > 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// プロジェクト保存フラグチェック
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private bool CheckProjectSaveFlg(uint componentId)
        {
            // Unknown ids and null headers count as not needing a save.
            bool bRet = false;
            var dict = _observableTableEditModel.DictAxisInfo;

            if (dict.ContainsKey(componentId))
            {
                var header = dict[componentId];
                if (header != null)
                {
                    bRet = header.ProjectSaveFlg;
                }
            }

            return bRet;
        }
        #endregion
        #region 接続先フレームのハンドリング

        /// <summary>
        /// Attaches WndProc once to the window that hosts the selected grid. A stored source ends
        /// the call early. Nothing is hooked while no frame tab is selected or while the grid is
        /// not yet in a presented window, so a later call can try again.
        /// </summary>
        private void SetHwndSource()
        {
            if (FrameTabControl.SelectedIndex < 0)
            {
                return;
            }
            if (_hwndSource != null)
            {
                return;
            }

            _hwndSource = (HwndSource)PresentationSource.FromVisual(FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex]);

            if (_hwndSource == null)
            {
                return;
            }
            ThisSourceHandle = _hwndSource.Handle;
            _hwndSource.AddHook(WndProc);
        }

        /// <summary>
        /// Win32 message sent when the application is activated or deactivated; wParam is nonzero
        /// on activation and zero on deactivation.
        /// </summary>
        private const int WM_ACTIVATEAPP = 0x001C;

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_ACTIVATEAPP:
                    // Deactivation clears the sub-menu flag and activation sets it; each change is
                    // run on the selected grid's dispatcher.
                    if (wParam.ToInt32() == 0x00)
                    {
                        FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex].Dispatcher.Invoke(new Action(() => { _SubMenuVisibleFlg = false; }));
                    }
                    if (wParam.ToInt32() == 0x01)
                    {
                        FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex].Dispatcher.Invoke(new Action(() => { _SubMenuVisibleFlg = true; }));
                    }
                    break;
            }
            // handled is left unchanged and zero is returned, so the message still reaches the
            // window's normal processing.
            return IntPtr.Zero;
        }

        #endregion

        #region IDisposable

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed guard turns repeat calls into no-ops; a call from the finalizer
            // (disposing false) only sets the flag and touches no other managed objects.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                if (_frameTabControl != null)
                {
                    for (int i = 0; i < _frameTabControl.Items.Count; i++)
                    {
                        for (int j = 0; j < _tableTabControl[i].Items.Count; j++)
                        {
                            // Every grid in the frame/table matrix is detached from its selection,
                            // edit and key handlers and then released.
                            _flexGridItem[i, j].LayoutUpdated -= FlexGridItem_LayoutUpdated;
                            _flexGridItem[i, j].SelectionChanging -= FlexGridItem_SelectionChanging;
                            _flexGridItem[i, j].SelectionChanged -= FlexGridItem_SelectionChanged;
                            _flexGridItem[i, j].PreviewMouseLeftButtonDown -= FlexGridItem_PreviewMouseLeftButtonDown;
                            _flexGridItem[i, j].PrepareCellForEdit -= FlexGridItem_PrepareCellForEdit;
                            _flexGridItem[i, j].BeginningEdit -= FlexGridItem_BeginningEdit;
                            _flexGridItem[i, j].CellEditEnding -= FlexGridItem_CellEditEnding;
                            _flexGridItem[i, j].CellEditEnded -= FlexGridItem_CellEditEnded;
                            _flexGridItem[i, j].KeyUp -= FlexGridItem_KeyUp;
                            _flexGridItem[i, j].PreviewKeyDown -= FlexGridItem_PreviewKeyDown;
                            _flexGridItem[i, j] = null;
                        }
                    }
                }

                if (_dispData != null)
                {
                    _dispData.Clear();
                    _dispData = null;
                }

                // Undoes the locale subscription so the event aggregator stops calling
                // LocaleChanged on this instance.
                _eventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(LocaleChanged);

                loadedCommand = null;
                unloadedCommand = null;
                ViewCloseHandler = null;
                MenuCommand = null;
                MenuEnabled = null;
                ClassSelectedCommand = null;
                ChoiceSelectedCommand = null;

                // Removing the hook keeps WndProc from running on this object when the window is
                // activated later.
                if (_hwndSource != null)
                {
                    _hwndSource.RemoveHook(WndProc);
                    _hwndSource = null;
                }
                ThisSourceHandle = IntPtr.Zero;
                _flexGridItem = null;
            }
        }

        ~TableEditGridViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup is already done here, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}

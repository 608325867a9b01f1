/*
 * Moves table-edit parameter values between the in-memory model and a servo through batched
 * `_functionServo` read and write calls, and keeps related cells consistent while values change.
 * `ChangeAxisVal` handles a single edit: it marks the cell, splits a packed value into its
 * sub-items and, for common parameters, spreads the value to sibling components under the same
 * parent. `SetAxisValCommonParameter` does the same spreading, but it can clear edit flags instead
 * of setting them. The public entry points pick a frame's list, its edited items or one cell. They
 * then hand it to `ReadServoValue` or `WriteServoValue`, which offset each address by a per-frame
 * base address and react to progress notifications by status. Results go back through
 * `FinishedProcessing` delegates, often posted on the WPF dispatcher, and the frame-by-frame
 * methods start the next frame only after the previous one reports completion.
 */
#define DEBUG

#region using
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Controls;

// アプリケーション固有モジュール
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.Views;

// インフラモジュール
using NorroBex.Infrastructure.Interfaces;

using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.PubSubEvents;
using static NorroBex.Modules.TableEdit.TableEditCommon;
#endregion

namespace NorroBex.Modules.TableEdit.Models
{
    public partial class TableEditDataModel : Interface.ITableEditDataModel
    {
        /// <summary>
        /// Copies `value` into the same parameter cell of every other component that shares
        /// `componentId`'s parent. When `bEditClearFlg` is set, it also clears the edit flags it
        /// touches. Siblings that are missing or carry a read error are left alone. The common
        /// digit of the source cell's edit type decides the scope: either the whole value is
        /// copied, or only the selected sub-items are spliced into each sibling's current value.
        /// </summary>
        private void SetAxisValCommonParameter(uint componentId, uint paramId,
            int axisNumber, int tableNumber, int columnNumber, int rowNumber,
            uint value, bool bEditClearFlg)
        {
            uint shaftParentId = _componentService.GetComponentParentID(componentId);
            List<uint> idList = _componentService.GetComponentList(shaftParentId);
            // A parent with a single child has only the source component itself, so there is
            // nothing to spread.
            if (1 < idList.Count)
            {
                // The common digit comes from the source cell's `EditType`. Zero means the whole
                // value is shared. Any other value is tested bit by bit against each sub-item's
                // `ClassPos` further down.
                int commonDigit = GET_Common_Digit(GetParameterInfo(componentId, paramId,
                    axisNumber, tableNumber, columnNumber, rowNumber).EditType);

                foreach (uint id in idList)
                {
                    // The source component already holds the value, so only siblings are updated.
                    if (id != componentId)
                    {
                        ItemParameterEditValue common
                            = GetParameterInfo(id, paramId, axisNumber, tableNumber
                                , columnNumber, rowNumber);

                        if ((null != common) && (!common.ReadErrFlg))
                        {
                            // Whole-value case: the sibling takes `value` as it is, and its read
                            // error flag is cleared.
                            if (0 == commonDigit)
                            {
                                common.ReadErrFlg = false;
                                common.AxisVal = value;
                                if (bEditClearFlg)
                                {
                                    common.EditFlg = false;
                                }

                                // A packed sibling (`ClassFlg`) also has each sub-item refreshed
                                // from the matching slice of `value`, located by the sub-item's
                                // `Size` and `ClassPos`. This keeps the parts in step with the
                                // whole.
                                if (true == common.ClassFlg)
                                {
                                    IList<ItemParameterEditValue> nibbleList
                                        = GetNibbleInfoList(id, paramId);

                                    if (null != nibbleList)
                                    {
                                        foreach (ItemParameterEditValue nibble in nibbleList)
                                        {
                                            nibble.ReadErrFlg = false;
                                            if (bEditClearFlg)
                                            {
                                                nibble.EditFlg = false;
                                            }
                                            nibble.AxisVal = GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // `ClassPos` 0 to 3 index the bits 0x01 to 0x08 of the common
                                // digit. `ClassPos` 4 maps to -1, whose bits are all set, so that
                                // sub-item matches any nonzero digit. Example: a digit of 0x05
                                // shares positions 0, 2 and 4 and leaves 1 and 3 alone.
                                int[] masks = { 0x01, 0x02, 0x04, 0x08, -1 };
                                // Starts from the sibling's own current value, so unshared
                                // sub-items keep their bits. Only the shared slices are replaced
                                // by `SET_nibbleValue`.
                                uint tmp = common.AxisVal;

                                IList<ItemParameterEditValue> nibbleList
                                    = GetNibbleInfoList(id, paramId);

                                if (null != nibbleList)
                                {
                                    foreach (ItemParameterEditValue nibble in nibbleList)
                                    {
                                        if (0 != (commonDigit & masks[nibble.ClassPos]))
                                        {
                                            nibble.ReadErrFlg = false;
                                            if (bEditClearFlg)
                                            {
                                                nibble.EditFlg = false;
                                            }
                                            uint value2 = GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                                            nibble.AxisVal = value2;
                                            // Splices the shared slice into the running combined
                                            // value. After the loop, `tmp` holds the sibling's old
                                            // bits with every selected slice taken from `value`.
                                            tmp = SET_nibbleValue(tmp, nibble.Size, nibble.ClassPos, value2);
                                        }
                                    }
                                    // The combined value is written back whenever a sub-item list
                                    // exists, even if no position was selected. In that case it
                                    // equals the old value.
                                    common.AxisVal = tmp;
                                    common.ReadErrFlg = false;
                                    // Only the shared sub-items had their flags cleared above. An
                                    // unshared sub-item may still be edited, so the sibling's own
                                    // edit flag is dropped only when no sub-item still carries
                                    // one.
                                    if (bEditClearFlg)
                                    {
                                        //Commonの編集Flgを判定する処理
                                        bool bEditFlg = false;
                                        foreach (ItemParameterEditValue nibble in nibbleList)
                                        {
                                            if (nibble.EditFlg == true)
                                            {
                                                bEditFlg = true;
                                            }
                                        }

                                        //上位の編集Flgが無くなった場合にCommonのEditFlgをFalseにする
                                        if(bEditFlg == false)
                                        {
                                            common.EditFlg = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a user edit to one cell. The cell changes only when it has a read error or the
        /// value differs; it is then marked edited and its component is recorded in `changeIdList`.
        /// A packed cell pushes the new value into its sub-items, and a common parameter is then
        /// spread to sibling components. An unchanged value leaves everything untouched, including
        /// the list.
        /// </summary>
        private void ChangeAxisVal(uint componentId, uint paramId,
            int axisNumber, int tableNumber, int columnNumber, int rowNumber,
            uint value, ref List<uint> changeIdList)
        {
            ItemParameterEditValue param
                = GetParameterInfo(componentId, paramId,
                    axisNumber, tableNumber, columnNumber, rowNumber);

            if (null != param)
            {
                // A cell with a read error takes the value even when it equals the stored one, so
                // that it becomes marked as edited.
                if ((param.ReadErrFlg)
                    || (param.AxisVal != value))
                {
                    param.AxisVal = value;
                    param.EditFlg = true;
                    // `changeIdList` is kept free of duplicates, so each component appears once
                    // however many of its cells change.
                    if (!changeIdList.Contains(componentId))
                    {
                        changeIdList.Add(componentId);
                    }

                    if (true == param.ClassFlg)
                    {
                        // If a packed cell has no sub-item list, the method returns here. The
                        // common-parameter spreading below is then skipped as well.
                        IList<ItemParameterEditValue> nibbleList = GetNibbleInfoList(componentId, paramId);
                        if (null == nibbleList)
                        {
                            return;
                        }

                        foreach (ItemParameterEditValue nibble in nibbleList)
                        {
                            // Bit-type sub-items are extracted with `GET_bitValue`, all others
                            // with `GET_nibbleValue`. Each sub-item is marked edited only when its
                            // slice actually changes or it had a read error.
                            if (!CHECK_BitType(nibble.EditType))
                            {
                                uint value2 = GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                                if ((true == nibble.ReadErrFlg)
                                    || (value2 != nibble.AxisVal))
                                {
                                    nibble.AxisVal = value2;
                                    nibble.EditFlg = true;
                                }
                            }
                            else
                            {
                                uint value2 = GET_bitValue(value, nibble.Size, nibble.ClassPos);
                                if ((true == nibble.ReadErrFlg)
                                    || (value2 != nibble.AxisVal))
                                {
                                    nibble.AxisVal = value2;
                                    nibble.EditFlg = true;
                                }
                            }
                        }
                    }

                    // Common parameters are spread only after this cell and its sub-items are
                    // updated, and only on the changed-value path.
                    if (CHECK_Common(param.EditType))
                    {
                        ChangeAxisValCommonParameter(componentId, paramId,
                            axisNumber, tableNumber, columnNumber, rowNumber,
                            value, ref changeIdList);
                    }
                }
            }
        }

        /// <summary>
        /// Edit-time counterpart of `SetAxisValCommonParameter`. Siblings under the same parent
        /// receive the value or the selected slices. A sibling or sub-item changes only when its
        /// value differs, is then marked edited and cleared of read error, and a changed sibling's
        /// id is added once to `changeIdList`. Siblings that are missing or carry a read error are
        /// skipped.
        /// </summary>
        private void ChangeAxisValCommonParameter(uint componentId, uint paramId,
            int axisNumber, int tableNumber, int columnNumber, int rowNumber,
            uint value, ref List<uint> changeIdList)
        {
            uint shaftParentId = _componentService.GetComponentParentID(componentId);
            List<uint> idList = _componentService.GetComponentList(shaftParentId);
            if (1 < idList.Count)
            {
                int commonDigit = GET_Common_Digit(GetParameterInfo(componentId, paramId,
                    axisNumber, tableNumber, columnNumber, rowNumber).EditType);

                foreach (uint id in idList)
                {
                    if (id != componentId)
                    {
                        ItemParameterEditValue common
                            = GetParameterInfo(id, paramId, axisNumber, tableNumber,
                                columnNumber, rowNumber);

                        if ((null != common) && (!common.ReadErrFlg))
                        {
                            // Whole-value case: nothing is touched unless the sibling's value
                            // differs from `value`.
                            if (0 == commonDigit)
                            {
                                if (common.AxisVal != value)
                                {
                                    common.ReadErrFlg = false;
                                    common.AxisVal = value;
                                    common.EditFlg = true;
                                    if (!changeIdList.Contains(id))
                                    {
                                        changeIdList.Add(id);
                                    }

                                    if (true == common.ClassFlg)
                                    {
                                        // In this branch, sub-items are refreshed with
                                        // `GET_nibbleValue` only, whatever their edit type. Each
                                        // one is marked edited only if its slice changes.
                                        IList<ItemParameterEditValue> nibbleList
                                            = GetNibbleInfoList(id, paramId);

                                        if (null != nibbleList)
                                        {
                                            foreach (ItemParameterEditValue nibble in nibbleList)
                                            {
                                                uint value2 = GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                                                if (nibble.AxisVal != value2)
                                                {
                                                    nibble.ReadErrFlg = false;
                                                    nibble.AxisVal = value2;
                                                    nibble.EditFlg = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The same position masks as in `SetAxisValCommonParameter`:
                                // `ClassPos` 0 to 3 test bits 0x01 to 0x08, and 4 tests any
                                // nonzero common digit.
                                int[] masks = { 0x01, 0x02, 0x04, 0x08, -1 };
                                uint tmp = common.AxisVal;

                                IList<ItemParameterEditValue> nibbleList
                                    = GetNibbleInfoList(id, paramId);

                                if (null != nibbleList)
                                {
                                    foreach (ItemParameterEditValue nibble in nibbleList)
                                    {
                                        if (0 != (commonDigit & masks[nibble.ClassPos]))
                                        {
                                            uint value2 = GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                                            if (nibble.AxisVal != value2)
                                            {
                                                nibble.ReadErrFlg = false;
                                                nibble.AxisVal = value2;
                                                nibble.EditFlg = true;
                                                // `tmp` is updated only for slices that actually
                                                // changed, so it starts and ends equal to the
                                                // sibling's value when nothing differs.
                                                tmp = SET_nibbleValue(tmp, nibble.Size, nibble.ClassPos, value2);
                                            }
                                        }
                                    }

                                    // The sibling itself is marked edited and recorded only when
                                    // the combined value really changed. Sub-items may already
                                    // have been flagged above.
                                    if (common.AxisVal != tmp)
                                    {
                                        common.ReadErrFlg = false;
                                        common.AxisVal = tmp;
                                        common.EditFlg = true;
                                        if (!changeIdList.Contains(id))
                                        {
                                            changeIdList.Add(id);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks a cell as unreadable: the read error flag is set, and the edit and flash flags are
        /// cleared. For a packed cell, every sub-item is marked the same way, so the whole group
        /// shows the failure together.
        /// </summary>
        private void SetReadErrAxisVal(uint componentId, uint paramId,
            int axisNumber, int tableNumber, int columnNumber, int rowNumber)
        {
            ItemParameterEditValue param
                = GetParameterInfo(componentId, paramId,
                    axisNumber, tableNumber, columnNumber, rowNumber);

            param.ReadErrFlg = true;
            param.EditFlg = false;
            param.NeedFlashFlg = false;
            if (true == param.ClassFlg)
            {
                IList<ItemParameterEditValue> nibbleList
                    = GetNibbleInfoList(componentId, paramId);

                foreach (ItemParameterEditValue nibble in nibbleList)
                {
                    nibble.ReadErrFlg = true;
                    nibble.EditFlg = false;
                }
            }
        }

        /// <summary>
        /// Returns the cell's stored value, or 0 when no cell exists at those coordinates. A caller
        /// therefore cannot tell a missing cell from a stored zero.
        /// </summary>
        private uint GetAxisVal(uint componentId, uint paramId,
            int axisNumber, int tableNumber, int columnNumber, int rowNumber)
        {
            uint axisVal = 0;
            ItemParameterEditValue param
                = GetParameterInfo(componentId, paramId,
                    axisNumber, tableNumber, columnNumber, rowNumber);

            if (null != param)
            {
                axisVal = param.AxisVal;
            }

            return axisVal;
        }

        #region［Function］ PrmSetAllRead - ファイル開く時のパラメタを読む。
        /// <summary>
        /// ファイルを開く時用のパラメタ読み取り関数
        /// </summary>
        /// <param name="frameNo"></param>
        /// <param name="finished"></param>
        public long ReadServoAllParam(int frameNo,
            FinishedProcessing finished, FinishedProcessing error)
        {
            // A return of 1 means success. When the frame has no parameters, 1 is returned and
            // neither callback is invoked.
            long rc = 1;

            #region [ Act.0 ] 対象フレーム項目抽出
            IList<ItemParameterEditValue> paramList
                = GetParameterList(frameNo);
            #endregion

            if ((null != paramList) && (0 < paramList.Count()))
            {
                // A null `error` is replaced by `finished`, so the caller's completion path also
                // runs on failure.
                if (null == error)
                {
                    error = finished;
                }

                #region [ Act.1 ] 項目読み出し
                // `ReadServoValue` starts the batch; the callbacks fire later from its status
                // notifications.
                rc = ReadServoValue(frameNo, paramList, finished, error);
                #endregion
            }

            return rc;
        }
        #endregion

        /// <summary>
        /// SVへパラメタ全部書き込み
        /// </summary>
        /// <returns>書込結果</returns>
        public long WriteServoAllParam(int frameNo,
            FinishedProcessing finished, FinishedProcessing error, bool powerOff = true)
        {
            // As with reading, an empty or missing frame list returns 1 without calling either
            // callback.
            long rc = 1;

            #region [ Act.0 ] 対象フォーム項目抽出
            IList<ItemParameterEditValue> paramList
                = GetParameterList(frameNo);
            #endregion

            if ((null != paramList) && (0 < paramList.Count()))
            {
                if (null == error)
                {
                    error = finished;
                }

                #region [ Act.1 ] 項目書き込み
                // `powerOff` only decides whether the end-of-write warning message may be shown;
                // frame-by-frame writing passes `false` to suppress it.
                rc = WriteServoValue(frameNo, paramList, finished, error, powerOff);
                #endregion
            }
            return rc;
        }

        /// <summary>
        /// SVへパラメタ部分書込み
        /// </summary>
        public long WriteServoEditParam(int frameNo,
            FinishedProcessing finished, FinishedProcessing error)
        {
            long rc = 1;

            #region [ Act.0 ] 編集された項目の抽出
            // Only parameters the model reports as edited are sent, which makes this a partial
            // write of the frame.
            IList<ItemParameterEditValue> editList = GetEditParameterList(frameNo);
            #endregion

            if ((null != editList) && (0 < editList.Count()))
            {
                if (null == error)
                {
                    error = finished;
                }

                // Uses the default `powerOff` of `true`, so a warning may be shown after this
                // write.
                rc = WriteServoValue(frameNo, editList, finished, error);
            }
            return rc;
        }

        /// <summary>
        /// SVからセル読む
        /// </summary>
        /// <returns>読み取り結果</returns>
        public long ReadCellParam(int frameNo, ItemParameterEditValue cell,
            FinishedProcessing finished, FinishedProcessing error)
        {
            long rc = 1;

            #region [ Act.0 ] 対象フォーム項目抽出
            // A null cell returns 1 without any callback.
            if (null != cell)
            {
                IList<ItemParameterEditValue> paramList = new List<ItemParameterEditValue>();
                // A one-element list lets the same batch reader serve a single cell.
                paramList.Add(cell);
                #endregion

                if (null == error)
                {
                    error = finished;
                }

                #region [ Act.1 ] 項目読み出し
                rc = ReadServoValue(frameNo, paramList, finished, error);
                #endregion
            }

            return rc;
        }

        /// <summary>
        /// SVへセル書込み
        /// </summary>
        /// <returns>書込結果</returns>
        public long WriteCellParam(int frameNo, ItemParameterEditValue cell,
            FinishedProcessing finished, FinishedProcessing error)
        {
            long rc = 1;

            #region [ Act.0 ] 対象フォーム項目抽出
            if (null != cell)
            {
                IList<ItemParameterEditValue> paramList = new List<ItemParameterEditValue>();
                // The cell is passed through `GetParameterJoinedNibble` before writing, so the
                // entry sent is the one that method returns rather than `cell` itself.
                paramList.Add(GetParameterJoinedNibble(cell));
                #endregion

                if (null == error)
                {
                    error = finished;
                }

                #region [ Act.1 ] 項目書き込み
                rc = WriteServoValue(frameNo, paramList, finished, error);
                #endregion
            }

            return rc;
        }

        /// <summary>
        /// NCに書込みと不揮発性メモリへ保存
        /// </summary>
        /// <returns>書込成否</returns>
        public long WriteTableData(uint componentId,
            FinishedProcessing finished, FinishedProcessing error)
        {
            long rc = 1;

            // `Dispatcher.Invoke` blocks until the lambda has run on the UI thread, so `rc` is
            // already assigned when it is returned below.
            Application.Current.Dispatcher
                .Invoke(
                    () => {
                        rc = _functionServo.YeSetTableEditValueToFlashAllIF(componentId);
                        // `finished` runs only when the flash call returns 1.
                        if (1 == rc)
                        {
                            if (null != finished)
                            {
                                finished.Invoke();
                            }
                        }
                    }
                );

            return rc;
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="frameNo">初期化対象フォーム</param>
        /// <returns>初期化結果</returns>
        public long InitServo(int frameNo, FinishedProcessing finished)
        {
            // Shows a progress window, initialises the servo for the frame, and on success
            // re-reads the whole frame into the model. `closeProgressBar` is used as the error
            // path at both stages, so the window closes whatever fails.
            long rc = 1;

            string progressMsg = String.Empty;

            progressMsg = _resourceService.GetResourceString(_resxName, "PROGRESS_INIT_TITLE");
            _pwService.ChangeProcessMessage(progressMsg);
            _pwService.ShowProgressWindow();

            // Closes the progress window through `Dispatcher.Invoke`, so this can be called from
            // any thread the callbacks arrive on.
            FinishedProcessing closeProgressBar = () => {
                    Application.Current.Dispatcher
                        .Invoke(
                            () => {
                                _pwService.CloseProgressWindow(1);
                            })
                        ;
                };

            // The returned `rc` is the result of `InitializeServoValue`. The follow-up read is
            // posted to run later, so its result does not reach the caller.
            rc = InitializeServoValue(frameNo,
                () => {
                    // The read is queued at `Background` priority, which lets pending UI work
                    // finish before the progress window switches to servo-to-PC mode.
                    Application.Current.Dispatcher
                    .InvokeAsync(
                        () => {
                            progressMsg = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                            _pwService.ChangeTypeProgressWindow(ProgressType.SERVO_TO_PC, progressMsg, true, true, false);
                            // On a successful read the progress window is closed before the
                            // caller's `finished` runs. On a failed read it is only closed.
                            rc = ReadServoAllParam(frameNo,
                                    () => {
                                        closeProgressBar();
                                        if (null != finished) { finished(); }
                                    },
                                    closeProgressBar);
                        },
                        System.Windows.Threading.DispatcherPriority.Background);
                },
                closeProgressBar
            );

            return rc;
        }


        #region＜再帰処理＞ WriteAllFrameParamRecursive - SRVにフレームごとに書込みする
        /// <summary>
        /// SRVにフレームごとに書込みする
        /// </summary>
        /// <param name="frameNo"></param>
        /// <param name="wrote"></param>
        /// <param name="completed"></param>
        /// <returns></returns>
        private long WriteAllFrameParamRecursive(int frameNo, FinishedProcessing wrote, FinishedProcessing completed, FinishedProcessing error)
        {
            // Writes frames one after another, starting at `frameNo`. The next frame starts only
            // after the current one reports `finished`, and `completed` runs once `frameNo`
            // reaches the frame count. The next frame is posted through `InvokeAsync`, so each
            // step starts from a fresh dispatcher call rather than a deeper stack.
            long rc = 1;

            if (frameNo < TableEditModelData._root._frames._num)
            {
                // `powerOff` is `false`, so no power-off or flash message appears after each
                // frame.
                rc = WriteServoAllParam(frameNo,
                    () =>
                    {
                        if (null != wrote)
                        {
                            wrote();
                        }

                        // `ContextIdle` priority waits until the dispatcher has handled
                        // higher-priority work, including rendering, before the next frame begins.
                        Application.Current.Dispatcher.InvokeAsync(
                            () =>
                            {
                                // The lambda increments this call's captured `frameNo` and passes
                                // the result on. Example: frame 0 finishes, so frame 1 is
                                // requested, and frame 1 in turn requests frame 2.
                                ++frameNo; //戻りながら前回のフレーム番号を++ してしまう対策
                                WriteAllFrameParamRecursive(frameNo, wrote, completed, error);
                            },
                            System.Windows.Threading.DispatcherPriority.ContextIdle);
                    }, () => {
                        if (null != error) { error(); }
                    }, false);
            }
            else
            {
                //SRVに全部書込みが終わったら
                if (null != completed)
                {
                    completed();
                }
            }

            // A non-1 result from starting the write also reaches `error` here. This covers the
            // early returns in `WriteServoValue` that do not call back.
            if ((1 != rc) && (null != error))
            {
                error();
            }
            return rc;
        }
        #endregion

        #region＜再帰処理＞ ReadAllFrameParamRecursive - SRVからフレームごとに読み込む
        /// <summary>
        /// SRVからフレームごとに読み込む
        /// </summary>
        /// <param name="frameNo"></param>
        /// <param name="read"></param>
        /// <param name="completed"></param>
        /// <returns></returns>
        private long ReadAllFrameParamRecursive(int frameNo, FinishedProcessing read, FinishedProcessing completed, FinishedProcessing error)
        {
            // Read-side twin of `WriteAllFrameParamRecursive`. Each frame is read in full, `read`
            // runs after each frame, and the next frame is posted at `ContextIdle` until
            // `completed`.
            long rc = 1;

            if (frameNo < TableEditModelData._root._frames._num)
            {
                rc = ReadServoAllParam(frameNo, () =>
                {
                    if (null != read)
                    {
                        read();
                    }

                    Application.Current.Dispatcher.InvokeAsync(
                        () =>
                        {
                            // The captured `frameNo` is incremented in the queued lambda and
                            // passed to the next call, exactly as in the write chain.
                            ++frameNo; //戻りながら前回のフレーム番号を++ してしまう対策
                            ReadAllFrameParamRecursive(frameNo, read, completed, error);
                        },
                        System.Windows.Threading.DispatcherPriority.ContextIdle);


                }, () =>
                {
                    if (null != error)
                    {
                        error();
                    }
                });
            }
            else
            {
                //SRVから全部読み込みが終わったら
                if (null != completed)
                {
                    completed();
                }
            }

            // A failure to start the read reaches `error` here, in addition to the error path
            // inside `ReadServoValue`.
            if ((1 != rc) && (null != error))
            {
                error();
            }
            return rc;
        }
        #endregion

        #region＜Function＞ GetServoBaseAddress - SVのリード・ライトのベースアドレスの取得
        /// <summary>
        /// SVのリード・ライトのベースアドレスの取得
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private uint GetServoBaseAddress(uint componentId, int frameNo)
        {
            // Finds the servo address base for a frame by walking the frame list in order. A
            // "common" frame uses `com_start_addr`. Every other frame is an axis frame, numbered
            // by how many axis frames come before it. Returns 0 when no frame matches, which
            // callers treat as failure.
            uint baseAddress = 0;
            int axisIndex = 0;

            SlotRegisterData serviceTableEditRegister
               = GetTableEditFileSlotRegisterData(componentId,
                    EvlavanServoTableEditSlotRegisterSOURCE.SERVO, false);

            List<TableEditModel.TableEditModel_Frame> Frames = TableEditModelData._root._frames._frameList;
            for (int i = 0; i < Frames.Count; i++)
            {
                // Common frames never advance `axisIndex`, so they do not shift the numbering of
                // axis frames.
                if (Frames[i]._kind == "common")
                {
                    // 同じフォームNoじゃなければ、処理しない
                    if (Frames[i]._no != frameNo)
                    {
                        continue;
                    };

                    baseAddress = serviceTableEditRegister.com_start_addr;
                    break;
                }

                // 同じフォームNoじゃなければ、処理しない
                if (Frames[i]._no != frameNo)
                {
                    // Each non-matching axis frame passed over moves the index to the next axis
                    // slot.
                    ++axisIndex;
                    continue;
                }

                // Example: frames [common no 0, axis no 1, axis no 2] with `frameNo` 2. Frame 1 is
                // skipped, so `axisIndex` becomes 1, and the base is `first_axis_start_addr` plus
                // one `axis_offset`. The sum is computed in `int` and cast back to `uint`.
                baseAddress = (uint)((int)serviceTableEditRegister.first_axis_start_addr + (int)serviceTableEditRegister.axis_offset * axisIndex);
                break;
            }

            return baseAddress;
        }
        #endregion

        #region＜Function＞ ReadServoValue - EvlaVanServoLib からパラメタ読み込み
        /// <summary>
        /// EVLAVANServoLib からパラメタ読み込み
        /// </summary>
        /// <param name="paramList">読み込みたいパラメタリスト</param>
        /// <returns>読み込んだ結果</returns>
        private long ReadServoValue(int frameNo,
            IList<ItemParameterEditValue> paramList,
            FinishedProcessing finished,
            FinishedProcessing errorOccured,
            E_UPDATE_FACTOR factor = E_UPDATE_FACTOR.READ)
        {
            // Reads a list of cells from the servo in one batch and updates the model as
            // notifications arrive. `factor` is passed on to `SetAxisVal`. With `WRITTEN`, only
            // values that match the model's current value are applied, which this file uses to
            // read back after a failed write.
            long rc = 1;
            uint tmpErr = 0;
            int addrcount = 0;
            uint baseAddress = 0;
            int pos = 0;

            addrcount = paramList.Count;
            // An empty list calls `errorOccured` at once and still returns 1.
            if (addrcount < 1)
            {
                errorOccured();
                return rc;
            }
            baseAddress = GetServoBaseAddress(paramList[0].ComponentId, frameNo);
            // A base of 0 means no frame matched. The read is abandoned with -1 after
            // `errorOccured` runs.
            if (baseAddress == 0)
            {
                errorOccured();
                return -1;
            }

            List<EvlavanServoTableEditRWTargetINFO> valueList =
                new List<EvlavanServoTableEditRWTargetINFO>(addrcount);

            // Requests are deduplicated by nonvolatile address and zero-size entries are dropped.
            // `j` indexes the request list separately from `i`. Example: cells at relative 0x10,
            // 0x10 and 0x14 become two requests.
            HashSet<long> addressSet = new HashSet<long>();
            for (int i = 0, j = 0; i < addrcount; ++i)
            {
                if ((0 < paramList[i].Size) && addressSet.Add(paramList[i].NonvolatileAddress))
                {
                    valueList.Add(new EvlavanServoTableEditRWTargetINFO());

                    // The device address is the cell's relative address plus the frame base.
                    // Notifications are mapped back by subtracting the same base.
                    valueList[j].address = (uint)paramList[i].NonvolatileAddress + baseAddress;
                    valueList[j].size = (ushort)paramList[i].Size;
                    valueList[j].disp = (ushort)paramList[i].DispType;
                    ++j;
                }
            }



            //プログレススタート
            _pwService.SetParamMaxCount(valueList.Count);
            _pwService.StartAxisID(paramList[0].ComponentId);
            _pwService.StartParamName(string.Format("{0}", paramList[0].HeaderName1));

            // The lambda is the batch's status callback. It can run several times, and its
            // behaviour is chosen by `status`.
            rc = _functionServo.YeGetTableEditValueBatchIF(paramList[0].ComponentId, 0, valueList
                             , (uint axis, ExcutiveStatus status, uint[] nextAddress
                             , List<EvlavanServoTableEditRWTargetINFO> notifyParamList) => {
                                 //通知判定
                                 int notifyCount = notifyParamList.Count;
                                 // Notifications for an axis other than this component's axis
                                 // index are ignored.
                                 if (axis != _componentService.GetComponent(paramList[0].ComponentId).GetAxisIndex())
                                 {
                                     return;
                                 }
                                 switch (status)
                                 {
                                     case ExcutiveStatus.Ready:
                                     case ExcutiveStatus.Execute:  //値読み出し
                                         if (0 < notifyCount)
                                         {
                                             _pwService.ParamCountValue(notifyCount);

                                             //読出し途中の判定
                                             while (pos < notifyParamList.Count)
                                             {
                                                 EvlavanServoTableEditRWTargetINFO info = notifyParamList[pos];

                                                 // Several cells can share one address, so the lookup
                                                 // returns a list.
                                                 List<ItemParameterEditValue> tmp
                                                     = GetParameterInfo(info.address - baseAddress);

                                                 //返り値あり＆公開フラグOK
                                                 if (null != tmp)
                                                 {
                                                     if (info.success == 1)
                                                     {
                                                         // On success only the first cell at the address is
                                                         // passed to `SetAxisVal`; any others at that address
                                                         // are not set here.
                                                         ItemParameterEditValue subject = tmp[0];

                                                         // For a plain read the value is always applied. For
                                                         // a `WRITTEN` read-back, only a device value equal
                                                         // to the model's value is applied, which confirms
                                                         // that that write took effect.
                                                         if ((factor != E_UPDATE_FACTOR.WRITTEN)
                                                              || (info.value == subject.AxisVal))
                                                         {
                                                             SetAxisVal(subject.ComponentId, (uint)subject.ParameterId,
                                                                 subject.FrameNumber, subject.TableNumber,
                                                                 subject.ColumnNumber, subject.RowNumber,
                                                                 info.value, factor);
                                                         }
                                                     }
                                                     else
                                                     {
                                                         // On a failed entry, every cell sharing the address
                                                         // is marked as a read error.
                                                         foreach (ItemParameterEditValue val in tmp)
                                                         {
                                                             SetReadErrAxisVal(val.ComponentId, (uint)val.ParameterId,
                                                                 val.FrameNumber, val.TableNumber,
                                                                 val.ColumnNumber, val.RowNumber);
                                                         }
                                                     }
                                                 }
                                                 ++pos;
                                             }

                                             // `nextAddress[0]` names the next parameter to be
                                             // handled, so the progress window can show its
                                             // header.
                                             List<ItemParameterEditValue> tmp2
                                                      = GetParameterInfo(nextAddress[0] - baseAddress);
                                             _pwService.StartParamName(string.Format("{0}", tmp2[0].HeaderName1));
                                         }
                                         break;
                                     case ExcutiveStatus.End:
                                         // `finished` runs on `End` only when that notification
                                         // carries entries.
                                         if (0 < notifyCount)
                                         {
                                             _pwService.ParamCountValue(notifyCount);

                                             if (null != finished) { finished(); }
                                         }
                                         break;
                                     case ExcutiveStatus.Busy: //接続しているけど、通信できない
                                     case ExcutiveStatus.Error: //接続していない
                                     case ExcutiveStatus.Invalid: //コンポーネントの情報がない
                                     default:
                                         // `Busy`, `Error`, `Invalid` and any unknown status are
                                         // all recorded as a communication error for the
                                         // component, then `errorOccured` is called.
                                         _errorService.SetCommStatusError(paramList[0].ComponentId, status);

                                         if (null != errorOccured)
                                         {
                                             errorOccured();
                                         }
                                         break;
                                 }
                             });
            // A non-1 return means the batch itself did not start. The library's last error code
            // is recorded against the component.
            if (1 != rc)
            {
                _functionServo.YeGetLastErrorIF(ref tmpErr);
                _errorService.SetError(paramList[0].ComponentId, tmpErr);
                if (null != errorOccured)
                {
                    errorOccured();
                }
            }

            return rc;
        }
        #endregion

        #region＜Function＞ WriteServoValue - EvlavanServoLib へパラメタ書き込み
        /// <summary>
        /// EVLAVANServoLib へパラメタ書き込み
        /// </summary>
        /// <param name="frameNo">書き込みたいパラメタフォーム</param>
        /// <param name="paramList">書き込みたいパラメタリスト</param>
        /// <returns>書き込んだ結果</returns>
        private long WriteServoValue(int frameNo,
            IList<ItemParameterEditValue> paramList,
            FinishedProcessing finished,
            FinishedProcessing errorOccured,
            bool powerOff = true)
        {
            // Writes a list of cells to the servo in one batch. As successes are reported, each
            // cell is confirmed through `SetAxisVal` with `WRITTEN`, and the method collects
            // whether any affected sub-item calls for a power-off or flash-save notice. On an
            // error status it reads the same cells back before reporting.
            long rc = 1;
            uint tmpErr = 0;
            uint baseAddress = 0;
            List<EvlavanServoTableEditRWTargetINFO> writeList;
            HashSet<long> addressSet;
            int addrcount = 0;
            int pos = 0;
            bool isShowMessage = false;
            bool isSaveFlash = false;

            addrcount = paramList.Count;
            // Unlike the read path, an empty list or a zero base returns without calling either
            // callback, so the caller sees only the return value.
            if (addrcount < 1)
            {
                return rc;
            }

            baseAddress = GetServoBaseAddress(paramList[0].ComponentId, frameNo);
            if (baseAddress == 0)
            {
                return -1;
            }

            writeList = new List<EvlavanServoTableEditRWTargetINFO>(addrcount);
            addressSet = new HashSet<long>();
            for (int i = 0, j = 0; i < addrcount; ++i)
            {
                // Read-only cells (nonzero `IsReadOnly`) and zero-size cells are left out, and
                // addresses are deduplicated. Each request carries the model's current `AxisVal`.
                if ((0 < paramList[i].Size) && (0 == paramList[i].IsReadOnly)
                    && addressSet.Add(paramList[i].NonvolatileAddress))
                {
                    writeList.Add(new EvlavanServoTableEditRWTargetINFO());

                    writeList[j].address = (uint)paramList[i].NonvolatileAddress + baseAddress;
                    writeList[j].size = (ushort)paramList[i].Size;
                    writeList[j].disp = (ushort)paramList[i].DispType;
                    writeList[j].value = paramList[i].AxisVal;
                    ++j;
                }
            }

            _pwService.SetParamMaxCount(writeList.Count);
            _pwService.StartAxisID(paramList[0].ComponentId);
            // Progress shows the header with the value being written, as "name:value".
            _pwService.StartParamName(string.Format("{0}:{1}", paramList[0].HeaderName1
                                                             , paramList[0].AxisVal));

            rc = _functionServo.YeSetTableEditValueBatchIF(paramList[0].ComponentId, 0
                                        , writeList , (uint axis, ExcutiveStatus status
                                        , uint[] nextAddress, List<EvlavanServoTableEditRWTargetINFO> notifyParamList) => {
                                             //書き込み成功数の判定
                                             int notifyCount = notifyParamList.Count;
                                             // Notifications for other axes are ignored, as on the
                                             // read path.
                                             if (axis != _componentService.GetComponent(paramList[0].ComponentId).GetAxisIndex())
                                             {
                                                 return;
                                             }
                                             ExcutiveStatus tmpStatus = status;
                                             switch (tmpStatus)
                                             {
                                                 // `Execute` reports newly written entries. `pos`
                                                 // persists across notifications in the same way as
                                                 // on the read path.
                                                 case ExcutiveStatus.Execute:  //値書込み
                                                     if (0 < notifyCount)
                                                     {
                                                         _pwService.ParamCountValue(notifyCount);

                                                         //書込み途中の判定
                                                         while (pos < notifyParamList.Count)
                                                         {
                                                             EvlavanServoTableEditRWTargetINFO info = notifyParamList[pos];
                                                             List<ItemParameterEditValue> tmp
                                                                 = GetParameterInfo(info.address - baseAddress);
                                                             if ((null != tmp) && (info.success == 1))
                                                             {
                                                                 ItemParameterEditValue subject = tmp[0];
                                                                 // The sub-items at the same component, frame and
                                                                 // address are collected so that their edit flags can
                                                                 // be compared before and after the write.
                                                                 IList<ItemParameterEditValue> nibbles 
                                                                    = GetNibbleDataList(subject.ComponentId
                                                                                      , subject.FrameNumber
                                                                                      , subject.NonvolatileAddress);

                                                                 // A snapshot of each sub-item's edit flag is taken
                                                                 // before `SetAxisVal` runs, because the two loops
                                                                 // below look for flags that `SetAxisVal` changed.
                                                                 List<bool> editFlgs = new List<bool>();
                                                                 foreach (ItemParameterEditValue nibble_unko in nibbles)
                                                                 {
                                                                     editFlgs.Add(nibble_unko.EditFlg);
                                                                 }

                                                                 SetAxisVal(subject.ComponentId, (uint)subject.ParameterId,
                                                                    subject.FrameNumber, subject.TableNumber,
                                                                    subject.ColumnNumber, subject.RowNumber,
                                                                    info.value, E_UPDATE_FACTOR.WRITTEN);

                                                                 // A sub-item with `EffectiveTiming` 0 whose edit
                                                                 // flag changed turns the notice on. Once set, the
                                                                 // flag stays on for the rest of the batch.
                                                                 if (isShowMessage == false)
                                                                 {
                                                                     for (int i = 0; i < nibbles.Count; i++)
                                                                     {
                                                                         if ((nibbles[i].EffectiveTiming == 0) && (nibbles[i].EditFlg != editFlgs[i]))
                                                                         {
                                                                             isShowMessage = true;
                                                                             break;
                                                                         }
                                                                     }
                                                                 }

                                                                 // A sub-item with `Flash` equal to 1 whose edit flag
                                                                 // changed switches the notice to the flash-save
                                                                 // text. This flag is also sticky for the batch.
                                                                 if (isSaveFlash == false)
                                                                 {
                                                                     for (int i = 0; i < nibbles.Count; i++)
                                                                     {
                                                                         if ((nibbles[i].Flash == 1) && (nibbles[i].EditFlg != editFlgs[i]))
                                                                         {
                                                                             isSaveFlash = true;
                                                                             break;
                                                                         }
                                                                     }
                                                                 }
                                                             }
                                                             ++pos;
                                                         }

                                                         List<ItemParameterEditValue> tmp2
                                                                  = GetParameterInfo(nextAddress[0] - baseAddress);
                                                         _pwService.StartParamName(string.Format("{0}:{1}", 
                                                                                tmp2[0].HeaderName1,tmp2[0].AxisVal));
                                                     }
                                                     break;
                                                 case ExcutiveStatus.End: //終了
                                                     if (0 < notifyCount)
                                                     {
                                                         _pwService.ParamCountValue(notifyCount);
                                                         // The non-short-circuit `&` on two bools gives the
                                                         // same result as `&&`. The notice needs both
                                                         // `powerOff` and at least one flagged sub-item.
                                                         if (powerOff & isShowMessage)
                                                         {
                                                             //保存フラッシュがオンになっている時メッセージを変える。
                                                             if (isSaveFlash)
                                                             {
                                                                 // The flash-save text takes priority over the
                                                                 // power-off text when both conditions hold.
                                                                 Application.Current.Dispatcher
                                                                    .Invoke(
                                                                        () => {
                                                                            string msg = _resourceService.GetResourceString(_resxName, "MB_WARN_SAVEFLASH_EXP");
                                                                            _msgboxService.ShowMsg(msg
                                                                                                , System.Windows.Forms.MessageBoxButtons.OK
                                                                                                , System.Windows.Forms.MessageBoxIcon.Asterisk
                                                                                                , System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                                                        }
                                                                    );
                                                             }
                                                             else
                                                             {
                                                                 Application.Current.Dispatcher
                                                                    .Invoke(
                                                                        () => {
                                                                            string msg = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                                                                            _msgboxService.ShowMsg(msg
                                                                                                , System.Windows.Forms.MessageBoxButtons.OK
                                                                                                , System.Windows.Forms.MessageBoxIcon.Asterisk
                                                                                                , System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                                                        }
                                                                    );
                                                             }
                                                         }
                                                     }

                                                     // Unlike the read path, `finished` runs on `End`
                                                     // even when that notification carries no entries.
                                                     if (null != finished) { finished(); }
                                                     break;
                                                 case ExcutiveStatus.Busy: //接続しているけど、通信できない
                                                 case ExcutiveStatus.Error: //接続していない
                                                 case ExcutiveStatus.Invalid: //コンポーネントの情報がない
                                                 default:
                                                     // On a failure status, a read-back of the whole list
                                                     // is posted at `Background` priority. It uses
                                                     // `WRITTEN`, so only values that match the model are
                                                     // confirmed.
                                                     Application.Current.Dispatcher
                                                        .InvokeAsync(
                                                            () => {
                                                                // `tmpError` is used for both outcomes of the
                                                                // read-back. Either way, the write error message is
                                                                // shown on the UI thread and then `errorOccured`
                                                                // runs.
                                                                FinishedProcessing tmpError = () => {
                                                                    Application.Current.Dispatcher
                                                                        .Invoke(
                                                                            () => {
                                                                                ShowServoWriteErrorMessage(paramList[0].ComponentId
                                                                                                         , frameNo
                                                                                                         , status
                                                                                                         , nextAddress);
                                                                            })
                                                                        ;
                                                                    if (null != errorOccured)
                                                                    {
                                                                        errorOccured();
                                                                    }
                                                                };

                                                                ReadServoValue(frameNo, paramList,
                                                                       tmpError, tmpError,
                                                                       E_UPDATE_FACTOR.WRITTEN);
                                                            }
                                                            , System.Windows.Threading.DispatcherPriority.Background);
                                                     break;
                                                 // `Ready` carries nothing to act on during a write.
                                                 case ExcutiveStatus.Ready:
                                                     break;
                                             }
                                         });
            // A failure to start the batch records the library's last error for the component,
            // then calls `errorOccured`.
            if (1 != rc)
            {
                _functionServo.YeGetLastErrorIF(ref tmpErr);
                _errorService.SetError(paramList[0].ComponentId, tmpErr);

                if (null != errorOccured)
                {
                    errorOccured();
                }
            }

            return rc;
        }
        #endregion
    }
}

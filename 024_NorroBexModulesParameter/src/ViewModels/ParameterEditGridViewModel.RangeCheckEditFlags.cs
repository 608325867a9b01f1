/*
 * Validates and applies edits made in the parameter grid, one column per axis. The methods find an
 * axis's values by turning its component ID into a column name with GetAxisBindingName and reading
 * that column's Tag as a List<ItemParameterEditValue>. A new value is checked in three ways: by
 * its text format (hex, nibble or bit), against range entries whose bounds depend on other
 * parameters, and against limit scripts that are run as C# boolean expressions. Other helpers read
 * the edit, flash and project-save flags, raise Profinet user-unit and telegram-map write flags
 * (InitProfinetWriteFlg clears them again), hide axis columns, hook window activation messages,
 * and give the axis component IDs to the interprocess event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using C1.WPF.FlexGrid;
using C1.WPF.FlexGridFilter;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Functions;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using System.Collections;
using System.Threading.Tasks;
using static NorroBex.Infrastructure.InterprocessCom.Profinet;
using NorroBex.Modules.Parameter.DataItem;
using static NorroBex.Modules.Parameter.Common.ParameterConstant;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// パラメータ編集グリッド用ガビューモデル
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        /// データ入力チェック
        /// </summary>
        /// <param name="sCheckVal">チェックデータ</param>
        /// <param name="iSize">チェックサイズ</param>
        /// <param name="iErr">エラー時：1 / 入力文字処置失敗：2 / サイズ異常：3</param>
        /// <returns>正常時：true,異常時：false</returns>
        private bool CheckTypeHexStringAndSize(string sCheckVal, int iSize, ref int iErr)
        {
            // bRet is never set to true, so every early return reports failure, with iErr holding
            // the code of the stage that failed.
            bool bRet = false;

            // Only decimal digits and hex letters in either case are accepted, so a "0x" prefix, a
            // sign or a space fails at stage 2.
            char[] mChkweek = "0123456789AaBbCcDdEeFf".ToCharArray();   // WORDまたはDWORD

            // iErr is set before each stage, so an early return leaves that stage's code: 2 for a
            // bad character, 3 for a value out of range.
            iErr = 2;
            char[]  CheckData = sCheckVal.ToCharArray();
            for (int i = 0; i < CheckData.Length; i++)
            {
                if (!mChkweek.Contains(CheckData[i]))
                {
                    return bRet; // 入力文字処置失敗
                }
            }
            // Size stage: with iSize 2, "FFFF" parses as a ushort and passes, while "10000"
            // overflows and returns with code 3. An empty string passes the character loop but
            // fails TryParse, so it also reports 3.
            iErr = 3;
            // Only a size of 2 selects the 16-bit range; every other size is checked against the
            // 32-bit unsigned range.
            if (iSize == 2)
            {
                ushort usVal = 0;
                if (!ushort.TryParse(sCheckVal, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out usVal))
                {
                    return bRet; // WORDサイズを超える
                }
            }
            else
            {
                uint usVal = 0;
                if (!uint.TryParse(sCheckVal, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out usVal))
                {
                    return bRet; // DWORDサイズを超える
                }
            }

            return true;
        }

        /// <summary>
        /// データ入力チェック
        /// </summary>
        /// <param name="sCheckVal">チェックデータ</param>
        /// <param name="info">パラメータ情報</param>
        /// <param name="iErr">エラー時：1 / 入力文字処置失敗：2 / サイズ異常：3</param>
        /// <returns>正常時：true,異常時：false</returns>
        private bool CheckNibbleContent(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRet = false;

            // Same character set as the word/dword check; the input is a nibble code that may be
            // followed by a label.
            char[] mChkweek = "0123456789AaBbCcDdEeFf".ToCharArray();   // ニブル
            char[] del = "：".ToCharArray();          // 区切文字

            // Only the text before the first full-width colon is checked, so "3：label" is
            // validated as "3". Split always returns at least one element, so index 0 exists.
            string sVal = sCheckVal.Split(del)[0];

            iErr = 2;
            // Input that starts with the colon, or is empty, leaves an empty code part and fails
            // with 2.
            if (string.IsNullOrEmpty(sVal))
            {
                return bRet; // 入力文字処置失敗
            }
            char[]  CheckData = sVal.ToCharArray();
            for (int i = 0; i < CheckData.Length; i++)
            {
                if (!mChkweek.Contains(CheckData[i]))
                {
                    return bRet; // 入力文字処置失敗
                }
            }
            iErr = 3;
            // info.Size is compared with the number of hex digits typed. For example, Size 1 with
            // "1F" fails with 3.
            if (info.Size < sVal.Length)
            {
                return bRet; // サイズ異常
            }

            // Code 5 means the value is well formed but is not one of the defined entries.
            iErr = 5;
            // The characters were already checked, so this parses as hex. For example, "1F"
            // becomes 31, which is then narrowed to ushort for the dictionary lookup.
            uint uVal = uint.Parse(sVal, NumberStyles.AllowHexSpecifier);
            if (!info.ClassNibbleContent.ContainsKey((ushort)uVal))
            {
                return bRet; // 指定名がない異常
            }

            return true;
        }

        /// <summary>
        /// データ入力チェック
        /// </summary>
        /// <param name="sCheckVal">チェックデータ</param>
        /// <param name="info">パラメータ情報</param>
        /// <param name="iErr">エラー時：1 / 入力文字処置失敗：2 / サイズ異常：3</param>
        /// <returns>正常時：true,異常時：false</returns>
        private bool CheckBitContent(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRet = false;

            // Bit content only accepts the digits 0 and 1; the label after the colon is cut off as
            // in the nibble check.
            char[] mChkweek = "01".ToCharArray();   // ビット
            char[] del = "：".ToCharArray();          // 区切文字

            string sVal = sCheckVal.Split(del)[0];

            iErr = 2;
            if (string.IsNullOrEmpty(sVal))
            {
                return bRet; // 入力文字処置失敗
            }
            char[] CheckData = sVal.ToCharArray();
            for (int i = 0; i < CheckData.Length; i++)
            {
                if(!mChkweek.Contains(CheckData[i]))
                {
                    return bRet; // 入力文字処置失敗
                }
            }
            iErr = 3;
            // Here Size limits the number of binary digits, so Size 2 with "101" fails with 3.
            if (info.Size < sVal.Length)
            {
                return bRet; // サイズ異常
            }

            iErr = 5;
            // Base-2 parse: "101" becomes 5, which is looked up in the same ClassNibbleContent
            // dictionary without narrowing.
            uint uVal = Convert.ToUInt32(sVal, 2);
            if (!info.ClassNibbleContent.ContainsKey(uVal))
            {
                return bRet; // 指定名がない異常
            }

            return true;
        }

        /// <summary>
        /// プロジェクト保存フラグをセットする
        /// </summary>
        /// <param name="compID">軸コンポーネントID</param>
        /// <param name="bSetFlg">プロジェクト保存フラグ</param>
        private void SetProjectSaveMark(uint compID, bool bSetFlg)
        {
            // Headers are matched by the parent (servo) component, so every axis under the same
            // parent is considered, not only compID itself.
            uint servoCmpId = _componentService.GetComponentParentID(compID);
            List<ItemParameterHeader> setList = this._HeaderItem.Where(x => x.ServoId == servoCmpId).ToList();
            // If no header belongs to that parent, no flag changes.
            if (setList == null || setList.Count() <= 0)
            {
                return;
            }
            // カラム情報を取得
            GridPanel cols = FlexGridItem.ColumnHeaders;
            foreach (ItemParameterHeader setHeader in setList)
            {
                // A header is changed only when its flag differs and its axis still has a column
                // in the grid. Headers without a column keep their old flag.
                if (setHeader.ProjectSaveFlg != bSetFlg)
                {
                    //軸コンポーネントIDからカラム名（ID）を取得
                    string sCol = _observableParameterModel.GetAxisBindingName(setHeader.CompornentId);
                    if (cols.Columns.Contains(sCol))
                    {
                        setHeader.ProjectSaveFlg = bSetFlg;
                    }
                }
            }

        }

        /// <summary>
        /// 編集した値があるかチェックする
        /// </summary>
        /// <param name="compoId"></param>
        /// <returns></returns>
        private bool CheckEditingData(uint compoId)
        {
            // Returns false when the axis has no column or the column Tag is not a list of edit
            // values. Otherwise it returns true if any value is marked edited.
            GridPanel cols = FlexGridItem.ColumnHeaders;

            bool chkFlg = false;

            //軸コンポーネントIDからカラム名（ID）を取得
            string sCol = _observableParameterModel.GetAxisBindingName(compoId);

            if (!cols.Columns.Contains(sCol))
            {
                return chkFlg;
            }

            var values = cols.Columns[sCol].Tag as List<ItemParameterEditValue>;
            if (values == null)
            {
                return chkFlg;
            }

            IEnumerable<ItemParameterEditValue> info = values.Where(x => x.EditFlg == true);
            if (info != null && info.Count() > 0)
            {
                chkFlg = true;
            }

            return chkFlg;
        }

        /// <summary>
        /// ユーザー単位変更のタイプを取得
        /// </summary>
        /// <param name="compoId"></param>
        /// <param name="userUnitsFlg"></param>
        /// <param name="editing"></param>
        /// <returns></returns>
        private uint GetUserUnitDataFlg(uint compoId, uint userUnitsFlg, bool editing)
        {
            // Bits are ORed into the incoming userUnitsFlg, so bits the caller already set are
            // kept. A missing column or list returns the input unchanged.
            GridPanel cols = FlexGridItem.ColumnHeaders;

            //軸コンポーネントIDからカラム名（ID）を取得
            string sCol = _observableParameterModel.GetAxisBindingName(compoId);

            if (!cols.Columns.Contains(sCol))
            {
                return userUnitsFlg;
            }

            var values = cols.Columns[sCol].Tag as List<ItemParameterEditValue>;
            if (values == null)
            {
                return userUnitsFlg;
            }
            if (values.Count() > 0)
            {
                foreach (var cellVal in values)
                {
                    // With editing true, only edited cells add bits. With editing false, every
                    // cell of the axis adds bits. For example, editing true with only parameter
                    // 2822 edited adds just the velocity bit.
                    if (!editing || cellVal.EditFlg)
                    {
                        // Each bit is triggered by either ID of its pair; IDs outside the three
                        // pairs add nothing.
                        if (cellVal.ParameterId == 2818 || 
                            cellVal.ParameterId == 2820)
                        {
                            userUnitsFlg |= (uint)StProfinetUserUnit.UserUnit_Flag.USER_UNIT_POSITION;
                        }
                        else if (cellVal.ParameterId == 2822 || 
                            cellVal.ParameterId == 2824)
                        {
                            userUnitsFlg |= (uint)StProfinetUserUnit.UserUnit_Flag.USER_UNIT_VELOCITY;
                        }
                        else if (cellVal.ParameterId == 2826 || 
                            cellVal.ParameterId == 2828)
                        {
                            userUnitsFlg |= (uint)StProfinetUserUnit.UserUnit_Flag.USER_UNIT_ACCELERATION;
                        }
                    }
                }
            }

            return userUnitsFlg;
        }

        /// <summary>
        /// ProfinetパラメータReadボタンによるパラメータの取得
        /// </summary>
        /// <param name="compornentId"></param>
        private void ReadProfinetPrameter(uint compornentId)
        {
            //テレグラムマップ、ユーザー単位情報を読み出す
            Servo_Profinet_Parameter_Read(compornentId);

            // The user-unit min/max values are set only when the read leaves a UserUnitValue above
            // zero.
            if (_observableParameterModel.UserUnitValue > 0)
            {
                //ユーザー単位の最大値・最小値をセット
                SetUserUnitParameterMinMax(compornentId);
            }
        }

        /// <summary>
        /// テレグラムマップ 書込み処理　書き込みフラグをセットする
        /// </summary>
        /// <param name="compoId"></param>
        private void SetTelegramMapWriteFlg(uint compoId, bool editing)
        {
            // Same column and Tag lookup as the other per-axis helpers; a missing column or list
            // leaves every flag unchanged.
            GridPanel cols = FlexGridItem.ColumnHeaders;

            //軸コンポーネントIDからカラム名（ID）を取得
            string sCol = _observableParameterModel.GetAxisBindingName(compoId);

            if (!cols.Columns.Contains(sCol))
            {
                return;
            }

            var values = cols.Columns[sCol].Tag as List<ItemParameterEditValue>;
            if (values == null)
            {
                return;
            }
            if (values.Count() > 0)
            {
                foreach (var cellVal in values)
                {
                    if (!editing || cellVal.EditFlg)
                    {
                        // Only parameter 3104 is looked at. The first such value that matches one
                        // of the cases raises exactly one flag and ends the loop; a value that
                        // matches none lets the loop go on.
                        if (cellVal.ParameterId == 3104)
                        {
                            if (cellVal.AxisVal == (uint)Profinet_TelMap_TelConfType.PnparTelMapPrmChk_No_Telegram)
                            {
                                _observableParameterModel.IsWriteTeleMapNoTelegram = true;
                                break;
                            }
                            else if (cellVal.AxisVal == PRM_VALUE_TELEMAP_FREE_TELE_CONF)
                            {
                                _observableParameterModel.IsWriteTeleMapFreeTeleConf = true;
                                break;
                            }
                            //テレグラム 101～106 対応 STD_TLG_SB1～STD_TLG_SB6は無いので除外
                            else if (cellVal.AxisVal == (uint)Profinet_TelMap_TelConfType.PnparTelMapPrmChk_Std_Tlg ||
                                     cellVal.AxisVal == (uint)Profinet_TelMap_TelConfType.PnparTelMapPrmChk_Std_Tlg1 ||
                                     cellVal.AxisVal == (uint)Profinet_TelMap_TelConfType.PnparTelMapPrmChk_Std_Tlg2 ||
                                     cellVal.AxisVal == (uint)Profinet_TelMap_TelConfType.PnparTelMapPrmChk_Std_Tlg4 ||
                                     cellVal.AxisVal == (uint)Profinet_TelMap_TelConfType.PnparTelMapPrmChk_Std_TlgVar ||
                                     cellVal.AxisVal == 100)
                            {
                                // This method only ever sets flags to true; they are cleared by
                                // InitProfinetWriteFlg, which has to run before a new write cycle.
                                _observableParameterModel.IsWriteTeleMapStandardGeneralTelegramRequest = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Profinetパラメータの変更状態を初期化する
        /// </summary>
        private void InitProfinetWriteFlg()
        {
            // Resets the user-unit value, all user-unit and telegram-map write flags, and the
            // cooperation error counter, so flags raised in an earlier cycle do not carry over.
            _observableParameterModel.UserUnitValue = 0;
            _observableParameterModel.IsWriteUserUnitError = false;
            _observableParameterModel.IsWriteUserUnitPosition = false;
            _observableParameterModel.IsWriteUserUnitVelocity = false;
            _observableParameterModel.IsWriteUserUnitAcceleration = false;
            _observableParameterModel.IsWriteTeleMapNoTelegram = false;
            _observableParameterModel.IsWriteTeleMapFreeTeleConf = false;
            _observableParameterModel.IsWriteTeleMapStandardGeneralTelegramRequest = false;
            _observableParameterModel.IsWriteTeleMapStandardGeneralTelegram = false;
            _observableParameterModel.IsYMW7CoopErrorCount = 0;
        }

        /// <summary>
        /// 編集データがあるかチェックする
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private bool CheckNeedFlashData(uint componentId)
        {
            // Returns false unless the axis is in DictAxisInfo with a non-null header, is switched
            // on (OnFlg), has a grid column, and has a list Tag.
            GridPanel cols = FlexGridItem.ColumnHeaders;

            bool chkFlg = false;

            Dictionary<uint, ItemParameterHeader> dictAxis = _observableParameterModel.DictAxisInfo;
            if (dictAxis.ContainsKey(componentId))
            {
                var hederInfo = dictAxis[componentId];
                if (hederInfo != null)
                {
                    // The loop only acts on the entry whose key equals componentId; if that axis's
                    // OnFlg is off, nothing needs flashing.
                    foreach (var axis in dictAxis)
                    {
                        if (componentId == axis.Key && !axis.Value.OnFlg)
                        {
                            return chkFlg;
                        }
                    }
                    //軸コンポーネントIDからカラム名（ID）を取得
                    string sCol = _observableParameterModel.GetAxisBindingName(componentId);

                    if (!cols.Columns.Contains(sCol))
                    {
                        return chkFlg;
                    }

                    var values = cols.Columns[sCol].Tag as List<ItemParameterEditValue>;
                    if (values == null)
                    {
                        return chkFlg;
                    }

                    // True when at least one value of the axis has NeedFlashFlg set.
                    IEnumerable<ItemParameterEditValue> info = values.Where(x => x.NeedFlashFlg == true);
                    if (info != null && info.Count() > 0)
                    {
                        chkFlg = true;
                    }
                }
            }

            return chkFlg;
        }

        /// <summary>
        /// プロジェクト保存フラグを取得する
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private bool CheckProjectSaveFlg(uint compornentId)
        {
            // Returns false when the axis is unknown or its header is null.
            bool chkFlg = false;

            Dictionary<uint, ItemParameterHeader> dictAxis = _observableParameterModel.DictAxisInfo;
            if (dictAxis.ContainsKey(compornentId))
            {
                var hederInfo = dictAxis[compornentId];
                if (hederInfo != null)
                {
                    // ミラーコピー実行中の場合
                    if (_interprocComService.AppExecMode == AppExecMode.MirrorCopy)
                    {
                        //ミラーコピーのコピー先軸であれば、編集保存を行わない
                        if (hederInfo.OnFlg != true)
                        {
                            chkFlg = hederInfo.ProjectSaveFlg;
                        }
                    }
                    else
                    {
                        chkFlg = hederInfo.ProjectSaveFlg;
                    }
                }
            }

            return chkFlg;
        }

        /// <summary>
        /// 現在表示している軸のカラムを削除する
        /// </summary>
        /// <param name="idList"></param>
        private void RemoveAxisCol(List<uint> idList)
        {
            //軸情報比較表示状態の場合
            if (this._CompareFlg != (int)CompareMode.Normal)
            {
                //軸情報比較表示終了する
                this.Menu_Compare_End();
            }

            // Each axis column is hidden rather than removed; component IDs without a column are
            // skipped.
            foreach (uint i in idList)
            {
                //軸コンポーネントIDからカラム名（ID）を取得
                string colId = _observableParameterModel.GetAxisBindingName(i);
                if (FlexGridItem.Columns.Contains(colId))
                {
                    //列を消す(C1FlexのColumn.Removeだと、カラムが消えるが、挿入した値が消えないので、Visibleにしてうける。)
                    FlexGridItem.Columns[colId].Visible = false;
                }
            }

            // Rows to delete are collected first and removed after the scan, which runs over a
            // ToList snapshot of DispData.
            List<ItemParameterDisp> delItem = new List<ItemParameterDisp>();
            foreach (var disp in DispData.ToList())
            {
                foreach (uint i in idList)
                {
                    //表示データの値を消す
                    short axisIndex = _observableParameterModel.GetAxisBindingIndex(i);
                    if (axisIndex != -1)
                    {
                        // The axis value of the row is cleared by writing an empty string and then
                        // null; axes with no binding index (-1) are skipped.
                        disp.SetAxisValue(axisIndex, string.Empty);
                        disp.SetAxisValue(axisIndex, null);
                    }
                }

                //他の軸のデータがない表示データを一旦消す為、確認
                bool bAxisVal = false;
                // A row is kept if any header still has a non-empty value at its AxisIndex. The
                // removed axes were just cleared, so only values of the remaining axes can keep a
                // row.
                foreach (var head in this._HeaderItem)
                {
                    if(!string.IsNullOrEmpty(disp.GetAxisValue(head.AxisIndex)))
                    {
                        bAxisVal = true;
                        break;
                    }
                }
                if (!bAxisVal)
                {
                    //すでに値を消去しているので消しはしない
                    delItem.Add(disp);
                }
            }
            //非表示の軸のデータのない表示行データを消す
            foreach (var disp in delItem)
            {
                // Removes the rows that no longer have a value for any axis.
                DispData.Remove(disp);
            }

            //非表示とした軸の情報を削除する
            _observableParameterModel.DeleteServoList(idList);

            //現在の軸情報がない場合
            if (_observableParameterModel.DictAxisInfo.Count() == 0)
            {
                //モードレスダイアログを閉じる
                CloseView();
            }
            else
            {
                //グリッド軸情報を設定する
                SetAxisCol();

                //現在の画面に合わせた分類名に切り替える
                _observableParameterModel.ReloadCategory();

                // Categories are reloaded before the update command runs, so the refresh uses the
                // category names for the remaining axes.
                CategoryUpdateCommand.Execute();
            }
        }

        /// <summary>
        /// フレックスの表示コラムからパラメータの属性情報を取得する
        /// </summary>
        /// <param name="col">表示データのコラムId</param>
        /// <param name="row">表示データの行Id</param>
        /// <returns>属性情報</returns>
        private ItemParameterEditValue GetCellParameterInfo(int col, int row)
        {
            // Returns null for negative or out-of-range indices, for a row whose DataItem is not
            // an ItemParameterDisp, or for a column whose Tag is not a list of edit values.
            ItemParameterEditValue cellinfo = null;

            C1FlexGrid flex = FlexGridItem;

            if (flex != null && col >= 0 && row >= 0 && flex.Columns.Count > col && flex.Rows.Count > row)
            {
                var disp = flex.Rows[row].DataItem as ItemParameterDisp;
                if (disp != null)
                {
                    var cellref = flex.Columns[col].Tag as List<ItemParameterEditValue>;
                    if (cellref != null)
                    {
                        // A cell's info must match the row on ParameterId, ClassFlg and ClassPos
                        // together; Find returns the first match, or null.
                        cellinfo = cellref.Find(x => x.ParameterId == disp.ParameterId &&
                                                     x.ClassFlg == disp.ClassFlg &&
                                                     x.ClassPos == disp.ClassPos);
                    }
                }
            }

            return cellinfo;
        }

        /// <summary>
        /// パラメータ範囲情報から、指定パラメータの範囲情報を取得する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="ParameterId">パラメータID</param>
        /// <returns>範囲情報</returns>
        private ItemParameterRange GetParamRangeInfo(uint compornentId, long ParameterId)
        {
            // Returns null when the axis has no range list, the list is empty, or no entry has
            // this ParameterId.
            ItemParameterRange info = null;

            var prmInfo = _observableParameterModel.GetAxisPrmRangeDict(compornentId) as List<ItemParameterRange>;

            if (prmInfo != null && prmInfo.Count != 0)
            {
                info = prmInfo.Find(x => x.ParameterId == ParameterId);
            }

            return info;
        }

        /// <summary>
        /// パラメータリミット情報から、指定パラメータのリミット情報を取得する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="ParameterId">パラメータID</param>
        /// <returns>リミット情報</returns>
        private ItemParameterLimit GetParamLimitInfo(uint compornentId, long ParameterId)
        {
            // Same lookup as GetParamRangeInfo, but in the axis's limit list.
            ItemParameterLimit info = null;

            var prmInfo = _observableParameterModel.GetAxisPrmLimitDict(compornentId) as List<ItemParameterLimit>;

            if (prmInfo != null && prmInfo.Count != 0)
            {
                info = prmInfo.Find(x => x.ParameterId == ParameterId);
            }

            return info;
        }

        /// <summary>
        /// 入力データからパラメータの範囲チェックする
        /// </summary>
        /// <param name="sCheckVal">入力データ</param>
        /// <param name="info">パラメータ情報</param>
        /// <param name="iErr">エラー情報</param>
        /// <param name="errDetail">チェックエラー内容</param>
        /// <returns>Trueの時：正常、Flaseの時：異常 </returns>
        private bool ParamInfoRangeCheck(string sCheckVal, ItemParameterEditValue info, ref int iErr, ref string errDetail)
        {
            // Checks whether the candidate value of info would push any other parameter, whose min
            // or max depends on info, outside its range. The value of info itself is not checked
            // against its own range here.
            uint uVal = 0;
            long DestVal = 0;

            var prmInfo = _observableParameterModel.GetAxisPrmRangeDict(info.CompornentId) as List<ItemParameterRange>;

            // With no range list for the axis there is nothing to compare, so the value passes.
            if (prmInfo == null || prmInfo.Count == 0)
            {
                return true;
            }

            string sTgVal = sCheckVal;
            // タグ値を表示値に変換
            if (_RefUnitSelectedFlg && info.RefUnitFlg)
            {
                switch (info.DispType)
                {
                case (int)PARAM_DISP_TYPE.PRM_DISP_TYPE_INT_HEX: // 符号あり10進数、16進数
                    sTgVal = ((long)Math.Round(Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                    break;
                default: // 符号なし10進数、16進数
                    sTgVal = ((ulong)Math.Round(Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                    break;
                }
            }

            // 入力値の確認
            if (!ParameterCommon.TryParse_ParamVal(sTgVal, info.DispType, info.Size, out uVal))
            {
                iErr = (int)PARAM_VAL_CHECK_CODE.CELL_DATA_INT_ERR;
                return false;
            }

            // For signed edit types the raw 32-bit pattern is read as int, so 0xFFFFFFFF becomes
            // -1. Otherwise it stays unsigned (4294967295).
            if (info.EditType == (uint)EDIT_TYPE.TYPE_INT || 
                EDIT_TYPE.TYPE_INT_INV == (EDIT_TYPE)info.EditType ||
                ParameterCommon.CHECK_CommonEditType(info.EditType, (int)EDIT_TYPE.TYPE_INT))
            {
                DestVal = (int)uVal;
            }
            else
            {
                DestVal = uVal;
            }

            bool retCode = true;

            // 編集値に上下限値パラメータがある場合、上下限値比較チェック
            foreach (var info1 in prmInfo.Where(x => x.RangeType == (int)PARAM_RNG_LIM_TYPE.PRM_RANGE_TYPE_VAL &&
                                                   x.Min.Kind != "0" && x.Min.Val == info.ParameterId ||
                                                   x.Max.Kind != "0" && x.Max.Val == info.ParameterId).
                                             OrderBy(x => x.ParameterId))
            {
                long minval = 0;
                long maxval = 0;

                // 変更値から上限下限の値を取得する
                if (info1.Min.Kind != "0" && info1.Min.Val == info.ParameterId)
                {
                    minval = _observableParameterModel.ConvRangeValue(info1.Min.Conv, DestVal);
                }
                else
                {
                    minval = _observableParameterModel.GetRangeValue(info.CompornentId, info1.Min);
                }

                if (info1.Max.Kind != "0" && info1.Max.Val == info.ParameterId)
                {
                    maxval = _observableParameterModel.ConvRangeValue(info1.Max.Conv, DestVal);
                }
                else
                {
                    maxval = _observableParameterModel.GetRangeValue(info.CompornentId, info1.Max);
                }

                // The dependent parameter's current AxisVal is compared with the bounds worked out
                // again; signed types compare as int, and others cast the bounds to uint.
                ItemParameterEditValue valInfo = _observableParameterModel.GetParameterInfo(info1.CompornentId, (uint)info1.ParameterId);

                // 符号付き10進数の場合
                if (valInfo.EditType == (uint)EDIT_TYPE.TYPE_INT ||
                    EDIT_TYPE.TYPE_INT_INV == (EDIT_TYPE)valInfo.EditType ||
                    ParameterCommon.CHECK_CommonEditType(valInfo.EditType, (int)EDIT_TYPE.TYPE_INT))
                {
                    if ((int)valInfo.AxisVal >= minval && (int)valInfo.AxisVal <= maxval)
                    {
                        continue;
                    }
                }
                else
                {
                    if (valInfo.AxisVal >= (uint)minval && valInfo.AxisVal <= (uint)maxval)
                    {
                        continue;
                    }
                }

                // The first dependent parameter out of range stops the loop, and errDetail names
                // it by its user constant and name.
                iErr = (int)PARAM_VAL_CHECK_CODE.CELL_DATA_PRM_KEY_WORD_VAL;
                errDetail = valInfo.UserConstant + " : " + valInfo.ParameterName; // パラメータ.ユーザー番号　パラメータ.パラメータ名
                retCode = false;
                break;
            }

            return retCode;
        }

        /// <summary>
        /// 入力データからパラメータのリミットチェックする
        /// </summary>
        /// <param name="sCheckVal">入力データ</param>
        /// <param name="info">パラメータ情報</param>
        /// <param name="iErr">エラー情報</param>
        /// <param name="errDetail">チェックエラー内容</param>
        /// <returns>Trueの時：正常、Flaseの時：異常 </returns>
        private bool ParamInfoLimitCheck(string sCheckVal, ItemParameterEditValue info, ref int iErr, ref string errDetail)
        {
            // Validates the candidate against the limit script of info. The script holds quoted
            // keywords that stand for values, and it must evaluate to a C# boolean.
            uint uVal = 0;
            long DestVal = 0;

            ItemParameterLimit prmInfo = GetParamLimitInfo(info.CompornentId, info.ParameterId);

            // A parameter with no limit entry, or with a blank script, has no limit and passes.
            if (prmInfo == null)
            {
                return true;
            }

            string script = prmInfo.Script.Trim();

            if (script.Equals(string.Empty))
            {
                return true;
            }

            // Same display-to-raw conversion as in the range check, so the limit sees the raw
            // value.
            string sTgVal = sCheckVal;
            // タグ値を表示値に変換
            if (_RefUnitSelectedFlg && info.RefUnitFlg)
            {
                switch (info.DispType)
                {
                case (int)PARAM_DISP_TYPE.PRM_DISP_TYPE_INT_HEX: // 符号あり10進数、16進数
                    sTgVal = ((long)Math.Round(Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                    break;
                default: // 符号なし10進数、16進数
                    sTgVal = ((ulong)Math.Round(Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                    break;
                }
            }

            // 入力値の確認
            if (!ParameterCommon.TryParse_ParamVal(sTgVal, info.DispType, info.Size, out uVal))
            {
                iErr = (int)PARAM_VAL_CHECK_CODE.CELL_DATA_INT_ERR;
                return false;
            }

            // Signed types are read as int, as in the range check, so a negative candidate
            // compares correctly in the script.
            if (info.EditType == (uint)EDIT_TYPE.TYPE_INT ||
                EDIT_TYPE.TYPE_INT_INV == (EDIT_TYPE)info.EditType ||
                ParameterCommon.CHECK_CommonEditType(info.EditType, (int)EDIT_TYPE.TYPE_INT))
            {
                DestVal = (int)uVal;
            }
            else
            {
                DestVal = uVal;
            }

            // chkdetail is built next to script: script gets numbers to evaluate, and chkdetail
            // gets readable names for the error message.
            string chkdetail = script;

            bool retCode = true;

            int d = 0, a = 0;

            // Each pass takes the first pair of double quotes in script. Because the keyword is
            // then replaced throughout, the next pass finds the next keyword, and the loop ends
            // when no pair is left. For example, a script with two keywords that resolve to 10 and
            // 20 becomes "10 < 20".
            while (d >= 0 && a >= 0)
            {
                ItemRange info1 = new ItemRange();

                // " -- 区切りで文字列取得
                if ((d = script.IndexOf("\"")) < 0)
                {
                    break;
                }
                if ((a = script.IndexOf("\"", d + 1)) < 0)
                {
                    break;
                }

                // The substring includes both quotes, so replacing it removes them. Without that,
                // the same quote would be found again on the next pass.
                string keyword = script.Substring(d, a - d + 1);

                // A keyword that CreateParamRange cannot turn into a range item stops the check
                // with KEY_WORD_ERR, and the raw script is shown.
                if (!_observableParameterModel.CreateParamRange(info.CompornentId, keyword, ref info1))
                {
                    iErr = (int)PARAM_VAL_CHECK_CODE.CELL_DATA_PRM_KEY_WORD_ERR;
                    errDetail = prmInfo.Script;
                    retCode = false;
                    break;
                }

                bool editFlg = false;

                // リミットチェック対象と同じIDならば読み込み対象から外す
                if (info1.Kind != "0" && info1.Val == info.ParameterId)
                {
                    editFlg = true;
                    info1.Kind = "0";
                    info1.Val = DestVal;
                }

                ItemParameterEditValue paramInfo = null;

                // For parameter references GetRangeValue also returns the referenced parameter's
                // info, which is used below for its user constant.
                long sVal = _observableParameterModel.GetRangeValue(info.CompornentId, info1, out paramInfo);//"＊ｄ＊"を変換値に変換

                script = script.Replace(keyword, sVal.ToString()); // "＊ｄ＊"を数値に置き換え

                string paramVal = string.Empty;

                // The edited parameter and other parameter references are shown by their user
                // constants; constants are shown as their number.
                if (editFlg)
                {
                    paramVal = info.UserConstant;
                }
                else if (info1.Kind != "0")
                {
                    paramVal = paramInfo.UserConstant;
                }
                else
                {
                    paramVal = sVal.ToString();
                }

                if (editFlg || info1.Kind != "0")
                {
                    // 変換式が1ならば関数ABSを使用
                    if (info1.Conv == "1")
                    {
                        paramVal = "ABS(" + paramVal + ")";
                    }
                    // 変換式が2ならばマイナスを       表示
                    else if (info1.Conv == "2")
                    {
                        paramVal = "(-" + paramVal + ")";
                    }
                }

                chkdetail = chkdetail.Replace(keyword, paramVal); // "＊ｄ＊"のユーザー定数と置き換え
            }

            if (retCode)
            {
                try
                {
                    // The substituted script is compiled and run as a C# boolean expression and
                    // waited on synchronously. A false result gives LIMIT_ERR with the readable
                    // detail.
                    Task<bool> task = CSharpScript.EvaluateAsync<bool>(script);
                    task.Wait();
                    if (!task.Result)
                    {
                        iErr = (int)PARAM_VAL_CHECK_CODE.CELL_DATA_PRM_LIMIT_ERR;
                        errDetail = chkdetail;
                        retCode = false;
                    }
                }
                catch (Exception)
                {
                    // Any failure to compile or run the script, for example leftover text that is
                    // not valid C#, is reported as a keyword error with the raw script.
                    iErr = (int)PARAM_VAL_CHECK_CODE.CELL_DATA_PRM_KEY_WORD_ERR;
                    errDetail = prmInfo.Script;
                    retCode = false;
                }
            }

            return retCode;
        }

        /// <summary>
        /// 指定パラメータの範囲情報のIDから紐づく範囲情報を再読み込みする
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="ParameterId">パラメータID</param>
        /// <returns>Trueの時：正常、Flaseの時：異常 </returns>
        private bool ParamInfoRangeUpdate(uint compornentId, long ParameterId)
        {
            // After a parameter changes, recomputes min and max for every value-type range that
            // refers to it, in ParameterId order. Stat is true on every path.
            bool Stat = true;

            var prmInfos = _observableParameterModel.GetAxisPrmRangeDict(compornentId) as List<ItemParameterRange>;

            if (prmInfos != null && prmInfos.Count != 0)
            {
                // 変更IDと同じ値の上下限の場合
                foreach (var prmInfo in prmInfos.Where(x => x.RangeType == (int)PARAM_RNG_LIM_TYPE.PRM_RANGE_TYPE_VAL &&
                                                       x.Max.Kind != "0" && x.Max.Val == ParameterId ||
                                                       x.Min.Kind != "0" && x.Min.Val == ParameterId).
                                                OrderBy(x => x.ParameterId))
                {
                    long minval = _observableParameterModel.GetRangeValue(compornentId, prmInfo.Min);
                    long maxval = _observableParameterModel.GetRangeValue(compornentId, prmInfo.Max);

                    // Passes null for the initial value; only the public overload below supplies
                    // one.
                    _observableParameterModel.SetPrmInfoRange(compornentId, prmInfo.ParameterId, minval, maxval, null);
                }

            }

            return Stat;
        }

        /// <summary>
        /// 軸情報のパラメータ範囲情報を基にしたパラメータ初期値を更新する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>Trueの時：正常、Flaseの時：異常 </returns>
        public bool ParamInfoRangeUpdate(uint compornentId)
        {
            // Recomputes min, max and initial value for all value-type ranges of the axis from the
            // current values, not only those tied to one parameter.
            bool Stat = true;

            var prmInfos = _observableParameterModel.GetAxisPrmRangeDict(compornentId) as List<ItemParameterRange>;

            if (prmInfos != null && prmInfos.Count != 0)
            {
                // 初期値がある上下限の場合
                foreach (var prmInfo in prmInfos.Where(x => x.RangeType == (int)PARAM_RNG_LIM_TYPE.PRM_RANGE_TYPE_VAL).
                                                OrderBy(x => x.ParameterId))
                {
                    long minval = _observableParameterModel.GetRangeValue(compornentId, prmInfo.Min);
                    long maxval = _observableParameterModel.GetRangeValue(compornentId, prmInfo.Max);
                    long iniVal = _observableParameterModel.GetRangeValue(compornentId, prmInfo.Ini);

                    _observableParameterModel.SetPrmInfoRange(compornentId, prmInfo.ParameterId, minval, maxval, iniVal);
                }
            }

            return Stat;
        }

        /// <summary>
        /// 拡張機能の呼び出しのためのHWND
        /// </summary>
        private void SetHwndSource()
        {
            // Runs its setup only once: after _hwndSource is set, later calls return at once.
            if (_hwndSource != null)
            {
                return;
            }

            //PresentationSourceにはメインウィンドウが取得できない
            this._hwndSource = PresentationSource.FromVisual(this._flexGridItem) as HwndSource;
            // FromVisual returns null while the grid is not connected to a window, so a call that
            // early does nothing and can be retried later.
            if (_hwndSource == null)
            {
                return;
            }

            // The window handle is stored before the hook is added; the hook then receives this
            // window's messages through WndProc.
            this.ThisSourceHandle = this._hwndSource.Handle;

            //フックしてメッセージを扱いやすくする
            this._hwndSource.AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// フックするメソッド(ウィンドウのメッセージを受け取る)
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only the app-activation message is handled. wParam 0 (the app is losing activation)
            // hides the sub menu flag, and 1 (the app is being activated) shows it.
            if (msg == NorroBex.Infrastructure.InterprocessCom.Cfunction.WM_ACTIVATEAPP)
            {
                //親ウィンドウの状態メッセージの判断
                if (wParam.ToInt32() == 0)
                {
                    //クリックした親がタスクバーの場合
                    FlexGridItem.Dispatcher.Invoke(new Action(() 
                        => 
                        {
                            //このコントロールの表示状態を非表示に設定
                            _SubMenuVisibleFlg = false;
                        }));

                }
                else if (wParam.ToInt32() == 1)
                {
                    //タスクバーをクリックした親の場合
                    FlexGridItem.Dispatcher.Invoke(new Action(() 
                        =>
                        {
                            //このコントロールの表示状態を表示に設定
                            this._SubMenuVisibleFlg = true;
                        }));
                }

            }
            // Returns zero and never sets handled, so the message still reaches the other hooks
            // and default processing.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns null, not an empty list, when there is no model or no axis is set. Otherwise it
        /// returns each header's CompornentId in dictionary order.
        /// </summary>
        public List<uint> GetAxisComponentIdList(object sender, EventArgs args)
        {
            List<uint> list = null;
            if (_observableParameterModel != null)
            {
                // 軸設定がされている場合
                if (_observableParameterModel.DictAxisInfo.Count > 0)
                {
                    list = new List<uint>();

                    foreach (uint key in _observableParameterModel.DictAxisInfo.Keys)
                    {
                        list.Add(_observableParameterModel.DictAxisInfo[key].CompornentId);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Adds the handler to the interprocess event; each call adds it once more, because += does
        /// not check for an existing handler.
        /// </summary>
        public void EventSet_GetAxisComponentIdList()
        {
            if (_interprocComService != null)
            {
                _interprocComService.GetParameterComponentIdListEvent += this.GetAxisComponentIdList;
            }
        }
    }
}

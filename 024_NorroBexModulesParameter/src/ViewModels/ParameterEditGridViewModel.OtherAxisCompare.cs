/*
 * Compares one axis's parameters against other axes in the parameter edit grid so values can be
 * copied between them. GetTargetCopyList builds the selectable target axes, giving each one a
 * difference text taken from the component service's axis info. SetCompMode then rearranges the
 * grid around the chosen base axis. Headers are marked through IsDiffOtherAxisTarget: 0 for the
 * base, 1 for targets and -1 after clearing. Both comparison routines find their columns by
 * reading these marks, so the marks must be set before either routine runs. Each column's Tag
 * holds the List<ItemParameterEditValue> being compared, and results are written back into each
 * row's ItemParameterDisp (visibility, CompValFlg, copy checkbox state) and into the value items'
 * difference flags.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;

// mscorlibのEnumを使用する
using SystemEnum = System.Enum;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;

using C1.WPF.FlexGrid;
using C1.WPF.FlexGridFilter;

using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

using System.Windows;


using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;

using System.Globalization;
using System.Windows.Controls;

using NorroBex.Modules.Parameter.ParaGridCellFactorys;
#endregion Using

namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region コピー対象表示編集

        /// <summary>
        /// コピー対象一覧表示
        /// 対象一覧の配列作成　GetTargetCopyList
        /// -> SevoInfoに情報あり、【同モデルのサーボ】 の場合のSevoInfoのデータ名は空(文字) ★規約
        /// 　　指定Axis以外の情報 ※1-Aのチェック　Servoが異なる場合、ターゲット対象外
        /// -> Diff ※1-B Axisオブション情報による、ターゲットか対象外か判定
        /// -> Diff ※1-D Y軸情報
        /// -> Diff ※1-E sv_control_typeによる
        /// ※2　現在の同モデルAxis情報(Axisヘッダー情報)をコピー対象一覧のAxisとしている。
        /// </summary>
        private List<ItemAxisCopyToInfo> GetTargetCopyList(uint baseCmpId)
        {
            // Every axis in DictAxisInfo except the base ends up in this list. An empty Diff marks
            // a target on which none of the checks below found a mismatch.
            List<ItemAxisCopyToInfo> lisTarget = new List<ItemAxisCopyToInfo>();

            //Y軸であるかどうか判定
            uint uParentId = _componentService.GetComponentParentID(baseCmpId);

            // The base axis info is read for the parent of baseCmpId, while each candidate below
            // is read with its own component ID.
            EvlavanServoAXIS_INFO baseInfo = _componentService.GetComponentAxisInfo(uParentId);

            //Y軸設定情報がなければ無視
            if (baseInfo == null) { return lisTarget; }

            foreach (var cmpInfo in _observableParameterModel.DictAxisInfo.Values)
            {
                // The base component itself is never offered as a copy target.
                if (cmpInfo.CompornentId == baseCmpId) continue;

                EvlavanServoAXIS_INFO targetInfo = new EvlavanServoAXIS_INFO();
                targetInfo = _componentService.GetComponentAxisInfo(cmpInfo.CompornentId);

                // Only the first mismatching check in the chain below sets the text, in the order
                // servo, option, y_mod, sv_control_type, so Diff names at most one reason. When
                // the servos differ and the base servo is 65535, Diff stays empty and the later
                // checks are not reached.
                string Diff = string.Empty;

                //以下比較を全て行う
                //Servo一致
                if (baseInfo.servo != targetInfo.servo)
                {
                    //unknown対象もしないEETunknown not match
                    if (baseInfo.servo != 65535) Diff = _resourceService.GetResourceString(_resxName, "AXISCOPYTO_DEFF_INFO_SERVO");

                }//※1-B Axisオブション情報による、ターゲットか対象外か判定
                else if (baseInfo.option != targetInfo.option)
                {
                    Diff = _resourceService.GetResourceString(_resxName, "AXISCOPYTO_DEFF_INFO_OPTION");
                }
                else if (baseInfo.y_mod != targetInfo.y_mod)//※1-D Y軸情報
                {
                    Diff = _resourceService.GetResourceString(_resxName, "AXISCOPYTO_DEFF_INFO_Y_MOD");
                }
                else//2016/08/01　スタート断面でマルチコイルアナログとかのイメージ
                {
                    // Only the first of the bits 0x0200, 0x0400, 0x0800 that is set in the base
                    // decides the mode. A base with none of them leaves compFlg false and Diff
                    // empty.
                    bool bEditMulti = false;
                    bool bEditDigital = false;
                    bool bEditThermal = false;

                    //Multi（Analog＋Digital）※従来のロジックそのまま。改善の余地あり
                    if ((baseInfo.sv_control_type & 0x0200) > 0) { bEditMulti = true; }
                    else if ((baseInfo.sv_control_type & 0x0400) > 0) { bEditDigital = true; }
                    else if ((baseInfo.sv_control_type & 0x0800) > 0) { bEditThermal = true; }

                    //ターゲット適合フラグ
                    bool compFlg = false;

                    // compFlg becomes true only when the target lacks the bit the base mode came
                    // from. Example: base 0x0300 is Multi. Target 0x0100 lacks 0x0200, so compFlg
                    // is true, and because both have 0x0100 Diff stays empty. Target 0x0000 also
                    // gives compFlg true but lacks 0x0100, so Diff gets the SV_CONTROL_TYPE text.
                    // Target 0x0200 keeps compFlg false and Diff empty.
                    if (bEditMulti)
                    {
                        if ((targetInfo.sv_control_type & 0x0200) == 0)
                        {
                            compFlg = true;
                        }
                    }
                    else if (bEditDigital)
                    {
                        if ((targetInfo.sv_control_type & 0x0400) == 0)
                        {
                            compFlg = true;
                        }
                    }
                    else if (bEditThermal)
                    {
                        if ((targetInfo.sv_control_type & 0x0800) == 0)
                        {
                            compFlg = true;
                        }
                    }

                    //ターゲット適合なら送信
                    if (compFlg)
                    {
                        //Axisの判定 マシソフのロジックそのまま　
                        if ((baseInfo.sv_control_type & 0x0100) > 0 && (targetInfo.sv_control_type & 0x0100) > 0) { /*ロジック分けやすいように残し*/ }
                        else { Diff = _resourceService.GetResourceString(_resxName, "AXISCOPYTO_DEFF_INFO_SV_CONTROL_TYPE"); }
                    }
                }

                // Each entry starts enabled and unchecked and shows the servo and axis names from
                // the axis header info, so any selection is made later in the view.
                ItemAxisCopyToInfo InfoDat = new ItemAxisCopyToInfo();
                InfoDat.CheckBoxEnableFlg = true;
                InfoDat.SelectCheckBoxFlg = false;
                InfoDat.SevoInfo = cmpInfo.ServoNm;
                InfoDat.AxisNm = cmpInfo.AxisNm;
                InfoDat.Diff = Diff;
                InfoDat.CompornentId = cmpInfo.CompornentId;

                lisTarget.Add(InfoDat);

            }

            return lisTarget;
        }

        #endregion

        // InfoのSelectedAxisNmに現状情報が設定されて遷移してくる
        // ベースAxis選択
        // ターゲットAxis選択view側で選択完了時同名の項目のみを残し
        // この関数は[Ok]の場合のみ通過　仕様とのこと
        /// <summary>一軸編集モード遷移処理</summary>
        private bool SetCompMode(uint baseCompId, List<uint> listTargetCompId, bool bMatchAllowed = true)
        {
            // Stays false unless every step below completes. The false paths after the comparison
            // restore the grid to its normal layout before returning.
            bool bRet = false;

            string sOriginBindNm = string.Empty;

            // An axis without a binding name returns false at once, before any progress window is
            // opened.
            sOriginBindNm = _observableParameterModel.GetAxisBindingName(baseCompId);

            if (!string.IsNullOrEmpty(sOriginBindNm))
            {
                //プログレスインジケーター追加
                _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                // The finally block closes this window on every path out of the try, including the
                // early returns after the message boxes.
                _pwService.ShowProgressWindow();

                try
                {
                    //Axis項目の移動
                    //Axis列は一番後ろに追加されているので（ヘッダー読み込んで～の際に自動的に追加なので Scaleより前に動かす）
                    _CompAxisOriginColIndex = FlexGridItem.Columns[sOriginBindNm].Index;
                    // The base column's index before the move is kept in _CompAxisOriginColIndex.
                    // Moving the column to position _fixColBindNm.Length places it straight after
                    // the fixed columns: with three fixed columns it becomes column 3, and
                    // FrozenColumns of 4 keeps it in view while scrolling.
                    FlexGridItem.Columns.Move(_CompAxisOriginColIndex, _fixColBindNm.Length);

                    //最初のセルを選択
                    FlexGridItem.Select(0, FlexGridItem.Columns[sOriginBindNm].Index, true);

                    //項目名とaxis移動先までをフリーズ
                    FlexGridItem.FrozenColumns = _fixColBindNm.Length + 1;

                    // Fixed columns keep their current visibility. Any column whose header yields
                    // no component ID, or whose component is neither the base nor a chosen target,
                    // is hidden.
                    foreach (Column col in FlexGridItem.Columns)
                    {
                        //固定項目はそのまま
                        uint compId;
                        if (Array.IndexOf(_fixColBindNm, col.ColumnName) > -1)
                        {
                            continue;
                        }

                        if (GetHeaderCompornentId(col.Index, out compId))
                        {
                            if (baseCompId == compId || listTargetCompId.Exists(x => x == compId))
                            {
                                //Axis　Controller項目で、Controller値選択フラグが無効なら隠す
                                if (!_CtrlValSelectedFlg && col.ColumnName.IndexOf("Controller") > -1)
                                {
                                    // Controller columns of the base and targets stay hidden
                                    // unless _CtrlValSelectedFlg is set.
                                    col.Visible = false;
                                }
                                else { col.Visible = true; }
                            }
                            else { col.Visible = false; }
                        }
                        else { col.Visible = false; }
                    }

                    //比較比較フラグをON
                    _CompareFlg = 4;

                    //MessageBox用フラグ
                    int iDisp = 0;

                    //セルの編集制御
                    SetFlagIsDiffOtherAxisTarget(baseCompId, 0);

                    // The base is marked 0 and each chosen target 1, which also checks that
                    // target's header. CompTargetAxis collects only columns whose header carries
                    // 1, so these marks must be set before it runs.
                    foreach (uint TrgComp in listTargetCompId.ToList())
                    {
                        SetFlagIsDiffOtherAxisTarget(TrgComp, 1);
                    }

                    SetCellFactoryCompFlg(true, sOriginBindNm);

                    // Passing false for bFirstRowVisibleChange means this pass updates row flags
                    // and checkbox states without showing or hiding rows, except rows the base
                    // lacks, which are always hidden. The result is -1 when the base column has no
                    // value list, 1 when any target value differs, otherwise 0.
                    iDisp = CompTargetAxis(sOriginBindNm, false, false);

                    if (bMatchAllowed)
                    {
                        // With bMatchAllowed true only -1 aborts; a result of 0 (no differences)
                        // still enters compare mode.
                        if (iDisp == -1)
                        {
                            //MessageBoxを表示
                            string value = _resourceService.GetResourceString(_resxName, "MB_ERR_COMP_OTHERAXIS_EXP");
                            _msgboxService.ShowMsg(value, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                            //設定を戻す
                            SetCellFactoryCompFlg(false, string.Empty);
                            // The abort restores the normal layout in this order: cell factory
                            // compare flag off, columns reset, _CompareFlg back to 0, stored
                            // values cleared, row and header-row visibility recomputed, first
                            // visible cell selected, and the axis select column shown again.
                            CompAxisSetUpCol();
                            _CompareFlg = 0;

                            ///登録数値クリア
                            ClearInitVal();

                            //ターゲット×は表示する
                            ChangeClassRowVisible();
                            ChangeClassHeaderRowVisible();
                            //最初のセルへ移動
                            SelectVisibleFirstCell();
                            SetVisibleSelectAxisCol(true);
                            return bRet;
                        }
                    }
                    //元のAxisと差異ありのAxisが０の時は
                    //次の画面を表示させず　他軸比較モード中止
                    //二軸比較モードでどっちも完ぺきにコピー可能なAxisの場合　移動先はない
                    else if (iDisp != 1)//no diff
                    {
                        //MessageBoxを表示
                        string value = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_FILEOTHERAXIS_EXP");
                        //比較可能なデータがない場合はエラーメッセージを出す
                        if (iDisp == -1) { value = _resourceService.GetResourceString(_resxName, "MB_ERR_COMP_OTHERAXIS_EXP"); }
                        // With bMatchAllowed false any result other than 1 aborts. The message is
                        // the no-difference text for 0 and the error text for -1, followed by the
                        // same restore sequence.
                        _msgboxService.ShowMsg(value, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                        //設定を戻す
                        SetCellFactoryCompFlg(false, string.Empty);
                        CompAxisSetUpCol();
                        _CompareFlg = 0;

                        ///登録数値クリア
                        ClearInitVal();

                        //ターゲット×は表示する
                        ChangeClassRowVisible();
                        ChangeClassHeaderRowVisible();
                        //最初のセルへ移動
                        SelectVisibleFirstCell();
                        SetVisibleSelectAxisCol(true);

                        return bRet;
                    }
                }
                finally
                {
                    //プログレスインジケーターを終了する
                    _pwService.CloseProgressWindow(1);
                }


                //Success
                bRet = true;
            }

            return bRet;
        }

        /// <summary>Column選択とAxis値読み込みで利用</summary>
        /// <param name="bFirstRowVisibleChange">【Column選択】起動時利用が利用　【value読み込み】選択列のValueが１つの場合True</param>
        /// <returns>-1:対象なし,0:差異なし,1:差異あり</returns>
        private int CompTargetAxis(string sOriginAxisBindNm, bool bFirstRowVisibleChange = true, bool bFirstComp = false)
        {
            // Starts at 0 and can only rise to 1 in the row loop, so -1 is returned solely when
            // the base column's Tag is not a value list.
            int iRet = 0;
            C1FlexGrid grd = FlexGridItem;

            var gridCols = grd.Columns;
            var axisColVal = gridCols[sOriginAxisBindNm].Tag as List<ItemParameterEditValue>;
            if (axisColVal == null)
            {
                iRet = -1;
                return iRet;
            }

            //スクロールバー対応のためにバインド名でColumnが同じタイミングで取得する
            //Id情報だとFlexGridは増えていっているらしくIndexがずれている
            int iAxisBindingIndex = gridCols[sOriginAxisBindNm].Index;

            //比較フラグオン状態でSetValueのチェック実施
            //1:1軸の差分チェック　正常
            //-1:互換性のない1軸　ターゲットなしエラー
            //0:元軸と同一軸　同一比較MB

            List<string> lisScrollColBndNmAxis = new List<string>();

            // Only columns to the right of the base column are examined; after SetCompMode's move
            // these include every other axis column. Of those, only columns whose header is marked
            // 1 are kept, and Controller columns are skipped.
            foreach (Column col in gridCols.Where(x => x.Index > iAxisBindingIndex))
            {
                uint compId = 0;

                //Headerから取得
                if (GetHeaderCompornentId(col.Index, out compId))
                {
                    // A column whose component has no header entry, or whose header is the base
                    // (0) or cleared (-1), is ignored.
                    var itemHeader = _HeaderItem.FirstOrDefault(x => x.CompornentId == compId); if (itemHeader == null || itemHeader.IsDiffOtherAxisTarget != 1) { continue; }

                    //Controller項目除外
                    if (col.ColumnName.IndexOf("Controller") > -1) { continue; }

                    lisScrollColBndNmAxis.Add(col.ColumnName);
                }
            }

            //基本ロジック
            // - 同一class属性、同一paramName、同一単位比較も入れたほうがいいかもしれない　Excel出力機能の改修が行われるきっかけで対応される
            // -- 途中でMaxを超えるValueを変更した場合も対象にすること
            // -- Classの場合もある、Byteの場合　MaxがFFFFな２のことがある（？）。Class属性もつけて改めて比較する
            // - 対象列「元軸と同一のParameterでも差異がある場合は、任意対象とする」⇒　なぜ重複データの場合は下に出さないのか　ターゲット対象がないは不整合としてMBを表示する
            // - クラス属性を考慮しなければならない
            // - 一行に対して任意 対象となった場合は、コピー＆ペーストできるようにすること
            // - 行削技が入った場合除外
            // - 任意対象あり「推奨」⇒対象のCheckをOnにする。表示は任意と同じ
            // 選択Axisのparameter一覧から行け
            foreach (Row row in grd.Rows)
            {
                // A grid value matches a row only when parameter ID, ClassFlg, ClassPos,
                // BaseEditType and Unit all agree. The same five-field key is used for every
                // lookup below.
                var rowDat = row.DataItem as ItemParameterDisp;
                var itemVal = axisColVal.FirstOrDefault(x =>
                x.ParameterId == rowDat.ParameterId
                && x.ClassFlg == rowDat.ClassFlg
                && x.ClassPos == rowDat.ClassPos
                && x.BaseEditType == rowDat.BaseEditType
                && x.Unit == rowDat.Unit
                );

                //同一なければ非表示にする
                if (itemVal == null)
                {
                    // Rows the base axis lacks are always hidden, regardless of
                    // bFirstRowVisibleChange. CompValFlg 1 records that the comparison hid them,
                    // and ClearParamCopyTarget skips rows carrying that flag.
                    row.Visible = false;
                    rowDat.CompValFlg = 1; //非表示状態を保存する
                    //各種セルの制御
                    rowDat.IsCopyCheckBxEnabled = false;
                    continue;
                }
                else
                {
                    //対象がReadOnlyの場合
                    if (ParameterCommon.CHECK_ReadOnlyType(itemVal.EditType))
                    {
                        // Read-only base values keep the copy checkbox disabled. Editable ones
                        // enable it and reset both copy flags before the targets are checked.
                        rowDat.IsCopyCheckBxEnabled = false;
                    }
                    else
                    {
                        //チェックを可能にする
                        rowDat.IsCopyCheckBxEnabled = true;
                        rowDat.IsCopyTarget = false;
                        rowDat.IsCopyParentTarget = false;
                    }

                    bool diff = false;
                    bool bTarget = false;
                    bool bEdit = false;
                    // For each target that holds the parameter, bTarget is set, and bEdit is set
                    // when that target's value is editable. A value unequal to the base marks that
                    // target item with DiffFlg 0 and sets the result to 1. If no target holds the
                    // parameter, or all matching target values are uneditable, the copy checkbox
                    // is disabled afterwards.
                    foreach (string sTargetAxisColName in lisScrollColBndNmAxis)
                    {
                        var TargetAxisVal = grd.Columns[sTargetAxisColName].Tag as List<ItemParameterEditValue>;
                        if (TargetAxisVal == null) { continue; }

                        var itemTargetVal = TargetAxisVal.FirstOrDefault(x =>
                        x.ParameterId == rowDat.ParameterId
                        && x.ClassFlg == rowDat.ClassFlg
                        && x.ClassPos == rowDat.ClassPos
                        && x.BaseEditType == rowDat.BaseEditType
                        && x.Unit == rowDat.Unit
                        );

                        if (itemTargetVal != null)
                        {
                            bTarget = true;

                            //全てReadOnlyの場合コピー対象にならないようにする
                            if (!itemTargetVal.IsUneditable) { bEdit = true; }

                            // Example: base value 100 against targets holding 100 and 120. Only
                            // the second target's item gets DiffFlg 0, diff is true, and the row
                            // ends with CompValFlg 0, or 7 for a class header row.
                            if (itemVal.AxisVal != itemTargetVal.AxisVal)
                            {
                                itemTargetVal.DiffFlg = 0;
                                iRet = 1;
                                diff = true;
                            }

                        }
                    }

                    //利用Axisのみの場合　行頭の制御をできるように対応
                    if (!bTarget || !bEdit)
                    {
                        //チェックボックス不許可フラグONにする
                        rowDat.IsCopyCheckBxEnabled = false;
                    }

                    //targetごとの差分がなかったら非表示
                    if (!diff)
                    {
                        // Without differences the row is hidden only on a visibility pass.
                        // CompValFlg 8 marks a class header row (ClassFlg with ClassNo 0) and 9
                        // marks any other row; a first comparison also unchecks the row.
                        if (bFirstRowVisibleChange) { row.Visible = false; }

                        //Class項目の場合
                        if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                        {
                            rowDat.CompValFlg = 8; //不活性RowのClass並列非表示
                        }
                        else
                        {
                            rowDat.CompValFlg = 9; //他の比較行配列で明示的に非表示
                        }

                        //全行チェックボックス初回起動時
                        if (bFirstComp == true)
                        {
                            //対象行のターゲットフラグを初期化する
                            rowDat.IsCopyTarget = false;
                        }
                    }
                    else
                    {
                        // Differing class header rows follow _ClassSelectedFlg for visibility and
                        // get CompValFlg 7. Other differing rows become visible with CompValFlg 0,
                        // and a first comparison pre-checks them as copy targets.
                        if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                        {
                            //チェックボックス表示状態はクラス状態で利用
                            if (bFirstRowVisibleChange) { row.Visible = _ClassSelectedFlg; }
                            rowDat.CompValFlg = 7; //不活性Row
                        }
                        else
                        {
                            if (bFirstRowVisibleChange) { row.Visible = true; }
                            rowDat.CompValFlg = 0; //Active行
                        }

                        //全行チェックボックス初回起動時 コピー推奨信号
                        if (bFirstComp == true)
                        {
                            //targetがある場合全行にコピー対象フラグをONにする
                            rowDat.IsCopyTarget = true;
                        }
                    }
                }
            }

            return iRet;
        }


        /// <summary>Column
        /// 編集Axisと異名Axisで　Value項目【Controller用】の
        /// 編集Axis,コピー対象AxisがともにUniqueの場合のみ比較判定を行う(二軸での１対１対応)
        /// Controller値以外の差異は表示
        /// </summary>
        /// <param name="sOriginCtrlBindNm">切り替え対象項目バインド名</param>
        /// <param name="bFirstRowVisibleChange">【Column選択】起動時利用が利用　【value読み込み】選択列のValueが１つの場合True</param>
        /// <returns>-1:対象なし,0:差異なし,1:差異あり</returns>
        private int CompTargetAxisCtrlVal(string sOriginCtrlBindNm, bool bFirstRowVisibleChange = true, bool bFirstComp = false)
        {
            // Returns -1 when no header is marked 0, when the base axis has no binding name, or
            // when either the base axis column or the controller column lacks a value list.
            // Otherwise it returns 1 if any row found a target match or difference, else 0.
            int iRet = 0;
            string sOriginAxisBindNm = string.Empty;
            bool bBaseUnique = true;
            C1FlexGrid grd = FlexGridItem;


            // cモード開始時起動するので一々Ht情報を見ない
            //配列とり　切り替えControllerCol以外のAxis項目
            //★注意：Axis１移動後　ベースAxisがAxis⇒Controller⇒Axis２の順　Axis移動前　Axis⇒Axis２⇒Controller２
            var itemHeader = _HeaderItem.FirstOrDefault(x => x.IsDiffOtherAxisTarget == 0);
            // The base is found as the header marked 0 by SetFlagIsDiffOtherAxisTarget. This
            // routine therefore has to run after that marking and before
            // ClearIsDiffOtherAxisTarget resets it.
            if (itemHeader == null) { iRet = -1; return iRet; }

            //元Axis bind名確認
            sOriginAxisBindNm = _observableParameterModel.GetAxisBindingName(itemHeader.CompornentId);
            if (string.IsNullOrEmpty(sOriginAxisBindNm)) { iRet = -1; return iRet; }


            var gridCols = grd.Columns;
            var axisColVal = gridCols[sOriginAxisBindNm].Tag as List<ItemParameterEditValue>;
            var ctrlColVal = gridCols[sOriginCtrlBindNm].Tag as List<ItemParameterEditValue>;
            if (axisColVal == null || ctrlColVal == null)
            {
                iRet = -1;
                return iRet;
            }

            //換装対象のController値が１つならCheckBxをAxis比較の対象とする
            if (ctrlColVal.Count == 1)
            {
                // When the base controller column holds exactly one value, bBaseUnique is false
                // and every target controller value that matches a row is flagged as different
                // below. Otherwise the colour flags of all base controller values are first reset
                // to 0.
                bBaseUnique = false;
            }
            //複数存在する場合は差異色フラグをクリアする
            else
            {
                foreach (var item in ctrlColVal)
                {
                    item.CtrlValCompDiffColorFlg = 0;
                }
            }

            //スクロールバー対応のためにバインド名でColumnが同じタイミングで取得する
            //Id情報だとFlexGridは増えていっているらしくIndexがずれている
            int iCtrlBindingIndex = gridCols[sOriginCtrlBindNm].Index;

            //比較フラグオン状態でSetValueのチェック実施
            //1:1軸の差分チェック　正常
            //-1:互換性のない1軸　ターゲットなしエラー
            //0:元軸と同一軸　同一比較MB

            //Controller名と同時にAxis名もここで取得
            List<string> lisScrollColBndNmCtrl = new List<string>();
            List<string> lisScrollColBndNmAxis = new List<string>();

            // Columns to the right of the controller column whose headers are marked 1 are split
            // by name into axis and controller lists. A name containing both "Axis" and
            // "Controller" goes to the axis list.
            foreach (Column col in gridCols.Where(x => x.Index > iCtrlBindingIndex))
            {
                uint compId = 0;

                //Headerから取得
                if (GetHeaderCompornentId(col.Index, out compId))
                {
                    itemHeader = _HeaderItem.FirstOrDefault(x => x.CompornentId == compId); if (itemHeader == null || itemHeader.IsDiffOtherAxisTarget != 1) { continue; }

                    //Axis項目とController項目を振り分け
                    if (col.ColumnName.IndexOf("Axis") > -1) { lisScrollColBndNmAxis.Add(col.ColumnName); }
                    else if (col.ColumnName.IndexOf("Controller") > -1) { lisScrollColBndNmCtrl.Add(col.ColumnName); }
                }
            }

            //基本ロジック
            // - 同一class属性、同一paramName、同一単位比較も入れたほうがいいかもしれない　Excel出力機能の改修が行われるきっかけで対応される
            // -- 途中でMaxを超えるValueを変更した場合も対象にすること
            // -- Classの場合もある、Byteの場合　MaxがFFFFな２のことがある（？）。Class属性もつけて改めて比較する
            // - 対象列「元軸と同一のParameterでも差異がある場合は、任意対象とする」⇒　なぜ重複データの場合は下に出さないのか　ターゲット対象がないは不整合としてMBを表示する
            // - クラス属性を考慮しなければならない
            // - 一行に対して任意 対象となった場合は、コピー＆ペーストできるようにすること
            // - 行削技が入った場合除外
            // - 任意対象あり「推奨」⇒対象のCheckをOnにする。表示は任意と同じ
            // 選択Axisのparameter一覧から行け
            foreach (Row row in grd.Rows)
            {
                // Each row is looked up with the same five-field key in both the base axis column
                // and the base controller column. The axis lookup alone decides whether the row
                // takes part at all.
                var rowDat = row.DataItem as ItemParameterDisp;
                var itemVal = axisColVal.FirstOrDefault(x =>
                x.ParameterId == rowDat.ParameterId
                && x.ClassFlg == rowDat.ClassFlg
                && x.ClassPos == rowDat.ClassPos
                && x.BaseEditType == rowDat.BaseEditType
                && x.Unit == rowDat.Unit
                );

                var itemCtrlVal = ctrlColVal.FirstOrDefault(x =>
                 x.ParameterId == rowDat.ParameterId
                 && x.ClassFlg == rowDat.ClassFlg
                 && x.ClassPos == rowDat.ClassPos
                 && x.BaseEditType == rowDat.BaseEditType
                 && x.Unit == rowDat.Unit
                 );

                //同一なければ非表示にする
                if (itemVal == null)
                {
                    // As in CompTargetAxis, rows the base axis lacks are always hidden with
                    // CompValFlg 1 and a disabled checkbox.
                    row.Visible = false;
                    rowDat.CompValFlg = 1; //非表示状態を保存する
                    //各種セルの制御
                    rowDat.IsCopyCheckBxEnabled = false;
                    continue;
                }
                else
                {
                    //チェック有効状態
                    if (ParameterCommon.CHECK_ReadOnlyType(itemVal.EditType))
                    {
                        rowDat.IsCopyCheckBxEnabled = false;
                    }
                    else
                    {
                        rowDat.IsCopyCheckBxEnabled = true;
                        rowDat.IsCopyTarget = false;
                        rowDat.IsCopyParentTarget = false;
                    }

                    bool ctrldiff = false;
                    bool bAxisTarget = false;
                    bool bAxisAllReadOly = true;
                    // For each target controller column holding exactly one value, the model finds
                    // the axis column of the same component. If that axis column has the row's
                    // parameter, the row counts as having a target and the result becomes 1, even
                    // without any value difference.
                    foreach (string sTargetCtrlColName in lisScrollColBndNmCtrl)
                    {
                        var TargetCtrlVal = grd.Columns[sTargetCtrlColName].Tag as List<ItemParameterEditValue>;
                        if (TargetCtrlVal == null) { continue; }

                        //対象のController値が１つなら元Axisに同一Parameterがあるか確認
                        if (TargetCtrlVal.Count == 1)
                        {
                            uint targetCompId = 0;

                            // A controller column that maps to no component skips the rest of this
                            // column's checks, including the controller value lookup below.
                            if (!_observableParameterModel.GetAxisCompornentId(sTargetCtrlColName, out targetCompId)) { continue; }
                            string origin = _observableParameterModel.GetAxisBindingName(targetCompId);

                            var OriginAxissVal = grd.Columns[origin].Tag as List<ItemParameterEditValue>;
                            if (OriginAxissVal == null) { continue; }

                            var itemOriginVal = OriginAxissVal.FirstOrDefault(x =>
                       x.ParameterId == rowDat.ParameterId
                       && x.ClassFlg == rowDat.ClassFlg
                       && x.ClassPos == rowDat.ClassPos
                       && x.BaseEditType == rowDat.BaseEditType
                       && x.Unit == rowDat.Unit
                       );

                            if (itemOriginVal == null) { continue; }

                            bAxisTarget = true;
                            iRet = 1;
                        }

                        var itemTargetVal = TargetCtrlVal.FirstOrDefault(x =>
                        x.ParameterId == rowDat.ParameterId
                        && x.ClassFlg == rowDat.ClassFlg
                        && x.ClassPos == rowDat.ClassPos
                        && x.BaseEditType == rowDat.BaseEditType
                        && x.Unit == rowDat.Unit
                        );

                        if (itemTargetVal != null)
                        {
                            bAxisTarget = true;

                            bAxisAllReadOly = false;

                            // A matching target value counts as different when the base controller
                            // column is single-valued, when the base controller lacks the
                            // parameter, or when the values are unequal. Example: with a
                            // multi-valued base, 5 against a target's 7 sets
                            // CtrlValCompDiffColorFlg to 1, while 5 against 5 clears it to 0.
                            if (!bBaseUnique || itemCtrlVal == null || (itemCtrlVal.AxisVal != itemTargetVal.AxisVal))
                            {
                                itemTargetVal.CtrlValCompDiffColorFlg = 1;
                                iRet = 1;
                                ctrldiff = true;
                            }
                            else { itemTargetVal.CtrlValCompDiffColorFlg = 0; }
                        }
                    }

                    // A row that found no target in either check above gets a disabled copy
                    // checkbox.
                    if (!bAxisTarget)
                    {
                        rowDat.IsCopyCheckBxEnabled = false;
                    }

                    //対象があり差分がなかったら非表示
                    if (!ctrldiff && !bAxisAllReadOly)
                    {
                        // A row counts as unchanged only when at least one target controller had
                        // the parameter and none of them differed. A row that no target controller
                        // holds goes to the differing branch and stays visible. The flag values
                        // then follow the same scheme as CompTargetAxis.
                        if (bFirstRowVisibleChange) { row.Visible = false; }

                        //Class項目の場合
                        if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                        {
                            rowDat.CompValFlg = 8; //不活性RowのClass並列非表示
                        }
                        else
                        {
                            rowDat.CompValFlg = 9; //他の比較行配列で明示的に非表示
                        }

                        //全行チェックボックス初回起動時
                        if (bFirstComp == true)
                        {
                            //対象行のターゲットフラグを初期化する
                            rowDat.IsCopyTarget = false;
                        }
                    }
                    else
                    {
                        if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                        {
                            //チェックボックス表示状態はクラス状態で利用
                            if (bFirstRowVisibleChange) { row.Visible = _ClassSelectedFlg; }
                            rowDat.CompValFlg = 7; //不活性Row
                        }
                        else
                        {
                            if (bFirstRowVisibleChange) { row.Visible = true; }
                            rowDat.CompValFlg = 0; //Active行
                        }

                        //全行チェックボックス初回起動時 コピー推奨信号
                        if (bFirstComp == true)
                        {
                            //targetがある場合全行にコピー対象フラグをONにする
                            rowDat.IsCopyTarget = true;
                        }
                    }
                }
            }

            return iRet;
        }

        /// <summary>Axisヘッダーのコピー対象フラグを設定する</summary>
        /// <param name="compoId">対象のComponentId</param>
        /// <param name="iVal">コピー対象と判定される場合1</param>
        private void SetFlagIsDiffOtherAxisTarget(uint compoId, int iVal)
        {
            // Nothing is marked when the grid has no columns, when no header list exists, or when
            // no header has this component ID.
            C1FlexGrid grd = FlexGridItem;
            if (grd == null || grd.Columns.Count <= 0) { return; }

            //表示用Axisヘッダー情報未作成エラー発生時は飛ばす
            if (_HeaderItem == null || _HeaderItem.Count() == 0) { return; }

            //コントローラーユーザーパラメータ編集と差異があるAxisにフラグ設定
            var header = _HeaderItem.FirstOrDefault(x => x.CompornentId == compoId);
            // Marking with 1 also checks the header; marking with 0 leaves IsTargetChecked as it
            // was.
            if (header == null) { return; }

            //パラーのコピー対象判定条件を差異があるComoponentがあるかのフラグを立てる
            header.IsDiffOtherAxisTarget = iVal;

            //アクティブ状態ならチェックボックスチェック状態にする
            if (iVal == 1) { header.IsTargetChecked = true; }
        }

        /// <summary>
        /// Resets every header to -1 and unchecks it, so neither comparison finds a base (0) or
        /// target (1) header until SetFlagIsDiffOtherAxisTarget runs again.
        /// </summary>
        private void ClearIsDiffOtherAxisTarget()
        {
            C1FlexGrid grd = FlexGridItem;
            if (grd == null || grd.Columns.Count <= 0) { return; }

            //表示用Axisヘッダー情報未作成エラー発生時は飛ばす
            if (_HeaderItem == null || _HeaderItem.Count() == 0) { return; }

            foreach (var item in _HeaderItem)
            {
                item.IsDiffOtherAxisTarget = -1;
                item.IsTargetChecked = false;
            }
        }

        /// <summary>
        /// Clears copy checks only on rows the comparison did not hide (CompValFlg other than 1). A
        /// non-class row counts as checked through IsCopyTarget, a class row through
        /// IsCopyParentTarget.
        /// </summary>
        private void ClearParamCopyTarget()
        {
            C1FlexGrid grd = FlexGridItem;
            if (grd == null || grd.Columns.Count <= 0) { return; }

            // Rows without a ChangeCheckBoxCommand are given CopyCheckCommand before their flags
            // are cleared; a command that is already assigned is kept.
            var sendCmd = CopyCheckCommand;

            foreach (var row in grd.Rows.Where(x =>
            {
                if (x.DataItem != null)
                {
                    if ((((ItemParameterDisp)x.DataItem).ClassFlg == false
                    && ((ItemParameterDisp)x.DataItem).IsCopyTarget == true)
                    ||
                    (((ItemParameterDisp)x.DataItem).ClassFlg == true
                    && ((ItemParameterDisp)x.DataItem).IsCopyParentTarget != false))
                    {
                        //コピー対象状態でかつ、非表示でないアイテムを抽出する
                        return ((ItemParameterDisp)x.DataItem).CompValFlg != 1;
                    }
                }
                // Rows without a data item are never selected.
                return false;
            }))
            {
                //コマンド送信先に関数が登録されていなかったら送信先情報だけ登録　
                if (((ItemParameterDisp)row.DataItem).ChangeCheckBoxCommand == null)
                {
                    ((ItemParameterDisp)row.DataItem).ChangeCheckBoxCommand = sendCmd;
                }

                ((ItemParameterDisp)row.DataItem).IsCopyTarget = false;
                ((ItemParameterDisp)row.DataItem).IsCopyParentTarget = false;
            }
        }

        /// <summary>RemoveをしたりしなかったりするのでOpenModeを使って同じ挙動させる</summary>
        private void RemoveImportAxis(List<uint> lisDel)
        {
            // OpenMode is 2 only while RemoveAxisCol runs and is set to 0 afterwards, whatever it
            // held before. If RemoveAxisCol throws, OpenMode stays 2.
            _observableParameterModel.OpenMode = 2;
            RemoveAxisCol(lisDel);
            _observableParameterModel.OpenMode = 0;
        }


        /// <summary>FileDialogを表示して入力されたものを</summary>
        /// <returns>Call Finish[true:OK,false:Cancel]</returns>
        private bool ShowUsrsUsrFileOpenDialog(ref string filePath)
        {
            // filePath is written only when the user confirms with OK. On cancel it keeps the
            // caller's value and the method returns false.
            bool bRet = false;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".usrs"; // Default file extension
            dlg.Filter = _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_USRS_USR");
            dlg.Title = _resourceService.GetResourceString(_resxName, "FILE_DIALOG_TITLE_USRS_USR");
            // RestoreDirectory makes the dialog restore the process's current directory when it
            // closes.
            dlg.RestoreDirectory = true;

            // 「開く」ダイアログを表示する
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                bRet = true;
                filePath = dlg.FileName;
            }

            return bRet;
        }

        /// <summary>ヘッダのN/Aの文字列を言語毎に返す(未取得時は英語)</summary>
        private void SetSelectNoDataLocale()
        {
            // A non-zero value from the resource service is used directly as a culture identifier.
            int Select_Language = _resourceService.GetSelectLanguage();
            // 選択言語が未取得時は、OSの言語を使用する
            if (Select_Language != 0)
            {
                _DbSelectLanguage = new CultureInfo(Select_Language, false);
            }
            else
            {
                // Masking with 0x00FF keeps the low byte of the LCID, which turns a specific
                // culture into its neutral one. For example, ja-JP (LCID 0x0411) becomes 0x0011,
                // the neutral "ja" culture.
                Select_Language = _resourceService.GetSelectCultureInfo().LCID & 0x00FF;
                _DbSelectLanguage = new CultureInfo(Select_Language, false);
            }
            // The culture is matched by Name against the cached Japanese and simplified-Chinese
            // cultures; every other culture gets the English text.
            if (_DbSelectLanguage != null)
            {
                //ヘッダのN/Aの文字列を言語毎に返す(未取得時は英語)
                if (_DbSelectLanguage.Name == _CultureInfoJa.Name)
                { _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_JP"); }
                else if (_DbSelectLanguage.Name == _CultureInfoZhHans.Name)
                { _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_ZH"); }
                else
                { _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_EN"); }
            }
            else
            {
                _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA");
            }
        }

        public IObservableParameterModel ObservableParameterM
        {
            // This setter-only property hands the same model instance to _gridCell, so the cell
            // factory works on the model this view model uses.
            set
            {
                _observableParameterModel = value;
                _gridCell._observableParameterModel = value;
            }
        }

        public EventHandler ViewCloseHandler { get; set; }
        /// <summary>メニュータブ関連</summary>
        public DelegateCommand<int?> MenuCommand { get; set; }
        /// <summary>パラメータ編集画面コマンド実行可能フラグ</summary>
        public ItemMenuEnabled MenuEnabled { get; set; }
    }
}

/*
 * Checks, stores and commits the trace settings the user enters in this view model. CheckData
 * collects warnings about the trigger and option choices and lets the user stop with Cancel.
 * SetInputData copies every input into m_ServoInfo.TraceSetting, clearing the parameter list
 * before the trigger lookups that search it. SetTmpInputData writes only the groups tied to one
 * changed property name, or all of them, into the selected servo's EditSettingData. ApplyData
 * commits each servo flagged IsEdit through UpdateBaseSettingData and clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;

namespace NorroBex.Modules.Trace.ViewModels
{
    /// <summary>
    /// トレース設定の画面ViewModelクラス
    /// </summary>
    public partial class TraceSettingViewModel : BindableBase, IDisposable
    {

        #region メソッド
        #region OKボタン押下時処理

        /// <summary>
        /// データチェック
        /// </summary>
        /// <returns>
        /// true：正常、 false:異常
        /// </returns>
        private bool CheckData()
        {
            // Stays false only when the user declines the warning dialog; every other path ends
            // with true.
            bool result = false;

            // Collects the warning texts; an empty string at the end means no warnings and no
            // dialog.
            string msg = string.Empty;

            // Each warning is preceded by a blank line and a leading space, so the warnings show
            // as separated blocks under the heading.
            string newviewline = Environment.NewLine + Environment.NewLine + " ";

            // (1)起動条件
            // (1)-1 起動条件がANDの場合
            if (this.SelectComboTriggerCondi != null)
            {
                // The combo value is converted to TriggerCond, and both trigger checks run only
                // when it is DEF_TRG_AND; any other condition skips them.
                if (((TriggerCond)Enum.ToObject(typeof(TriggerCond), this.SelectComboTriggerCondi.Val)).Equals(TriggerCond.DEF_TRG_AND))
                {
                    // (1)-1-1 トリガ目標Aのアナログ・I/Oがまとめ設定では
                    if (!this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Edit))
                    {
                        // The edge warning needs both targets to be real parameters, not Edit
                        // entries.
                        if (!this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Edit))
                        {
                            // Warns when both edge type values fall in 1 to 3, e.g. A=2 and B=3
                            // warns, while A=0 and B=3 does not.
                            if ((1 <= SelectComboTriggerTypeA.Val && SelectComboTriggerTypeA.Val <= 3)
                                && (1 <= SelectComboTriggerTypeB.Val && SelectComboTriggerTypeB.Val <= 3))
                            {
                                // The same newviewline prefix is added before each warning.
                                msg += newviewline + this._resourceService.GetResourceString(this._resxName, "MSG_SET_TRG_EDGGE_BOTH");
                            }
                        }
                    }

                    // (1)-1-2 アナログ・I/Oの連番IDが同じ且つユーザー登録リセレからの場合
                    if (TriggerTargetAItem.Name_id == TriggerTargetBItem.Name_id)
                    {
                        // Runs when both targets share a Name_id and at least one of them is not
                        // an Edit entry.
                        if (!this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Edit)
                                || !this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Edit))
                        {
                            // With more than one reserved axis, the warning depends on the chosen
                            // axes; with zero or one it is always added.
                            if (this.m_ServoInfo.ReserveAxesInfo.Count > 1)
                            {
                                // Warns only when both axis combos are set and hold the same axis
                                // number; if either combo is null, no warning is added.
                                if (this.SelectComboTargetAxisA != null
                                    && this.SelectComboTargetAxisB != null
                                    && this.SelectComboTargetAxisA.Val == this.SelectComboTargetAxisB.Val)
                                {
                                    // Same Name_id on the same axis.
                                    msg += newviewline + this._resourceService.GetResourceString(this._resxName, "MSG_SET_TRG_SAME");
                                }
                            }
                            else
                            {
                                // Only one axis or none is reserved, so both targets can only
                                // refer to the same axis.
                                msg += newviewline + this._resourceService.GetResourceString(this._resxName, "MSG_SET_TRG_SAME");
                            }

                        }
                    }
                }
            }

            // (2)オプションにチェック有で
            if (this.IsOptionChecked)
            {
                // Fixed ids compared against the analog and I/O slot Name_id values below.
                uint analogId = 303;
                uint ioId = 2;

                // Warns unless some analog slot holds 303 and some I/O slot holds 2; e.g. Analog2
                // = 303 with no I/O slot equal to 2 still warns.
                if ((Analog1Item.Name_id != analogId
                    && Analog2Item.Name_id != analogId
                    && Analog3Item.Name_id != analogId
                    && Analog4Item.Name_id != analogId)
                    || (IO1Item.Name_id != ioId
                    && IO2Item.Name_id != ioId
                    && IO3Item.Name_id != ioId
                    && IO4Item.Name_id != ioId))
                {
                    // Option warning, added after any trigger warnings.
                    msg += newviewline + this._resourceService.GetResourceString(this._resxName, "MSG_SETTING_OP_SET_TIME");
                }

            }

            // チェックエラーあり
            if (!string.IsNullOrEmpty(msg))
            {
                // The dialog shows a heading line, then the warnings, then a prompt asking whether
                // to continue.
                string checkMsg = this._resourceService.GetResourceString(this._resxName, "MSG_SETTING_SET_CHECK") + Environment.NewLine;
                checkMsg += msg;
                checkMsg += Environment.NewLine + Environment.NewLine + this._resourceService.GetResourceString(this._resxName, "MSG_SETTING_CONTINUE") + Environment.NewLine;
                // Button2 makes Cancel the default, and any result other than OK, including
                // closing the box, counts as declining.
                if (this._messageBoxService.ShowMsg(checkMsg
                                                , MessageBoxButtons.OKCancel
                                                , MessageBoxIcon.Asterisk
                                                , MessageBoxDefaultButton.Button2)
                                            != DialogResult.OK)
                {
                    // Returns false so the caller can stop before anything is written.
                    return result;
                }
            }

            // チェック正常
            result = true;
            // Reached when there are no warnings or the user pressed OK.
            return result;
        }

        /// <summary>
        /// トレース設定項目入力データをメンバ項目に設定
        /// </summary>
        /// <returns>
        /// true：正常、 false:異常
        /// </returns>
        private bool SetInputData()
        {
            // Becomes true only when SetAnalogData and SetIOData both return true.
            bool result = false;

            // サンプリング条件
            // サンプリング周期
            ItemTraceSetting TraceSetting = m_ServoInfo.TraceSetting;

            // The cycle comes from m_nCycle. SettingCycle below is SamplingTimeVal divided by
            // SamplingTimeValInc, narrowed to uint; e.g. 10 and 4 give 2.
            TraceSetting.SamplingCycle = m_nCycle;

            // サンプリング時間
            TraceSetting.SettingCycle = (uint)(SamplingTimeVal / SamplingTimeValInc);

            // サンプリング数
            TraceSetting.ReqSamplingCount = (uint)SelectComboSampling.Val;
            // The requested count and DataSize come from the same combo value; DataSize narrows it
            // to ushort.
            TraceSetting.DataSize = (ushort)SelectComboSampling.Val;

            // 計測対象軸情報
            TraceSetting.TargetAxesInfo = new List<TraceAxisInfo>();

            // The target axes follow the order of m_MeasureAxisNo.
            foreach (ushort no in this.m_MeasureAxisNo)
            {
                // Takes the first reserved axis with that number; a number listed twice adds the
                // same axis twice.
                var temp = this.m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == no);

                // Axis numbers with no reserved axis are dropped, so the list can be shorter than
                // m_MeasureAxisNo.
                if (temp != null)
                {
                    TraceSetting.TargetAxesInfo.Add(temp);
                }
            }

            // トレースデータ長さ
            if (!this.IsCheckedAdvanced)
            {
                // Unchecked Advanced selects Normal length, checked selects High.
                TraceSetting.DataLength = TraceDataDataLength.Normal;
            }
            else
            {
                TraceSetting.DataLength = TraceDataDataLength.High;
            }

            // The list starts empty, so the trigger lookups below can only find entries added by
            // SetAnalogData or SetIOData.
            TraceSetting.TargetParamInfo = new List<TraceDataPrm>();

            // アナログ項目
            if (SetAnalogData(TraceSetting))
            {
                // I/O項目
                if (SetIOData(TraceSetting))
                {
                    // トリガ設定
                    // 起動条件
                    TraceSetting.TriggerCondition = (TriggerCond)Enum.ToObject(typeof(TriggerCond), SelectComboTriggerCondi.Val);

                    // プライマリトリガ
                    TraceSetting.TriggerPri = PriTriggerVal;

                    // 起動目標A

                    if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Analog))
                    {
                        // For an analog target, the Id is chosen by the item's CanSelectPrecision,
                        // not by TraceSetting.DataLength: Normal uses Id_Normal, anything else
                        // uses Id_High. Prm is null when no entry matches.
                        TraceSetting.TriggerA.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x =>
                            x.PrmType.Equals(TracePrmType.Analog)
                            && x.Id == (TriggerTargetAItem.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? TriggerTargetAItem.Id_Normal : TriggerTargetAItem.Id_High));
                    }
                    else if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.IO))
                    {
                        // For an I/O target, the match is on Name_id instead of a
                        // precision-dependent Id.
                        TraceSetting.TriggerA.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x => x.PrmType.Equals(TracePrmType.IO) && x.Id == this.TriggerTargetAItem.Name_id);
                    }

                    // An Edit entry clears the axis. Neither branch above assigns Prm for it, so
                    // Prm keeps its previous value.
                    if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Edit))
                    {
                        // セパレータ
                        TraceSetting.TriggerA.Axis = null;
                    }
                    else
                    {
                        // Null when no reserved axis has the selected number.
                        // SelectComboTargetAxisA must be non-null here.
                        TraceSetting.TriggerA.Axis = this.m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == this.SelectComboTargetAxisA.Val);
                    }

                    // 値
                    TraceSetting.TriggerA.Level = TriALvVal;
                    // エッジタイプ
                    TraceSetting.TriggerA.EdgeType = (TraceTriggerEdgeType)Enum.ToObject(typeof(TraceTriggerEdgeType), SelectComboTriggerTypeA.Val);

                    // 起動目標B
                    if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Analog))
                    {
                        // Trigger B follows the same analog Id rule as A, using B's own item.
                        TraceSetting.TriggerB.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x =>
                            x.PrmType.Equals(TracePrmType.Analog)
                            && x.Id == (TriggerTargetBItem.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? TriggerTargetBItem.Id_Normal : TriggerTargetBItem.Id_High));
                    }
                    else if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.IO))
                    {
                        // The I/O match for B also uses Name_id.
                        TraceSetting.TriggerB.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x => x.PrmType.Equals(TracePrmType.IO) && x.Id == this.TriggerTargetBItem.Name_id);
                    }

                    // As for A, an Edit entry clears B's axis and leaves Prm unchanged.
                    if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Edit))
                    {
                        // セパレータ
                        TraceSetting.TriggerB.Axis = null;
                    }
                    else
                    {
                        // B's axis comes from SelectComboTargetAxisB, with the same null result
                        // when no reserved axis matches.
                        TraceSetting.TriggerB.Axis = this.m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == this.SelectComboTargetAxisB.Val);
                    }

                    // 値
                    TraceSetting.TriggerB.Level = TriBLvVal;
                    // エッジタイプ
                    TraceSetting.TriggerB.EdgeType = (TraceTriggerEdgeType)Enum.ToObject(typeof(TraceTriggerEdgeType), SelectComboTriggerTypeB.Val);

                    // オプション
                    TraceSetting.DataOption = new TraceDataOptionData();
                    // A new option object is created each time. The combo value is used only while
                    // the option box is checked; otherwise NONE is stored.
                    if (this.IsOptionChecked)
                    {
                        TraceSetting.DataOption.optionId = (TraceOption)Enum.ToObject(typeof(TraceOption), SelectComboOption.Val);
                    }
                    else
                    {
                        TraceSetting.DataOption.optionId = TraceOption.DEF_TRC_OPTION_NONE;
                    }

                    // Reached only after both setters succeed. On failure, the sampling, axis and
                    // length values written earlier stay in TraceSetting.
                    result = true;
                }
            }

            // False here means the trigger and option settings were not written.
            return result;
        }

        #endregion

        #region 適用

        /// <summary>
        /// トレース設定適用処理
        /// </summary>
        /// <returns>
        /// true：正常、 false:異常
        /// </returns>
        private bool ApplyData()
        {
            // Nothing in this method sets a false result.
            bool result = false;

            // Where is evaluated lazily as the loop runs. Clearing IsEdit changes only the
            // element, not the list, so each flagged entry is visited once.
            foreach (var ent in SettingServoList.Where(x => x.IsEdit))
            {
                // Commits that servo's staged edits.
                ent.UpdateBaseSettingData();
                // Cleared so a later apply skips this servo unless it is edited again.
                ent.IsEdit = false;
            }

            // Always true, including when no servo is flagged.
            result = true;
            return result;
        }

        #endregion
        #region 入力データ編集状態変更通知処理

        /// <summary>
        /// 一時保管用トレース設定項目入力データをメンバ項目に設定
        /// </summary>
        /// <param name="propNm">プロパティ名</param>
        /// <param name="bAll">全変更通知フラグ(true:全プロパティ変更)</param>
        /// <returns>
        /// true：正常、 false:異常
        /// </returns>
        private bool SetTmpInputData(string propNm, bool bAll = false)
        {
            // Stays false only when rebuilding the analog/I/O list fails.
            bool result = false;

            // Writes into the selected servo's EditSettingData, which ApplyData later commits.
            // SelectServo must be non-null.
            ItemTraceSetting TraceSetting = this.SelectServo.EditSettingData;

            // サンプリング周期
            if (this.SelectComboSampling != null)
            {
                // Because bAll short-circuits, propNm is read only when bAll is false, and then it
                // must be non-null. This group is skipped while SelectComboSampling is null, even
                // with bAll.
                if (bAll || propNm.Equals("SamplingTimeVal") || propNm.Equals("SelectComboSampling"))
                {
                    // Uses the same cycle, SettingCycle and count rules as SetInputData.
                    TraceSetting.SamplingCycle = this.m_nCycle;

                    // サンプリング時間
                    TraceSetting.SettingCycle = (uint)(this.SamplingTimeVal / this.SamplingTimeValInc);

                    // サンプリング数
                    TraceSetting.ReqSamplingCount = (uint)SelectComboSampling.Val;
                    TraceSetting.DataSize = (ushort)SelectComboSampling.Val;
                }
            }

            // 計測対象軸
            if (bAll || propNm.Equals("DispMeasureAxes"))
            {
                // Rebuilt from scratch on each axis change, so deselected axes drop out.
                TraceSetting.TargetAxesInfo = new List<TraceAxisInfo>();

                // Same lookup as SetInputData; unknown axis numbers are skipped.
                foreach (ushort no in this.m_MeasureAxisNo)
                {
                    var temp = this.m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == no);

                    if (temp != null)
                    {
                        TraceSetting.TargetAxesInfo.Add(temp);
                    }
                }
            }

            // トレースデータ長さ
            if (bAll || propNm.Equals("IsCheckedAdvanced"))
            {
                // Same Normal/High choice as SetInputData.
                if (!this.IsCheckedAdvanced)
                {
                    TraceSetting.DataLength = TraceDataDataLength.Normal;
                }
                else
                {
                    TraceSetting.DataLength = TraceDataDataLength.High;
                }
            }

            // アナログ項目
            if (bAll
                || propNm.Equals("Analog1Item") || propNm.Equals("Analog1Color")
                || propNm.Equals("Analog2Item") || propNm.Equals("Analog2Color")
                || propNm.Equals("Analog3Item") || propNm.Equals("Analog3Color")
                || propNm.Equals("Analog4Item") || propNm.Equals("Analog4Color")
                || propNm.Equals("IO1Item") || propNm.Equals("IO1Color")
                || propNm.Equals("IO2Item") || propNm.Equals("IO2Color")
                || propNm.Equals("IO3Item") || propNm.Equals("IO3Color")
                || propNm.Equals("IO4Item") || propNm.Equals("IO4Color"))
            {
                // A change to any of the 16 analog or I/O item or color properties rebuilds the
                // whole parameter list, not just the changed slot.
                TraceSetting.TargetParamInfo = new List<TraceDataPrm>();

                // I/O項目
                if (!SetAnalogData(TraceSetting) || !SetIOData(TraceSetting))
                {
                    // Returning here skips the trigger and option groups for this call. SetIOData
                    // is not called at all if SetAnalogData fails.
                    return result;
                }
            }

            // トリガ設定
            // 起動条件
            if (bAll || propNm.Equals("SelectComboTriggerCondi"))
            {
                // SelectComboTriggerCondi must be non-null when this group runs.
                TraceSetting.TriggerCondition = (TriggerCond)Enum.ToObject(typeof(TriggerCond), SelectComboTriggerCondi.Val);
            }

            // プライマリトリガ
            if (bAll || propNm.Equals("PriTriggerVal"))
            {
                // Copied as is, without conversion.
                TraceSetting.TriggerPri = this.PriTriggerVal;
            }

            // The trigger A group is skipped while no target item is selected, even when bAll is
            // set.
            if (this.TriggerTargetAItem != null)
            {
                // 起動目標A
                if (bAll
                    || propNm.Equals("TriggerTargetAItem")
                    || propNm.Equals("SelectComboTargetAxisA")
                    || propNm.Equals("TriALvVal")
                    || propNm.Equals("SelectComboTriggerTypeA")
                    )
                {
                    // The lookups read whatever TargetParamInfo holds now. It is rebuilt only by a
                    // slot change or bAll, so a trigger change alone searches the last rebuilt
                    // list.
                    if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Analog))
                    {
                        TraceSetting.TriggerA.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x =>
                            x.PrmType.Equals(TracePrmType.Analog)
                            && x.Id == (TriggerTargetAItem.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? TriggerTargetAItem.Id_Normal : TriggerTargetAItem.Id_High));
                    }
                    else if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.IO))
                    {
                        // I/O target, matched on Name_id.
                        TraceSetting.TriggerA.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x => x.PrmType.Equals(TracePrmType.IO) && x.Id == this.TriggerTargetAItem.Name_id);
                    }

                    // Edit entry: the axis is cleared and Prm keeps its previous value.
                    if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Edit))
                    {
                        // セパレータ
                        TraceSetting.TriggerA.Axis = null;
                    }
                    else
                    {
                        // Null when the selected axis number is not reserved.
                        TraceSetting.TriggerA.Axis = this.m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == this.SelectComboTargetAxisA.Val);
                    }

                    // 値
                    TraceSetting.TriggerA.Level = this.TriALvVal;
                    // エッジタイプ
                    TraceSetting.TriggerA.EdgeType = (TraceTriggerEdgeType)Enum.ToObject(typeof(TraceTriggerEdgeType), this.SelectComboTriggerTypeA.Val);
                }
            }

            // The same null guard and property filter apply to trigger B.
            if (this.TriggerTargetBItem != null)
            {
                // 起動目標B
                if (bAll
                    || propNm.Equals("TriggerTargetBItem")
                    || propNm.Equals("SelectComboTargetAxisB")
                    || propNm.Equals("TriBLvVal")
                    || propNm.Equals("SelectComboTriggerTypeB")
                    )
                {
                    // Same Id_Normal or Id_High choice as trigger A.
                    if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Analog))
                    {
                        TraceSetting.TriggerB.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x =>
                            x.PrmType.Equals(TracePrmType.Analog)
                            && x.Id == (TriggerTargetBItem.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? TriggerTargetBItem.Id_Normal : TriggerTargetBItem.Id_High));
                    }
                    else if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.IO))
                    {
                        // I/O match on Name_id for B.
                        TraceSetting.TriggerB.Prm = TraceSetting.TargetParamInfo.FirstOrDefault(x => x.PrmType.Equals(TracePrmType.IO) && x.Id == this.TriggerTargetBItem.Name_id);
                    }

                    // Edit entry for B: the axis is cleared and Prm is not assigned.
                    if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Edit))
                    {
                        // セパレータ
                        TraceSetting.TriggerB.Axis = null;
                    }
                    else
                    {
                        // SelectComboTargetAxisB must be non-null here.
                        TraceSetting.TriggerB.Axis = this.m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == this.SelectComboTargetAxisB.Val);
                    }

                    // 値
                    TraceSetting.TriggerB.Level = this.TriBLvVal;
                    // エッジタイプ
                    TraceSetting.TriggerB.EdgeType = (TraceTriggerEdgeType)Enum.ToObject(typeof(TraceTriggerEdgeType), this.SelectComboTriggerTypeB.Val);
                }
            }


            // オプションにチェック有で
            if (bAll || propNm.Equals("IsOptionChecked"))
            {
                // オプション
                TraceSetting.DataOption = new TraceDataOptionData();
                // The option object is replaced only when bAll is set or IsOptionChecked is the
                // changed property.
                if (this.IsOptionChecked)
                {
                    TraceSetting.DataOption.optionId = (TraceOption)Enum.ToObject(typeof(TraceOption), SelectComboOption.Val);
                }
                else
                {
                    // Unchecked stores NONE whatever the option combo holds.
                    TraceSetting.DataOption.optionId = TraceOption.DEF_TRC_OPTION_NONE;
                }
            }

            // Reached when every group that ran succeeded, including when no group matched propNm.
            result = true;
            // Callers get false only from the early return after a failed rebuild.
            return result;
        }

        #endregion
        #endregion

    }
}

/*
 * Manages an edit session for one servo's trace settings. BaseSettingData is the live
 * ItemTraceSetting reached through ServoInfo. CreateDispData builds a separate working copy in
 * EditSettingData, and UpdateBaseSettingData writes that copy back and raises
 * ServoInfo.IsSettingChange. ServoInfo must be assigned first and the two calls must run in that
 * order, because BaseSettingData dereferences ServoInfo and the write-back reads EditSettingData
 * unchecked. CheckEdit compares the two settings part by part and reports whether anything
 * differs, and IsEdit drives VisibilityEdit so a bound view can show edit controls.
 */
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NorroBex.Modules.Trace.DataItem
{
    public class ItemSettingServoInfo : BindableBase
    {

        #region  公共属性
        /// <summary>
        /// Plain auto-property: changing it raises no PropertyChanged, unlike the bindable
        /// properties around it.
        /// </summary>
        public uint ServoCompID { get; set; }


        /// <summary>
        /// Starts Hidden to match IsEdit's default of false; the IsEdit setter keeps the two in
        /// step.
        /// </summary>
        private Visibility _VisibilityEdit = Visibility.Hidden;

        public string ServoNm
        {
            get { return _ServoNm; }
            set { SetProperty(ref _ServoNm, value); }
        }
        private string _ServoNm;

        public bool IsEdit
        {
            get { return _IsEdit; }
            set
            {
                // Stores the flag and then sets VisibilityEdit: true shows the edit area and false
                // hides it. Hidden still reserves layout space in WPF, unlike Collapsed.
                SetProperty(ref _IsEdit, value);
                if (_IsEdit)
                {
                    VisibilityEdit = Visibility.Visible;
                }
                else
                {
                    VisibilityEdit = Visibility.Hidden;
                }
            }
        }
        private bool _IsEdit;

        public Visibility VisibilityEdit
        {
            get { return _VisibilityEdit; }
            set { SetProperty(ref _VisibilityEdit, value); }
        }


        /// <summary>
        /// Not a stored copy: it reads ServoInfo.TraceSetting on each access. It therefore throws
        /// while ServoInfo is unset, and writes through it change the servo's live setting object.
        /// </summary>
        public ItemTraceSetting BaseSettingData
        {
            get { return ServoInfo.TraceSetting; }
        }

        /// <summary>
        /// 戻るボタンで戻しようの計測設定
        /// </summary>
        public ItemServoInfo ServoInfo;

        /// <summary>
        /// Working copy built by CreateEditSettingData; it stays null until CreateDispData runs
        /// with both BaseFileData and BaseSettingData present.
        /// </summary>
        public ItemTraceSetting EditSettingData;
        /// <summary>
        /// Only null-checked in CreateDispData here; a null value blocks building the edit copy.
        /// </summary>
        public MaTraceFileData BaseFileData;
        public MaTraceFileData EditFileData;
        #endregion

        #region コンストラクタ
        public ItemSettingServoInfo()
        {

        }
        #endregion

        #region  公共メソッド
        /// <summary>
        /// ユーザ設定データ作成
        /// </summary>
        public void CreateDispData()
        {
            // If either base is missing, EditSettingData is left as it was, possibly null, and no
            // error is raised.
            if (BaseFileData == null || BaseSettingData == null) return;
            CreateEditSettingData();
        }

        /// <summary>
        /// 戻る
        /// </summary>
        public void UpdateBaseSettingData()
        {
            // When ServoInfo.IsWithSetting is true and IsEdit is false, nothing is copied and
            // IsSettingChange keeps its current value.
            if (ServoInfo.IsWithSetting && !IsEdit)
            {
                return;
            }

            // Scalar settings are copied first; EditSettingData must already exist from
            // CreateDispData, or these reads throw.
            BaseSettingData.SamplingCycle = EditSettingData.SamplingCycle;
            BaseSettingData.MinCycle = EditSettingData.MinCycle;
            BaseSettingData.MaxCycle = EditSettingData.MaxCycle;
            BaseSettingData.SettingCycle = EditSettingData.SettingCycle;
            BaseSettingData.RecordTime = EditSettingData.RecordTime;
            BaseSettingData.DataLength = EditSettingData.DataLength;
            BaseSettingData.ReqSamplingCount = EditSettingData.ReqSamplingCount;
            BaseSettingData.MaxSamplingCount = EditSettingData.MaxSamplingCount;
            BaseSettingData.DataSize = EditSettingData.DataSize;

            // A new list replaces the old one, so code still holding the previous TargetAxesInfo
            // list keeps the old entries.
            BaseSettingData.TargetAxesInfo = new List<TraceAxisInfo>();
            foreach (var item in EditSettingData.TargetAxesInfo)
            {
                // Each axis entry is rebuilt field by field, with a new UserPrmInfo list and
                // AxisInfo passed through Clone, mirroring CreateEditSettingData so the base gets
                // new entry objects rather than the edit copy's.
                TraceAxisInfo addItem = new TraceAxisInfo();
                addItem.AxisComponentId = item.AxisComponentId;
                addItem.AxisId = item.AxisId;
                addItem.AxisExAddr = item.AxisExAddr;
                addItem.AxisNo = item.AxisNo;
                addItem.DisplayAxisName = item.DisplayAxisName;
                addItem.UserPrmInfo = new List<UserPrmItem>(item.UserPrmInfo);
                addItem.AccessLevel = item.AccessLevel;
                addItem.AxisInfo = (EvlavanServoAXIS_INFO)item.AxisInfo.Clone();
                BaseSettingData.TargetAxesInfo.Add(addItem);
            }

            // Point is copied back here, as CreateEditSettingData copies it into the edit copy,
            // so the live TargetParamInfo entries keep their Point values.
            BaseSettingData.TargetParamInfo = new List<TraceDataPrm>();
            foreach (var item in EditSettingData.TargetParamInfo)
            {
                TraceDataPrm addItem = new TraceDataPrm();
                addItem.PrmType = item.PrmType;
                addItem.Id = item.Id;
                addItem.ItemColor = item.ItemColor;
                addItem.Status = item.Status;
                addItem.Name = item.Name;
                addItem.Unit = item.Unit;
                addItem.Point = item.Point;
                BaseSettingData.TargetParamInfo.Add(addItem);
            }

            // Triggers go through the TraceServoTrigger copy constructor, so the base receives its
            // own trigger objects instead of the edit copy's.
            BaseSettingData.TriggerCondition = EditSettingData.TriggerCondition;
            BaseSettingData.TriggerA = new TraceServoTrigger(EditSettingData.TriggerA);
            BaseSettingData.TriggerB = new TraceServoTrigger(EditSettingData.TriggerB);
            BaseSettingData.TriggerPri = EditSettingData.TriggerPri;

            BaseSettingData.TriggerDisplay = EditSettingData.TriggerDisplay;


            // Analog rows are written into the base's existing ItemTraceData objects in place
            // rather than replaced. Only DataName, DataNo, DataUnit, LineBrush, LineColor and
            // SelectTraceVal are copied, so the base's DataItem lists keep their contents. With 4
            // edit rows and 3 base rows, rows 0 to 2 are copied and the loop stops at index 3.
            for (int i = 0; i < EditSettingData.AnalogTraceData.Count(); i++)
            {
                // chart宣言しないとき、行う処理
                if (i == 3 && BaseSettingData.AnalogTraceData.Count < 4) break;

                BaseSettingData.AnalogTraceData[i].DataName = EditSettingData.AnalogTraceData[i].DataName;
                BaseSettingData.AnalogTraceData[i].DataNo = EditSettingData.AnalogTraceData[i].DataNo;
                BaseSettingData.AnalogTraceData[i].DataUnit = EditSettingData.AnalogTraceData[i].DataUnit;
                BaseSettingData.AnalogTraceData[i].LineBrush = EditSettingData.AnalogTraceData[i].LineBrush;
                BaseSettingData.AnalogTraceData[i].LineColor = EditSettingData.AnalogTraceData[i].LineColor;

                BaseSettingData.AnalogTraceData[i].SelectTraceVal = new ItemTraceSetInfoE(EditSettingData.AnalogTraceData[i].SelectTraceVal);
            }

            // IO rows follow the same in-place rule and index-3 stop as the analog rows.
            for (int i = 0; i < EditSettingData.IOTraceData.Count(); i++)
            {
                // chart宣言しないとき、行う処理
                if (i == 3 && BaseSettingData.IOTraceData.Count < 4) break;
                BaseSettingData.IOTraceData[i].DataName = EditSettingData.IOTraceData[i].DataName;
                BaseSettingData.IOTraceData[i].DataNo = EditSettingData.IOTraceData[i].DataNo;
                BaseSettingData.IOTraceData[i].DataUnit = EditSettingData.IOTraceData[i].DataUnit;
                BaseSettingData.IOTraceData[i].LineBrush = EditSettingData.IOTraceData[i].LineBrush;
                BaseSettingData.IOTraceData[i].LineColor = EditSettingData.IOTraceData[i].LineColor;

                BaseSettingData.IOTraceData[i].SelectTraceVal = new ItemTraceSetInfoE(EditSettingData.IOTraceData[i].SelectTraceVal);
            }

            // AutoSettings, UserParm and RecDateTime are not written back, so the base keeps its
            // own values for them.
            BaseSettingData.DataOption = new TraceDataOptionData(EditSettingData.DataOption);

            // The flag is raised only after every copy step completes; an exception earlier leaves
            // it unset with the base partly updated.
            ServoInfo.IsSettingChange = true;
        }
        #endregion

        #region  非公共メソッド

        /// <summary>
        /// 編集用計測設定データ生成
        /// </summary>
        private void CreateEditSettingData()
        {
            // Builds a fresh ItemTraceSetting rather than reusing EditSettingData, so each call
            // discards any edits held in the previous copy.
            EditSettingData = new ItemTraceSetting();
            EditSettingData.SamplingCycle = BaseSettingData.SamplingCycle;
            EditSettingData.MinCycle = BaseSettingData.MinCycle;
            EditSettingData.MaxCycle = BaseSettingData.MaxCycle;
            EditSettingData.SettingCycle = BaseSettingData.SettingCycle;
            EditSettingData.RecordTime = BaseSettingData.RecordTime;
            EditSettingData.DataLength = BaseSettingData.DataLength;
            EditSettingData.ReqSamplingCount = BaseSettingData.ReqSamplingCount;
            EditSettingData.MaxSamplingCount = BaseSettingData.MaxSamplingCount;
            EditSettingData.DataSize = BaseSettingData.DataSize;

            // Axis entries are rebuilt one by one, so editing them does not touch the base's
            // TraceAxisInfo objects.
            EditSettingData.TargetAxesInfo = new List<TraceAxisInfo>();
            foreach (var item in BaseSettingData.TargetAxesInfo)
            {
                TraceAxisInfo addItem = new TraceAxisInfo();
                addItem.AxisComponentId = item.AxisComponentId;
                addItem.AxisId = item.AxisId;
                addItem.AxisExAddr = item.AxisExAddr;
                addItem.AxisNo = item.AxisNo;
                addItem.DisplayAxisName = item.DisplayAxisName;
                addItem.UserPrmInfo = new List<UserPrmItem>(item.UserPrmInfo);
                addItem.AccessLevel = item.AccessLevel;
                addItem.AxisInfo = (EvlavanServoAXIS_INFO)item.AxisInfo.Clone();
                EditSettingData.TargetAxesInfo.Add(addItem);
            }

            // Param entries are rebuilt field by field in the same order, which CheckEdit's
            // positional comparison relies on.
            EditSettingData.TargetParamInfo = new List<TraceDataPrm>();
            foreach (var item in BaseSettingData.TargetParamInfo)
            {
                TraceDataPrm addItem = new TraceDataPrm();
                addItem.PrmType = item.PrmType;
                addItem.Id = item.Id;
                addItem.ItemColor = item.ItemColor;
                addItem.Status = item.Status;
                addItem.Name = item.Name;
                addItem.Unit = item.Unit;
                addItem.Point = item.Point;
                EditSettingData.TargetParamInfo.Add(addItem);
            }

            EditSettingData.TriggerCondition = BaseSettingData.TriggerCondition;
            EditSettingData.TriggerA = new TraceServoTrigger(BaseSettingData.TriggerA);
            EditSettingData.TriggerB = new TraceServoTrigger(BaseSettingData.TriggerB);
            EditSettingData.TriggerPri = BaseSettingData.TriggerPri;

            EditSettingData.TriggerDisplay = BaseSettingData.TriggerDisplay;


            // The Analog and IO entries of TargetParamInfo, kept in list order, supply the line
            // brushes for the trace rows below.
            List<TraceDataPrm> analogParm = BaseSettingData.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog)).ToList();
            List<TraceDataPrm> ioParm = BaseSettingData.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.IO)).ToList();
            int traceNum = 0;
            EditSettingData.AnalogTraceData = new List<ItemTraceData>();
            foreach (var item in BaseSettingData.AnalogTraceData)
            {
                ItemTraceData addItem = new ItemTraceData();

                foreach (var datItem in item.DataItem)
                {
                    addItem.DataItem.Add(new ItemTraceSetInfoE(datItem));
                }
                addItem.DataName = item.DataName;
                addItem.DataNo = item.DataNo;
                addItem.DataUnit = item.DataUnit;
                // LineBrush comes from the nth Analog parameter's ItemColor, not from the row's
                // own brush. For example, params [Analog red, IO blue, Analog green] give rows 0
                // and 1 red and green. There must be at least as many Analog params as analog
                // rows, or the index throws.
                addItem.LineBrush = analogParm[traceNum++].ItemColor;
                addItem.LineColor = item.LineColor;

                addItem.SelectTraceVal = new ItemTraceSetInfoE(item.SelectTraceVal);
                EditSettingData.AnalogTraceData.Add(addItem);
            }

            // Resets the counter so the IO rows start from the first IO parameter.
            traceNum = 0;


            EditSettingData.IOTraceData = new List<ItemTraceData>();
            foreach (var item in BaseSettingData.IOTraceData)
            {
                ItemTraceData addItem = new ItemTraceData();

                foreach (var datItem in item.DataItem)
                {
                    addItem.DataItem.Add(new ItemTraceSetInfoE(datItem));
                }
                addItem.DataName = item.DataName;
                addItem.DataNo = item.DataNo;
                addItem.DataUnit = item.DataUnit;
                // Same brush rule with the IO parameters: row n gets the nth IO entry's ItemColor,
                // and there must be enough IO entries.
                addItem.LineBrush = ioParm[traceNum++].ItemColor;
                addItem.LineColor = item.LineColor;

                addItem.SelectTraceVal = new ItemTraceSetInfoE(item.SelectTraceVal);
                EditSettingData.IOTraceData.Add(addItem);
            }
            // AutoSettings and UserParm get new outer lists built from the base ones; UserParm's
            // inner lists are the same list objects as the base's.
            EditSettingData.AutoSettings = new List<TraceDataAutoSetting>(BaseSettingData.AutoSettings);
            EditSettingData.UserParm = new List<List<UserPrmItem>>(BaseSettingData.UserParm);

            EditSettingData.RecDateTime = BaseSettingData.RecDateTime;
            // DataOption goes through its copy constructor, matching how UpdateBaseSettingData
            // restores it.
            EditSettingData.DataOption = new TraceDataOptionData(BaseSettingData.DataOption);
        }


        /// <summary>
        /// Returns true when the edit copy differs from the base, and false only when every
        /// compared part matches. Because result starts true, each early return reports a change.
        /// EditSettingData must already be built.
        /// </summary>
        private bool CheckEdit()
        {
            //変更がある場合はtrue
            bool result = true;
            bool diff = false;
            // Any differing scalar skips all further checks, and the method returns true.
            if (BaseSettingData.SamplingCycle == EditSettingData.SamplingCycle
                && BaseSettingData.MinCycle == EditSettingData.MinCycle
                && BaseSettingData.MaxCycle == EditSettingData.MaxCycle
                && BaseSettingData.SettingCycle == EditSettingData.SettingCycle
                && BaseSettingData.RecordTime == EditSettingData.RecordTime
                && BaseSettingData.DataLength == EditSettingData.DataLength
                && BaseSettingData.ReqSamplingCount == EditSettingData.ReqSamplingCount
                && BaseSettingData.MaxSamplingCount == EditSettingData.MaxSamplingCount
                && BaseSettingData.DataSize == EditSettingData.DataSize)
            {
                // When the base axis list is null, the axis check is skipped entirely.
                if (BaseSettingData.TargetAxesInfo != null)
                {
                    if (BaseSettingData.TargetAxesInfo.Count != EditSettingData.TargetAxesInfo.Count)
                    {
                        return result;
                    }

                    diff = false;
                    // Axes are matched by AxisComponentId, AxisId, AxisExAddr and AxisNo
                    // regardless of order, so a reordered but otherwise equal list counts as
                    // unchanged.
                    foreach (TraceAxisInfo axis in EditSettingData.TargetAxesInfo)
                    {
                        if (BaseSettingData.TargetAxesInfo.FirstOrDefault(x => x.AxisComponentId == axis.AxisComponentId && x.AxisId == axis.AxisId && x.AxisExAddr == axis.AxisExAddr && x.AxisNo == axis.AxisNo) == null)
                        {
                            diff = true;
                            break;
                        }
                    }

                    if (diff)
                    {
                        return result;
                    }
                }


                if (BaseSettingData.TargetParamInfo != null)
                {
                    if (BaseSettingData.TargetParamInfo.Count != EditSettingData.TargetParamInfo.Count)
                    {
                        return result;
                    }

                    diff = false;
                    // Params are compared by position, so the same entries in a different order
                    // count as a change. Colors are compared by their ToString text rather than by
                    // reference.
                    for (int i = 0; i < EditSettingData.TargetParamInfo.Count; i++)
                    {
                        TraceDataPrm edit = EditSettingData.TargetParamInfo[i];
                        TraceDataPrm basi = BaseSettingData.TargetParamInfo[i];
                        if (!basi.PrmType.Equals(edit.PrmType) || basi.Id != edit.Id || !basi.ItemColor.ToString().Equals(edit.ItemColor.ToString()))
                        {
                            diff = true;
                            break;
                        }
                    }
                    if (diff)
                    {
                        return result;
                    }
                }

                // A different trigger condition or priority, or a null base trigger, skips the
                // remaining checks and leaves the result at true.
                if (BaseSettingData.TriggerCondition.Equals(EditSettingData.TriggerCondition)
                    && BaseSettingData.TriggerPri == EditSettingData.TriggerPri
                    && BaseSettingData.TriggerA != null
                    && BaseSettingData.TriggerB != null)
                {
                    // An axis set on one side but not the other is a change; when both axes are
                    // null, trigger A's detail fields are not compared.
                    if ((BaseSettingData.TriggerA.Axis != null && EditSettingData.TriggerA.Axis == null)
                        || (BaseSettingData.TriggerA.Axis == null && EditSettingData.TriggerA.Axis != null))
                    {
                        return result;
                    }
                    else
                    {
                        if (BaseSettingData.TriggerA.Axis == null || EditSettingData.TriggerA.Axis == null || (BaseSettingData.TriggerA.Axis.AxisNo == EditSettingData.TriggerA.Axis.AxisNo
                                        && BaseSettingData.TriggerA.Prm.Id == EditSettingData.TriggerA.Prm.Id
                                        && BaseSettingData.TriggerA.Prm.PrmType.Equals(EditSettingData.TriggerA.Prm.PrmType)
                                        && BaseSettingData.TriggerA.Level == EditSettingData.TriggerA.Level
                                        && BaseSettingData.TriggerA.EdgeType == EditSettingData.TriggerA.EdgeType))
                        {
                            // Trigger B follows the same null-axis rules as trigger A.
                            if ((BaseSettingData.TriggerB.Axis != null && EditSettingData.TriggerB.Axis == null)
                            || (BaseSettingData.TriggerB.Axis == null && EditSettingData.TriggerB.Axis != null))
                            {
                                return result;
                            }
                            else
                            {
                                if (BaseSettingData.TriggerB.Axis == null || EditSettingData.TriggerB.Axis == null || (BaseSettingData.TriggerB.Axis.AxisNo == EditSettingData.TriggerB.Axis.AxisNo
                                                && BaseSettingData.TriggerB.Prm.Id == EditSettingData.TriggerB.Prm.Id
                                                && BaseSettingData.TriggerB.Prm.PrmType.Equals(EditSettingData.TriggerB.Prm.PrmType)
                                                && BaseSettingData.TriggerB.Level == EditSettingData.TriggerB.Level
                                                && BaseSettingData.TriggerB.EdgeType == EditSettingData.TriggerB.EdgeType))
                                {
                                    // Analog row counts must match; IO row counts are not
                                    // compared, and the IO loop runs over the edit list's count.
                                    if (BaseSettingData.AnalogTraceData.Count == EditSettingData.AnalogTraceData.Count)
                                    {
                                        //アナログ差異チェック
                                        for (int i = 0; i < EditSettingData.AnalogTraceData.Count(); i++)
                                        {
                                            // chart宣言しないとき、行う処理
                                            if (i == 3 && BaseSettingData.AnalogTraceData.Count < 4) break;
                                            ItemTraceData EditData = EditSettingData.AnalogTraceData[i];
                                            ItemTraceData BaseData = BaseSettingData.AnalogTraceData[i];

                                            // A row differs when DataNo, the brush or color text,
                                            // or the selected value's PrmType or Name_id differs;
                                            // DataName and DataUnit are not compared.
                                            if (BaseData.DataNo != EditData.DataNo
                                                    || !BaseData.LineBrush.ToString().Equals(EditData.LineBrush.ToString())
                                                    || !BaseData.LineColor.ToString().Equals(EditData.LineColor.ToString())
                                                    || !BaseData.SelectTraceVal.PrmType.Equals(EditData.SelectTraceVal.PrmType)
                                                    || !BaseData.SelectTraceVal.Name_id.Equals(EditData.SelectTraceVal.Name_id)
                                                    )
                                            {
                                                diff = true;
                                                break;
                                            }
                                        }

                                        //IO差異チェック
                                        if (!diff)
                                        {
                                            for (int i = 0; i < EditSettingData.IOTraceData.Count(); i++)
                                            {
                                                if (i == 3 && BaseSettingData.IOTraceData.Count < 4) break;
                                                ItemTraceData EditData = EditSettingData.IOTraceData[i];
                                                ItemTraceData BaseData = BaseSettingData.IOTraceData[i];

                                                if (BaseData.DataNo != EditData.DataNo
                                                        || !BaseData.LineBrush.ToString().Equals(EditData.LineBrush.ToString())
                                                        || !BaseData.LineColor.ToString().Equals(EditData.LineColor.ToString())
                                                        || !BaseData.SelectTraceVal.PrmType.Equals(EditData.SelectTraceVal.PrmType)
                                                        || !BaseData.SelectTraceVal.Name_id.Equals(EditData.SelectTraceVal.Name_id)
                                                        )
                                                {
                                                    diff = true;
                                                    break;
                                                }
                                            }

                                            //オプション差異チェック
                                            if (!diff && BaseSettingData.DataOption != null && BaseSettingData.DataOption.optionId == EditSettingData.DataOption.optionId && BaseSettingData.DataOption.lValueList.Count == EditSettingData.DataOption.lValueList.Count)
                                            {
                                                // Reaching here requires a non-null base option with
                                                // the same optionId and value count, otherwise
                                                // result stays true; the values are then compared by
                                                // position.
                                                diff = false;
                                                for (int i = 0; i < EditSettingData.DataOption.lValueList.Count; i++)
                                                {
                                                    if (BaseSettingData.DataOption.lValueList[i] != EditSettingData.DataOption.lValueList[i])
                                                    {
                                                        diff = true;
                                                        break;
                                                    }
                                                }

                                                if (!diff)
                                                {
                                                    // The only place result becomes false: every
                                                    // compared part of the two settings matched.
                                                    result = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion
    }

}

/*
 * Holds a full trace configuration: the sampling cycle and its range, data length and sizes,
 * target axes and parameters, the trigger condition with two triggers, registered analog and I/O
 * trace lines, user parameters and option data. The constructor fills in working defaults.
 * CloneOnlySetting starts from those defaults, copies the setting values, and rebuilds the axis,
 * parameter and trace lists with new objects. Members it does not copy keep the constructor's
 * defaults in the clone, and some nested references are still shared with the source, so editing
 * them through the clone also changes the original.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using UserPrmItem = NorroBex.Modules.Trace.DataItem.UserPrmItem;
using TraceDataOptionData = NorroBex.Modules.Trace.DataItem.TraceDataOptionData;

namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// トレース設定値
    /// </summary>
    public class ItemTraceSetting
    {
        // サンプリング周期
        public UInt32 SamplingCycle { get; set; }
        // サンプリング周期範囲(最小)
        public UInt32 MinCycle { get; set; }
        // サンプリング周期範囲(最大)
        public UInt32 MaxCycle { get; set; }
        // サンプリング時間（ｔｙｐｅの数値より自動で演算する）
        public UInt32 SamplingTimeVal { get; set; }
        // トレース周期
        public UInt32 SettingCycle { get; set; }
        // 記録時間(s)( Time about saving data )
        public UInt32 RecordTime { get; set; }
        // データ長
        public TraceDataDataLength DataLength { get; set; }
        // 要求サンプリング点数
        public UInt32 ReqSamplingCount { get; set; }
        // データサイズ
        public UInt32 DataSize { get; set; }
        // トレースチャートに表示するデータサイズ
        public int ChartDispDataSize { get; set; }
        // サーボ側で確保できる最大のデータサイズ
        public UInt32 MaxSamplingCount { get; set; }

        // 軸情報
        public List<TraceAxisInfo> TargetAxesInfo { get; set; }
        // パラメータ情報
        public List<TraceDataPrm> TargetParamInfo { get; set; }
        // 設定されたトリガ条件
        public TriggerCond TriggerCondition { get; set; }
        // 設定されたトリガTYPE 1
        public TraceServoTrigger TriggerA { get; set; }
        // 設定されたトリガTYPE 2
        public TraceServoTrigger TriggerB { get; set; }
        // トリガ位置（プリトリガ位置）
        public UInt32 TriggerPri { get; set; }
        // トリガ表示（コメント）
        public string TriggerDisplay { get; set; }
        // 登録されたアナログトレース
        public List<ItemTraceData> AnalogTraceData { get; set; }
        // 登録されたI/Oトレース
        public List<ItemTraceData> IOTraceData { get; set; }
        // List plot interpolation curve data info
        public List<TraceDataAutoSetting> AutoSettings { get; set; }
        // List user parameter items.
        public List<List<UserPrmItem>> UserParm { get; set; }
        // optional data config(Door Accident Predict and so on).
        public TraceDataOptionData DataOption { get; set; }

        // Date when this data recorded.
        public string RecDateTime { get; set; }

        /// <summary>
        /// AnalogTraceData and IOTraceData are not assigned here and stay null, which
        /// CloneOnlySetting handles; every other list and both triggers are created empty.
        /// SamplingCycle starts at 125, and the cycle range runs from 1 to 65535, the full UInt16
        /// span above zero.
        /// </summary>
        public ItemTraceSetting()
        {
            // Set default parameter of trace.
            SamplingCycle = 125;
            SamplingTimeVal = 0;
            MinCycle = 1;
            MaxCycle = 65535;
            SettingCycle = 1;
            RecordTime = 0;
            DataLength = TraceDataDataLength.Normal;
            ReqSamplingCount = 1024;
            MaxSamplingCount = 1024;
            DataSize = 1024;
            ChartDispDataSize = 1;
            TargetAxesInfo = new List<TraceAxisInfo>();
            TargetParamInfo = new List<TraceDataPrm>();
            TriggerCondition = TriggerCond.DEF_TRG_SINGLE;
            TriggerA = new TraceServoTrigger();
            TriggerB = new TraceServoTrigger();
            TriggerPri = 0;
            TriggerDisplay = string.Empty;
            AutoSettings = new List<TraceDataAutoSetting>();
            UserParm = new List<List<UserPrmItem>>();
            RecDateTime = string.Empty;
            DataOption = new TraceDataOptionData();
        }

        /// <summary>
        /// メソッド：本クラスの複製（Settingのみ）
        /// </summary>
        /// <returns>本クラスの複製(Trace Settingのみ)</returns>
        public ItemTraceSetting CloneOnlySetting()
        {
            // Because the clone starts from a new instance, SamplingTimeVal, ChartDispDataSize,
            // AutoSettings, UserParm and RecDateTime are not copied; in the clone they read 0, 1,
            // an empty list, an empty list and an empty string.
            ItemTraceSetting returnInstance = new ItemTraceSetting();

            // サンプリング周期
            returnInstance.SamplingCycle = this.SamplingCycle;
            // サンプリング周期範囲(最小)
            returnInstance.MinCycle = this.MinCycle;
            // サンプリング周期範囲(最大)
            returnInstance.MaxCycle = this.MaxCycle;
            // トレース周期
            returnInstance.SettingCycle = this.SettingCycle;
            // 記録時間(s)( Time about saving data )
            returnInstance.RecordTime = this.RecordTime;
            // データ長
            returnInstance.DataLength = this.DataLength;
            // 要求サンプリング点数
            returnInstance.ReqSamplingCount = this.ReqSamplingCount;
            // サーボ側で確保できる最大のデータサイズ
            returnInstance.MaxSamplingCount = this.MaxSamplingCount;
            // データサイズ
            returnInstance.DataSize = this.DataSize;
            returnInstance.TargetAxesInfo = new List<TraceAxisInfo>();
            // Each axis is rebuilt field by field, and SeriesID is not copied, so it stays 0.
            // UserPrmInfo gets a new list holding the same UserPrmItem objects, and AxisInfo is
            // cloned. A null UserPrmInfo or AxisInfo in the source therefore throws here.
            foreach (TraceAxisInfo srcData in this.TargetAxesInfo)
            {
                TraceAxisInfo setData = new TraceAxisInfo();
                setData.AxisComponentId = srcData.AxisComponentId;
                setData.AxisId = srcData.AxisId;
                setData.AxisExAddr = srcData.AxisExAddr;
                setData.AxisNo = srcData.AxisNo;
                setData.DisplayAxisName = srcData.DisplayAxisName;
                setData.UserPrmInfo = new List<UserPrmItem>(srcData.UserPrmInfo);
                setData.AccessLevel = srcData.AccessLevel;
                setData.AxisInfo = (EvlavanServoAXIS_INFO)srcData.AxisInfo.Clone();
                returnInstance.TargetAxesInfo.Add(setData);
            }
            returnInstance.TargetParamInfo = new List<TraceDataPrm>();
            // Each parameter is rebuilt from six fields. Point is not copied, so each cloned entry
            // gets the fresh TraceDataPoint its constructor makes, and ItemColor is the same Brush
            // object as in the source.
            foreach (TraceDataPrm srcData in this.TargetParamInfo)
            {
                TraceDataPrm setData = new TraceDataPrm();
                setData.PrmType = srcData.PrmType;
                setData.Id = srcData.Id;
                setData.ItemColor = srcData.ItemColor;
                setData.Status = srcData.Status;
                setData.Name = srcData.Name;
                setData.Unit = srcData.Unit;
                returnInstance.TargetParamInfo.Add(setData);
            }
            // 設定されたトリガ条件
            returnInstance.TriggerCondition = this.TriggerCondition;
            // 設定されたトリガTYPE 1
            returnInstance.TriggerA = new TraceServoTrigger(this.TriggerA);
            // 設定されたトリガTYPE 2
            returnInstance.TriggerB = new TraceServoTrigger(this.TriggerB);
            // トリガ位置（プリトリガ位置）
            returnInstance.TriggerPri = this.TriggerPri;
            // トリガ表示（コメント）
            returnInstance.TriggerDisplay = this.TriggerDisplay;
            // 登録されたアナログトレース
            returnInstance.AnalogTraceData = new List<ItemTraceData>();
            // A null AnalogTraceData or IOTraceData, as left by the constructor, is copied as an
            // empty list.
            foreach (ItemTraceData target in this.AnalogTraceData ?? new List<ItemTraceData>())
            {
                ItemTraceData data = new ItemTraceData();
                // The new ItemTraceData already has an empty DataItem list from its constructor,
                // so entries can be added directly; each one is copied through the
                // ItemTraceSetInfoE copy constructor.
                foreach (ItemTraceSetInfoE ts in target.DataItem)
                {
                    data.DataItem.Add(new ItemTraceSetInfoE(ts));
                }
                // Only the names, colour, brush, items and selection are carried over; usType,
                // color, usGrp, the axis ranges and the other display fields keep their
                // constructor values.
                data.DataName = target.DataName;
                data.DataNo = target.DataNo;
                data.DataUnit = target.DataUnit;
                data.LineBrush = target.LineBrush;
                data.LineColor = target.LineColor;
                // This must follow the DataUnit line, because the SelectTraceVal setter overwrites
                // DataUnit with the copied selection's UnitName. The clone therefore shows the
                // selection's unit even if target.DataUnit held another. target.SelectTraceVal
                // must not be null.
                data.SelectTraceVal = new ItemTraceSetInfoE(target.SelectTraceVal);
                returnInstance.AnalogTraceData.Add(data);
            }
            // 登録されたI/Oトレース
            returnInstance.IOTraceData = new List<ItemTraceData>();
            // This is the same per-line copy as the analog loop, with the same DataUnit overwrite
            // and the same fields left at their defaults.
            foreach (ItemTraceData target in this.IOTraceData ?? new List<ItemTraceData>())
            {
                ItemTraceData data = new ItemTraceData();
                foreach (ItemTraceSetInfoE ts in target.DataItem)
                {
                    data.DataItem.Add(new ItemTraceSetInfoE(ts));
                }
                data.DataName = target.DataName;
                data.DataNo = target.DataNo;
                data.DataUnit = target.DataUnit;
                data.LineBrush = target.LineBrush;
                data.LineColor = target.LineColor;
                data.SelectTraceVal = new ItemTraceSetInfoE(target.SelectTraceVal);
                returnInstance.IOTraceData.Add(data);
            }
            // optional data config.
            returnInstance.DataOption = new TraceDataOptionData(this.DataOption);

            return returnInstance;
        }
    }
}

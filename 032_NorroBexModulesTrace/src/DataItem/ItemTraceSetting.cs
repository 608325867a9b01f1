/*
 * Holds the settings and drawing state of one trace measurement: sampling cycle and count limits,
 * the target servo axes, the acquired parameters, two trigger conditions, the analog and IO trace
 * series, and the save option. ItemTraceSetting owns lists of the other types declared here.
 * CloneOnlySetting rebuilds those lists into a new instance, creating new objects for axes,
 * parameters, trace series and the save option. The two trigger conditions still refer to the
 * source's axis and parameter objects. ItemTraceData, ItemTraceSetInfoE and TraceDataOptionData
 * derive from Prism's BindableBase, so PropertyChanged listeners hear of changes to colors,
 * brushes, units, level limits, selected series and option values. TraceDataPoint gives each
 * TraceDataPrm a fixed set of point lists for graph drawing.
 */
using System.Collections.Generic;
using System.Windows.Media;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Trace.DataItem
{
    ///<summary>設定付属情報クラス</summary>
    public class ItemTraceSetting
    {
        // 以下のメンバ変数はユーザが変更することが可能な設定値
        #region ユーザが変更することが可能な設定値
        public uint SamplingCycle { get; set; }     // サンプリング周期
        /// <summary>
        /// Nothing in this class keeps SamplingCycle between MinCycle and MaxCycle. The setters
        /// accept any uint.
        /// </summary>
        public uint MinCycle { get; set; }     // サンプリング最小周期
        public uint MaxCycle { get; set; }     // サンプリング最大周期
        public uint SettingCycle { get; set; }     // 設定可能サンプリング周期
        public uint RecordTime { get; set; }   // 記録時間(ms)
        public TraceDataDataLength DataLength { get; set; }    // データ長
        public uint ReqSamplingCount { get; set; }    // 要求サンプリング個数
        public uint DataSize { get; set; }     // サンプリングデータ数
        // 以下のメンバ変数は変更できない設定値
        #region 変更できない設定値
        public uint MaxSamplingCount { get; set; }    // サンプリング可能数
        public List<TraceAxisInfo> TargetAxesInfo { get; set; }    // 対象サーボの情報
        public List<TraceDataPrm> TargetParamInfo { get; set; }    // 対象パラメータの情報
        public TriggerCond TriggerCondition { get; set; }  // 開始条件組み合わせ
        public TraceServoTrigger TriggerA { get; set; }    // Trigger条件A
        public TraceServoTrigger TriggerB { get; set; }    // Trigger条件B
        public uint TriggerPri { get; set; }   // Trigger条件優先度
        public string TriggerDisplay { get; set; }     // 開始条件式表示文字列
        /// <summary>
        /// AnalogTraceData and IOTraceData are the only lists the constructor leaves null. Code
        /// that reads them before they are assigned has to check for null, as CloneOnlySetting
        /// does.
        /// </summary>
        public List<ItemTraceData> AnalogTraceData { get; set; }    // アナログトレースデータアイテム格納リスト
        public List<ItemTraceData> IOTraceData { get; set; }    // IOレースデータアイテム格納リスト
        public List<TraceDataAutoSetting> AutoSettings { get; set; }   // 自動セットパラメータリスト
        public List<List<UserPrmItem>> UserParm { get; set; }    // ユーザパラメータ
        public string RecDateTime { get; set; }    // 測定日時文字列
        public TraceDataOptionData DataOption { get; set; }    // 保存オプション
        #endregion
        #endregion

        ///<summary><para>コンストラクタ</para></summary>
        public ItemTraceSetting()
        {
            // With these defaults, SamplingCycle 125 lies inside the MinCycle to MaxCycle range of
            // 1 to 65535. ReqSamplingCount, DataSize and MaxSamplingCount are all 1024, so a fresh
            // setting requests no more samples than MaxSamplingCount.
            this.SamplingCycle = 125;
            this.MinCycle = 1;
            this.MaxCycle = 65535;
            this.SettingCycle = 1;
            this.RecordTime = 0;
            this.DataLength = TraceDataDataLength.Normal;
            this.ReqSamplingCount = 1024;
            this.DataSize = 1024;
            this.MaxSamplingCount = 1024;
            this.TargetAxesInfo = new List<TraceAxisInfo>();
            this.TargetParamInfo = new List<TraceDataPrm>();
            this.TriggerCondition = TriggerCond.DEF_TRG_SINGLE;
            this.TriggerA = new TraceServoTrigger();
            this.TriggerB = new TraceServoTrigger();
            this.TriggerPri = 0;
            this.TriggerDisplay = string.Empty;
            this.AutoSettings = new List<TraceDataAutoSetting>();
            this.UserParm = new List<List<UserPrmItem>>();
            this.RecDateTime = string.Empty;
            this.DataOption = new TraceDataOptionData();
        }

        ///<summary><para>設定情報のみを別アドレスにコピーするメソッド</para></summary>
        ///<returns>コピーした設定情報</returns>
        public ItemTraceSetting CloneOnlySetting()
        {
            // The copy starts from a default-constructed instance. AutoSettings, UserParm and
            // RecDateTime are not assigned below, so the clone keeps the constructor's empty list,
            // empty list and empty string for them instead of the source's values.
            ItemTraceSetting dest = new ItemTraceSetting();
            dest.SamplingCycle = this.SamplingCycle;
            dest.MinCycle = this.MinCycle;
            dest.MaxCycle = this.MaxCycle;
            dest.SettingCycle = this.SettingCycle;
            dest.RecordTime = this.RecordTime;
            dest.DataLength = this.DataLength;
            dest.ReqSamplingCount = this.ReqSamplingCount;
            dest.MaxSamplingCount = this.MaxSamplingCount;
            dest.DataSize = this.DataSize;
            //サーボ情報リストのコピー
            dest.TargetAxesInfo = new List<TraceAxisInfo>();
            // Each axis is rebuilt field by field. SeriesID is not among the copied fields, so
            // every cloned axis carries the 0 set by the TraceAxisInfo constructor.
            foreach (TraceAxisInfo item in this.TargetAxesInfo)
            {
                TraceAxisInfo axisDest = new TraceAxisInfo();
                axisDest.AxisComponentId = item.AxisComponentId;
                axisDest.AxisId = item.AxisId;
                axisDest.AxisExAddr = item.AxisExAddr;
                axisDest.AxisNo = item.AxisNo;
                axisDest.DisplayAxisName = item.DisplayAxisName;
                // This gives the clone its own list holding the same UserPrmItem entries, so
                // adding or removing entries on either side leaves the other alone. A null
                // UserPrmInfo makes the List constructor throw ArgumentNullException.
                axisDest.UserPrmInfo = new List<UserPrmItem>(item.UserPrmInfo);
                axisDest.AccessLevel = item.AccessLevel;
                // AxisInfo must not be null here, because Clone is called on it directly.
                axisDest.AxisInfo = (EvlavanServoAXIS_INFO)item.AxisInfo.Clone();
                dest.TargetAxesInfo.Add(axisDest);
            }
            // 取得パラメータリストのコピー
            dest.TargetParamInfo = new List<TraceDataPrm>();
            // Every parameter member except Point is copied. Each cloned TraceDataPrm therefore
            // gets the fresh TraceDataPoint from its constructor, with empty point lists rather
            // than the source's plotted points. ItemColor still refers to the same Brush object as
            // the source.
            foreach (TraceDataPrm item in this.TargetParamInfo)
            {
                TraceDataPrm prmDest = new TraceDataPrm();
                prmDest.PrmType = item.PrmType;
                prmDest.Id = item.Id;
                prmDest.ItemColor = item.ItemColor;
                prmDest.Status = item.Status;
                prmDest.Name = item.Name;
                prmDest.Unit = item.Unit;
                dest.TargetParamInfo.Add(prmDest);
            }
            dest.TriggerCondition = this.TriggerCondition;
            // The TraceServoTrigger copy constructor copies Level and EdgeType but keeps the same
            // Axis and Prm references. The cloned triggers therefore point at the source's
            // objects, not at the new copies just added to dest.TargetAxesInfo and
            // dest.TargetParamInfo.
            dest.TriggerA = new TraceServoTrigger(this.TriggerA);
            dest.TriggerB = new TraceServoTrigger(this.TriggerB);
            dest.TriggerPri = this.TriggerPri;
            dest.TriggerDisplay = this.TriggerDisplay;
            //アナログトレースデータのコピー
            dest.AnalogTraceData = new List<ItemTraceData>();
            // The null check applies to the source only. dest always ends up with a list, which is
            // empty when the source list was null or empty.
            if (this.AnalogTraceData != null)
            foreach (ItemTraceData item in this.AnalogTraceData)
            {
                ItemTraceData analogDest = new ItemTraceData();
                // Each entry is copied through the ItemTraceSetInfoE copy constructor. This makes
                // the two DataItem lists independent, although the LineBrush objects inside the
                // entries are still shared.
                foreach (ItemTraceSetInfoE dItem in item.DataItem)
                {
                    analogDest.DataItem.Add(new ItemTraceSetInfoE(dItem));
                }
                analogDest.DataName = item.DataName;
                analogDest.DataNo = item.DataNo;
                analogDest.DataUnit = item.DataUnit;
                // LineBrush is assigned by reference, so the clone and the source draw with the
                // same Brush object.
                analogDest.LineBrush = item.LineBrush;
                analogDest.LineColor = item.LineColor;
                // SelectTraceVal is assigned after DataUnit, and its setter overwrites DataUnit
                // with the new entry's UnitName. The clone's DataUnit therefore equals
                // item.SelectTraceVal.UnitName, not item.DataUnit. For example, DataUnit "A" with
                // SelectTraceVal.UnitName "V" comes out as "V".
                analogDest.SelectTraceVal = new ItemTraceSetInfoE(item.SelectTraceVal);
                dest.AnalogTraceData.Add(analogDest);
            }

            //IOトレースデータのコピー
            dest.IOTraceData = new List<ItemTraceData>();
            // This uses the same per-item copy as the analog list, including the DataUnit
            // overwrite done by the SelectTraceVal setter.
            if (this.IOTraceData != null)
            foreach (ItemTraceData item in this.IOTraceData)
            {
                ItemTraceData IODest = new ItemTraceData();
                foreach (ItemTraceSetInfoE dItem in item.DataItem)
                {
                    IODest.DataItem.Add(new ItemTraceSetInfoE(dItem));
                }
                IODest.DataName = item.DataName;
                IODest.DataNo = item.DataNo;
                IODest.DataUnit = item.DataUnit;
                IODest.LineBrush = item.LineBrush;
                IODest.LineColor = item.LineColor;
                IODest.SelectTraceVal = new ItemTraceSetInfoE(item.SelectTraceVal);
                dest.IOTraceData.Add(IODest);
            }
            //保存オプションのコピー
            dest.DataOption = new TraceDataOptionData(this.DataOption);
            // Before returning, DataOption has been replaced by a copy with its own lValueList, so
            // option values edited on the clone do not reach the source.
            return dest;
        }

    }
    /// <summary>
    /// Represents one trace series: a list of ItemTraceSetInfoE entries in DataItem, a separate
    /// SelectTraceVal whose UnitName drives DataUnit, and the line color and brush. DataNo,
    /// DataName and DataUnit are plain properties without change notification.
    /// </summary>
    public class ItemTraceData : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        private Color _LineColor;       //比較線危険色用(色別)
        private Brush _LineBrush;       //比較線危険色用(ブラシ別)
        private ItemTraceSetInfoE _SelectTraceVal;
        private List<ItemTraceSetInfoE> _DataItem;

        /// <summary>
        /// DataUnit is set to empty before SelectTraceVal. The SelectTraceVal setter then sets it
        /// again from the new entry's UnitName, which is also empty.
        /// </summary>
        public ItemTraceData()
        {
            this.DataNo = string.Empty;
            this.LineColor = Brushes.Transparent.Color;
            this.LineBrush = Brushes.Transparent;
            this.DataName = string.Empty;
            this.DataUnit = string.Empty;
            this.SelectTraceVal = new ItemTraceSetInfoE();
            this.DataItem = new List<ItemTraceSetInfoE>();
        }

        public string DataNo { get; set; }
        public Color LineColor
        {
            get { return _LineColor; }
            set
            {
                this.SetProperty(ref this._LineColor, value, "LineColor");
                // SetProperty stores the value and raises PropertyChanged only when it differs
                // from the current one. This call raises it again on every assignment, so a
                // listener receives one or two notifications per set.
                this.OnPropertyChanged(() => LineColor);
            }
        }
        public Brush LineBrush
        {
            get { return _LineBrush; }
            set
            {
                this.SetProperty(ref this._LineBrush, value, "LineBrush");
            }
        }
        public string DataName { get; set; }
        /// <summary>
        /// DataUnit has no notifying setter of its own, which is why the SelectTraceVal setter
        /// raises its PropertyChanged by hand.
        /// </summary>
        public string DataUnit { get; set; }
        public ItemTraceSetInfoE SelectTraceVal
        {
            get { return this._SelectTraceVal; }
            set
            {
                this.SetProperty(ref this._SelectTraceVal, value, "SelectTraceVal");
                // value must not be null, because its UnitName is read right after it is stored.
                // The unit is copied once at assignment, so later changes to value.UnitName do not
                // reach DataUnit.
                this.DataUnit = value.UnitName;
                this.OnPropertyChanged(() => DataUnit);
            }
        }
        public List<ItemTraceSetInfoE> DataItem
        {
            get { return this._DataItem; }
            set
            {
                // A notification fires only when the list object is replaced. Adding or removing
                // items in the existing List raises nothing, because List<T> has no change events.
                this.SetProperty(ref this._DataItem, value, "DataItem");
                this.OnPropertyChanged(() => DataItem);
            }
        }
    }
    /// <summary>
    /// Describes one selectable trace quantity: its type, order, name code and the two IDs, plus
    /// the unit, limit, level range, precision and drawing style. UnitName, DataName, colors,
    /// levels, precision and IsTraceTarget notify listeners through BindableBase. EqualsPrmID
    /// decides when two entries refer to the same parameter.
    /// </summary>
    public class ItemTraceSetInfoE : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        #region プロパティ用フィールド変数
        private string _UnitName;
        private int _MaxLevel;
        private int _MinLevel;
        private TraceDataDataLength _CanSelectPrecision;
        private Color _LineColor;
        private Brush _LineBrush;
        private bool _IsTraceTarget;
        private string _DataName;           
        #endregion

        public ItemTraceSetInfoE()
        {
            this.PrmType = TracePrmType.Analog;
            this.Order = 0;
            this.Name_id = 0;
            this.Id_Normal = 0;
            this.Id_High = 0;
            this.UnitName = string.Empty;
            this.Limit = 0;
            this.MaxLevel = 0;
            this.MinLevel = 0;
            this.LineColor = Brushes.Transparent.Color;
            this.LineBrush = Brushes.Transparent;
            this.IsTraceTarget = false;
            this.DataName = string.Empty;
            this.Default_flag = 0;
            this.Access_level = 0;
        }
        /// <summary>
        /// Copies every property, including CanSelectPrecision, which the default constructor
        /// leaves at the enum's default value. src must not be null. LineBrush ends up shared with
        /// src, while the other members are values or strings.
        /// </summary>
        public ItemTraceSetInfoE(ItemTraceSetInfoE src)
        {
            this.PrmType = src.PrmType;
            this.Order = src.Order;
            this.Name_id = src.Name_id;
            this.Id_Normal = src.Id_Normal;
            this.Id_High = src.Id_High;
            this.UnitName = src.UnitName;
            this.Limit = src.Limit;
            this.MaxLevel = src.MaxLevel;
            this.MinLevel = src.MinLevel;
            this.CanSelectPrecision = src.CanSelectPrecision;
            this.LineColor = src.LineColor;
            this.LineBrush = src.LineBrush;
            this.IsTraceTarget = src.IsTraceTarget;
            this.DataName = src.DataName;
            this.Default_flag = src.Default_flag;
            this.Access_level = src.Access_level;
        }
        public TracePrmType PrmType { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// 名称コード
        /// </summary>
        public uint Name_id { get; set; }
        public uint Id_Normal { get; set; }
        public uint Id_High { get; set; }
        public string UnitName
        {
            get { return _UnitName; }
            set { this.SetProperty(ref this._UnitName, value, "UnitName"); }
        }
        public uint Limit { get; set; }
        public int MaxLevel
        {
            get { return _MaxLevel; }
            set
            {
                this.SetProperty(ref this._MaxLevel, value, "MaxLevel");
                // As with LineColor, listeners can receive two notifications when the value
                // changes and one when it is set to the same value.
                this.OnPropertyChanged(() => MaxLevel);
            }
        }
        public int MinLevel
        {
            get { return _MinLevel; }
            set
            {
                this.SetProperty(ref this._MinLevel, value, "MinLevel");
                this.OnPropertyChanged(() => MinLevel);
            }
        }
        /// <summary>
        /// EqualsPrmID compares this member, so two entries with the same IDs but different
        /// precision count as different parameters.
        /// </summary>
        public TraceDataDataLength CanSelectPrecision
        {
            get { return _CanSelectPrecision; }
            set { this.SetProperty(ref this._CanSelectPrecision, value, "CanSelectPrecision"); }
        }
        public Color LineColor
        {
            get { return _LineColor; }
            set
            {
                this.SetProperty(ref this._LineColor, value, "LineColor");
                this.OnPropertyChanged(() => LineColor);
            }
        }
        public Brush LineBrush
        {
            get { return _LineBrush; }
            set
            {
                this.SetProperty(ref this._LineBrush, value, "LineBrush");
            }
        }
        public bool IsTraceTarget
        {
            get { return _IsTraceTarget; }
            set
            {
                this.SetProperty(ref this._IsTraceTarget, value, "IsTraceTarget");
            }
        }
        public string DataName
        {
            get { return _DataName; }
            set
            {
                this.SetProperty(ref this._DataName, value, "DataName");
            }
        }
        public ushort Default_flag { get; set; }
        public ushort Access_level { get; set; }
        /// <summary>
        /// <para>Id_NormalとId_HighとCanSelectPrecisionとPrmTypeが同じであるかを確認する比較メソッド</para>
        /// </summary>
        /// <param name="other">比較対象</param>
        /// <returns>一致していればtrue、そうでなければfalse</returns>
        public bool EqualsPrmID(ItemTraceSetInfoE other)
        {
            // Only Id_Normal, Id_High, CanSelectPrecision and PrmType are compared. Name_id,
            // Order, UnitName, Limit, levels, colors and DataName are ignored. For example, two
            // entries with Id_Normal 5, Id_High 0 and the same precision and type give true even
            // when their DataName differs. A null other gives false.
            bool result = false;
            if (other != null && this.Id_Normal == other.Id_Normal && this.Id_High == other.Id_High)
            {
                if (this.CanSelectPrecision.Equals(other.CanSelectPrecision))
                {
                    if (this.PrmType.Equals(other.PrmType))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
    }
    /// <summary>
    /// 取得パラメータ情報
    /// </summary>
    public class TraceDataPrm
    {
        /// <summary>
        /// パラメータ種別
        /// </summary>
        public TracePrmType PrmType { get; set; }
        /// <summary>
        /// パラメータ識別子
        /// </summary>
        public ushort Id { get; set; }
        /// <summary>
        /// 描画カラー
        /// </summary>
        public Brush ItemColor { get; set; }
        /// <summary>
        /// 状態(範囲外など)
        /// </summary>
        public ushort Status { get; set; }
        /// <summary>
        /// 表示名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 単位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// グラフ描画ポイント
        /// </summary>
        public TraceDataPoint Point { get; set; }
        public TraceDataPrm()
        {
            this.Id = 0x7fff;
            // ItemColor starts as a new brush rather than null, so drawing code can read it before
            // a color is assigned.
            this.ItemColor = new System.Windows.Media.SolidColorBrush();
            this.Status = 0;
            this.Name = string.Empty;
            this.Unit = string.Empty;
            this.Point = new TraceDataPoint();
        }
    }

    /// <summary>
    /// グラフ描画ポイント
    /// </summary>
    public class TraceDataPoint
    {
        /// <summary>
        /// X方向オフセット
        /// </summary>
        public double OffsetX { get; set; }
        /// <summary>
        /// Y方向オフセット
        /// </summary>
        public double OffsetY { get; set; }
        /// <summary>
        /// グラフ描画Xポイント値
        /// </summary>
        public List<List<double>> Xs { get; set; }
        /// <summary>
        /// グラフ描画Yポイント値
        /// </summary>
        public List<List<double>> Ys { get; set; }
        public TraceDataPoint()
        {
            this.OffsetX = 0;
            this.OffsetY = 0;
            this.Xs = new List<List<double>>();
            this.Ys = new List<List<double>>();
            // Xs and Ys each get 16 empty inner lists, so indexes 0 to 15 can be used with Add
            // without creating the list first. Index 16 would throw ArgumentOutOfRangeException.
            for (int i = 0; i < 16; i++)
            {
                this.Xs.Add(new List<double>());
                this.Ys.Add(new List<double>());
            }
        }
    }

    /// <summary>
    /// トリガー条件
    /// </summary>
    public class TraceServoTrigger
    {
        /// <summary>
        /// サーボ軸情報
        /// </summary>
        public TraceAxisInfo Axis { get; set; }
        /// <summary>
        /// 取得パラメータ情報
        /// </summary>
        public TraceDataPrm Prm { get; set; }
        /// <summary>
        /// トリガー条件レベル
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// エッジ種別
        /// </summary>
        public TraceTriggerEdgeType EdgeType { get; set; }
        /// <summary>
        /// Axis and Prm start as null and stay so until assigned, so code evaluating a trigger has
        /// to check them before reading their fields.
        /// </summary>
        public TraceServoTrigger()
        {
            this.Axis = null;
            this.Prm = null;
            this.Level = 0;
            this.EdgeType = TraceTriggerEdgeType.Non;
        }
        /// <summary>
        /// This is a shallow copy. Axis and Prm keep referring to the same objects as in src, so
        /// changing a field of the copy's Prm also changes src.Prm. src must not be null.
        /// </summary>
        public TraceServoTrigger(TraceServoTrigger src)
        {
            this.Axis = src.Axis;
            this.Prm = src.Prm;
            this.Level = src.Level;
            this.EdgeType = src.EdgeType;
        }
    }
    /// <summary>
    /// サーボ軸情報
    /// </summary>
    public class TraceAxisInfo
    {
        /// <summary>
        /// シリーズID
        /// </summary>
        public uint SeriesID { get; set; }
        /// <summary>
        /// サーボ軸コンポーネントID
        /// </summary>
        public uint AxisComponentId { get; set; }
        /// <summary>
        /// サーボ軸ID
        /// </summary>
        public uint AxisId { get; set; }
        /// <summary>
        /// サーボ軸拡張アドレス
        /// </summary>
        public ushort AxisExAddr { get; set; }
        /// <summary>
        /// サーボ軸番号
        /// </summary>
        public ushort AxisNo { get; set; }
        /// <summary>
        /// 表示サーボ名
        /// </summary>
        public string DisplayAxisName { get; set; }
        /// <summary>
        /// ユーザパラメータ情報リスト
        /// </summary>
        public List<UserPrmItem> UserPrmInfo { get; set; }
        /// <summary>
        /// 最小のアクセスレベル
        /// </summary>
        public ushort AccessLevel { get; set; }

        /// <summary>
        /// The constructor always creates an AxisInfo, which CloneOnlySetting relies on when it
        /// calls AxisInfo.Clone without a null check.
        /// </summary>
        public NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_INFO AxisInfo { get; set; }
        public TraceAxisInfo()
        {
            this.AxisComponentId = uint.MaxValue;
            this.AxisId = 0;
            this.AxisExAddr = 0;
            this.AxisNo = 0;
            this.DisplayAxisName = string.Empty;
            this.UserPrmInfo = new List<UserPrmItem>();
            this.AccessLevel = 1;
            this.AxisInfo = new NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_INFO();
            this.SeriesID = 0;
        }
    }
    /// <summary>
    /// 自動セットパラメータ情報
    /// </summary>
    public class TraceDataAutoSetting
    {
        /// <summary>
        /// 表示文字列
        /// </summary>
        public string Display { get; set; }
        /// <summary>
        /// 選択Key値
        /// </summary>
        public int Key { get; set; }
        /// <summary>
        /// アドレス指定条件
        /// </summary>
        public EvlavanServoTRACE_CONDITION_EX ConditionEx { get; set; }
        /// <summary>
        /// Only Display and Key are set here. ConditionEx keeps its type's default value until a
        /// caller assigns it.
        /// </summary>
        public TraceDataAutoSetting()
        {
            this.Display = string.Empty;
            this.Key = 0;
        }
    }
    /// <summary>
    ///記録オプション情報
    /// </summary>
    public class TraceDataOptionData : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        private TraceOption _optionId;
        private string _name;
        private string _unit_name;
        private List<uint> _lValueList;

        /// <summary>
        /// オプションID
        /// </summary>
        public TraceOption optionId
        {
            get { return _optionId; }
            set { this.SetProperty(ref this._optionId, value, "optionId"); }
        }
        /// <summary>
        /// 名前
        /// </summary>
        public string name
        {
            get { return _name; }
            set { this.SetProperty(ref this._name, value, "name"); }
        }
        /// <summary>
        /// 単位
        /// </summary>
        public string unit_name
        {
            get { return _unit_name; }
            set { this.SetProperty(ref this._unit_name, value, "unit_name"); }
        }
        /// <summary>
        /// 表示のリスト
        /// </summary>
        public List<uint> lValueList
        {
            get { return this._lValueList; }
            set { this.SetProperty(ref this._lValueList, value, "lValueList"); }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TraceDataOptionData()
        {
            this.optionId = TraceOption.DEF_TRC_OPTION_NONE;
            this.name = string.Empty;
            this.unit_name = string.Empty;
            this.lValueList = new List<uint>();
            this.lValueList.Clear();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TraceDataOptionData(TraceDataOptionData src)
        {
            // lValueList is copied into a new list, so the copy and src can add or remove values
            // independently. src and src.lValueList must both be non-null, or this throws.
            this.optionId = src.optionId;
            this.name = src.name;
            this.unit_name = src.unit_name;
            this.lValueList = new List<uint>(src.lValueList);
        }
    }
}

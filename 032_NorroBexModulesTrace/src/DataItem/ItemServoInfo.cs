using System.Collections.Generic;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// サーボ情報
    /// </summary>
    public class ItemServoInfo
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public ItemServoInfo()
        {
            // ServoComponentID starts at uint.MaxValue, meaning not yet linked to a servo
            // component; ServoID starts at 0.
            this.ServoID = 0;
            this.ServoComponentID = uint.MaxValue;
            // New servos start at access level 1.
            this.AccessLevel = 1;
            // TraceSetting stays null until a setting is assigned, so readers must check for null.
            this.TraceSetting = null;
            this.IsOnline = false;
            // Starts empty and holds the axis info reserved while a trace is running, to be
            // applied when the next trace starts.
            this.ReserveAxesInfo = new List<TraceAxisInfo>();
            this.TraceResult = 0;
            this.TraceCancel = 0;
            // All run, trigger and change flags start false, so a new entry is offline and idle
            // until state is set.
            this.RunTrace = false;
            this.IsWithSetting = false;
            this.IsSettingChange = false;
            this.IsTrigger = false;
            this.IsSingleAxisLimitedMode = false;
        }
        /// <summary>
        /// 切り替え順
        /// </summary>
        public uint SeriesID { get; set; }
        /// <summary>
        /// サーボID
        /// </summary>
        public uint ServoID { get; set; }
        /// <summary>
        /// サーボ名称
        /// </summary>
        public string ServoNm { get; set; }
        /// <summary>
        /// サーボ コンポーネントID
        /// </summary>
        public uint ServoComponentID { get; set; }
        /// <summary>
        /// アクセスレベル
        /// </summary>
        public ushort AccessLevel { get; set; }
        /// <summary>
        /// トレース設定
        /// </summary>
        public ItemTraceSetting TraceSetting { get; set; }
        /// <summary>
        /// オンラインフラグ
        /// </summary>
        public bool IsOnline { get; set; }
        /// <summary>
        /// トレース中状態スタート時予約情報
        /// </summary>
        public List<TraceAxisInfo> ReserveAxesInfo { get; set; }
        /// <summary>
        /// 起動トレース結果
        /// </summary>
        public long TraceResult { get; set; }
        /// <summary>
        /// トレースアボートフラグ
        /// </summary>
        public int TraceCancel { get; set; }
        /// <summary>
        /// 手動トレース動作状態
        /// </summary>
        public bool RunTrace { get; set; }
        /// <summary>
        /// トレース設定有効無効
        /// </summary>
        public bool IsWithSetting { get; set; }
        /// <summary>
        /// 設定更新通知予約
        /// </summary>
        public bool IsSettingChange { get; set; }
        /// <summary>
        /// トリガ取得
        /// </summary>
        public bool IsTrigger { get; set; }
        /// <summary>
        /// 単一軸独立制御時
        /// </summary>
        public bool IsSingleAxisLimitedMode { get; set; }
    }
}

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// グラフのデータ系列と軸データ(履歴データの測定軸)の対応情報(系列のTagに保持)
    /// </summary>
    public class AxisDataConnectionInfo
    {
        /// <summary>系列の識別キー</summary>
        public uint ConnectKey { get; set; }
        /// <summary>表示名</summary>
        public string DispNm { get; set; }
        /// <summary>軸名称</summary>
        public string AxisNm { get; set; }
        /// <summary>軸データ番号</summary>
        public ushort AxisDataNo { get; set; }
        /// <summary>データ元の履歴</summary>
        public SWHistoryItem HistoryItem { get; set; }
    }
}

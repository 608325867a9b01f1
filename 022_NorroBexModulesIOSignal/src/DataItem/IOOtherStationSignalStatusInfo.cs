namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// I/O信号の状態情報
    /// </summary>
    public class IOOtherStationSignalStatusInfo
    {
        /// <summary>
        /// サーボエリア番号
        /// </summary>
        public int ServoAreaIndex { get; set; }

        /// <summary>
        /// 極性状態
        /// </summary>
        public SignalPolarityStatus PolarityStatus { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOOtherStationSignalStatusInfo()
        {
            // -1 marks no servo area assigned; IOGridDataIOAllocate uses this as a list index, so
            // it must be set before the row is drawn.
            ServoAreaIndex = -1;
            PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
        }
    }
    /// <summary>
    /// サーボ軸モニタの状態情報
    /// </summary>
    public class IOOtherStationServoAreaStatusInfo
    {
        /// <summary>
        /// ビット位置
        /// </summary>
        public int BitPosition { get; set; }

        /// <summary>
        /// 上位局番号
        /// </summary>
        public int OtherStationIndex { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOOtherStationServoAreaStatusInfo()
        {
            // -1 in both fields marks an unassigned bit and station.
            BitPosition = -1;
            OtherStationIndex = -1;
        }
    }

    /// <summary>
    /// 上位局の状態情報
    /// </summary>
    public class IOOtherStationStatusInfo
    {
        /// <summary>
        /// StationAddress
        /// </summary>
        public int StationAddress { get; set; }

        /// <summary>
        /// NumTransByte
        /// </summary>
        public int NumTransByte { get; set; }

        /// <summary>
        /// OffsetAddress
        /// </summary>
        public int OffsetAddress { get; set; }

        /// <summary>
        /// DataSize
        /// </summary>
        public int DataSize { get; set; }

        /// <summary>
        /// All four host-station fields default to -1, meaning unset, unlike IOOtherStationInfo,
        /// which starts from concrete defaults.
        /// </summary>
        public IOOtherStationStatusInfo()
        {
            StationAddress = -1;
            NumTransByte = -1;
            OffsetAddress = -1;
            DataSize = -1;
        }
    }
}

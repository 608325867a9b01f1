/*
 * Defines the base cell class for the other-station grids and the concrete cell types that
 * OSCellIODatas places in each column. The base constructor sets Type NONE, an empty DispValue, -1
 * for row and column, and ReadOnly true. Every subclass constructor runs after it, records the
 * passed type, sets ReadOnly to false and leaves DispValue empty. Only the other-station,
 * bit-position, servo-area and polarity cells carry EditStatus.
 */
using System;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// グリッドの行／列を構成するセル情報
    /// </summary>
    public class OSCellInfo
    {
        #region プロパティ

        /// <summary> Cellタイプ </summary>
        public OSCellDataType Type
        {
            get;
            set;
        }

        /// <summary> セルに表示する値 </summary>
        public string DispValue
        {
            get;
            set;
        }

        /// <summary> 読み取り専用かどうかの状態フラグ（true：読み取り専用、false：編集可能）</summary>
        public bool ReadOnly
        {
            get;
            set;
        }

        /// <summary> 列データ </summary>
        public int ColumnIndex
        {
            get;
            set;
        }

        /// <summary> 行データ </summary>
        public int RowIndex
        {
            get;
            set;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// OSセル情報クラスのコンストラクタ
        /// </summary>
        public OSCellInfo()
        {
            // A -1 row or column marks a cell that no Init method has placed yet; the Init methods
            // set both.
            this.Type        = OSCellDataType.NONE;
            this.DispValue   = string.Empty;
            this.ColumnIndex = -1;
            this.RowIndex    = -1;
            // Read-only is the base default; each subclass shown reverses it in its own
            // constructor.
            this.ReadOnly    = true;
        }    
        #endregion
    }

    //******************************************************
    // 上位局情報セル
    //******************************************************
    public class CellOtherStationInfo : OSCellInfo
    {
        /// <summary>
        /// 上位局名称
        /// </summary>
        public string OtherStationName { get; set; }

        /// <summary>
        /// 信号名
        /// </summary>
        public string SignalName { get; set; }

        /// <summary>
        /// 編集ステータス
        /// </summary>
        public bool EditStatus { get; set; }

        /// <summary>
        /// IOステータス
        /// </summary>
        public bool IoStatusHI { get; set; }

        /// <summary>
        /// type is stored as given; OSCellIODatas passes OTHERSTATION for column 0.
        /// </summary>
        public CellOtherStationInfo(OSCellDataType type)
        {
            SignalName      = "";
            IoStatusHI      = false;
            this.Type       = type;
            this.ReadOnly   = false;   // 編集可能
            OtherStationName = "";
            // Starts false and is raised by SetOtherStation when the chosen station differs from
            // the stored one.
            EditStatus      = false;
        }
    }

    //********************************
    // ビット位置情報セル
    //********************************
    public class CellBitPositionInfo : OSCellInfo
    {
        /// <summary>
        /// ビット位置
        /// </summary>
        public string BitPosition { get; set; }

        /// <summary>
        /// 信号名
        /// </summary>
        public string SignalName { get; set; }

        /// <summary>
        /// 編集ステータス
        /// </summary>
        public bool EditStatus { get; set; }

        /// <summary>
        /// IOステータス
        /// </summary>
        public bool IoStatusHI { get; set; }

        public CellBitPositionInfo(OSCellDataType type)
        {
            SignalName      = "";
            IoStatusHI      = false;
            this.Type       = type;
            this.ReadOnly   = false;  // 編集可能
            // This string is separate from DispValue, which SetBitPosition fills with the decimal
            // text.
            BitPosition     = "";
            EditStatus      = false;
        }
    }

    /// <summary>
    /// サーボ軸情報セル
    /// </summary>
    public class CellServoAreaInfo : OSCellInfo
    {
        /// <summary>
        /// サーボ軸名称
        /// </summary>
        public string ServoAreaName { get; set; }

        /// <summary>
        /// 信号名
        /// </summary>
        public string SignalName { get; set; }

        /// <summary>
        /// 編集ステータス
        /// </summary>
        public bool EditStatus { get; set; }

        /// <summary>
        /// IOステータス
        /// </summary>
        public bool IoStatusHI { get; set; }
        public CellServoAreaInfo(OSCellDataType type)
        {
            SignalName      = "";
            IoStatusHI      = false;
            this.Type       = type;
            this.ReadOnly   = false;  // 編集可能
            ServoAreaName   = "";
            // Starts false; SetServoArea raises it when the chosen servo area index differs from
            // the row's.
            EditStatus      = false;
        }
    }

    /// <summary>
    /// 上位局監視情報（局番号）セル
    /// </summary>
    public class CellStationAddressInfo : OSCellInfo
    {
        public string StationAddressName { get; set; }

        public string OtherStationName { get; set; }

        /// <summary>
        /// Column 0 of the four station-setting cells built by the two-argument OSCellIODatas
        /// constructor.
        /// </summary>
        public CellStationAddressInfo(OSCellDataType type)
        {
            this.OtherStationName = "";
            this.Type = type;
            this.ReadOnly = false;   // 編集可能
            StationAddressName = "";
        }
    }

    /// <summary>
    /// 上位局監視情報（転送バイト数）セル
    /// </summary>
    public class CellNumTransByteInfo : OSCellInfo
    {
        public string NumTransByte { get; set; }

        public string OtherStationName { get; set; }

        /// <summary>
        /// Column 1 of the station-setting layout.
        /// </summary>
        public CellNumTransByteInfo(OSCellDataType type)
        {
            this.OtherStationName = "";
            this.Type = type;
            this.ReadOnly = false;   // 編集可能
            NumTransByte = "";
        }
    }

    /// <summary>
    /// 上位局監視情報（オフセットアドレス）セル
    /// </summary>
    public class CellOffsetAddressInfo : OSCellInfo
    {
        public string OffsetAddress { get; set; }

        public string OtherStationName { get; set; }

        /// <summary>
        /// Column 2 of the station-setting layout.
        /// </summary>
        public CellOffsetAddressInfo(OSCellDataType type)
        {
            this.OtherStationName = "";
            this.Type = type;
            this.ReadOnly = false;   // 編集可能
            OffsetAddress = "";
        }
    }

    /// <summary>
    /// 上位局監視情報（データサイズ）セル
    /// </summary>
    public class CellDataSizeInfo : OSCellInfo
    {
        public string DataSize { get; set; }

        public string OtherStationName { get; set; }

        /// <summary>
        /// Column 3 of the station-setting layout.
        /// </summary>
        public CellDataSizeInfo(OSCellDataType type)
        {
            this.OtherStationName = "";
            this.Type = type;
            this.ReadOnly = false;   // 編集可能
            DataSize = "";
        }
    }

    //********************************
    // 極性情報セル
    //********************************
    public class OSCellPolarityInfo : OSCellInfo
    {
        public string SignalName { get; set; }
        public string PolarityName { get; set; }

        /// <summary>
        /// 編集ステータス
        /// </summary>
        public bool EditStatus { get; set; }


        public OSCellPolarityInfo(OSCellDataType type)
        {
            SignalName = "";
            PolarityName = "";
            // SetOSPolarity raises this when the chosen polarity differs from the row's stored
            // status.
            EditStatus = false;
            this.Type = type;
            this.ReadOnly = false;   // 編集可能
        }
    }
    //********************************
    // モニタステータス情報セル
    //********************************
    public class OSCellMonitorInfo : OSCellInfo
    {
        public string SignalName      { get; set; }
        public string MonitorName     { get; set; }
        public bool   IoStatusHI      { get; set; }
        public uint   MonitorID       { get; set; }

        /// <summary>
        /// Column 4 of the allocation row; it has no EditStatus, so edits are never flagged on it.
        /// </summary>
        public OSCellMonitorInfo(OSCellDataType type)
        {
            SignalName  = "";
            IoStatusHI  = false;
            MonitorName = "";
            this.Type   = type;
            this.ReadOnly = false;  // 編集可能
            // Stays 0 until InitOSMonitorCell stores a value.
            MonitorID = 0;
        }
    }

    //********************************
    // サーボ軸監視情報セル
    //********************************
    public class OSCellServoAreaMonitorInfo : OSCellInfo
    {
        public string SerVoAreaName { get; set; }
        public string MonitorName { get; set; }
        public bool IoStatusHI { get; set; }

        /// <summary>
        /// Built by the one-argument OSCellIODatas constructor; InitOSServoAreaMonitorCell later
        /// writes DispValue and sets Type to MONITOR_STATUS again.
        /// </summary>
        public OSCellServoAreaMonitorInfo(OSCellDataType type)
        {
            SerVoAreaName = "";
            IoStatusHI    = false;
            MonitorName   = "";
            this.Type     = type;
            this.ReadOnly = false;   // 編集可能
        }
    }
}

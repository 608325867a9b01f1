/*
 * Fills the cells of one row in the other-station allocation grid. Each Init method stamps a
 * cell's type, column and row, then calls the matching Set method. The Set method writes the
 * display text and raises EditStatus when the new value differs from the one stored for the row.
 * The row's cells live in the OSIOdataItem inherited from OSIOGridData, and every method casts the
 * cell at columnIndex to a fixed subclass, so callers must pass the column that holds that cell
 * type. Set methods can be called again on their own to apply a changed value; they only ever set
 * EditStatus to true, never back to false.
 */
using System;
using System.Collections.Generic;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.IOSignal.DataItem
{
    public class IOGridDataIOAllocate : OSIOGridData
    {
        /// <summary>
        /// IoAllocate-上位局情報セルの作成
        /// </summary>
        public IOGridDataIOAllocate(int commnNum)
        {
            // The parameterless OSCellIODatas builds five cells in a fixed order: 0 other station,
            // 1 bit position, 2 servo area, 3 polarity, 4 monitor. The casts below depend on that
            // column layout, and a columnIndex holding another cell type throws
            // InvalidCastException.
            this.OSIOdataItem = new OSCellIODatas();
        }

        /// <summary>
        /// 上位局情報セルの初期化
        /// </summary>
        /// <param name="signalInfoList">I/O信号情報</param>
        /// <param name="servoAreaInfoList">サーボ軸監視情報</param>
        /// <param name="otherStationMonitorList">上位局監視情報</param>
        /// <param name="stationIdx">上位局番号</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitOtherStationCell(List<IOOtherStationSignalStatusInfo> signalInfoList, List<IOOtherStationServoAreaStatusInfo> servoAreaInfoList, List<EvlavanServoOTHERSTATIONMONITORLIST> otherStationMonitorList, int stationIdx, int columnIndex, int rowIndex)
        {
            // 上位局情報の初期化
            CellOtherStationInfo cell = (CellOtherStationInfo)(this.OSIOdataItem[columnIndex]);
            cell.Type = OSCellDataType.OTHERSTATION;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
            // Display text and edit flag go through SetOtherStation, so the first fill and later
            // changes follow the same rules; only Type and the indices are set here.
            SetOtherStation(signalInfoList, servoAreaInfoList, otherStationMonitorList, stationIdx, columnIndex, rowIndex);

        }

        /// <summary>
        /// 上位局情報セットの変更セットの変更
        /// </summary>
        /// <param name="signalInfoList">I/O信号情報</param>
        /// <param name="servoAreaInfoList">サーボ軸監視情報</param>
        /// <param name="otherStationMonitorList">上位局監視情報</param>
        /// <param name="stationIdx">上位局番号</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">選択行</param>
        public void SetOtherStation(List<IOOtherStationSignalStatusInfo> signalInfoList, List<IOOtherStationServoAreaStatusInfo> servoAreaInfoList, List<EvlavanServoOTHERSTATIONMONITORLIST> otherStationMonitorList, int stationIdx, int columnIndex, int rowIndex)
        {
            // 画面設定情報の変更セットの変更
            CellOtherStationInfo cell = (CellOtherStationInfo)(this.OSIOdataItem[columnIndex]);
            // signalInfoList[rowIndex].ServoAreaIndex is used as an index only when the row
            // has one assigned (not -1).
            if (signalInfoList[rowIndex].ServoAreaIndex >= 0 && stationIdx != servoAreaInfoList[signalInfoList[rowIndex].ServoAreaIndex].OtherStationIndex)
            {
                // Example: the row's ServoAreaIndex is 2 and
                // servoAreaInfoList[2].OtherStationIndex is 1; passing stationIdx 3 marks the cell
                // edited, while passing 1 leaves the flag as it was.
                cell.EditStatus = true;
            }
            // 割当てなし
            if (stationIdx <= 0)
            {
                // Zero and all negative station numbers show the same disabled text.
                cell.DispValue = Properties.Resources.IO_CONFIRM_DISABLE;
            }
            else
            {
                // String concatenation appends the number to the resource header, so stationIdx 2
                // shows the header text followed by 2.
                cell.DispValue = Properties.Resources.IO_HEADER_OTHER_STATION + stationIdx;
            }
        }
        
        /// <summary>
        /// ビット位置情報の初期化
        /// </summary>
        /// <param name="signalInfoList">I/O-信号情報</param>
        /// <param name="servoAreaInfoList">サーボ軸監視情報</param>
        /// <param name="bitPos">ビット位置</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitBitPositionCell(List<IOOtherStationSignalStatusInfo> signalInfoList, List<IOOtherStationServoAreaStatusInfo> servoAreaInfoList, int bitPos, int columnIndex, int rowIndex)
        {
            CellBitPositionInfo cell = (CellBitPositionInfo)(this.OSIOdataItem[columnIndex]);
            cell.Type = OSCellDataType.BIT_POSITION;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
            // Same split as the station cell: position and type here, text and edit flag in
            // SetBitPosition.
            SetBitPosition(signalInfoList, servoAreaInfoList, bitPos, columnIndex, rowIndex);

        }

        /// <summary>
        /// ビット位置情報セットの変更
        /// </summary>
        /// <param name="signalInfoList">I/O信号情報</param>
        /// <param name="servoAreaInfoList">サーボ軸監視情報</param>
        /// <param name="bitPos">ビット位置</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">選択行</param>
        public void SetBitPosition(List<IOOtherStationSignalStatusInfo> signalInfoList, List<IOOtherStationServoAreaStatusInfo> servoAreaInfoList, int bitPos, int columnIndex, int rowIndex)
        {
            // 画面設定情報の変更セットの変更
            CellBitPositionInfo cell = (CellBitPositionInfo)(this.OSIOdataItem[columnIndex]);
            // Same saved-value lookup as SetOtherStation, skipped when the row has no
            // ServoAreaIndex assigned.
            if (signalInfoList[rowIndex].ServoAreaIndex >= 0 && bitPos != servoAreaInfoList[signalInfoList[rowIndex].ServoAreaIndex].BitPosition)
            {
                // The comparison is against the BitPosition saved for the row's servo area; for
                // example, saved 4 and bitPos 6 raise the flag.
                cell.EditStatus = true;
            }

            // Only -1 selects the disabled text; any other value, including other negatives, takes
            // the numeric branch.
            if (bitPos == -1)
            {
                cell.DispValue = Properties.Resources.IO_CONFIRM_DISABLE;
            }
            else
            {
                // Formatted in base 10, so bitPos 12 shows as 12.
                cell.DispValue = Convert.ToString(bitPos, 10);
            }

        }

        /// <summary>
        /// サーボ軸情報セルの初期化
        /// </summary>
        /// <param name="signalInfo">各サーボ軸情報</param>
        /// <param name="otherStationMonitorIOList">サーボ軸監視情報</param>
        /// <param name="servoAreaIdx">サーボ軸番号</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitServoAreaCell(IOOtherStationSignalStatusInfo signalInfo, List<EvlavanServoOTHERSTATIONMONITORIOLIST> otherStationMonitorIOList, int servoAreaIdx, int columnIndex, int rowIndex)
        {
            // サーボ軸情報の初期化
            CellServoAreaInfo cell = (CellServoAreaInfo)(this.OSIOdataItem[columnIndex]);
            cell.Type = OSCellDataType.SERVO_AREA;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
            // The row's stored ServoAreaIndex arrives through signalInfo, which is what
            // SetServoArea compares the new index against.
            SetServoArea(signalInfo, otherStationMonitorIOList, servoAreaIdx, columnIndex, rowIndex);

        }

        /// <summary>
        /// サーボ軸情報セットの変更
        /// </summary>
        /// <param name="signalInfo">各サーボ軸情報</param>
        /// <param name="otherStationMonitorIOList">サーボ軸監視情報</param>
        /// <param name="servoAreaIdx">サーボ軸番号</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">選択行</param>
        public void SetServoArea(IOOtherStationSignalStatusInfo signalInfo, List<EvlavanServoOTHERSTATIONMONITORIOLIST> otherStationMonitorIOList, int servoAreaIdx, int columnIndex, int rowIndex)
        {
            CellServoAreaInfo cell = (CellServoAreaInfo)(this.OSIOdataItem[columnIndex]);
            // Unlike the station and bit checks, this compares directly with the row's stored
            // ServoAreaIndex, so a change to or from -1 is flagged too.
            if (servoAreaIdx != signalInfo.ServoAreaIndex)
            {
                cell.EditStatus = true;
            }
            if (servoAreaIdx == -1)
            {
                // -1 shows a plain dash rather than a resource string.
                cell.DispValue = "-";
            }
            else
            {
                // servoAreaIdx is used as a position in otherStationMonitorIOList, so it must be
                // below that list's Count; the cell shows that entry's io_name.
                cell.DispValue = otherStationMonitorIOList[servoAreaIdx].io_name;
            }
        }

        /// <summary>
        /// 極性状態情報セルの初期化
        /// </summary>
        /// <param name="signalInfo">I/O信号情報</param>
        /// <param name="polarity">極性情報</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitOSPolarityCell(IOOtherStationSignalStatusInfo signalInfo, SignalPolarityStatus polarity, int columnIndex, int rowIndex)
        {
            // 極性状態情報の初期化
            OSCellPolarityInfo cell = (OSCellPolarityInfo)(this.OSIOdataItem[columnIndex]);
            cell.Type = OSCellDataType.POLARITY;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
            SetOSPolarity(signalInfo, polarity, columnIndex, rowIndex);

        }

        /// <summary>
        /// 極性状態情報セットの変更
        /// </summary>
        /// <param name="signalInfo">I/O信号情報</param>
        /// <param name="polarity">極性情報</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">選択行</param>
        public void SetOSPolarity(IOOtherStationSignalStatusInfo signalInfo, SignalPolarityStatus polarity, int columnIndex, int rowIndex)
        {
            OSCellPolarityInfo cell = (OSCellPolarityInfo)(this.OSIOdataItem[columnIndex]);
            // Raised when the chosen polarity differs from the row's stored PolarityStatus.
            if (polarity != signalInfo.PolarityStatus)
            {
                cell.EditStatus = true;
            }

            // 画面設定情報の変更セットの変更
            switch (polarity)
            {
                case SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED:    // 使用しない
                    cell.DispValue = Properties.Resources.IO_ALLWAYS_DISABLE;
                    break;
                case SignalPolarityStatus.ID_IO_ON_ENABLED:    // ビットONで動作
                    cell.DispValue = Properties.Resources.IO_BITON_ENABLE; ;
                    break;
                case SignalPolarityStatus.ID_IO_OFF_ENABLED:    // ビットOFFで動作
                    cell.DispValue = Properties.Resources.IO_BITOFF_ENABLE;
                    break;
                case SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED:    // 常時動作
                    cell.DispValue = Properties.Resources.IO_ALLWAYS_ENABLE;
                    break;
                // Any other status, such as ID_IO_INVALID, leaves DispValue unchanged, although
                // the edit flag above may already have been raised.
                default:
                    break;

            }
        }

        /// <summary>
        /// モニタステータス情報の初期化
        /// </summary>
        /// <param name="monitorID">モニタID</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitOSMonitorCell(string str,uint monitorID, int columnIndex, int rowIndex)
        {
            //モニタステータス情報の初期化
            OSCellMonitorInfo cell = (OSCellMonitorInfo)(this.OSIOdataItem[columnIndex]);
            cell.Type = OSCellDataType.MONITOR_STATUS;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
            // There is no Set step and DispValue is not written here; the cell keeps its current
            // text and only gains the MonitorID.
            cell.MonitorID = monitorID;
        }
    }
}

/*
 * Holds one servo-area monitor cell per row: the constructor picks the single-cell OSCellIODatas
 * layout, and InitOSServoAreaMonitorCell writes text, type and position into it.
 */
using System;

namespace NorroBex.Modules.IOSignal.DataItem
{
    public class IOGridDataMonServoArea : OSIOGridData
    {
        /// <summary>
        /// サーボ軸モニタ情報セルの作成
        /// </summary>
        public IOGridDataMonServoArea(int commnNum)
        {
            // The one-uint overload builds a single OSCellServoAreaMonitorInfo, so columnIndex 0
            // is the only valid column.
            this.OSIOdataItem = new OSCellIODatas(0);
        }

        /// <summary>
        /// サーボ軸モニタ情報の初期化
        /// </summary>
        /// <param name="str">表示文字列</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitOSServoAreaMonitorCell(string str, int columnIndex, int rowIndex)
        {
            //サーボ軸監視情報情報の初期化
            OSCellServoAreaMonitorInfo cell = (OSCellServoAreaMonitorInfo)(this.OSIOdataItem[columnIndex]);
            cell.DispValue = str;
            cell.Type = OSCellDataType.MONITOR_STATUS;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;

        }
    }
}

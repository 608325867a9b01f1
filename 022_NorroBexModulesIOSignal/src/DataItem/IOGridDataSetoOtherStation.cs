/*
 * Fills in the display cells of one grid row of other-station settings. The constructor creates
 * the row's cell container, and each Init method takes the cell at the given column, casts it to
 * its own cell class, and sets its display text, data type tag and grid position. Each Init method
 * needs the cell at columnIndex to already be of the matching class, or the cast throws. The
 * methods are independent of each other, so they can be called in any order.
 */
using System;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// FlexGridに使用する相手局設定のデータ
    /// </summary>
    public class IOGridDataSetoOtherStation : OSIOGridData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commnNum">通信局番</param>
        public IOGridDataSetoOtherStation( int commnNum ) : base()
        {
            // The Init methods all read cells from this container, so it must exist before any of
            // them is called.
            OSIOdataItem = new OSCellIODatas( 0u, 0u );
        }

        /// <summary>
        /// 入力局・出力局アドレス
        /// </summary>
        /// <param name="address"></param>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        public void InitStationAddressCell( int address, int columnIndex, int rowIndex )
        {
            CellStationAddressInfo cell = (CellStationAddressInfo)OSIOdataItem[columnIndex];
            // The "X4" format gives uppercase hex padded to at least four digits, so an address of
            // 255 shows as "00FF", while 70000 shows as "11170" because the padding never
            // truncates.
            cell.DispValue = address.ToString( String.Format( "X{0}", 4 ) ).ToUpper();
            cell.Type = OSCellDataType.STATIONADDRESS;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }

        /// <summary>
        /// 転送バイト数
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        public void InitNumTransByteCell( int bytes, int columnIndex, int rowIndex )
        {
            int dbytes;
            CellNumTransByteInfo cell = (CellNumTransByteInfo)OSIOdataItem[columnIndex];

            // Turns the stored code into a displayed byte count: 1, 2 and 3 become 16, 32 and 48,
            // and any other value, including 0 or a negative one, also shows 48.
            switch ( bytes )
            {
                case 1:
                    dbytes = 16;
                    break;
                case 2:
                    dbytes = 32;
                    break;
                case 3:
                    dbytes = 48;
                    break;
                default:
                    dbytes = 48;
                    break;
            };
                
            // Base 10 without padding, so code 2 displays as "32".
            cell.DispValue = Convert.ToString( dbytes, 10 );
            cell.Type = OSCellDataType.NUM_TRANS_BYTE ;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }

        /// <summary>
        /// オフセットアドレス
        /// </summary>
        /// <param name="address"></param>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        public void InitOffsetAddressCell( int address, int columnIndex, int rowIndex )
        {
            CellOffsetAddressInfo cell = (CellOffsetAddressInfo)OSIOdataItem[columnIndex];
            // The offset is shown in plain decimal, unlike the hex station address, so 16 displays
            // as "16".
            cell.DispValue = Convert.ToString( address, 10 );
            cell.Type = OSCellDataType.OFFSETADDRESS;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }

        /// <summary>
        /// データサイズ
        /// </summary>
        /// <param name="datasize"></param>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        public void InitDataSizeCell( int datasize, int columnIndex, int rowIndex )
        {
            CellDataSizeInfo cell = (CellDataSizeInfo)OSIOdataItem[columnIndex];
            // Also decimal with no padding, matching the offset cell rather than the station
            // address cell.
            cell.DispValue = Convert.ToString( datasize, 10 );
            cell.Type = OSCellDataType.DATASIZE;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }

    }
}

/*
 * Holds the fixed array of cells for one grid row, with the layout chosen by which constructor
 * runs. The parameterless form gives the five-cell allocation row, one uint argument gives a
 * single servo-area monitor cell, and two give the four station-setting cells. The argument values
 * themselves are not read.
 */
using System;
using System.Linq;

namespace NorroBex.Modules.IOSignal.DataItem
{
    public class OSCellIODatas
    {
        #region メンバ変数

        /// <summary> セル情報の配列データ </summary>
        private OSCellInfo[] dispData;

        #endregion


        #region プロパティ

        /// <summary> I/O配列の要素数</summary>
        public int Count
        {
            // LINQ Count over the array, equal to its length: 5, 1 or 4 depending on the
            // constructor.
            get { return this.dispData.Count(); }
        }

        /// <summary> 要素へのアクセス </summary>
        public OSCellInfo this[int index]
        {
            get
            {
                // No extra bounds check: an index outside the layout throws
                // IndexOutOfRangeException from the array.
                return this.dispData[index];
            }
            set
            {
                this.dispData[index] = value;
            }
        }

        #endregion


        #region コンストラクタ

        /// <summary>
        /// 【I/O情報クラスのコンストラクタ】
        /// </summary>
        public OSCellIODatas()
        {
            // Column order here is the one the allocation row's Init methods cast against.
            this.dispData = new OSCellInfo[5];

            this.dispData[0] = new CellOtherStationInfo(OSCellDataType.OTHERSTATION);
            this.dispData[1] = new CellBitPositionInfo(OSCellDataType.BIT_POSITION);
            this.dispData[2] = new CellServoAreaInfo(OSCellDataType.SERVO_AREA);
            this.dispData[3] = new OSCellPolarityInfo(OSCellDataType.POLARITY);
            this.dispData[4] = new OSCellMonitorInfo(OSCellDataType.MONITOR_STATUS);
        }

        /// <summary>
        /// 【I/O情報クラスのコンストラクタ】
        /// </summary>
        public OSCellIODatas(uint mode)
        {
            this.dispData = new OSCellInfo[1];

            this.dispData[0] = new OSCellServoAreaMonitorInfo(OSCellDataType.MONITOR_STATUS);
        }

        /// <summary>
        /// 【I/O情報クラスのコンストラクタ】
        /// </summary>
        public OSCellIODatas(uint mode, uint mode2)
        {
            this.dispData = new OSCellInfo[4];

            // Each cell is given the type that matches its position: station address, transfer
            // byte count, offset address, data size.
            this.dispData[0] = new CellStationAddressInfo(OSCellDataType.STATIONADDRESS);
            this.dispData[1] = new CellNumTransByteInfo(OSCellDataType.NUM_TRANS_BYTE);
            this.dispData[2] = new CellOffsetAddressInfo(OSCellDataType.OFFSETADDRESS);
            this.dispData[3] = new CellDataSizeInfo(OSCellDataType.DATASIZE);
        }
        #endregion
    }
}
